/*
 * Backs the user editing screens. On top of a CRUD base over UserModel it adds group check boxes,
 * name filters, a zone tree of root zones and a list of users with no groups, all tied to the
 * selected user. The constructor subscribes to changes in users, zones and group ticks. Those
 * handlers call RecomputeUsersNotInGroups or SelectUserGroupsAndZones, which set the check boxes
 * and tree ticks again from the selected user's Groups, Zones and ZonesAccessibleViaParentZones.
 * Commands edit the selected or new user's photo, zone ticks and deputy. DeletedOk clears every
 * reference to a deleted user held by terminals, phone book rows and other users.
 */
namespace HeliosLibrary.ViewModels
{
	using BraviRo;
	using BraviRo.Helpers;
	using BridaRex;
	using BridaRex.Notification;
	using HeliosLibrary.Models;
	using HeliosLibrary.Models.Popups;
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;

	public class UsersVM : ViewModelCRUDBase<UserModel, HeliosVM>
	{
		private RelayCommand _LoadImageCommand;
		
		private RelayCommand _LoadNewUserImageCommand;
		
		private RelayCommand _ParentSelectionChangedCommand;
		
		private RelayCommand _RemoveImageCommand;
		
		private RelayCommand _SelectionChangedCommand;
		
		private RelayCommand _SetDeputyCommand;
		
		private RelayCommand _SetNoneUserOnPosition;
		
		private FilterCollectionVM<SelectableModel<GroupModel>> filteredSelectableUserGroupsVM;
		
		private FilterCollectionVM<UserModel> filteredUsersVM;
		
		private SelectableViewModel<GroupModel, HeliosVM> selectableUserGroupsVM;
		
		private ObservableCollectionEx<WrapperSelectableParentedZoneModel> selectableZones;
		
		private ObservableCollectionEx<UserModel> usersNotInGroups;

		public UsersVM(HeliosVM root, ObservableCollectionEx<UserModel> dataCollection, ICRUDService<UserModel> crudService)
			: base(root, dataCollection, crudService)
		{
			// Check boxes are built over all of root.Model.UserGroups, and GetSelectedUserGroups
			// supplies the selected user's own groups to compare against.
			this.SelectableUserGroupsVM = new SelectableViewModel<GroupModel, HeliosVM>(root, root.Model.UserGroups, this.GetSelectedUserGroups);
			this.SelectableUserGroupsVM.OnSelectionChanged += this.SelectableUserGroupsVM_OnSelectionChanged;
			// The group filter wraps the selectable items rather than the raw groups, so filtering
			// hides check boxes without losing their ticks.
			this.FilteredSelectableUserGroupsVM = new FilterCollectionVM<SelectableModel<GroupModel>>(this.SelectableUserGroupsVM.SelectableDataCollection, this.FilterUserGroups);
			this.FilteredUsersVM = new FilterCollectionVM<UserModel>(dataCollection, this.FilterUsers);
			this.FilteredUsersVM.FilteredCollection.CollectionChanged += this.FilteredCollection_CollectionChanged;
			this.SelectableZones = new ObservableCollectionEx<WrapperSelectableParentedZoneModel>();
			// Only zones without a ParentZone get a top-level node; child zones are reached
			// through each node's ChildZones, which SelectTreeZones walks recursively.
			this.SelectableZones.AddRange(root.Model.Zones.Where(IsRootZone).Select(CreateZoneWrapper));
			root.Model.Zones.CollectionChanged += this.Zones_CollectionChanged;
			// An item property event lets a zone that gains or loses a parent move in or out of
			// the top level, which CollectionChanged alone would miss.
			root.Model.Zones.OnItemPropertyChanged += this.Zones_OnItemPropertyChanged;
			this.UsersNotInGroups = new ObservableCollectionEx<UserModel>();
			dataCollection.CollectionChanged += this.Users_CollectionChanged;
			// Fills the ungrouped list once before any user is selected; later it is kept current
			// by the user, group and selection handlers.
			this.RecomputeUsersNotInGroups();
			this.UserCardsVM = new UserCardsVM(root, this);
			base.OnSelectedObjectChanged += this.UsersVM_OnSelectedObjectChanged;
		}

