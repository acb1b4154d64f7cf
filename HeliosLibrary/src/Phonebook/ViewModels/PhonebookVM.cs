/*
 * Backs a phonebook tree editor. It follows the selected tree node, works out from it the picked
 * user and its parent group, and offers commands to add, delete, sort and give photos to nodes. A
 * selection change goes through SelectedObjectChanged, which sets SelectedUser and SelectedParent
 * and raises notices for the derived flags that the commands' enable checks read. Adding users or
 * groups calls static window delegates that must be assigned before the commands run. The add-user
 * path reads SelectedUsers, the collection that the selectable user list fills. Changing the
 * selected terminal clears the tree selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BraviRo;
using System.ServiceModel;
using HeliosLibrary.Models;
using System.Xml.Serialization;
using System.IO;
using BridaRex.Notification;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.ViewModels;
using BraviRo.Helpers;
using HeliosLibrary.Phonebook.Models;

namespace HeliosLibrary.Phonebook.ViewModels
{
    public class PhonebookVM : ViewModelCRUDBase<TreeNodeBase, HeliosVM>
    {

        private PhonebookUserModel DummyUser = new PhonebookUserModel() { Title = "User name" };

        public PhonebookVM(HeliosVM rootVM)
            : base(rootVM)
        {
            // SelectedUsers is created first because the delegate passed to SelectableUsersVM
            // returns it as the place where checked users go.
            SelectedUsers = new ObservableCollectionEx<UserModel>();

            SelectableUsersVM = new SelectableViewModel<UserModel, HeliosVM>(
                rootVM,
                rootVM.Model.Users,
                () => { return SelectedUsers; }
                );
            // The predicate passes every item while FilteredSelectableUsersVM is still unassigned
            // or its expression is blank; otherwise it keeps users whose FullName contains the
            // expression, ignoring case, so "iva" keeps "Ivanov Petr".
            FilteredSelectableUsersVM = new FilterCollectionVM<SelectableModel<UserModel>>(SelectableUsersVM.SelectableDataCollection, (x) =>
            {
                if (FilteredSelectableUsersVM == null)
                    return true;

                if (string.IsNullOrWhiteSpace(FilteredSelectableUsersVM.FilterExpression))
                    return true;

                if (x.Model.FullName.ToLower() == FilteredSelectableUsersVM.FilterExpression.ToLower())
                    return true;
                if (x.Model.FullName.ToLower().Contains(FilteredSelectableUsersVM.FilterExpression.ToLower()))
                    return true;

                return false;
            }
);

            // A new terminal selection resets the tree selection through the handler below.
            rootVM.TerminalsVM.OnSelectedObjectChanged += TerminalsVM_OnSelectedObjectChanged;

        }

        /// <summary>
        /// The tree commands work on the selected terminal's PhonebookRoot, so clearing these stops
        /// a node from the old terminal staying selected.
        /// </summary>
        void TerminalsVM_OnSelectedObjectChanged(object sender, EventArgs e)
        {
            SelectedObject = null;
            SelectedParent = null;
            SelectedUser = null;

            
        }

        /// <summary>
        /// Users are checked first, then groups with the root left out, since the root is also a
        /// group. For a null selection or any other node type, SelectedUser and SelectedParent keep
        /// their old values. The flags are re-raised so the commands bound to them update.
        /// </summary>
        public override void SelectedObjectChanged()
        {
            if (SelectedObject is PhonebookUserModel)
            {
                SelectedUser = SelectedObject as PhonebookUserModel;
                SelectedParent = SelectedObject.Parent as PhonebookGroupModel;
            }
            else if (SelectedObject is PhonebookGroupModel && !(SelectedObject is PhonebookRootModel))
            {
                SelectedParent = SelectedObject as PhonebookGroupModel;
                SelectedUser = DummyUser;
            }
            else if (SelectedObject is PhonebookRootModel)
            {
                SelectedParent = SelectedObject as PhonebookRootModel;
                SelectedUser = DummyUser;
            }

            RaisePropertyChanged(() => IsRoot);
            RaisePropertyChanged(() => IsGroup);
            RaisePropertyChanged(() => IsUser);
            RaisePropertyChanged(() => CanChangeGroup);
            RaisePropertyChanged(() => CanChangeUser);

            base.SelectedObjectChanged();
        }

      
        #region PROPERTIES

        public bool IsRoot
        {
            get
            {
                // True for the top node of a terminal's phonebook.
                return ((SelectedObject as PhonebookRootModel) != null);
            }
        }

        public bool IsGroup
        {
            get
            {
                // The root is ruled out so that only groups below it count;
                // DeletePhonebookGroupCommand relies on this.
                return (SelectedObject is PhonebookGroupModel) && !(SelectedObject is PhonebookRootModel);
            }
        }

        public bool IsUser
        {
            get
            {
                return (SelectedObject is PhonebookUserModel);
            }
        }




        /// <summary>
        /// For a picked user this is its parent, or null when the parent is not a group; for a
        /// picked group or root it is the node itself.
        /// </summary>
        [NotifyMyViewModel]
        public PhonebookGroupModel SelectedParent { get; set; }

        [NotifyMyViewModel]
        public PhonebookUserModel SelectedUser { get; set; }

        [NotifyMyViewModel]
        public UserModel AddingUser { get; set; }

        [NotifyMyViewModel]
        public GroupModel AddingGroup { get; set; }


        #endregion


        #region COMMANDS

        #region SortChildrenCommand

        /// <summary>
        /// Created on first read and then reused, like the other commands here.
        /// </summary>
        RelayCommand _SortChildrenCommand;
        /// <summary>
        /// Sorts children nodes
        /// </summary>
        public RelayCommand SortChildrenCommand
        {
            get
            {
                if (_SortChildrenCommand == null)
                {
                    _SortChildrenCommand = new RelayCommand((param) =>
                    {
                        SortChildren(param, SelectedObject);
                    });
                }
                return _SortChildrenCommand;
            }

        }

        /// <summary>
        /// The parameter's text must parse as a bool: "True" sorts children by Title descending and
        /// "False" ascending; any other text leaves the order alone.
        /// </summary>
        void SortChildren(object param, TreeNodeBase node)
        {
            bool isDescending;
            if (bool.TryParse(param.ToString(), out isDescending))
            {
                if (node != null && node.Childs != null)
                    node.Childs.Sort((x) => x.Title, isDescending);
            }
        }


        #endregion

        #region ShowPhonebookAddUserCommand


        RelayCommand _ShowPhonebookAddUserCommand;
        public RelayCommand ShowPhonebookAddUserCommand
        {
            get
            {
                if (_ShowPhonebookAddUserCommand == null)
                {
                    // Adds under the tree selection; enabled only when CanChangeGroup holds.
                    _ShowPhonebookAddUserCommand = new RelayCommand((_)=> { ShowAddUser(SelectedObject); }, 
                        (_)=> { return CanChangeGroup; });
                }
                return _ShowPhonebookAddUserCommand;
            }
        }


        /// <summary>
        /// Assigned from outside; it shows the dialog and returns its outcome.
        /// </summary>
        public static Func<SelectUserWindowArgs> ShowPhonebookAddUserWindow;
        /// <summary>
        /// A null or false DialogResult adds nothing. With a new user chosen and given, one node is
        /// added for it; otherwise each user in SelectedUsers becomes a new child node of the
        /// target.
        /// </summary>
        void ShowAddUser(TreeNodeBase node)
        {

            var args = ShowPhonebookAddUserWindow();

            if (args.DialogResult != null)
            {
                if (args.DialogResult.Value)
                {
                    if (args.IsNewUserSelected && args.NewUser != null)
                    {
                        node.Childs.Add(new PhonebookUserModel() { User = args.NewUser });
                    }
                    else
                    {
                        node.Childs.AddRange(SelectedUsers.Select((x) => { return new PhonebookUserModel() { User = x }; }).ToList());
                    }

                }
            }

        }

      
        #endregion

        #region ShowPhonebookAddGroupCommand

        RelayCommand _ShowPhonebookAddGroupCommand;
        public RelayCommand ShowPhonebookAddGroupCommand
        {
            get
            {
                if (_ShowPhonebookAddGroupCommand == null)
                {
                    _ShowPhonebookAddGroupCommand = new RelayCommand((_) => { ShowAddGroup(SelectedObject); },
                        (_) => { return CanChangeGroup; });
                }
                return _ShowPhonebookAddGroupCommand;
            }

        }

        /// <summary>
        /// Assigned from outside; returns the group the user built, or null to add nothing.
        /// </summary>
        public static Func<PhonebookGroupModel> ShowPhonebookAddGroupWindow;

        /// <summary>
        /// A returned group that is tied to a GroupModel gets one child node per user of that model
        /// before being added. CanChangeGroup then disables manual edits inside it.
        /// </summary>
        void ShowAddGroup(TreeNodeBase node)
        {
            PhonebookGroupModel group = ShowPhonebookAddGroupWindow();

            if (group != null)
            {

                if (group.Group != null)
                {
                    group.Childs.AddRange(group.Group.Users.Select((x) => { return new PhonebookUserModel() { User = x }; }).ToList());
                }
                node.Childs.Add(group);
            }

        }
            

        #endregion

        #region DeletePhonebookGroupCommand

        RelayCommand _DeletePhonebookGroupCommand;
        public RelayCommand DeletePhonebookGroupCommand
        {
            get
            {
                if (_DeletePhonebookGroupCommand == null)
                {
                    // Like the view's button, it is enabled only for a picked group below the root.
                    _DeletePhonebookGroupCommand = new RelayCommand((_) => { SelectedObject.Delete(); }, (_) => { return IsGroup; });
                }
                return _DeletePhonebookGroupCommand;
            }
        }


        #endregion

        #region DeletePhonebookUserCommand

        RelayCommand _DeletePhonebookUserCommand;
        public RelayCommand DeletePhonebookUserCommand
        {
            get
            {
                if (_DeletePhonebookUserCommand == null)
                {
                    _DeletePhonebookUserCommand = new RelayCommand((_) => { SelectedObject.Delete(); }, (_) => { return CanChangeUser; });
                }
                return _DeletePhonebookUserCommand;
            }
        }

        #endregion

        /// <summary>
        /// Determines if group can be changed
        /// </summary>
        public bool CanChangeGroup
        {
            get
            {
                // True for a selected group or root whose Group is null; a group filled from a
                // GroupModel, or any user node, gives false, which disables both add commands.
                return SelectedObject != null && !(SelectedObject is PhonebookUserModel) && SelectedParent != null && SelectedParent.Group == null;
            }
        }

        /// <summary>
        /// Determines if user can be changed
        /// </summary>
        public bool CanChangeUser
        {
            get
            {
                // True only for a user node whose parent group is not tied to a GroupModel, so
                // users copied from a GroupModel cannot be deleted one by one.
                return SelectedObject != null && SelectedObject is PhonebookUserModel && SelectedParent != null && SelectedParent.Group == null;
            }
        }
        #region LoadImageCommand

        RelayCommand _LoadImageCommand;

        /// <summary>
        /// Загружает фотографию пользователя
        /// </summary>
        public RelayCommand LoadImageCommand
        {
            get
            {
                if (_LoadImageCommand == null)
                {
                    // An empty file name adds no photo. The file's bytes are passed through
                    // UsersVM.ConvertImage before being stored on the selected node. A failed read
                    // or convert leaves the current photo in place.
                    _LoadImageCommand = new RelayCommand((_) =>
                    {
                        string FileName = FileDialogService.OpenImageFile();
                        if (!string.IsNullOrEmpty(FileName))
                        {
                            try
                            {
                                byte[] bytes = File.ReadAllBytes(FileName);

                                bytes = UsersVM.ConvertImage(bytes);

                                SelectedObject.PhotoBytes = bytes;
                            }
                            catch (Exception)
                            {

                            }
                        }

                    });
                }
                return _LoadImageCommand;
            }
        }


        #endregion

        #region RemoveImageCommand

        RelayCommand _RemoveImageCommand;

        /// <summary>
        /// Убирает фотографию пользователя
        /// </summary>
        public RelayCommand RemoveImageCommand
        {
            get
            {
                if (_RemoveImageCommand == null)
                {
                    _RemoveImageCommand = new RelayCommand((_) =>
                    {

                        // Clears the photo of the selected node, whatever its type.
                        SelectedObject.PhotoBytes = null;

                    });
                }
                return _RemoveImageCommand;
            }
        }

        #endregion

        #region ShowPhonebookAddUserTreeViewCommand

        RelayCommand _ShowPhonebookAddUserTreeViewCommand;
        public RelayCommand ShowPhonebookAddUserTreeViewCommand
        {
            get
            {
                if (_ShowPhonebookAddUserTreeViewCommand == null)
                {
                    // Adds under the first child of the selected terminal's phonebook root, not
                    // under the tree selection; it is enabled only for a selected terminal with
                    // at least one child.
                    _ShowPhonebookAddUserTreeViewCommand = new RelayCommand((_) => { ShowAddUser(RootVM.TerminalsVM.SelectedObject.PhonebookRoot.Childs[0]); }, (_) => { return HasPhonebookRoot; });
                }
                return _ShowPhonebookAddUserTreeViewCommand;
            }
        }



        #endregion

        #region ShowPhonebookAddGroupTreeViewCommand

        RelayCommand _ShowPhonebookAddGroupTreeViewCommand;
        public RelayCommand ShowPhonebookAddGroupTreeViewCommand
        {
            get
            {
                if (_ShowPhonebookAddGroupTreeViewCommand == null)
                {
                    // The new group goes under that same first child, whatever the tree selection
                    // or CanChangeGroup say.
                    _ShowPhonebookAddGroupTreeViewCommand = new RelayCommand((_) => { ShowAddGroup(RootVM.TerminalsVM.SelectedObject.PhonebookRoot.Childs[0]); }, (_) => { return HasPhonebookRoot; });
                }
                return _ShowPhonebookAddGroupTreeViewCommand;
            }
        }


        #endregion

        /// <summary>
        /// True when a terminal is selected whose phonebook has its first child.
        /// </summary>
        bool HasPhonebookRoot
        {
            // The count check guards the Childs[0] index used by both tree-view commands.
            get { return RootVM.TerminalsVM.SelectedObject != null && RootVM.TerminalsVM.SelectedObject.PhonebookRoot.Childs.Count > 0; }
        }
        #endregion



        #region USERS


        /// <summary>
        /// Filled through SelectableUsersVM; ShowAddUser reads it after the dialog closes.
        /// </summary>
        [NotifyMyViewModel]
        public ObservableCollectionEx<UserModel> SelectedUsers { get; set; }


        [NotifyMyViewModel]
        public SelectableViewModel<UserModel, HeliosVM> SelectableUsersVM { get; set; }

        /// <summary>
        /// Filters SelectableUsersVM.SelectableDataCollection with the predicate built in the
        /// constructor.
        /// </summary>
        [NotifyMyViewModel]      
        public FilterCollectionVM<SelectableModel<UserModel>> FilteredSelectableUsersVM { get; set; }

        #endregion

    }
}
