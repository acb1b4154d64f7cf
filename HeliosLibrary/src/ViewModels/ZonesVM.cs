/*
 * Manages zones as a create/edit/delete list, where each zone has a parent, child zones, groups,
 * users, terminals, time profiles, cards and codes. The constructor wires association, filter,
 * diff and selectable-group sub-models to delegates that read SelectedObject each time they run,
 * so they follow whichever zone is selected. When the selection changes, handlers rebuild the
 * parent-picker tree without the selected zone, re-tick the zone's groups, recollect its users and
 * switch navigation between list and view states. One delete path moves child zones up to the
 * deleted zone's parent. Another, after a delete completes, removes the remaining sub-zones
 * recursively.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using BraviRo;
using BraviRo.Helpers;
using BridaRex.Notification;
using HeliosLibrary.Models;
using PostSharp.Patterns.Model;

#endregion

namespace HeliosLibrary.ViewModels
{
    /// <summary>
    /// The generic base supplies SelectedObject, NewObject, State and the create/edit/delete
    /// callbacks overridden below.
    /// </summary>
    public class ZonesVM : ViewModelCRUDBase<ZoneModel, HeliosVM>
    {
        /// <summary>
        /// Backing fields for the command properties; each command is created on its first get and
        /// reused after that.
        /// </summary>
        private RelayCommand _DeleteCommandWithoutChilds;
        private RelayCommand _DeleteManyCommandWithoutChilds;

        private RelayCommand _RefreshUsersCommand;

        private RelayCommand _SelectParentForNewZone;

        private RelayCommand _SetNullParentCommand;

        public ZonesVM(HeliosVM root, ObservableCollectionEx<ZoneModel> dataCollection, ICRUDService<ZoneModel> crudService)
            : base(root, dataCollection, crudService)
        {
            AllZoneUsers = new ObservableCollectionEx<WrapperParentModel<UserModel>>();
            AvailableParentZones = new ObservableCollectionEx<TreeViewZoneModel>();
            // These lambdas dereference SelectedObject when they run, so the association models
            // throw if they are used while nothing is selected.
            AssociationChildZonesVM = new ViewModelAssociations<ZoneModel, ZoneModel>(() => SelectedObject.ChildZones, () => SelectedObject);
            AssociationTerminalsVM = new ViewModelAssociations<TerminalModel, ZoneModel>(() => SelectedObject.Terminals, () => SelectedObject);
            AssociationTimeProfilesVM = new ViewModelAssociations<TimeProfileModel, ZoneModel>(() => SelectedObject.TimeProfiles, () => SelectedObject);
            AssociationUniversalCardsVM = new ViewModelAssociations<CardModel, ZoneModel>(() => SelectedObject.UniversalCards, () => SelectedObject);
            AssociationUserGroupsVM = new ViewModelAssociations<GroupModel, ZoneModel>(() => SelectedObject.Groups, () => SelectedObject);
            FilteredUsersVM = new FilterCollectionVM<UserModel>(root.Model.Users, null);
            // Any change to the filtered user list re-runs the user diff while a zone is selected.
            FilteredUsersVM.FilteredCollection.CollectionChanged += FilteredCollection_CollectionChanged;
            FilteredUserGroupsVM = new FilterCollectionVM<GroupModel>(root.Model.UserGroups, null);
            FilteredZoneVM = new FilterCollectionVM<ZoneModel>(dataCollection, null);
            // The diff compares the zone's own users with the users that pass the current user
            // filter.
            DiffUsersVM = new DiffViewModel<UserModel, HeliosVM>(() => SelectedObject.Users, () => FilteredUsersVM.FilteredCollection);
            DiffGroupsVM = new DiffViewModel<GroupModel, HeliosVM>(() => SelectedObject.Groups, () => FilteredUserGroupsVM.FilteredCollection);
            // The tick state mirrors SelectedObject.Groups, and RefreshUsers re-syncs it on each
            // selection.
            SelectableZoneGroupsVM = new SelectableViewModel<GroupModel, HeliosVM>(root, root.Model.UserGroups, () => SelectedObject.Groups);
            // A group ticked here is a grant the Groups and Users screens' zone trees show.
            SelectableZoneGroupsVM.OnSelectionChanged += (sender, e) => { root.UserGroupsVM.SelectGroupZones(); root.UsersVM.RecomputeUsersNotInGroups(); };
            // The selector hands the filter each wrapper's GroupModel instead of the wrapper
            // itself.
            FilteredSelectableUserGroupsVM = new FilterCollectionVM<SelectableModel<GroupModel>>(SelectableZoneGroupsVM.SelectableDataCollection, null, x => x.Model);
            UniversalCodesVM = new StringCollectionVM(() => SelectedObject.UniversalCodes);
            // The handler switches the navigation state and, when a zone is selected, re-ticks its
            // groups and users.
            OnSelectedObjectChanged += ZonesVM_OnSelectedObjectChanged;
        }

        /// <summary>
        /// Users reachable from the selected zone, rebuilt from scratch by
        /// PrepareUsersInCurrentZone.
        /// </summary>
        [Child] public ObservableCollectionEx<WrapperParentModel<UserModel>> AllZoneUsers { get; set; }

        public ViewModelAssociations<ZoneModel, ZoneModel> AssociationChildZonesVM { get; set; }

        public ViewModelAssociations<TerminalModel, ZoneModel> AssociationTerminalsVM { get; set; }

        public ViewModelAssociations<TimeProfileModel, ZoneModel> AssociationTimeProfilesVM { get; set; }

        public ViewModelAssociations<CardModel, ZoneModel> AssociationUniversalCardsVM { get; set; }

        public ViewModelAssociations<GroupModel, ZoneModel> AssociationUserGroupsVM { get; set; }

        /// <summary>
        /// Tree of zones offered as parents, rebuilt by PrepareAvailableParents; it leaves out the
        /// selected zone and its whole subtree, so a zone cannot be given itself or a descendant as
        /// parent.
        /// </summary>
        [Child] public ObservableCollectionEx<TreeViewZoneModel> AvailableParentZones { get; set; }

        public RelayCommand DeleteCommandWithoutChilds
        {
            get
            {
                if (_DeleteCommandWithoutChilds == null)
                    _DeleteCommandWithoutChilds =
                        new RelayCommand(
                            _ =>
                            {
                                var args = new UserNotificationArgs();
                                args.Caption = @"Confirmation";
                                args.MessageText = "Do you really want to delete the selected zone " + SelectedObject.Name + "?";
                                args.OnResult =
                                    x =>
                                    {
                                        // Children move up one level before the delete, e.g. with
                                        // A > B > C, deleting B leaves C under A; ToList copies
                                        // ChildZones because reassigning a parent may change that
                                        // collection during the loop.
                                        if (x == System.Windows.MessageBoxResult.Yes)
                                        {
                                            foreach (var childZone in SelectedObject.ChildZones.ToList())
                                                childZone.ParentZone = SelectedObject.ParentZone;
                                            Delete(SelectedObject);
                                        }
                                    };
                                UserNotification.ShowConfirmAction(args);
                            },
                            _ => AllowDelete());

                return _DeleteCommandWithoutChilds;
            }
        }

        public RelayCommand DeleteManyCommandWithoutChilds
        {
            get
            {
                if (_DeleteManyCommandWithoutChilds == null)
                    _DeleteManyCommandWithoutChilds =
                        new RelayCommand(
                            _ =>
                            {
                                var args = new UserNotificationArgs();
                                args.Caption = @"Confirmation";
                                args.MessageText = "Do you really want to delete the selected zones?";
                                args.OnResult = x =>
                                {
                                    if (x == System.Windows.MessageBoxResult.Yes)
                                    {
                                        // Works on every zone flagged IsSelected in the root
                                        // model, not on SelectedObject; the list is copied first
                                        // so the source is not enumerated while zones are deleted.
                                        var selectedZones = RootVM.Model.Zones.Where(y => y != null && y.IsSelected)
                                            .ToList();
                                        foreach (var zone in selectedZones)
                                        {
                                            foreach (var childZone in zone.ChildZones.ToList())
                                                childZone.ParentZone = zone.ParentZone;
                                            // Calls each zone's own Delete, not the view-model
                                            // Delete that the single-zone command uses.
                                            zone.Delete();
                                        }
                                    }
                                };
                                UserNotification.ShowConfirmAction(args);
                            });

                return _DeleteManyCommandWithoutChilds;
            }
        }

        [Child] public DiffViewModel<GroupModel, HeliosVM> DiffGroupsVM { get; set; }

        [Child] public DiffViewModel<UserModel, HeliosVM> DiffUsersVM { get; set; }

        [Child]
        public FilterCollectionVM<SelectableModel<GroupModel>> FilteredSelectableUserGroupsVM { get; set; }

        [Child]
        [NotifyChanged("FilterExpression")]
        public FilterCollectionVM<GroupModel> FilteredUserGroupsVM { get; set; }

        [Child]
        [NotifyChanged("FilterExpression")]
        public FilterCollectionVM<UserModel> FilteredUsersVM { get; set; }

        [Child]
        [NotifyChanged("FilterExpression")]
        public FilterCollectionVM<ZoneModel> FilteredZoneVM { get; set; }

        public RelayCommand RefreshUsersCommand
        {
            get
            {
                if (_RefreshUsersCommand == null)
                    _RefreshUsersCommand =
                        new RelayCommand(_ =>
                        {
                            // Guards RefreshUsers, which reads SelectedObject.Groups without its
                            // own null checks.
                            if (SelectedObject != null && SelectedObject.Groups != null)
                            {
                                RefreshUsers();
                            }
                        });
                return _RefreshUsersCommand;
            }
        }

        public RelayCommand SelectParentForNewZone
        {
            get
            {
                if (_SelectParentForNewZone == null)
                    _SelectParentForNewZone = new RelayCommand(param =>
                    {
                        // A parameter that is null or not a ZoneModel gives null here, which
                        // leaves the new zone without a parent.
                        var zone = param as ZoneModel;
                        NewObject.ParentZone = zone;
                    });
                return _SelectParentForNewZone;
            }
        }

        [Child] public SelectableViewModel<GroupModel, HeliosVM> SelectableZoneGroupsVM { get; set; }

        public RelayCommand SetNullParentCommand
        {
            get
            {
                if (_SetNullParentCommand == null)
                    _SetNullParentCommand = new RelayCommand(_ => { SelectedObject.ParentZone = null; },
                        _ => SelectedObject != null);

                return _SetNullParentCommand;
            }
        }

        [Child]
        public StringCollectionVM UniversalCodesVM { get; set; }

        public override void BeforeSelectedObjectChanged()
        {
            base.BeforeSelectedObjectChanged();

            // The parent tree is rebuilt only when a zone is selected; otherwise the previous tree
            // stays.
            if (SelectedObject != null)
            {
                PrepareAvailableParents();
            }
        }

        public override void Cancel()
        {
            base.Cancel();

            // After cancelling, the screen returns to the list when nothing is selected and to the
            // zone view otherwise.
            if (SelectedObject == null)
            {
                State = "Zone,ZoneList";
            }
            else
            {
                State = "Zone,ViewZone";
            }
        }

        public override ZoneModel CreateNewObject()
        {
            var newZone = base.CreateNewObject();
            // The draft stays marked as temporary until CreatedOk or EditedOk clears the flag.
            newZone.IsTemporaryModel = true;
            return newZone;
        }

        public override void CreatedOk(CRUDStatus<ZoneModel> modelstatus)
        {
            // The flag is cleared before the base handler runs.
            modelstatus.Model.IsTemporaryModel = false;
            base.CreatedOk(modelstatus);

            var parent = modelstatus.Model.ParentZone;
            // Two assignments, first to null and then back, so the ParentZone setter sees a real
            // change even though the final parent is the same, whenever a parent is set.
            modelstatus.Model.ParentZone = null;
            modelstatus.Model.ParentZone = parent;

            // Leaves the newly created zone selected.
            SelectedObject = modelstatus.Model;
        }

        private void DeleteZone(ZoneModel zone)
        {
            // Deletes depth-first, children before their parent, e.g. A with child B with child C
            // deletes C, then B, then A; the children are copied to a list because deleting may
            // change ChildZones.
            if (zone.ChildZones.Count > 0)
            {
                var list = new List<ZoneModel>(zone.ChildZones);
                foreach (var child in list)
                {
                    DeleteZone(child);
                }
            }
            zone.Delete();
        }

        public override void DeletedOk(CRUDStatus<ZoneModel> modelstatus)
        {
            base.DeletedOk(modelstatus);
            // The base handler runs first, then every sub-zone is removed; the zone itself is
            // already deleted.
            foreach (var child in new List<ZoneModel>(modelstatus.Model.ChildZones))
                DeleteZone(child);
        }

        public override void EditedOk(CRUDStatus<ZoneModel> modelstatus)
        {
            // Unlike CreatedOk, the parent is reassigned here before the base handler runs.
            modelstatus.Model.IsTemporaryModel = false;
            var parent = modelstatus.Model.ParentZone;
            modelstatus.Model.ParentZone = null;
            modelstatus.Model.ParentZone = parent;

            base.EditedOk(modelstatus);
        }

        private void FilteredCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The diff is skipped while nothing is selected, since DiffUsersVM reads
            // SelectedObject.Users.
            if (SelectedObject == null)
                return;

            DiffUsersVM.Refresh();
        }

        private void PrepareAvailableParents()
        {
            // Starts from every root zone other than the selected one and recurses into each one's
            // children.
            AvailableParentZones.Clear();

            TreeViewZoneModel tvm;
            var rootZones =
                RootVM.Model.Zones.Where(x => x.IsRootZone && x != SelectedObject)
                    .ToList();
            foreach (var zone in rootZones)
            {
                tvm = new TreeViewZoneModel {Zone = zone};

                AvailableParentZones.Add(tvm);

                SetAvailableChilds(zone, tvm);
            }
        }

        public void PrepareUsersInCurrentZone()
        {
            AllZoneUsers.Clear();
            // With no selection the list is left empty.
            if (SelectedObject != null)
            {
                foreach (var user in SelectedObject.GetAllUsers())
                {
                    AllZoneUsers.Add(user);
                }
            }
        }

        private void RefreshUsers()
        {
            // Each wrapper is unticked and then re-ticked if the zone's Groups hold its group;
            // SingleOrDefault throws if the same group appears twice in Groups.
            foreach (var group in SelectableZoneGroupsVM.SelectableDataCollection)
            {
                group.IsSelected = false;
                if (SelectedObject.Groups.SingleOrDefault(x => x == group.Model) != null)
                {
                    group.IsSelected = true;
                }
            }

            // Users are collected only after the group ticks are up to date.
            PrepareUsersInCurrentZone();
        }

        public override void SelectedObjectChanged()
        {
            base.SelectedObjectChanged();

            // A new zone defaults to the currently selected zone as its parent, and to no parent
            // when nothing is selected; the check avoids making NewObject its own parent.
            if (NewObject != SelectedObject)
            {
                NewObject.ParentZone = SelectedObject;
            }

            // With a zone selected, the user diff is refreshed and the base delete prompt is built
            // with the zone's name.
            if (SelectedObject != null)
            {
                DiffUsersVM.Refresh();
                CustomDeleteMessage = "Do you really want to delete the selected zone " + SelectedObject.Name + "?";
            }
        }

        private void SetAvailableChilds(ZoneModel zone, TreeViewZoneModel treeviewZone)
        {
            TreeViewZoneModel tvm;
            foreach (var childZone in zone.ChildZones)
            {
                // Skipping the selected zone also skips its whole subtree, because the recursion
                // stops there.
                if (childZone != SelectedObject)
                {
                    tvm = new TreeViewZoneModel {Zone = childZone};

                    treeviewZone.ChildZones.Add(tvm);

                    SetAvailableChilds(childZone, tvm);
                }
            }
        }

        private void ZonesVM_OnSelectedObjectChanged(object sender, EventArgs e)
        {
            if (SelectedObject == null)
            {
                // With no selection, navigation and the default state go to the zone list, and so
                // does the screen, also for a zone searched out of the list; with a selection,
                // navigation goes to the zone view.
                RootVM.LeftNavigationVM.GotoZoneStateParam = "Zone,ZoneList";
                DefaultState = "Zone,ZoneList";
                SetDefaultState();
            }
            else
            {
                RootVM.LeftNavigationVM.GotoZoneStateParam = "Zone";
                // With a zone selected, no SetDefaultState call is made, so the current State is
                // kept.
                DefaultState = "Zone";
            }
            // Second null check that ends the handler before RefreshUsers, which needs a selected
            // zone.
            if (SelectedObject == null)
                return;

            RefreshUsers();
        }
    }
}
