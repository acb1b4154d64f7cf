/*
 * Edits user groups: it ties the selected group to its member users, to filtered lists of groups
 * and users, to a diff of members against the filtered users, and to a tree of zone checkboxes.
 * The constructor subscribes to the root model's zone changes and to this view model's selection
 * changes. When the selection changes, the diff is refreshed and the tree is re-ticked from the
 * group's Zones and ZonesAccessibleViaParentZones. The two commands write ticks back to the group.
 * Membership changes, tick changes and deletes all ask the users view model to recompute users not
 * in groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using BraviRo;
using HeliosLibrary.Models;
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.ViewModels
{
	public class UserGroupsVM : ViewModelCRUDBase<GroupModel, HeliosVM>
	{
		#region Private Data

		private RelayCommand _ParentSelectionChangedCommand;
		private RelayCommand _SelectionChangedCommand;

		#endregion Private Data

		public UserGroupsVM(HeliosVM root, ObservableCollectionEx<GroupModel> dataCollection, ICRUDService<GroupModel> crudService)
			: base(root, dataCollection, crudService)
		{
			// The lambdas run when they are called, not here, so the association always works on
			// whichever group is selected at that moment.
			AssociationUserGroupUsersVM = new ViewModelAssociations<UserModel, GroupModel>(() => SelectedObject.Users, () => SelectedObject);
			AssociationUserGroupUsersVM.OnAssociationObjectAdded += AssociationUserGroupUsersVM_OnAssociationObjectAdded;
			AssociationUserGroupUsersVM.OnAssociationObjectRemoved += AssociationUserGroupUsersVM_OnAssociationObjectRemoved;
			FilteredGroupsVM = new FilterCollectionVM<GroupModel>(dataCollection, null);
			FilteredUsersVM = new FilterCollectionVM<UserModel>(root.Model.Users, null);
			FilteredUsersVM.FilteredCollection.CollectionChanged += FilteredCollection_CollectionChanged;
			DiffUsersVM = new DiffViewModel<UserModel, HeliosVM>(() => SelectedObject.Users, () => FilteredUsersVM.FilteredCollection);
			SelectableZones = new ObservableCollectionEx<WrapperSelectableParentedZoneModel>();
			// Only top-level zones get a wrapper here; SelectTreeZones reaches the deeper zones
			// through each wrapper's ChildZones.
			foreach (ZoneModel zone in root.Model.Zones)
				if (zone.ParentZone == null)
					SelectableZones.Add(new WrapperSelectableParentedZoneModel { Zone = zone });
			root.Model.Zones.CollectionChanged += Zones_CollectionChanged;
			root.Model.Zones.OnItemPropertyChanged += Zones_OnItemPropertyChanged;
			OnSelectedObjectChanged += UserGroupsVM_OnSelectedObjectChanged;
		}

		#region Public Members

		public ViewModelAssociations<UserModel, GroupModel> AssociationUserGroupUsersVM { get; set; }

		public DiffViewModel<UserModel, HeliosVM> DiffUsersVM { get; set; }

		public FilterCollectionVM<GroupModel> FilteredGroupsVM { get; set; }
		public FilterCollectionVM<UserModel> FilteredUsersVM { get; set; }

		public RelayCommand ParentSelectionChangedCommand
		{
			get
			{
				// The command is built on the first get, and every later get returns that same
				// instance.
				if (_ParentSelectionChangedCommand == null)
					_ParentSelectionChangedCommand = new RelayCommand(param =>
						{
							var wrappedZone = param as WrapperSelectableParentedZoneModel;
							// A zone is added only when it is ticked and not already listed, so
							// the list never gets duplicates. A tick that arrives for a zone
							// already listed changes nothing, and an untick removes the zone.
							if (wrappedZone.IncludeParents && !SelectedObject.ZonesAccessibleViaParentZones.Contains(wrappedZone.Zone))
								SelectedObject.ZonesAccessibleViaParentZones.Add(wrappedZone.Zone);
							else if (!wrappedZone.IncludeParents)
							{
								var z = SelectedObject.ZonesAccessibleViaParentZones.FirstOrDefault(x => x == wrappedZone.Zone);
								SelectedObject.ZonesAccessibleViaParentZones.Remove(z);
							}
							// The members' zone trees show the group's grants.
							RootVM.UsersVM.RecomputeUsersNotInGroups();
						});

				return _ParentSelectionChangedCommand;
			}
		}

		public ObservableCollectionEx<WrapperSelectableParentedZoneModel> SelectableZones { get; set; }

		public RelayCommand SelectionChangedCommand
		{
			get
			{
				if (_SelectionChangedCommand == null)
					_SelectionChangedCommand = new RelayCommand(param =>
					{
						var wrappedZone = param as WrapperSelectableParentedZoneModel;
						// This is the same add-if-absent and remove-on-untick rule as the parent
						// command, applied to the group's direct Zones.
						if (wrappedZone.IsSelected && !SelectedObject.Zones.Contains(wrappedZone.Zone))
							SelectedObject.Zones.Add(wrappedZone.Zone);
						else if (!wrappedZone.IsSelected)
						{
							var z = SelectedObject.Zones.FirstOrDefault(x => x == wrappedZone.Zone);
							SelectedObject.Zones.Remove(z);
						}
						// The members' zone trees show the group's grants.
						RootVM.UsersVM.RecomputeUsersNotInGroups();
					});

				return _SelectionChangedCommand;
			}
		}

		#endregion Public Members

		#region Public Functions

		
		void AssociationUserGroupUsersVM_OnAssociationObjectAdded(object sender, EventArgs e)
		{
			RootVM.UsersVM.RecomputeUsersNotInGroups();
		}

		void AssociationUserGroupUsersVM_OnAssociationObjectRemoved(object sender, EventArgs e)
		{
			RootVM.UsersVM.RecomputeUsersNotInGroups();
		}

		public override void DeletedOk(CRUDStatus<GroupModel> modelstatus)
		{
			// The deleted group has left its users' Groups, so its users may now be in none.
			base.DeletedOk(modelstatus);
			RootVM.UsersVM.RecomputeUsersNotInGroups();
		}



		public override void Cancel()
		{
			base.Cancel();


			// After the base cancel, the view goes back to the group list when nothing is
			// selected, and otherwise to the selected group's view.
			if (SelectedObject == null)
				State = "UserGroup,UserGroupList";

			else
				State = "UserGroup,ViewUserGroup";
		}



		void FilteredCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// With no group selected there is no member list to compare, so the diff is left as it
			// is.
			if (SelectedObject == null)
				return;

			DiffUsersVM.Refresh();

		}


		void SelectTreeZones(IEnumerable<WrapperSelectableParentedZoneModel> zones)
		{
			foreach (var wrappedZone in zones)
			{
				// Both ticks are cleared first, so a zone the group no longer grants shows as
				// unticked. For example, a zone that is in ZonesAccessibleViaParentZones but not
				// in Zones ends up with both boxes clear.
				wrappedZone.IsSelected = false;
				wrappedZone.IncludeParents = false;

				var z = SelectedObject.Zones.FirstOrDefault(x => x == wrappedZone.Zone);

				if (z != null)
				{
					wrappedZone.IsSelected = true;
					wrappedZone.IncludeParents = SelectedObject.ZonesAccessibleViaParentZones.Contains(z);
				}

				// The recursion goes down the whole subtree whether or not this zone is granted.
				SelectTreeZones(wrappedZone.ChildZones);
			}
		}

		/// <summary>
		/// Navigation and the default state follow the selection. An empty selection sends the view
		/// back to the list at once.
		/// </summary>
		void UserGroupsVM_OnSelectedObjectChanged(object sender, EventArgs e)
		{
			if (SelectedObject == null)
			{
				RootVM.LeftNavigationVM.GotoGroupStateParam = "UserGroup,UserGroupList";
				DefaultState = "UserGroup,UserGroupList";
				// A group searched out of the list leaves its details for the list.
				SetDefaultState();
			}
			else
			{
				RootVM.LeftNavigationVM.GotoGroupStateParam = "UserGroup";
				DefaultState = "UserGroup";
				CustomDeleteMessage = "Do you really want to delete the selected group " + SelectedObject.GroupName + "?";
			}

			// The diff and the zone ticks both read the selected group, so both are skipped when
			// there is none.
			if (SelectedObject == null)
				return;

			DiffUsersVM.Refresh();
			SelectGroupZones();
		}

		/// <summary>
		/// Sets the zone tree's ticks from the selected group's current grants, also those made on
		/// the Zones screen.
		/// </summary>
		public void SelectGroupZones()
		{
			if (SelectedObject != null)
				SelectTreeZones(SelectableZones);
		}



		void Zones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{

			// Only Add and Remove are handled, so a Replace, Move or Reset of the zone collection
			// leaves the tree unchanged.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Only new top-level zones become root wrappers.
					foreach (ZoneModel newItem in e.NewItems)
						if(newItem.ParentZone == null)
							SelectableZones.Add(new WrapperSelectableParentedZoneModel { Zone = newItem  });
					break;

				case NotifyCollectionChangedAction.Remove:
					foreach (ZoneModel removedZone in e.OldItems)
					{
						// The search covers only the top-level wrappers, so removing a child zone
						// finds nothing here.
						var z = SelectableZones.SingleOrDefault(x => x.Zone == removedZone);
						if (z != null)
							SelectableZones.Remove(z);
					}
					break;

			}
		}





		/// <summary>
		/// The tree follows a zone's move to or from the top level, as the users' tree does.
		/// </summary>
		void Zones_OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The shared routine moves the zone's wrapper into or out of the top level. The
			// group's ticks are then applied again to the changed tree.
			if (e.PropertyName == "IsRootZone")
			{
				UsersVM.MoveRootZone(SelectableZones, (ZoneModel)sender);
				SelectGroupZones();
			}
		}

		#endregion Private Functions
	}
}
