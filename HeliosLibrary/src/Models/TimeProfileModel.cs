/*
 * Holds one weekly time profile: a name, optional activation and deactivation codes, a
 * user-condition choice and one DayProfileModel per weekday. The constructor fills every day slot,
 * so callers such as the view model's copy routine can write into the days without null checks.
 * The three string properties raise a change notification only when the new value differs from the
 * stored one. The day, condition and selection properties are plain members marked [Notify].
 * UserCondEnum supplies the selectable values for UserCondition from one list shared by all
 * instances.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models
{
    public class TimeProfileModel : HeliosModelBase, ISelectable
    {
        /// <summary>
        /// Static, so one list serves every instance; it stays null until UserCondEnum is first
        /// read.
        /// </summary>
        private static ObservableCollection<LocalizableEnumModel> _UserCondEnum;
        private string _ActivationCode;
        private string _DeActivationCode;
        private string _Name;

        /// <summary>
        /// Each weekday gets its own DayProfileModel, so no two days share an object and none
        /// starts out null.
        /// </summary>
        public TimeProfileModel()
        {
            Sunday = new DayProfileModel();
            Monday = new DayProfileModel();
            Tuesday = new DayProfileModel();
            Wednesday = new DayProfileModel();
            Thursday = new DayProfileModel();
            Friday = new DayProfileModel();
            Saturday = new DayProfileModel();
            // 0 matches the "User condition not used" entry of UserCondEnum, so a new profile
            // starts with no user condition.
            UserCondition = 0;
        }

        /// <summary>
        /// The validator allows null, so a profile without an activation code still validates.
        /// </summary>
        [IgnoreNulls]
        [CodeValidator(Cardinality.AllowNull)]
        public string ActivationCode
        {
            get
            {
                return _ActivationCode;
            }
            set
            {
                // Assigning the value already stored raises no notification.
                if (_ActivationCode != value)
                {
                    _ActivationCode = value;
                    RaisePropertyChanged(() => ActivationCode);
                }
            }
        }

        /// <summary>
        /// Same null handling as ActivationCode.
        /// </summary>
        [IgnoreNulls]
        [CodeValidator(Cardinality.AllowNull)]
        public string DeActivationCode
        {
            get
            {
                return _DeActivationCode;
            }
            set
            {
                if (_DeActivationCode != value)
                {
                    _DeActivationCode = value;
                    RaisePropertyChanged(() => DeActivationCode);
                }
            }
        }

        [Notify]
        public DayProfileModel Friday
        {
            get;
            set;
        }

        [Notify]
        public DayProfileModel Monday
        {
            get;
            set;
        }

        [NameValidator(MessageTemplate = "Name must be at least 3 characters", ErrorMessage = "Name must be at least 3 characters")]
        [ModelKey]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // As with the codes, RaisePropertyChanged is called only on a real change of name.
                if (_Name != value)
                {
                    _Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        [Notify]
        public DayProfileModel Saturday
        {
            get;
            set;
        }

        [Notify]
        public DayProfileModel Sunday
        {
            get;
            set;
        }

        [Notify]
        public DayProfileModel Thursday
        {
            get;
            set;
        }

        [Notify]
        public DayProfileModel Tuesday
        {
            get;
            set;
        }

        /// <summary>
        /// Kept out of XML serialization, so only the chosen UserCondition number is stored, not
        /// the list of choices.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<LocalizableEnumModel> UserCondEnum
        {
            get
            {
                // Built on the first read and then returned as is; each entry's Value (0 to 4) is
                // what UserCondition holds, e.g. 2 means "Profile active or user active".
                if (_UserCondEnum == null)
                {
                    _UserCondEnum = new ObservableCollection<LocalizableEnumModel>();
                    _UserCondEnum.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_NOTUSED", Value = 0, Text = "User condition not used" });
                    _UserCondEnum.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ANDUSERACTIVE", Value = 1, Text = "Profile active and user active" });
                    _UserCondEnum.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ORUSERACTIVE", Value = 2, Text = "Profile active or user active" });
                    _UserCondEnum.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ANDUSERINACTIVE", Value = 3, Text = "Profile active and user inactive" });
                    _UserCondEnum.Add(new LocalizableEnumModel() { ResourceName = "PROFILE_USERCOND_ORUSERINACTIVE", Value = 4, Text = "Profile active or user inactive" });
                }
                return _UserCondEnum;
            }
        }

        /// <summary>
        /// Expected to hold one of the Values listed in UserCondEnum.
        /// </summary>
        [Notify]
        public int UserCondition
        {
            get;
            set;
        }

        [Notify]
        public DayProfileModel Wednesday
        {
            get;
            set;
        }


        #region IsSelected

        private bool _IsSelected;

        [Notify]
        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                this._IsSelected = value;
            }
        }

        #endregion
    }
}
