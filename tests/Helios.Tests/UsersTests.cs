/*
 * Exercises the user and group screens through the view models that TheProgram.Start builds. Users
 * and groups are created by filling NewObject and running CreateCommand, then linked to groups,
 * zones, deputies, photos and cards through the commands the views bind. Each test gets a fresh
 * HeliosVM from the field initialiser, because xUnit builds a new instance for every test. Dialogs
 * are replaced by swapping the static delegates UserNotification.ShowConfirmAction,
 * HeliosVM.ShowSelectNewUserWindow and FileDialogService.OpenImageFile, and each is restored in a
 * finally block. Assertions check both the model collections and derived lists such as
 * FilteredCollection, UsersNotInGroups and a group's diff.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using BraviRo;
using HeliosLibrary;
using HeliosLibrary.Models;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The Users and Groups screens' jobs, through the view models as HeliosVM builds them and
    /// the commands their views bind.
    /// </summary>
    public class UsersTests
    {
        /// <summary>
        /// Built once per test instance, so every test starts with an empty project; the assertions
        /// that a list is empty or holds one entry depend on that.
        /// </summary>
        readonly HeliosVM vm = TheProgram.Start();

        /// <summary>
        /// Sets both names to the same text, so that text needs at least 3 characters for
        /// CreateCommand to run. Returns the user that CreateCommand leaves selected.
        /// </summary>
        UserModel CreateUser(string name)
        {
            vm.UsersVM.NewObject.FullName = name;
            vm.UsersVM.NewObject.ShortName = name;
            vm.UsersVM.CreateCommand.Execute("User,ViewUser");
            return vm.UsersVM.SelectedObject;
        }

        /// <summary>
        /// Returns the group CreateCommand leaves selected, which also makes it the group that the
        /// Groups screen's member and diff lists refer to.
        /// </summary>
        GroupModel CreateGroup(string name)
        {
            vm.UserGroupsVM.NewObject.GroupName = name;
            vm.UserGroupsVM.CreateCommand.Execute("UserGroup,ViewUserGroup");
            return vm.UserGroupsVM.SelectedObject;
        }

        /// <summary>
        /// Runs the action with the confirmation dialog answering as given, as MainWindow's
        /// handler hands the user's answer back.
        /// </summary>
        static void Answering(MessageBoxResult answer, Action action)
        {
            // The previous handler is kept so the finally block can put it back even if the action
            // throws; the delegate is static and would otherwise carry into later tests.
            var old = UserNotification.ShowConfirmAction;
            // The replacement answers at once through InvokeResult, so the command carries on with
            // the chosen answer before the action returns.
            UserNotification.ShowConfirmAction = args => args.InvokeResult(answer);
            try { action(); }
            finally { UserNotification.ShowConfirmAction = old; }
        }

        [Fact]
        public void User_is_created_edited_and_deleted()
        {
            // While NewObject is still blank the command is disabled; CreateUser's name fields are
            // what enable it.
            Assert.False(vm.UsersVM.CreateCommand.CanExecute(null));
            var alice = CreateUser("Alice Smith");

            // One create puts the user in three places: the model, the filtered list and the list
            // of users in no group.
            Assert.Same(alice, Assert.Single(vm.Model.Users));
            Assert.Contains(alice, vm.FilteredUserVM.FilteredCollection);
            Assert.Contains(alice, vm.UsersVM.UsersNotInGroups);
            Assert.Equal("User", vm.UsersVM.State);
            // After creation NewObject is a fresh object, so typing the next user cannot change
            // the one just saved.
            Assert.NotSame(alice, vm.UsersVM.NewObject);

            // The list and the detail view show the listed user, so the saved edit must notify.
            string changed = null;
            // Only the first property name raised is kept, since any notification shows that bound
            // lists will refresh.
            alice.PropertyChanged += (s, e) => changed = changed ?? e.PropertyName;
            vm.UsersVM.EditObject.FullName = "Alice Jones";
            // EditObject is a copy: the saved user keeps the old name until EditCommand runs.
            Assert.Equal("Alice Smith", alice.FullName);
            vm.UsersVM.EditCommand.Execute("User,ViewUser");
            Assert.Equal("Alice Jones", alice.FullName);
            Assert.NotNull(changed);

            vm.UsersVM.EditObject.FullName = "Alice Brown";
            // Cancel discards the pending name, reloads EditObject from the saved user and stays
            // in the view state.
            vm.UsersVM.CancelCommand.Execute(null);
            Assert.Equal("Alice Jones", alice.FullName);
            Assert.Equal("Alice Jones", vm.UsersVM.EditObject.FullName);
            Assert.Equal("User,ViewUser", vm.UsersVM.State);

            // Answering No leaves the user in place; only Yes deletes.
            Answering(MessageBoxResult.No, () => vm.UsersVM.DeleteCommand.Execute(null));
            Assert.Contains(alice, vm.Model.Users);

            Answering(MessageBoxResult.Yes, () => vm.UsersVM.DeleteCommand.Execute(null));
            // The confirmed delete also clears every derived list and returns the screen to the
            // user list with nothing selected.
            Assert.Empty(vm.Model.Users);
            Assert.Empty(vm.FilteredUserVM.FilteredCollection);
            Assert.Empty(vm.UsersVM.UsersNotInGroups);
            Assert.Null(vm.UsersVM.SelectedObject);
            Assert.Equal("User,UserList", vm.UsersVM.State);
        }

        [Fact]
        public void Deleted_user_leaves_its_groups_zones_and_deputy_posts_and_delete_many_takes_the_ticked_ones()
        {
            var group = CreateGroup("Staff");
            var zone = new ZoneModel { Name = "Lobby" };
            vm.Model.Zones.Add(zone);
            var alice = CreateUser("Alice");
            var bob = CreateUser("Bob");
            var carl = CreateUser("Carl");
            group.Users.Add(alice);
            // The zone is added straight to the model, not through ZonesVM, and is linked to alice
            // from the zone's side only.
            zone.Users.Add(alice);
            // carl's Deputy pointing at alice is a reference the delete must clear.
            carl.Deputy = alice;

            // Selecting alice makes her the user DeleteCommand removes; CreateUser had left carl
            // selected.
            vm.UsersVM.SelectedObject = alice;
            Answering(MessageBoxResult.Yes, () => vm.UsersVM.DeleteCommand.Execute(null));

            Assert.Empty(group.Users);
            Assert.Empty(zone.Users);
            Assert.Null(carl.Deputy);
            // The Groups screen's diff must not keep offering the deleted user.
            Assert.DoesNotContain(alice, vm.UserGroupsVM.DiffUsersVM.DiffCollection);

            // DeleteManyCommand takes the users whose IsSelected is set, not SelectedObject: only
            // bob is ticked, so carl is the one left.
            bob.IsSelected = true;
            Answering(MessageBoxResult.Yes, () => vm.UsersVM.DeleteManyCommand.Execute(null));
            Assert.Same(carl, Assert.Single(vm.Model.Users));
        }

        [Fact]
        public void User_put_into_a_group_appears_in_its_users_and_leaves_when_removed()
        {
            var alice = CreateUser("Alice");
            var bob = CreateUser("Bob");
            var group = CreateGroup("Staff");
            // The member list of the group the Groups screen has selected, here the one
            // CreateGroup just made.
            var members = vm.UserGroupsVM.AssociationUserGroupUsersVM;

            // Adding creates the link on both sides, in the group's Users and the user's Groups,
            // and bob drops out of UsersNotInGroups.
            members.AddCommand.Execute(bob);
            Assert.Same(bob, Assert.Single(group.Users));
            Assert.Same(group, Assert.Single(bob.Groups));
            Assert.Equal(new[] { alice }, vm.UsersVM.UsersNotInGroups);

            // Removing undoes both sides and returns bob to the list of users in no group.
            members.RemoveCommand.Execute(bob);
            Assert.Empty(group.Users);
            Assert.Empty(bob.Groups);
            Assert.Contains(bob, vm.UsersVM.UsersNotInGroups);

            // The same link from the user's side: the group check box on the user's screen.
            vm.UsersVM.SelectedObject = alice;
            // There is one check box per group, matched by its Model; setting IsSelected and then
            // running SelectionChangedCommand adds the selected user to that group.
            var box = vm.UsersVM.SelectableUserGroupsVM.SelectableDataCollection.Single(x => x.Model == group);
            box.IsSelected = true;
            vm.UsersVM.SelectableUserGroupsVM.SelectionChangedCommand.Execute(box);
            Assert.Same(alice, Assert.Single(group.Users));
            Assert.DoesNotContain(alice, vm.UsersVM.UsersNotInGroups);

            // The same box object serves every user: switching to bob clears it and switching back
            // to alice sets it again, so the ticks follow the selected user.
            vm.UsersVM.SelectedObject = bob;
            Assert.False(box.IsSelected);
            vm.UsersVM.SelectedObject = alice;
            Assert.True(box.IsSelected);
        }

        [Fact]
        public void Member_added_on_the_Groups_screen_is_ticked_on_the_user_screen_and_held_once()
        {
            var ann = CreateUser("Ann");
            var bob = CreateUser("Bob");
            var team = CreateGroup("Team");
            vm.UsersVM.SelectedObject = ann;
            var box = vm.UsersVM.SelectableUserGroupsVM.SelectableDataCollection.Single(x => x.Model == team);

            // Adding ann on the Groups screen ticks her box on the user screen without any change
            // of selection.
            vm.UserGroupsVM.AssociationUserGroupUsersVM.AddCommand.Execute(ann);
            Assert.True(box.IsSelected);

            // A tick while she is a member already adds nothing.
            vm.UsersVM.SelectableUserGroupsVM.SelectionChangedCommand.Execute(box);
            // Neither ann.Groups nor team.Users gains a second entry from the extra tick.
            Assert.Same(team, Assert.Single(ann.Groups));
            Assert.Same(ann, Assert.Single(team.Users));

            // Reselecting ann rebuilds the ticks from her groups, and the box stays set.
            vm.UsersVM.SelectedObject = bob;
            vm.UsersVM.SelectedObject = ann;
            Assert.True(box.IsSelected);
        }

        [Fact]
        public void Group_is_created_edited_and_deleted_and_its_users_are_then_in_no_group()
        {
            var alice = CreateUser("Alice");
            // A blank NewObject also disables group creation.
            Assert.False(vm.UserGroupsVM.CreateCommand.CanExecute(null));
            var group = CreateGroup("Staff");
            // The new group is the only row in the filtered group list.
            Assert.Same(group, Assert.Single(vm.FilteredUserGroupsVM.FilteredCollection));
            vm.UserGroupsVM.AssociationUserGroupUsersVM.AddCommand.Execute(alice);
            // As a member, alice leaves UsersNotInGroups; deleting the group below puts her back.
            Assert.Empty(vm.UsersVM.UsersNotInGroups);

            vm.UserGroupsVM.EditObject.GroupName = "Crew";
            vm.UserGroupsVM.EditCommand.Execute("UserGroup,ViewUserGroup");
            Assert.Equal("Crew", group.GroupName);

            // A confirmed delete empties the model's groups, removes the group from alice.Groups
            // and returns the screen to the group list.
            Answering(MessageBoxResult.Yes, () => vm.UserGroupsVM.DeleteCommand.Execute(null));
            Assert.Empty(vm.Model.UserGroups);
            Assert.Empty(alice.Groups);
            Assert.Same(alice, Assert.Single(vm.UsersVM.UsersNotInGroups));
            Assert.Equal("UserGroup,UserGroupList", vm.UserGroupsVM.State);
        }

        [Fact]
        public void Zone_grant_on_a_group_links_the_zone()
        {
            var zone = new ZoneModel { Name = "Lobby" };
            vm.Model.Zones.Add(zone);
            var group = CreateGroup("Staff");
            // With one zone in the model, the group's zone tree has a single node.
            var node = Assert.Single(vm.UserGroupsVM.SelectableZones);

            // Each grant is ticked twice, as a box still showing an old state ticks again: held once.
            node.IsSelected = true;
            vm.UserGroupsVM.SelectionChangedCommand.Execute(node);
            vm.UserGroupsVM.SelectionChangedCommand.Execute(node);
            // After two identical calls each side holds exactly one link, in zone.Groups and in
            // group.Zones.
            Assert.Same(group, Assert.Single(zone.Groups));
            Assert.Same(zone, Assert.Single(group.Zones));

            // IncludeParents is a separate flag with its own command and its own pair of lists,
            // GroupsWhereIncludedInParentZone and ZonesAccessibleViaParentZones; the repeated call
            // again adds nothing.
            node.IncludeParents = true;
            vm.UserGroupsVM.ParentSelectionChangedCommand.Execute(node);
            vm.UserGroupsVM.ParentSelectionChangedCommand.Execute(node);
            Assert.Same(group, Assert.Single(zone.GroupsWhereIncludedInParentZone));
            Assert.Same(zone, Assert.Single(group.ZonesAccessibleViaParentZones));
        }

        [Fact]
        public void Group_diff_lists_exactly_the_users_not_in_it()
        {
            var alice = CreateUser("Alice");
            var bob = CreateUser("Bob");
            var group = CreateGroup("Staff");
            // DiffCollection is one live collection, read again after each change rather than
            // fetched anew.
            var diff = vm.UserGroupsVM.DiffUsersVM.DiffCollection;
            // Before there are any members, both users are in the diff in creation order.
            Assert.Equal(new[] { alice, bob }, diff);

            vm.UserGroupsVM.AssociationUserGroupUsersVM.AddCommand.Execute(alice);
            Assert.Equal(new[] { bob }, diff);

            var carl = CreateUser("Carl");
            // New users join the diff; from here the check sorts by FullName, so the insert
            // position does not matter.
            Assert.Equal(new[] { bob, carl }, diff.OrderBy(u => u.FullName));

            // Creating a second group selects it, so the same collection lists all three users
            // outside that empty group; selecting the first group again brings it back to bob and
            // carl.
            var other = CreateGroup("Guests");
            Assert.Equal(new[] { alice, bob, carl }, diff.OrderBy(u => u.FullName));
            vm.UserGroupsVM.SelectedObject = group;
            Assert.Equal(new[] { bob, carl }, diff.OrderBy(u => u.FullName));
        }

        [Fact]
        public void Zone_grant_on_a_user_links_the_zone_and_shows_again_on_reselection()
        {
            var zone = new ZoneModel { Name = "Lobby" };
            vm.Model.Zones.Add(zone);
            var alice = CreateUser("Alice");
            var bob = CreateUser("Bob");
            vm.UsersVM.SelectedObject = alice;
            // The user screen's zone tree has one node for the one zone.
            var node = Assert.Single(vm.UsersVM.SelectableZones);

            node.IsSelected = true;
            // Ticking the node links both sides, alice.Zones and zone.Users.
            vm.UsersVM.SelectionChangedCommand.Execute(node);
            Assert.Same(zone, Assert.Single(alice.Zones));
            Assert.Same(alice, Assert.Single(zone.Users));

            // The node follows the selected user: bob has no grant, and alice keeps hers.
            vm.UsersVM.SelectedObject = bob;
            Assert.False(node.IsSelected);
            vm.UsersVM.SelectedObject = alice;
            Assert.True(node.IsSelected);

            // Unticking removes the grant from both sides.
            node.IsSelected = false;
            vm.UsersVM.SelectionChangedCommand.Execute(node);
            Assert.Empty(alice.Zones);
            Assert.Empty(zone.Users);
        }

        [Fact]
        public void Deputy_is_set_from_the_selection_window_kept_on_cancel_and_cleared()
        {
            var alice = CreateUser("Alice");
            var bob = CreateUser("Bob");
            vm.UsersVM.SelectedObject = alice;
            // The window delegate is static on HeliosVM, so the old one is kept and restored in
            // the finally block.
            var old = HeliosVM.ShowSelectNewUserWindow;
            try
            {
                // A confirmed dialog with a user picked sets the selected user's Deputy to that
                // user.
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { DialogResult = true, IsNewUserSelected = true, NewUser = bob };
                vm.UsersVM.SetDeputyCommand.Execute(null);
                Assert.Same(bob, alice.Deputy);

                // A cancelled dialog, with DialogResult false, leaves the deputy as it was.
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { DialogResult = false };
                vm.UsersVM.SetDeputyCommand.Execute(null);
                Assert.Same(bob, alice.Deputy);
            }
            finally { HeliosVM.ShowSelectNewUserWindow = old; }

            // Clears the deputy without opening the window.
            vm.UsersVM.SetNoneUserOnPosition.Execute(null);
            Assert.Null(alice.Deputy);
        }

        [Fact]
        public void Invalid_or_duplicate_user_cannot_be_saved_and_shows_its_message()
        {
            CreateUser("Alice");
            // The message given for a name under 3 characters; Trim removes any surrounding
            // whitespace before the comparison.
            const string message = "Name must be at least 3 characters";

            vm.UsersVM.NewObject.FullName = "Bob";
            vm.UsersVM.NewObject.ShortName = "Bo";
            // "Bo" has 2 characters, one short of the minimum, so Create is disabled. The indexer
            // returns the message for ShortName and an empty string for the valid FullName.
            Assert.False(vm.UsersVM.CreateCommand.CanExecute(null));
            Assert.Equal(message, vm.UsersVM.NewObject["ShortName"].Trim());
            Assert.Equal("", vm.UsersVM.NewObject["FullName"]);

            // EditObject holds the selected alice; the same rule blocks EditCommand until the
            // short name is long enough again.
            vm.UsersVM.EditObject.ShortName = "Al";
            Assert.False(vm.UsersVM.EditCommand.CanExecute(null));
            Assert.Equal(message, vm.UsersVM.EditObject["ShortName"].Trim());
            vm.UsersVM.EditObject.ShortName = "Alice";
            Assert.True(vm.UsersVM.EditCommand.CanExecute(null));

            // FullName is the user's key: a second Alice is refused.
            vm.UsersVM.NewObject.FullName = "Alice";
            vm.UsersVM.NewObject.ShortName = "Ali";
            Assert.False(vm.UsersVM.CreateCommand.CanExecute(null));
        }

        [Fact]
        public void Loaded_photo_is_converted_to_the_set_size_and_a_bad_file_changes_nothing()
        {
            var alice = CreateUser("Alice");
            // A new temp folder for each run, deleted with its files in the finally block.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var photo = Path.Combine(dir, "photo.png");
            var junk = Path.Combine(dir, "junk.png");
            // A 400 by 300 PNG, so the size of the stored photo shows the conversion.
            using (var source = new Bitmap(400, 300))
                source.Save(photo, ImageFormat.Png);
            File.WriteAllText(junk, "not an image");
            // The file dialog is a static delegate that returns a path; swapping it lets the
            // command read a chosen file.
            var old = FileDialogService.OpenImageFile;
            try
            {
                FileDialogService.OpenImageFile = () => photo;
                vm.UsersVM.LoadImageCommand.Execute(null);
                // The stored bytes are decoded again to see what LoadImageCommand kept: a 100 by
                // 128 JPEG made from the 400 by 300 source.
                using (var stored = Image.FromStream(new MemoryStream(alice.PhotoBytes)))
                {
                    Assert.Equal(100, stored.Width);
                    Assert.Equal(128, stored.Height);
                    Assert.Equal(ImageFormat.Jpeg, stored.RawFormat);
                }

                // Keeping the array reference lets Assert.Same prove that a non-image file leaves
                // PhotoBytes untouched, not merely equal.
                var before = alice.PhotoBytes;
                FileDialogService.OpenImageFile = () => junk;
                vm.UsersVM.LoadImageCommand.Execute(null);
                Assert.Same(before, alice.PhotoBytes);

                FileDialogService.OpenImageFile = () => photo;
                // The new user form has its own command, which fills NewObject's photo rather than
                // the selected user's.
                vm.UsersVM.LoadNewUserImageCommand.Execute(null);
                Assert.NotNull(vm.UsersVM.NewObject.PhotoBytes);
            }
            finally
            {
                FileDialogService.OpenImageFile = old;
                Directory.Delete(dir, true);
            }

            // Runs after the folder is gone, on alice, who is still selected, and clears her
            // photo.
            vm.UsersVM.RemoveImageCommand.Execute(null);
            Assert.Null(alice.PhotoBytes);
        }

        [Fact]
        public void Card_is_added_once_and_removed_only_when_confirmed()
        {
            var alice = CreateUser("Alice");
            var cards = vm.UsersVM.UserCardsVM;
            // The card goes to the selected user, alice.
            cards.NewCardModel.Identification = "12345";
            cards.CreateUserCardCommand.Execute(null);
            var card = Assert.Single(alice.UserCards);

            cards.NewCardModel.Identification = "12345";
            // The same identification entered again disables Create, so a card number is held only
            // once.
            Assert.False(cards.CreateUserCardCommand.CanExecute(null));

            // Delete asks first: No keeps the card and Yes removes it.
            Answering(MessageBoxResult.No, () => cards.DeleteUserCardCommand.Execute(card));
            Assert.Single(alice.UserCards);
            Answering(MessageBoxResult.Yes, () => cards.DeleteUserCardCommand.Execute(card));
            Assert.Empty(alice.UserCards);
        }

        [Fact]
        public void User_or_group_searched_out_of_the_list_leaves_the_details_for_the_list()
        {
            CreateUser("Alice Smith");
            var dora = CreateUser("Dora");
            // Starts in the detail view so the return to the list can be seen.
            vm.UsersVM.SetStateCommand.Execute("User,ViewUser");

            vm.FilteredUserVM.FilterExpression = "Alice";
            // The filter hides dora, but the screen's state does not change until SelectedObject
            // is cleared.
            Assert.DoesNotContain(dora, vm.FilteredUserVM.FilteredCollection);
            // The list's two-way SelectedItem drops the row it no longer shows.
            vm.UsersVM.SelectedObject = null;
            // A null selection is what turns the detail view back into the list.
            Assert.Equal("User,UserList", vm.UsersVM.State);

            CreateGroup("Team");
            // The groups screen follows the same rule, here with a filter that matches nothing.
            vm.FilteredUserGroupsVM.FilterExpression = "zzz";
            Assert.Empty(vm.FilteredUserGroupsVM.FilteredCollection);
            vm.UserGroupsVM.SelectedObject = null;
            Assert.Equal("UserGroup,UserGroupList", vm.UserGroupsVM.State);
        }

        [Fact]
        public void Search_keeps_the_users_whose_name_holds_the_text()
        {
            CreateUser("Alice Smith");
            var bob = CreateUser("Bob Jones");
            // Matching ignores case: "JON" finds Bob Jones.
            vm.FilteredUserVM.FilterExpression = "JON";
            Assert.Same(bob, Assert.Single(vm.FilteredUserVM.FilteredCollection));
            // A filter of one space keeps both users, so whitespace alone does not narrow the
            // list.
            vm.FilteredUserVM.FilterExpression = " ";
            Assert.Equal(2, vm.FilteredUserVM.FilteredCollection.Count);
        }
    }
}