		[Notify]
		public FilterCollectionVM<SelectableModel<GroupModel>> FilteredSelectableUserGroupsVM
		{
			get
			{
				return this.filteredSelectableUserGroupsVM;
			}

			set
			{
				this.filteredSelectableUserGroupsVM = value;
			}
		}

		[Notify]
		public FilterCollectionVM<UserModel> FilteredUsersVM
		{
			get
			{
				return this.filteredUsersVM;
			}

			set
			{
				this.filteredUsersVM = value;
			}
		}

		/// <summary>
		/// Opens the image dialog for the selected user; an empty path means the dialog was
		/// cancelled. A file that cannot be read or decoded leaves PhotoBytes as it was.
		/// </summary>
		public RelayCommand LoadImageCommand
		{
			get
			{
				if (this._LoadImageCommand == null)
				{
					this._LoadImageCommand = new RelayCommand(delegate(object param)
					{
						string filePath = FileDialogService.OpenImageFile.Invoke();
						if (!string.IsNullOrEmpty(filePath))
						{
							try
							{
								byte[] buffer = File.ReadAllBytes(filePath);
								// Stored photos are the 100x128 JPEG produced by ConvertImage, not
								// the file's original bytes.
								byte[] imageData = UsersVM.ConvertImage(buffer);
								base.SelectedObject.PhotoBytes = imageData;
							}
							catch (Exception)
							{
							}
						}
					});
				}
				return this._LoadImageCommand;
			}
		}

		/// <summary>
		/// Same flow as LoadImageCommand, but writes to NewObject, the user being created, which
		/// has no SelectedObject yet.
		/// </summary>
		public RelayCommand LoadNewUserImageCommand
		{
			get
			{
				if (this._LoadNewUserImageCommand == null)
				{
					this._LoadNewUserImageCommand = new RelayCommand(delegate(object param)
					{
						string filePath = FileDialogService.OpenImageFile.Invoke();
						if (!string.IsNullOrEmpty(filePath))
						{
							try
							{
								byte[] buffer = File.ReadAllBytes(filePath);
								byte[] imageData = UsersVM.ConvertImage(buffer);
								base.NewObject.PhotoBytes = imageData;
							}
							catch (Exception)
							{
							}
						}
					});
				}
				return this._LoadNewUserImageCommand;
			}
		}

		/// <summary>
		/// Runs when a node's IncludeParents box is toggled; param is the tree node. Ticked zones
		/// are added to ZonesAccessibleViaParentZones and unticked ones are removed, then the zone
		/// screen's user list is rebuilt.
		/// </summary>
		public RelayCommand ParentSelectionChangedCommand
		{
			get
			{
				if (this._ParentSelectionChangedCommand == null)
				{
					this._ParentSelectionChangedCommand = new RelayCommand(delegate(object param)
					{
						WrapperSelectableParentedZoneModel wrappedZone = param as WrapperSelectableParentedZoneModel;
						if (wrappedZone.IncludeParents)
						{
							base.SelectedObject.ZonesAccessibleViaParentZones.Add(wrappedZone.Zone);
						}
						else
						{
							ZoneModel fromList = base.SelectedObject.ZonesAccessibleViaParentZones.FirstOrDefault<ZoneModel>(delegate(ZoneModel z) {
								return z == wrappedZone.Zone;
							});
							base.SelectedObject.ZonesAccessibleViaParentZones.Remove(fromList);
						}
						RootVM.ZonesVM.PrepareUsersInCurrentZone();
					});
				}
				return this._ParentSelectionChangedCommand;
			}
		}

		public RelayCommand RemoveImageCommand
		{
			get
			{
				if (this._RemoveImageCommand == null)
				{
					this._RemoveImageCommand = new RelayCommand(delegate(object param)
					{
						base.SelectedObject.PhotoBytes = null;
					});
				}
				return this._RemoveImageCommand;
			}
		}

		[Notify]
		public SelectableViewModel<GroupModel, HeliosVM> SelectableUserGroupsVM
		{
			get
			{
				return this.selectableUserGroupsVM;
			}

			set
			{
				this.selectableUserGroupsVM = value;
			}
		}

		[Notify]
		public ObservableCollectionEx<WrapperSelectableParentedZoneModel> SelectableZones
		{
			get
			{
				return this.selectableZones;
			}

			set
			{
				this.selectableZones = value;
			}
		}

