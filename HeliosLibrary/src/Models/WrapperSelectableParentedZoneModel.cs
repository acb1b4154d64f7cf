/*
 * Wraps a ZoneModel tree in a parallel tree of selectable nodes that tracks whether a user is
 * allowed into each zone. Setting Zone builds wrapper children for the zone's children,
 * recursively, and follows later additions and removals in the zone's ChildZones. A node counts as
 * allowed when it is selected, selected by a group or a child group, or when a descendant sets
 * IncludeParents. That last flag climbs through EvalIsAllowedFromChildren, which asks each parent
 * to recompute. Every flag change also raises IsUserAllowed, since that property has no setter.
 */
using BraviRo;
using BridaRex.Notification;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace HeliosLibrary.Models
{
    public class WrapperSelectableParentedZoneModel : ModelBase
    {
        public WrapperSelectableParentedZoneModel()
        {
            ChildZones = new ObservableCollectionEx<WrapperSelectableParentedZoneModel>();
            AssociatedGroup = new ObservableCollectionEx<GroupModel>();
        }
        public ObservableCollectionEx<WrapperSelectableParentedZoneModel> ChildZones { get; set; }
        public WrapperSelectableParentedZoneModel ParentZone { get; set; }

        private bool _IncludeParents;

        public bool IncludeParents
        {
            get { return _IncludeParents; }
            set
            {
                // Acts on changes only; the parent re-evaluates so the allowance rises or drops up
                // the tree.
                if (_IncludeParents != value)
                {
                    _IncludeParents = value;
                    ParentZone?.EvalIsAllowedFromChildren();
                    RaisePropertyChanged(() => IncludeParents);
                }
            }
        }
        private bool _IsSelected;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    // Deselecting also clears IncludeParents, which withdraws any allowance this
                    // node gave its ancestors.
                    if (!value)
                        IncludeParents = false;
                    RaisePropertyChanged(() => IsSelected);
                    RaisePropertyChanged(() => IsUserAllowed);
                }
            }
        }
        private bool _IsAllowedFromChild;

        public bool IsSelectedByGroup
        {
            get { return _IsSelectedByGroup; }
            set
            {
                if (_IsSelectedByGroup != value)
                {
                    _IsSelectedByGroup = value;
                    RaisePropertyChanged(() => IsSelectedByGroup);
                    RaisePropertyChanged(() => IsUserAllowed);
                }
            }
        }
        private bool _IsSelectedByGroup;

        public bool IsSelectedByChildGroup
        {
            get { return _IsSelectedByChildGroup; }
            set
            {
                if (_IsSelectedByChildGroup != value)
                {
                    _IsSelectedByChildGroup = value;
                    RaisePropertyChanged(() => IsSelectedByChildGroup);
                    RaisePropertyChanged(() => IsUserAllowed);
                }
            }
        }
        private bool _IsSelectedByChildGroup;

        [Notify]
        public bool IsUserAllowedFromGroup { get; set; }
        [Notify]
        public bool IsUserAllowed
        {
            // Computed from four flags; since it has no backing field, each flag's setter raises
            // its change notification by hand.
            get { return IsSelected || IsAllowedFromChild || IsSelectedByGroup || IsSelectedByChildGroup; }
        }

        public ObservableCollectionEx<GroupModel> AssociatedGroup
        {
            get;
            set;
        }
        #region[Commodity Flag Methods]


        private ZoneModel _Zone;
        private void _Zone_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        public bool IsAllowedFromChild
        {
            get { return _IsAllowedFromChild; }
        }

        public UserModel User { get; set; }
        public ZoneModel Zone
        {
            get { return _Zone; }
            set
            {
                if (_Zone != value)
                {
                    // Detaches from the old zone first so its collection changes no longer add or
                    // remove wrappers here.
                    if (_Zone != null)
                    {
                        _Zone.PropertyChanged -= _Zone_PropertyChanged;
                        _Zone.ChildZones.CollectionChanged -= ChildZones_CollectionChanged;
                    }
                    _Zone = value;
                    // Old child wrappers are discarded even when the new zone is null, so the
                    // children always mirror the current zone.
                    ChildZones.Clear();
                    if (_Zone != null)
                    {
                        _Zone.PropertyChanged += _Zone_PropertyChanged;
                        _Zone.ChildZones.CollectionChanged += ChildZones_CollectionChanged;
                        WrapperSelectableParentedZoneModel childZone;
                        foreach (ZoneModel item in _Zone.ChildZones)
                        {
                            // The initializer sets Zone before ParentZone, so the child builds its
                            // own subtree first; it starts with IncludeParents false and needs no
                            // re-evaluation.
                            childZone = new WrapperSelectableParentedZoneModel() { Zone = item, ParentZone = this };
                            ChildZones.Add(childZone);
                        }
                    }
                    RaisePropertyChanged(() => Zone);
                }
            }
        }
        private void ChildZones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New wrappers start with IncludeParents false, so adding them cannot change
                    // this node's allowance.
                    foreach (ZoneModel newItem in e.NewItems)
                        ChildZones.Add(new WrapperSelectableParentedZoneModel() { Zone = newItem, ParentZone = this });
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (ZoneModel removedZone in e.OldItems)
                    {
                        var existing = ChildZones.SingleOrDefault(x => x.Zone == removedZone);
                        if (existing != null)
                            ChildZones.Remove(existing);
                    }
                    // A removed child may have been the one granting the allowance, so the flag is
                    // recomputed.
                    EvalIsAllowedFromChildren();
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    break;
            }
        }

        public void EvalIsAllowedFromChildren()
        {
            // Evaluate if allowed from children
            bool isAllowed = false;
            // ORs IncludeParents and IsAllowedFromChild over all direct children. Example: a
            // grandchild sets IncludeParents, its parent turns true, and that parent's
            // IsAllowedFromChild makes the grandparent true as well.
            ChildZones.ToList().ForEach((ch) =>
            {
                isAllowed = isAllowed || ch.IncludeParents;
                isAllowed = isAllowed || ch.IsAllowedFromChild;
            });
            // The climb stops at the first ancestor whose value does not change, or at the root.
            if (_IsAllowedFromChild != isAllowed)
            {
                _IsAllowedFromChild = isAllowed;
                ParentZone?.EvalIsAllowedFromChildren();

                RaisePropertyChanged(() => IsAllowedFromChild);
                RaisePropertyChanged(() => IsUserAllowed);
            }
        }

        #endregion
    }

}
