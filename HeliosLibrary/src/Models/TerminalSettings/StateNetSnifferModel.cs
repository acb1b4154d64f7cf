/*
 * Holds a running flag, a buffer size and captured byte and packet counts as a terminal-settings
 * model, with each property carrying notify, default, range and INI descriptor attributes.
 * CopyData pushes all four values onto one or more other instances.
 */
namespace HeliosLibrary.Models.TerminalSettings
{
    using HeliosLibrary.Attributes;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Models;
    using BridaRex.Notification;

    public class StateNetSnifferModel:BaseTerminalSettingsModel
    {
        #region Binding to the viewModel
        [Notify]
        [Default(false)]
        [INIDescriptor("", "")]
        public bool Running { get; set; }

        /// <summary>
        /// Inclusive bounds of 0 and int.MaxValue mean only negative values fail this check.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        [Notify]
        [Default(0)]
        [INIDescriptor("", "")]
        public int BufferSize { get; set; }
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        [Default(0)]
        [INIDescriptor("", "")]
        public int CapturedBytes { get; set; }
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        [Default(0)]
        [INIDescriptor("", "")]
        public int CapturedPackets { get; set; }

        #endregion
        /// <summary>
        /// Delegates to the single-target overload for each entry in list order; an empty list
        /// copies nothing.
        /// </summary>
        public void CopyData(System.Collections.Generic.List<StateNetSnifferModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(StateNetSnifferModel target)
        {
            // Plain property assignment, so a null target throws here.
            target.Running = Running;
            target.BufferSize = BufferSize;
            target.CapturedBytes = CapturedBytes;
            target.CapturedPackets = CapturedPackets;
        }
        #region Constructor
        public StateNetSnifferModel()
            : base()
        {
            // Matches the values declared by the Default attributes.
            Running = false;
            BufferSize = 0;
            CapturedBytes = 0;
            CapturedPackets = 0;
        }
        #endregion
    }
}