		/// <summary>
		/// Runs when a node's main tick changes. The Contains check keeps Zones free of duplicates
		/// if the tick is raised twice for the same zone.
		/// </summary>
		public RelayCommand SelectionChangedCommand
		{
			get
			{
				if (this._SelectionChangedCommand == null)
				{
					this._SelectionChangedCommand = new RelayCommand(delegate(object param)
					{
						WrapperSelectableParentedZoneModel wrappedZone = param as WrapperSelectableParentedZoneModel;
						if (wrappedZone.IsSelected)
						{
							if (!base.SelectedObject.Zones.Contains(wrappedZone.Zone))
								base.SelectedObject.Zones.Add(wrappedZone.Zone);
						}
						else
						{
							ZoneModel fromList = base.SelectedObject.Zones.FirstOrDefault<ZoneModel>(delegate(ZoneModel z) {
								return z == wrappedZone.Zone;
							});
							base.SelectedObject.Zones.Remove(fromList);
						}
						// The zone screen lists users per zone, so it is refreshed after each
						// change to a user's zones.
						RootVM.ZonesVM.PrepareUsersInCurrentZone();
					});
				}
				return this._SelectionChangedCommand;
			}
		}

		public RelayCommand SetDeputyCommand
		{
			get
			{
				if (this._SetDeputyCommand == null)
				{
					this._SetDeputyCommand = new RelayCommand(delegate(object param)
					{
						// The deputy changes only when the dialog returns true and a user was
						// picked. A cancelled or closed dialog, or null DialogResult, leaves
						// Deputy unchanged.
						SelectUserWindowArgs data = HeliosVM.ShowSelectNewUserWindow.Invoke("Select Deputy User");
						bool? dialogResult = data.DialogResult;
						if (dialogResult.HasValue && (data.DialogResult.Value && data.IsNewUserSelected))
						{
							base.SelectedObject.Deputy = data.NewUser;
						}
					});
				}
				return this._SetDeputyCommand;
			}
		}

		/// <summary>
		/// Clears the selected user's deputy, leaving the position without a user.
		/// </summary>
		public RelayCommand SetNoneUserOnPosition
		{
			get
			{
				if (this._SetNoneUserOnPosition == null)
				{
					this._SetNoneUserOnPosition = new RelayCommand(delegate(object param)
					{
						base.SelectedObject.Deputy = null;
					});
				}
				return this._SetNoneUserOnPosition;
			}
		}

		public UserCardsVM UserCardsVM { get; set; }

		[Notify]
		public ObservableCollectionEx<UserModel> UsersNotInGroups
		{
			get
			{
				return this.usersNotInGroups;
			}

			set
			{
				this.usersNotInGroups = value;
			}
		}

		/// <summary>
		/// After cancelling an edit, the screen returns to the list when no user is selected,
		/// otherwise to that user's view.
		/// </summary>
		public override void Cancel()
		{
			base.Cancel();
			if (base.SelectedObject == null)
			{
				base.State = "User,UserList";
			}
			else
			{
				base.State = "User,ViewUser";
			}
		}

		/// <summary>
		/// Decodes any format Image.FromStream accepts and stretches it to a fixed 100 by 128
		/// pixels without keeping the aspect ratio. For example, a 400x400 photo becomes 100x128,
		/// so it is stretched vertically. The result is re-encoded as JPEG. Undecodable data
		/// throws, which both load commands catch.
		/// </summary>
		internal static byte[] ConvertImage(byte[] baSource)
		{
			byte[] buffer;
			using (Stream stream = new MemoryStream(baSource))
			{
				Image source = Image.FromStream(stream);
				Bitmap bitmap = new Bitmap(100, 0x80);
				Graphics graphics = Graphics.FromImage(bitmap);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(source, 0, 0, 100, 0x80);
				graphics.Dispose();
				using (Stream stream2 = new MemoryStream())
				{
					bitmap.Save(stream2, ImageFormat.Jpeg);
					// Save leaves the stream at its end, so it is rewound before the bytes are
					// read back into a buffer of the full length.
					stream2.Position = 0L;
					buffer = new byte[stream2.Length];
					stream2.Read(buffer, 0, (int) stream2.Length);
				}
			}
			return buffer;
		}

