/*
 * Holds one card reader log entry as three strings, each started as an empty string, and copies
 * all three onto other entries.
 */
using System.Collections.Generic;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateCardReaderLogEntryModel : BaseTerminalSettingsModel
    {
        [StringLengthValidator(0, 64)]
        [INIDescriptor("", "", 0)]
        [Default("")]
        public string Time { get; set; }
        [StringLengthValidator(0, 32)]
        [Default("")]
        [_db_validator_cardid]
        [INIDescriptor("", "", 0)]
        public string CardId { get; set; }
        [StringLengthValidator(0, 255)]
        [Default("")]
        [INIDescriptor("", "", 0)]
        public string CardInfo { get; set; }

        public void CopyData(List<StateCardReaderLogEntryModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies every field unconditionally, null or empty included, unlike the bulk model, which
        /// copies only fields flagged as changed.
        /// </summary>
        public void CopyData(StateCardReaderLogEntryModel target)
        {
            target.Time = Time;
            target.CardId = CardId;
            target.CardInfo = CardInfo;
        }

        /// <summary>
        /// Empty strings make fresh entries compare equal when the bulk model merges them, so such
        /// fields merge to "" rather than null.
        /// </summary>
        public StateCardReaderLogEntryModel()
        {
            Time = "";
            CardId = "";
            CardInfo = "";
        }
    }
}
