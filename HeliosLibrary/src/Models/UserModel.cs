/*
 * Holds one user's contact details, codes, cards, and zone and group memberships, with Enterprise
 * Library validation attributes on the fields that take typed input. The constructor creates every
 * collection before anything else can reach it, and it passes the zone and group collections to
 * Ref together with a selector for the matching user collection on the other side. Assigning a
 * deputy raises an internal event. IncludeInFile decides from the phone, card and code fields
 * whether the user belongs in a file.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using HeliosLibrary.Services.Rules;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models
{
    [NotifyPropertyChanged]
    public class UserModel : HeliosModelBase, IRuleValidable, ISelectable
    {
        #region Constructor
        public UserModel()
        {
            // Each collection is created first and then handed to Ref with a selector for
            // ZoneModel.Users and this user, so the collection already exists when Ref receives
            // it.
            Zones = new ObservableCollectionEx<ZoneModel>();
            Zones.Ref<UserModel>(z => z.Users, this);
            // Zones reached through a parent zone are kept apart from directly assigned Zones and
            // are paired with the zone's UsersWhereIncludedInParentZone collection instead.
            ZonesAccessibleViaParentZones = new ObservableCollectionEx<ZoneModel>();
            ZonesAccessibleViaParentZones.Ref<UserModel>(z => z.UsersWhereIncludedInParentZone, this);
            Groups = new ObservableCollectionEx<GroupModel>();
            Groups.Ref<UserModel>(x => x.Users, this);
            UserCards = new ObservableCollectionEx<CardModel>();
            // New users start enabled. The two message collections can only be created here,
            // because their setters are private.
            IsEnabled = true;
            ErrorMessages = new ObservableCollection<string>();
            FatalErrors =new ObservableCollection<string>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// IgnoreNulls skips validation when the value is null. An unset code therefore passes,
        /// while a set one must satisfy CodeValidator.
        /// </summary>
        [IgnoreNulls]
        [CodeValidator(Cardinality.AllowNull)]
        public string ActivationCode { get; set; }
        [CodeValidator(Cardinality.AllowNull)]
        [IgnoreNulls]
        public string DeActivationCode { get; set; }
        public UserModel Deputy
        {
            // The backing field is declared at the bottom of the class next to the event.
            get { return _Deputy; }
            set
            {
                _Deputy = value;
                // The null check keeps the call from failing when nothing has subscribed. The
                // event fires on every assignment, even when the same user or null is assigned
                // again.
                if (DeputyChanged != null)
                {
                    DeputyChanged(this, EventArgs.Empty);
                }
            }
        }

        public string DeputyStationAddress { get; set; }
        public TimeProfileModel DeputyTimeProfile { get; set; }
        /// <summary>
        /// Gets or sets the value of EMail
        /// </summary>
        [IgnoreNulls]
        [EmailValidator(Cardinality.AllowNull, MessageTemplate = "Invalid email format", ErrorMessage = "Invalid email format")]
        public string Email { get; set; }
        /// <summary>
        /// Gets or sets the value of FullName
        /// </summary>
        [ModelKey]
        [NameValidator(MessageTemplate="Name must be at least 3 characters",ErrorMessage="Name must be at least 3 characters")]
        public string FullName { get; set; }
     
        /// <summary>
        /// Gets or sets the value of Groups
        /// </summary>
        public ObservableCollectionEx<GroupModel> Groups { get; set; }
        /// <summary>
        /// Gets or sets the value of IsEnabled
        /// </summary>
        public bool IsEnabled { get; set; }
        [IgnoreNulls]
        [CodeValidator(Cardinality.AllowNull)]
        public string PersonalCode { get; set; }
        
        [IgnoreNulls]
        [CodeValidator(Cardinality.AllowNull)]
        public string PersonalCode2 { get; set; }
        [IgnoreNulls]
        [PhoneValidator(Cardinality.AllowNull)]
        public string Phone1 { get; set; }

        /// <summary>
        /// The station address is checked by its validator only when it is non-null, for the same
        /// IgnoreNulls reason as the codes.
        /// </summary>
        [IgnoreNulls]
        [_db_validator_domain_name_null]
        public string Phone1StationAddress { get; set; }
        public TimeProfileModel Phone1TimeProfile { get; set; }
        [IgnoreNulls]
        [PhoneValidator(Cardinality.AllowNull)]
        public string Phone2 { get; set; }
        [IgnoreNulls]
        [_db_validator_domain_name_null]
        public string Phone2StationAddress { get; set; }
        public TimeProfileModel Phone2TimeProfile { get; set; }
        [IgnoreNulls]
        [PhoneValidator(Cardinality.AllowNull)]
        public string Phone3 { get; set; }
        [IgnoreNulls]
        [_db_validator_domain_name_null]
        public string Phone3StationAddress { get; set; }
        public TimeProfileModel Phone3TimeProfile { get; set; }
        
        /// <summary>
        /// Gets or sets the value of PhotoBytes
        /// </summary>
        public byte[] PhotoBytes { get; set; }
        /// <summary>
        /// Gets or sets the value of ShortName
        /// </summary>
        [NameValidator(MessageTemplate = "Name must be at least 3 characters", ErrorMessage = "Name must be at least 3 characters")]
        public string ShortName { get; set; }
        /// <summary>
        /// Gets or sets the value of UserCards
        /// </summary>
        public ObservableCollectionEx<CardModel> UserCards { get; set; }
       
        /// <summary>
        /// Gets or sets the value of Zones
        /// </summary>
        public ObservableCollectionEx<ZoneModel> Zones { get; set; }
        /// <summary>
        /// Gets or sets the value of ZonesAccessibleViaParentZones
        /// </summary>
        public ObservableCollectionEx<ZoneModel> ZonesAccessibleViaParentZones { get; set; }

        /// <summary>
        /// XmlIgnore keeps validation messages out of XmlSerializer output, so they never
        /// round-trip with the saved user.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<string> ErrorMessages { get; private set; }

        [XmlIgnore]
        public ObservableCollection<string> FatalErrors { get; private set; }

        public bool IsSelected { get; set; }

        #endregion

        #region Method

        /// <summary>
        /// Method to know if a user is to be included in file
        /// </summary>
        /// <returns></returns>
        public bool IncludeInFile()
        {
            // Any single filled field is enough. A user with only PersonalCode2 set returns true,
            // while a user with only an email and a name returns false, because Email, FullName
            // and Deputy are not considered.
            return  !string.IsNullOrEmpty(this.Phone1) ||
                               !string.IsNullOrEmpty(this.Phone2) ||
                               !string.IsNullOrEmpty(this.Phone3)||
                               this.UserCards.Count>0||
                               !string.IsNullOrEmpty(this.PersonalCode)||
                               !string.IsNullOrEmpty(this.PersonalCode2);
        }

        /// <summary>
        /// Because the event is internal, only code in this assembly can subscribe to deputy
        /// changes.
        /// </summary>
        internal event EventHandler DeputyChanged;
        private UserModel _Deputy;

        public override string ToString()
        {
            // The result is null when FullName has not been set, so display code gets null rather
            // than the type name.
            return FullName;
        }

        #endregion
    }
}