		/// <summary>
		/// The base copy is followed by the four time profile properties, set explicitly here. A
		/// null source copies nothing.
		/// </summary>
		public override void CopyProperties<TCopy>(TCopy src, TCopy dest)
		{
			if (src != null)
			{
				base.CopyProperties<TCopy>(src, dest);
				UserModel source = src as UserModel;
				UserModel target = dest as UserModel;
				target.Phone1TimeProfile = source.Phone1TimeProfile;
				target.Phone2TimeProfile = source.Phone2TimeProfile;
				target.Phone3TimeProfile = source.Phone3TimeProfile;
				target.DeputyTimeProfile = source.DeputyTimeProfile;
			}
		}

		/// <summary>
		/// Once a user is created, the root view model is asked to show its licence message.
		/// </summary>
		public override void CreatedOk(CRUDStatus<UserModel> modelstatus)
		{
			base.CreatedOk(modelstatus);
			RootVM.ShowLicenceErrorMessage();
		}

		/// <summary>
		/// After the base delete succeeds, references to the deleted user are cleared in three
		/// places: terminal phone books, phone book rows on the terminal screen, and other users'
		/// Deputy.
		/// </summary>
		public override void DeletedOk(CRUDStatus<UserModel> modelstatus)
		{
			base.DeletedOk(modelstatus);
			foreach (TerminalModel model in RootVM.Model.Terminals)
			{
				// The matches are copied with ToList first, so the loop does not enumerate the
				// collection it removes from.
				foreach (PhoneBookUserModel model2 in (from x in model.PhoneBookUsers
					where x.User == modelstatus.Model
					select x).ToList<PhoneBookUserModel>())
				{
					model.PhoneBookUsers.Remove(model2);
				}
			}
			// Phone book rows are kept but unlinked from the user, rather than removed like the
			// terminal entries above.
			foreach (WrapperPhoneBookModel model3 in (from x in RootVM.TerminalsVM.PhoneBookItems
				where (x.PhoneBookUser != null) && (x.PhoneBookUser.User == modelstatus.Model)
				select x).ToList<WrapperPhoneBookModel>())
			{
				model3.PhoneBookUser = null;
			}
			foreach (UserModel user in RootVM.Model.Users.Where(x => x.Deputy == modelstatus.Model))
			{
				user.Deputy = null;
			}
		}

		private void FilteredCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// Updates the list in place instead of rebuilding it, so bound views keep their items and
		/// selection. It is called on user list and group selection changes, and so also sets the
		/// selected user's group boxes and zone tree again.
		/// </summary>
		public void RecomputeUsersNotInGroups()
		{
			this.SelectUserGroupsAndZones();
			foreach (UserModel model in RootVM.Model.Users)
			{
				// Users with no groups are added once; users who gained a group are dropped.
				// Deleted users are removed after this loop.
				if ((model.Groups.Count == 0) && !UsersNotInGroups.Contains(model))
				{
					UsersNotInGroups.Add(model);
				}
				else if ((model.Groups.Count > 0) && UsersNotInGroups.Contains(model))
				{
					UsersNotInGroups.Remove(model);
				}
			}
			// This handles users deleted since the last pass. For example, a deleted user who had
			// no groups is still in the list after the loop above, because that loop only visits
			// current users, so it is removed here. The ToList snapshot allows removal while
			// filtering.
			foreach (UserModel stale in UsersNotInGroups.Where(u => !RootVM.Model.Users.Contains(u)).ToList())
			{
				UsersNotInGroups.Remove(stale);
			}
		}

