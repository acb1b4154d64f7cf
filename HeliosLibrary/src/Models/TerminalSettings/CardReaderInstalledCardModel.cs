/*
 * Describes one installed card entry with an enabled flag, id, profile number, profile reference
 * and info text. Attributes attach a key and an index to each property and give its default and
 * validation rules. The constructor sets the same defaults that the attributes declare. CopyData
 * copies Enabled, Id and Info onto other entries, while Profile and ProfileRef are left unchanged.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class CardReaderInstalledCardModel : BaseTerminalSettingsModel
    {
        #region Properties

        [INIDescriptor("wildcard_%", "profile", 3)]
        [Notify]
        public TimeProfileModel ProfileRef
        {
            get;
            set;
        }

        [INIDescriptor("wildcard_%", "enable", 0)]
        [Default(false)]
        [Notify]
        public bool Enabled
        {
            get;
            set;
        }

        [INIDescriptor("wildcard_%", "id", 1)]
        [Default("")]
        [StringLengthValidator(0, 32)]
        [_db_validator_cardid]
        [Notify]
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Accepts -1 through 19 inclusive, and -1 is both the declared default and the
        /// constructor's value.
        /// </summary>
        [INIDescriptor("wildcard_%", "profile", 3)]
        [Default(-1)]
        [RangeValidator(-1, RangeBoundaryType.Inclusive, 19, RangeBoundaryType.Inclusive)]
        [Notify]
        public int Profile
        {
            get;
            set;
        }

        [INIDescriptor("wildcard_%", "info", 2)]
        [Default("")]
        [StringLengthValidator(0, 128)]
        [Notify]
        public string Info
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// These assignments match the Default attributes, so a new instance starts with the
        /// declared defaults even without attribute processing.
        /// </summary>
        public CardReaderInstalledCardModel()
        {
            Enabled = false;
            Id = "";
            Profile = -1;
            Info = "";
        }

        #region Public implementation

        public void CopyData(List<CardReaderInstalledCardModel> targets)
        {
            foreach (CardReaderInstalledCardModel target in targets)
            {
                CopyData(target);
            }
        }
        public void CopyData(CardReaderInstalledCardModel target)
        {
            // Profile and ProfileRef are not part of this copy.
            target.Enabled = Enabled;
            target.Id = Id;
            target.Info = Info;
        }

        #endregion
    }
}
