/*
 * Models a zone in a tree of zones. Each zone holds a ChildZones list and a ParentZone link, and
 * the ParentZone setter and the ChildZones change handler keep the two sides in step: each calls
 * the other, and the recursion stops once both sides agree. Users and groups are attached either
 * directly or through the lists of members included via a parent zone, and each list is paired
 * with a Ref call. GetAllUsers gathers every user reachable from the zone and its subtree, and
 * UpdateStatistic stores how many there are.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using BraviRo;
using BridaRex.Notification;
using System.ComponentModel.DataAnnotations;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models
{
    public class ZoneModel : HeliosModelBase, ISelectable
    {
        public ZoneModel()
        {
            Users = new ObservableCollectionEx<UserModel>();
            // Ref pairs this list with each user's Zones collection, passing this zone, so the two
            // sides can be related.
            Users.Ref(
                u => u.Zones, this);

            UsersWhereIncludedInParentZone = new ObservableCollectionEx<UserModel>();
            UsersWhereIncludedInParentZone.Ref(
                u => u.ZonesAccessibleViaParentZones, this);

            Groups = new ObservableCollectionEx<GroupModel>();
            Groups.Ref(
                g => g.Zones, this);

            GroupsWhereIncludedInParentZone = new ObservableCollectionEx<GroupModel>();
            GroupsWhereIncludedInParentZone.Ref(
                g => g.ZonesAccessibleViaParentZones, this);

            Terminals = new ObservableCollectionEx<TerminalModel>();

            ChildZones = new ObservableCollectionEx<ZoneModel>();
            // Any Add or Remove on ChildZones goes through the handler, which sets or clears the
            // child's ParentZone.
            ChildZones.CollectionChanged += ChildZones_CollectionChanged;

            UniversalCodes = new ObservableCollection<string>();
            UniversalCards = new ObservableCollectionEx<CardModel>();
            TimeProfiles = new ObservableCollectionEx<TimeProfileModel>();
        }


        /// <summary>
        /// When true, the ParentZone setter only stores the new parent and raises notifications, so
        /// neither the old nor the new parent's ChildZones is touched.
        /// </summary>
        public bool IsTemporaryModel;

        public ObservableCollectionEx<ZoneModel> ChildZones { get; set; }

        [Notify]
        public ObservableCollectionEx<GroupModel> Groups { get; set; }

        [Notify]
        public ObservableCollectionEx<GroupModel> GroupsWhereIncludedInParentZone { get; set; }

        public bool IsRootZone
        {
            get { return ParentZone == null; }
        }

        private string _Name;
        [NameValidator]
        [ModelKey]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }
    
        private ZoneModel _ParentZone;
        public ZoneModel ParentZone
        {
            get
            {
                return _ParentZone;
            }
            set
            {
                if (_ParentZone == value)
                    return;

                // The parent's name is copied at the moment it is set, so a later rename of the
                // parent does not change this value.
                ParentZoneName = value == null ? string.Empty : value.Name;
                RaisePropertyChanged(() => ParentZoneName);

                if (_ParentZone == value)
                    return;

                if (IsTemporaryModel == true)
                {
                    _ParentZone = value;
                    RaisePropertyChanged(() => ParentZone);
                    RaisePropertyChanged(() => IsRootZone);
                    return;
                }

                // The field is cleared before RemoveChild. When the old parent's handler sets
                // ParentZone to null on this zone, the first equality check then returns at once
                // instead of recursing.
                if (_ParentZone != null)
                {
                    var oldParent = _ParentZone;
                    _ParentZone = null;
                    oldParent.RemoveChild(this);
                }

                // The field is stored before AddChild. When the handler in turn sets ParentZone to
                // this parent, the setter sees an equal value and returns.
                _ParentZone = value;

                if (_ParentZone != null)
                {
                    _ParentZone.AddChild(this);    
                }

                RaisePropertyChanged(() => ParentZone);
                RaisePropertyChanged(() => IsRootZone);
            }
        }

        [Notify]
        public string ParentZoneName { get; set; }

        public ObservableCollectionEx<TerminalModel> Terminals { get; set; }

        public ObservableCollectionEx<TimeProfileModel> TimeProfiles { get; set; }

        public ObservableCollectionEx<CardModel> UniversalCards { get; set; }

        public ObservableCollection<string> UniversalCodes { get; set; }

        /// <summary>
        /// Список пользователей добавленных непосредственно в данную зону
        /// </summary>
        [Notify]
        public ObservableCollectionEx<UserModel> Users { get; set; }
        [Notify] public ObservableCollectionEx<UserModel> UsersWhereIncludedInParentZone { get; set; }

        [Notify] public int AllUsersCount { get; set; }
        /// <summary>
        /// AllUsersCount is only refreshed when this is called; changes to the collections do not
        /// update it.
        /// </summary>
        public void UpdateStatistic()
        {
            AllUsersCount = GetAllUsers().Count();
        }
        [Notify]
        public bool IsSelected { get; set; }

        public void AddChild(ZoneModel childZone)
        {
            // The guard keeps a child listed once. When the handler sets ParentZone on a child,
            // the setter calls AddChild again, and without this check that call would add the
            // child a second time.
            if (!ChildZones.Contains(childZone))
            ChildZones.Add(childZone);
        }

        /// <summary>
        /// NewItems or OldItems is null for actions that carry only one of them, so an empty array
        /// stands in. Adding a zone that already has another parent moves it: the setter removes it
        /// from the old parent first.
        /// </summary>
        private void ChildZones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var newZone in e.NewItems ?? new ZoneModel[0])
            {
                (newZone as ZoneModel).ParentZone = this;
            }
            foreach (var removeZone in e.OldItems ?? new ZoneModel[0])
            {
                (removeZone as ZoneModel).ParentZone = null;
            }
        }

        public IEnumerable<ZoneModel> GetAllChilds()
        {
            return getAllChilds(this);
        }

        public IEnumerable<ZoneModel> GetAllParents()
        {
            return getAllParents(this);
        }
        
        /// <summary>
        /// Возвращает всех пользователей зоны, включая учитывая вложенные и групповые зоны.
        /// </summary>
        public IEnumerable<WrapperParentModel<UserModel>> GetAllUsers()
        {
            // Users are gathered in this order: direct users, users included via parent zone from
            // descendants, users of direct groups, and users of groups that descendants include
            // via parent zone. A match on the same Model is skipped, so a user who is both in
            // Users and in a group of this zone appears once.
            var output = new List<WrapperParentModel<UserModel>>();

            foreach (var user in Users)
            {
                output.Add(new WrapperParentModel<UserModel>() {Model = user});
            }

            // Only descendant zones' UsersWhereIncludedInParentZone lists are read; this zone's
            // own list of that kind is not.
            foreach (var childZone in GetAllChilds())
            {
                foreach (var user in childZone.UsersWhereIncludedInParentZone)
                {
                    if (!output.Contains(x => x.Model == user))
                    {
                        output.Add(new WrapperParentModel<UserModel>() { Model = user });
                    }
                }
            }

            foreach (var user in Groups.SelectMany(x => x.Users))
            {
                if (!output.Contains(x => x.Model == user))
                {
                    output.Add(new WrapperParentModel<UserModel>() { Model = user });
                }
            }

            foreach (var user in GetAllChilds().SelectMany(x => x.GroupsWhereIncludedInParentZone).SelectMany(x => x.Users))
            {
                if (!output.Contains(x => x.Model == user))
                {
                    output.Add(new WrapperParentModel<UserModel>() { Model = user });
                }
            }
            
            return output;
        }

        public void RemoveChild(ZoneModel childZone)
        {
            // The guard keeps Remove from raising a change when the zone is not a child.
            if (ChildZones.Contains(childZone))
                ChildZones.Remove(childZone);
        }

        public override string ToString()
        {
            // May return null when Name has not been set.
            return Name;
        }

        /// <summary>
        /// All direct children are yielded before any grandchildren, and then each child's subtree
        /// follows in turn. For example, if A has children B and C and B has child D, the result is
        /// B, C, D.
        /// </summary>
        static IEnumerable<ZoneModel> getAllChilds(ZoneModel currentZone)
        {
            if (currentZone != null)
            {
                foreach (var childZone in currentZone.ChildZones)
                {
                    yield return childZone;
                }

                foreach (var childZone in currentZone.ChildZones)
                {
                    foreach (var childChildZone in getAllChilds(childZone))
                    {
                        yield return childChildZone;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the nearest parent first and climbs to the root. A root zone yields nothing.
        /// </summary>
        static IEnumerable<ZoneModel> getAllParents(ZoneModel currentZone)
        {
            if (currentZone != null)
            {
                var parent = currentZone.ParentZone;
                if (parent != null)
                {
                    yield return parent;
                    
                    foreach (var parentParent in getAllParents(parent))
                    {
                        yield return parentParent;
                    }
                }
            }
        }

    }

}
