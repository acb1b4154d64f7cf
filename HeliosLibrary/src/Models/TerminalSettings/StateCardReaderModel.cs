/*
 * Holds ten card-reader log entry models on one terminal settings model, each as a notifying
 * property, and copies them to other models of the same type. The constructor fills every slot
 * with a new entry given the model's Terminal. The copy methods pair entries slot by slot, so slot
 * N of this model works only with slot N of each target.
 */
using System.Collections.Generic;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateCardReaderModel : BaseTerminalSettingsModel
    {
        #region properties

        /// <summary>
        /// The ten slots are fixed properties, not a collection, so a new slot also needs a line in
        /// the constructor and in the single-target copy.
        /// </summary>
        [Notify]
        public StateCardReaderLogEntryModel LogEntry0 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry1 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry2 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry3 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry4 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry5 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry6 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry7 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry8 { get; set; }

        [Notify]
        public StateCardReaderLogEntryModel LogEntry9 { get; set; }

        #endregion

        #region methods

        /// <summary>
        ///  Copies data to multiple terminals.
        /// </summary>
        public void CopyData(List<StateCardReaderModel> targets)
        {
            // An empty list copies nothing; a null item throws when reached, after the earlier
            // targets have already been copied.
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(StateCardReaderModel target)
        {
            // Each entry is handed the target's entry in the same slot; a null slot on either side
            // throws partway through, leaving earlier slots copied.
            LogEntry0.CopyData(target.LogEntry0);
            LogEntry1.CopyData(target.LogEntry1);
            LogEntry2.CopyData(target.LogEntry2);
            LogEntry3.CopyData(target.LogEntry3);
            LogEntry4.CopyData(target.LogEntry4);
            LogEntry5.CopyData(target.LogEntry5);
            LogEntry6.CopyData(target.LogEntry6);
            LogEntry7.CopyData(target.LogEntry7);
            LogEntry8.CopyData(target.LogEntry8);
            LogEntry9.CopyData(target.LogEntry9);
        }

        #endregion

        #region constructors

        public StateCardReaderModel()
        {
            // Terminal is read from the base model as it stands when this constructor runs, and
            // each entry gets that value.
            LogEntry0 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry1 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry2 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry3 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry4 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry5 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry6 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry7 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry8 = new StateCardReaderLogEntryModel {Terminal = Terminal};
            LogEntry9 = new StateCardReaderLogEntryModel {Terminal = Terminal};
        }

        #endregion
    }
}
