/*
 * Defines a selectable group entity with a key name, a photo and links to users and zones. The
 * constructor gives each collection a back-reference: for every user or zone, an expression naming
 * that item's own group collection is passed to Ref together with this group. Only GroupName
 * raises its change notification by hand; the other properties carry the Notify attribute instead.
 */
using BraviRo;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex;
using BridaRex.Notification;

namespace HeliosLibrary.Models
{
    public class GroupModel : HeliosModelBase, ISelectable
    {
        public GroupModel()
        {
            this.Users = new ObservableCollectionEx<UserModel>();
            this.Users.Ref(u => u.Groups, this);
            this.Zones = new ObservableCollectionEx<ZoneModel>();
            Zones.Ref(z => z.Groups, this);
            this.ZonesAccessibleViaParentZones = new ObservableCollectionEx<ZoneModel>();
            ZonesAccessibleViaParentZones.Ref(z => z.GroupsWhereIncludedInParentZone, this);
        }
        public const int MIN_GROUP_NAME_LENGTH = 2;

        private string _GroupName;
        /// <summary>
        /// The validator attribute does not enforce the 2-to-40 character limit; the setter stores
        /// any string.
        /// </summary>
        [StringLengthValidator(MIN_GROUP_NAME_LENGTH, 40)]
        [ModelKeyAttribute]
        public string GroupName
        {
            get { return _GroupName; }
            set
            {
                // Assigning the current value again raises no PropertyChanged event.
                if (_GroupName != value)
                {
                    _GroupName = value;
                    this.RaisePropertyChanged(() => this.GroupName);
                }
            }
        }

        [Notify]
        public byte[] PhotoBytes { get; set; }
        [Notify]
        public ObservableCollectionEx<UserModel> Users { get; set; }
        [Notify]
        public ObservableCollectionEx<ZoneModel> Zones { get; set; }
        [Notify]
        public ObservableCollectionEx<ZoneModel> ZonesAccessibleViaParentZones { get; set; }

        [Notify]
        public bool IsSelected { get; set; }
    }
}