		/// <summary>
		/// Expects a selected user and is only called from SelectUserGroupsAndZones after that
		/// check. Each node is set from the selected user: IsSelected if its zone is in Zones, and
		/// IncludeParents if that zone is also in ZonesAccessibleViaParentZones. IsSelectedByGroup
		/// is set through the user's groups, IsSelectedByChildGroup through groups on child zones,
		/// and then the node's ChildZones are handled the same way.
		/// </summary>
		private void SelectTreeZones(IEnumerable<WrapperSelectableParentedZoneModel> zones)
		{
			foreach (WrapperSelectableParentedZoneModel wrappedZone in zones)
			{
				// All four flags are reset first so that ticks set for the previously selected
				// user do not remain.
				wrappedZone.IsSelected = false;
				wrappedZone.IncludeParents = false;
				wrappedZone.IsSelectedByGroup = false;
				wrappedZone.IsSelectedByChildGroup = false;
				ZoneModel model = base.SelectedObject.Zones.FirstOrDefault<ZoneModel>(delegate (ZoneModel x) {
					return x == wrappedZone.Zone;
				});
				if (model != null)
				{
					wrappedZone.IsSelected = true;
					wrappedZone.IncludeParents = base.SelectedObject.ZonesAccessibleViaParentZones.Contains(model);
				}
				// For example, if the user is in groups A and B and only A contains this zone, num
				// is 1, the node is marked by group, and AssociatedGroup holds just A.
				int num = base.SelectedObject.Groups.Where<GroupModel>(x => x.Zones.Contains<ZoneModel>(wrappedZone.Zone)).Count<GroupModel>();
				wrappedZone.AssociatedGroup.Clear();
				if (num > 0)
				{
					wrappedZone.IsSelectedByGroup = true;
					foreach (GroupModel model2 in from x in base.SelectedObject.Groups
						where x.Zones.Contains(wrappedZone.Zone)
						select x)
					{
						wrappedZone.AssociatedGroup.Add(model2);
					}
				}
				// This counts how often the selected user appears among the users of groups in
				// GroupsWhereIncludedInParentZone, across the zones GetAllChilds returns. Any hit
				// marks this node as selected through a child zone's group.
				int num2 = (from z in wrappedZone.Zone.GetAllChilds().SelectMany<ZoneModel, GroupModel>(x => x.GroupsWhereIncludedInParentZone).SelectMany<GroupModel, UserModel>(x => x.Users)
					where z == base.SelectedObject
					select z).Count<UserModel>();
				if (num2 > 0)
				{
					wrappedZone.IsSelectedByChildGroup = true;
				}
				this.SelectTreeZones(wrappedZone.ChildZones);
			}
		}

		private void SelectableUserGroupsVM_OnSelectionChanged(object sender, EventArgs e)
		{
			this.RecomputeUsersNotInGroups();
		}

		/// <summary>
		/// With a user selected, the navigation target and default state switch to the user view,
		/// and the delete prompt names that user. Either way the ticks are set again for the new
		/// selection.
		/// </summary>
		private void UsersVM_OnSelectedObjectChanged(object sender, EventArgs e)
		{
			if (base.SelectedObject == null)
			{
				RootVM.LeftNavigationVM.GotoUserStateParam = "User,UserList";
				this.DefaultState = "User,UserList";
				// With no user selected, also one searched out of the list, the details give way
				// to the list.
				base.SetDefaultState();
			}
			else
			{
				RootVM.LeftNavigationVM.GotoUserStateParam = "User";
				this.DefaultState = "User";
				this.CustomDeleteMessage = "Do you really want to delete the selected user " + base.SelectedObject.FullName + "?";
			}
			this.SelectUserGroupsAndZones();
		}

		/// <summary>
		/// Sets the group check boxes and the zone tree from the selected user's current groups
		/// and zones.
		/// </summary>
		private void SelectUserGroupsAndZones()
		{
			// With no selected user, the previous ticks are left untouched.
			if (base.SelectedObject != null)
			{
				// Group check boxes mirror the selected user's Groups, where each group is held once.
				using (IEnumerator<SelectableModel<GroupModel>> enumerator = this.SelectableUserGroupsVM.SelectableDataCollection.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						SelectableModel<GroupModel> userGroup = enumerator.Current;
						// Each box is cleared before the match test, so groups the user has left
						// lose their tick.
						userGroup.IsSelected = false;
						if (base.SelectedObject.Groups.SingleOrDefault<GroupModel>(x => x == userGroup.Model) != null)
						{
							userGroup.IsSelected = true;
						}
					}
				}
				this.SelectTreeZones(this.SelectableZones);
			}
		}

