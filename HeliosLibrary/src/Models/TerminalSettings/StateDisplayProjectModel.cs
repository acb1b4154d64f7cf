/*
 * Holds one state-display project entry: a numeric Id, a Time string that must convert to uint,
 * and a Description of up to 255 characters. Each property carries a default, a validator, an INI
 * descriptor and a Notify attribute, and the constructor sets the same values the Default
 * attributes name. CopyData pushes all three values from this instance onto one target or onto
 * every target in a list.
 */
using HeliosLibrary.Attributes;
using BraviRo;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateDisplayProjectModel : BaseTerminalSettingsModel
    {

        #region Properties

        [Default(0)]
        [RangeValidator(0u, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        [INIDescriptor("", "", 0)]
        [Notify]
        public uint Id { get; set; }

        [Default("")]
        [TypeConversionValidator(typeof(uint))]
        [INIDescriptor("", "", 0)]
        [Notify]
        public string Time { get; set; }

        [Default("")]
        [StringLengthValidator(0, 255)]
        [INIDescriptor("", "", 0)]
        [Notify]
        public string Description { get; set; }

        #endregion

        #region Methods

        public void CopyData(System.Collections.Generic.List<StateDisplayProjectModel> targets)
        {
            // A null list throws, and an empty list copies nothing.
            foreach (StateDisplayProjectModel target in targets)
            {
                CopyData(target);
            }

        }

        /// <summary>
        /// The string properties are assigned by reference, and a null target throws
        /// NullReferenceException.
        /// </summary>
        public void CopyData(StateDisplayProjectModel target) {
            target.Id = this.Id;
            target.Time = this.Time;
            target.Description = this.Description;
        }


        #endregion //Methods

        #region Constructor

        public StateDisplayProjectModel() {
            Id = 0u;
            Time = "";
            Description = "";
        }


        #endregion
    }
}