		private void Users_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.RecomputeUsersNotInGroups();
		}

		/// <summary>
		/// Only Add and Remove actions are handled. Added zones get a node only if they have no
		/// parent. Removed child zones have no top-level node, so the lookup returns null and
		/// nothing is removed.
		/// </summary>
		private void Zones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				this.SelectableZones.AddRange((from x in e.NewItems.Cast<ZoneModel>()
					where x.ParentZone == null
					select x).Select<ZoneModel, WrapperSelectableParentedZoneModel>(delegate (ZoneModel curZone) {
					return new WrapperSelectableParentedZoneModel { Zone = curZone };
				}).ToList<WrapperSelectableParentedZoneModel>());
			}
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (ZoneModel removedZone in e.OldItems)
				{
					WrapperSelectableParentedZoneModel wrapper = this.SelectableZones.SingleOrDefault<WrapperSelectableParentedZoneModel>(x => x.Zone == removedZone);
					if (wrapper != null)
					{
						this.SelectableZones.Remove(wrapper);
					}
				}
			}
		}

		/// <summary>
		/// A zone that becomes a root zone gets its top-level node, and one that gets a parent
		/// loses it (its parent's node lists it); the ticks are set again for the moved nodes.
		/// </summary>
		private void Zones_OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsRootZone")
			{
				MoveRootZone(this.SelectableZones, (ZoneModel)sender);
				this.SelectUserGroupsAndZones();
			}
		}

		/// <summary>
		/// Adds or drops the zone's top-level node as the zone is or is not a root zone.
		/// </summary>
		internal static void MoveRootZone(ObservableCollectionEx<WrapperSelectableParentedZoneModel> tree, ZoneModel zone)
		{
			// For example, if a zone's parent is cleared, it has no node yet and gets one; if it
			// is given a parent, its existing top-level node is removed. In the other two cases
			// the tree already matches and nothing happens.
			WrapperSelectableParentedZoneModel node = tree.SingleOrDefault(x => x.Zone == zone);
			if (zone.ParentZone == null && node == null)
			{
				tree.Add(CreateZoneWrapper(zone));
			}
			else if (zone.ParentZone != null && node != null)
			{
				tree.Remove(node);
			}
		}

		/// <summary>
		/// The null check covers calls made before the FilteredUsersVM property is assigned. A
		/// blank filter shows everyone. Otherwise the match is a case-insensitive substring test on
		/// FullName; for example, "ann" matches "Joanna Smith".
		/// </summary>
		private bool FilterUsers(UserModel u)
		{
			if (this.FilteredUsersVM == null)
			{
				return true;
			}
			if (string.IsNullOrWhiteSpace(this.FilteredUsersVM.FilterExpression))
			{
				return true;
			}
			if (u.FullName.ToLower() == this.FilteredUsersVM.FilterExpression.ToLower())
			{
				return true;
			}
			if (u.FullName.ToLower().Contains(this.FilteredUsersVM.FilterExpression.ToLower()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Passed to SelectableUserGroupsVM in the constructor as its source for the selected
		/// user's groups.
		/// </summary>
		private ObservableCollectionEx<GroupModel> GetSelectedUserGroups()
		{
			return base.SelectedObject.Groups;
		}

		/// <summary>
		/// Uses the same rules as FilterUsers, applied to GroupName: a missing VM or blank
		/// expression shows every group, and otherwise a case-insensitive substring match decides.
		/// </summary>
		private bool FilterUserGroups(SelectableModel<GroupModel> x)
		{
			if ((this.FilteredSelectableUserGroupsVM == null) || string.IsNullOrWhiteSpace(this.FilteredSelectableUserGroupsVM.FilterExpression))
			{
				return true;
			}
			if (x.Model.GroupName.ToLower().Contains(this.FilteredSelectableUserGroupsVM.FilterExpression.ToLower()) || (x.Model.GroupName.ToLower() == this.FilteredSelectableUserGroupsVM.FilterExpression.ToLower()))
			{
				return true;
			}
			return false;
		}

		private static bool IsRootZone(ZoneModel x)
		{
			return x.ParentZone == null;
		}

		/// <summary>
		/// Shared by the constructor and MoveRootZone, so both build top-level nodes the same way;
		/// Zone is the only property set here.
		/// </summary>
		private static WrapperSelectableParentedZoneModel CreateZoneWrapper(ZoneModel curZone)
		{
			return new WrapperSelectableParentedZoneModel { Zone = curZone };
		}
	}
}
