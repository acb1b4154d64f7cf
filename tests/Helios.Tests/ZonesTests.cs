/*
 * Drives the zone screen through ZonesVM on the HeliosVM the base class keeps in _vm. Each test
 * checks the zone tree, the model's Zones list and the views that other screens keep of them.
 * Zones are made through CreateZone; deleting, moving, universal codes and group grants then go
 * through ZonesVM commands. Users and groups are made either through UsersVM and UserGroupsVM or
 * added straight to the model. Several tests check that the zone trees on the Users and Groups
 * screens, and the derived user lists, follow changes made on the Zones screen.
 */
using System.Linq;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The Zones section's jobs through ZonesVM as HeliosVM builds it, with the confirmation
    /// answered Yes as a user would.
    /// </summary>
    public class ZonesTests : AnsweringYes
    {
        ZonesVM Zones { get { return _vm.ZonesVM; } }

        /// <summary>
        /// As the New zone form does: the name typed, the parent picked, then Create.
        /// </summary>
        ZoneModel CreateZone(string name, ZoneModel parent)
        {
            Zones.SetStateCommand.Execute("Zone,CreateZone");
            Zones.NewObject.Name = name;
            // The parent is the command's argument; null makes a root zone.
            Zones.SelectParentForNewZone.Execute(parent);
            // Checked first so that a name or parent that blocks creation fails here, rather than
            // returning an older selection.
            Assert.True(Zones.CreateCommand.CanExecute("Zone,ViewZone"));
            Zones.CreateCommand.Execute("Zone,ViewZone");
            // The zone CreateCommand leaves selected is the new one.
            return Zones.SelectedObject;
        }

        [Fact]
        public void A_zone_created_under_a_parent_is_among_the_parents_children()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);

            Assert.Equal("Floor one", floor.Name);
            Assert.Same(building, floor.ParentZone);
            // The child is registered in the parent's ChildZones as well as in its own ParentZone.
            Assert.Equal(new[] { floor }, building.ChildZones);
            // The model keeps a flat list of every zone, children included, in creation order.
            Assert.Equal(new[] { building, floor }, _vm.Model.Zones);
            // After creating, the state reads "Zone" rather than the string passed to
            // CreateCommand.
            Assert.Equal("Zone", Zones.State);
        }

        [Fact]
        public void Deleting_a_zone_keeping_its_children_moves_them_to_its_parent()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            var roomA = CreateZone("Room A", floor);
            var roomB = CreateZone("Room B", floor);

            Zones.SelectedObject = floor;
            // Removes floor but keeps its children: roomA and roomB move up to building in their
            // order, and their ParentZoneName follows.
            Zones.DeleteCommandWithoutChilds.Execute(null);

            Assert.DoesNotContain(floor, _vm.Model.Zones);
            Assert.Equal(new[] { roomA, roomB }, building.ChildZones);
            Assert.Same(building, roomA.ParentZone);
            Assert.Same(building, roomB.ParentZone);
            Assert.Equal("Building", roomA.ParentZoneName);
        }

        [Fact]
        public void Deleting_a_zone_removes_its_whole_subtree()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            var roomA = CreateZone("Room A", floor);
            var other = CreateZone("Garage", null);
            // ann is added straight to the model, with grants on roomA inside the deleted subtree
            // and on other outside it.
            var ann = new UserModel { FullName = "Ann Smith" };
            _vm.Model.Users.Add(ann);
            ann.Zones.Add(roomA);
            ann.Zones.Add(other);

            Zones.SelectedObject = floor;
            // DeleteCommand removes floor and everything under it. roomA leaves the model, ann
            // loses only that grant, and the screen returns to the list with nothing selected.
            Zones.DeleteCommand.Execute(null);

            Assert.Equal(new[] { building, other }, _vm.Model.Zones);
            Assert.Empty(building.ChildZones);
            Assert.Equal(new[] { other }, ann.Zones);
            Assert.Empty(roomA.Users);
            Assert.Null(Zones.SelectedObject);
            Assert.Equal("Zone,ZoneList", Zones.State);
        }

        [Fact]
        public void A_user_granted_a_sub_zone_with_its_parents_is_among_the_parents_users()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            var ann = new UserModel { FullName = "Ann Smith" };
            _vm.Model.Users.Add(ann);
            // building is selected, so AllZoneUsers lists the users who reach building.
            Zones.SelectedObject = building;

            // On the user's screen: Floor one ticked, then its "include parents".
            _vm.UsersVM.SelectedObject = ann;
            // The user screen's tree nests its rows as the zones are nested, so floor's row is
            // found under building's.
            var floorRow = _vm.UsersVM.SelectableZones.Single(x => x.Zone == building).ChildZones.Single(x => x.Zone == floor);
            floorRow.IsSelected = true;
            _vm.UsersVM.SelectionChangedCommand.Execute(floorRow);
            // A plain grant on floor does not make ann a user of building.
            Assert.Empty(Zones.AllZoneUsers);
            floorRow.IncludeParents = true;
            // Only with IncludeParents set does she appear in building's AllZoneUsers and in
            // floor's UsersWhereIncludedInParentZone.
            _vm.UsersVM.ParentSelectionChangedCommand.Execute(floorRow);

            Assert.Equal(new[] { ann }, Zones.AllZoneUsers.Select(x => x.Model));
            Assert.Equal(new[] { ann }, floor.UsersWhereIncludedInParentZone);
        }

        [Fact]
        public void A_universal_code_is_added_and_removed()
        {
            var building = CreateZone("Building", null);

            // The code goes to the selected zone, building, and the input box is cleared after
            // adding.
            Zones.UniversalCodesVM.InputText = "1234";
            Zones.UniversalCodesVM.AddCommand.Execute(Zones.UniversalCodesVM.InputText);
            Assert.Equal(new[] { "1234" }, building.UniversalCodes);
            Assert.Equal(string.Empty, Zones.UniversalCodesVM.InputText);

            // Removing takes the code text as its argument.
            Zones.UniversalCodesVM.RemoveCommand.Execute("1234");
            Assert.Empty(building.UniversalCodes);
        }
    
        [Fact]
        public void An_edited_zone_keeps_its_place_in_the_tree()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);

            Zones.SelectedObject = floor;
            // Editing through EditObject and EditCommand changes only the name; floor keeps its
            // parent, its place among building's children and its place in the model.
            Zones.SetStateCommand.Execute("Zone,EditZone");
            Zones.EditObject.Name = "Ground floor";
            Assert.True(Zones.EditCommand.CanExecute("Zone,ViewZone"));
            Zones.EditCommand.Execute("Zone,ViewZone");

            Assert.Equal("Ground floor", floor.Name);
            Assert.Same(building, floor.ParentZone);
            Assert.Equal(new[] { floor }, building.ChildZones);
            Assert.Equal(new[] { building, floor }, _vm.Model.Zones);
        }

        [Fact]
        public void A_zones_parent_is_chosen_among_zones_outside_its_own_subtree()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            CreateZone("Room A", floor);
            var garage = CreateZone("Garage", null);

            Zones.SelectedObject = floor;
            // floor itself and Room A below it are left out, so only building and garage are
            // offered.
            Assert.Equal(new[] { building, garage }, Zones.AvailableParentZones.Select(x => x.Zone));
            // building's row lists no children, because its one child is floor.
            Assert.Empty(Zones.AvailableParentZones[0].ChildZones);

            // The view's tree hands the chosen zone to the shown zone's ParentZone.
            floor.ParentZone = Zones.AvailableParentZones[1].Zone;
            // Setting ParentZone on its own moves floor: it leaves building's ChildZones and joins
            // garage's.
            Assert.Empty(building.ChildZones);
            Assert.Equal(new[] { floor }, garage.ChildZones);

            // SetNullParentCommand makes the selected zone a root again.
            Zones.SetNullParentCommand.Execute(null);
            Assert.Null(floor.ParentZone);
            Assert.Empty(garage.ChildZones);
            // The New zone form's tree starts from the root zones.
            Assert.Equal(new[] { building, floor, garage }, _vm.FilteredZoneVM.FilteredCollection.OrderBy(x => x.Name));
        }

        [Fact]
        public void Deleting_the_selected_zone_goes_back_to_the_list_and_a_new_zone_has_no_parent()
        {
            var carPark = CreateZone("Car park", null);
            var annex = CreateZone("Annex", carPark);

            Zones.SelectedObject = carPark;
            // Deleting the selected zone while keeping its children clears the selection and goes
            // back to the list.
            Zones.DeleteCommandWithoutChilds.Execute(null);
            Assert.Null(Zones.SelectedObject);
            Assert.Equal("Zone,ZoneList", Zones.State);

            // The New zone form with no parent picked.
            Zones.SetStateCommand.Execute("Zone,CreateZone");
            Zones.NewObject.Name = "Lobby";
            // No parent was picked, so the new zone is a root.
            Zones.CreateCommand.Execute("Zone,ViewZone");
            var lobby = Zones.SelectedObject;
            Assert.Null(lobby.ParentZone);
            // annex became a root when carPark was deleted, so the list holds annex and lobby.
            Assert.Equal(new[] { annex, lobby }, _vm.FilteredZoneVM.FilteredCollection);
        }

        [Fact]
        public void A_zone_searched_out_of_the_list_leaves_its_details_for_the_list()
        {
            CreateZone("Building", null);
            Zones.SetStateCommand.Execute("Zone,ViewZone");

            // The filter hides the zone, but the state stays on the detail view until the
            // selection is cleared below.
            Zones.FilteredZoneVM.FilterExpression = "zzz";
            Assert.Empty(Zones.FilteredZoneVM.FilteredCollection);
            // The list's two-way SelectedItem drops the row it no longer shows.
            Zones.SelectedObject = null;
            Assert.Equal("Zone,ZoneList", Zones.State);
        }

        /// <summary>
        /// Hall granted to Team on the Zones screen, then Building on the Groups screen, while
        /// Team's member Ann is shown on the Users screen.
        /// </summary>
        [Fact]
        public void A_group_ticked_for_a_zone_is_ticked_in_the_groups_and_members_zone_trees()
        {
            // Building is created first, so it is the first row and Hall the second in every zone
            // tree checked below.
            CreateZone("Building", null);
            var hall = CreateZone("Hall", null);
            _vm.UserGroupsVM.NewObject.GroupName = "Team";
            _vm.UserGroupsVM.CreateCommand.Execute("UserGroup,ViewUserGroup");
            var team = _vm.UserGroupsVM.SelectedObject;
            // Both names get the same text; Ann is selected after creation, so the tick below
            // makes her a member of team, the only group.
            _vm.UsersVM.NewObject.FullName = _vm.UsersVM.NewObject.ShortName = "Ann";
            _vm.UsersVM.CreateCommand.Execute("User,ViewUser");
            var teamBox = _vm.UsersVM.SelectableUserGroupsVM.SelectableDataCollection.Single();
            teamBox.IsSelected = true;
            _vm.UsersVM.SelectableUserGroupsVM.SelectionChangedCommand.Execute(teamBox);

            // Grants team access to hall from the Zones screen; hall is the selected zone because
            // it was the last one created.
            var row = Zones.FilteredSelectableUserGroupsVM.FilteredCollection.Single(x => x.Model == team);
            row.IsSelected = true;
            Zones.SelectableZoneGroupsVM.SelectionChangedCommand.Execute(row);

            // The groups screen shows hall ticked, and Ann's tree marks hall as reached through
            // her group rather than granted directly.
            Assert.Equal(new[] { false, true }, _vm.UserGroupsVM.SelectableZones.Select(x => x.IsSelected));
            Assert.Equal(new[] { false, true }, _vm.UsersVM.SelectableZones.Select(x => x.IsSelectedByGroup));

            // A grant on building from the Groups screen also shows up in Ann's tree.
            var buildingRow = _vm.UserGroupsVM.SelectableZones[0];
            buildingRow.IsSelected = true;
            _vm.UserGroupsVM.SelectionChangedCommand.Execute(buildingRow);
            Assert.Equal(new[] { true, true }, _vm.UsersVM.SelectableZones.Select(x => x.IsSelectedByGroup));
        }

        /// <summary>
        /// "Make root zone" on Floor one, and the root zone Yard moved under Hall through the
        /// zone view's parent tree.
        /// </summary>
        [Fact]
        public void The_users_and_groups_zone_trees_follow_a_zones_move()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            var hall = CreateZone("Hall", null);
            var yard = CreateZone("Yard", null);
            _vm.UsersVM.NewObject.FullName = _vm.UsersVM.NewObject.ShortName = "Ann";
            _vm.UsersVM.CreateCommand.Execute("User,ViewUser");
            var ann = _vm.UsersVM.SelectedObject;
            // Ann's floor row is found under building, the first root.
            var floorRow = _vm.UsersVM.SelectableZones[0].ChildZones.Single();
            floorRow.IsSelected = true;
            _vm.UsersVM.SelectionChangedCommand.Execute(floorRow);

            Zones.SelectedObject = floor;
            // floor becomes a root, after building and hall; yard then moves under hall.
            Zones.SetNullParentCommand.Execute(null);
            Zones.SelectedObject = yard;
            // The parent is set straight on the model, as the view's tree does.
            yard.ParentZone = Zones.AvailableParentZones.Single(x => x.Zone == hall).Zone;

            // Both screens' trees now list building, hall and floor as roots, with yard nested
            // under hall.
            Assert.Equal(new[] { building, hall, floor }, _vm.UsersVM.SelectableZones.Select(x => x.Zone));
            Assert.Equal(new[] { building, hall, floor }, _vm.UserGroupsVM.SelectableZones.Select(x => x.Zone));
            // Ann's grant on floor survives the move and stays ticked.
            Assert.True(_vm.UsersVM.SelectableZones[2].IsSelected);
            // The one Yard row, ticked twice as a box still showing an old state ticks again.
            var yardRow = _vm.UsersVM.SelectableZones[1].ChildZones.Single();
            yardRow.IsSelected = true;
            _vm.UsersVM.SelectionChangedCommand.Execute(yardRow);
            _vm.UsersVM.SelectionChangedCommand.Execute(yardRow);
            // The repeated tick adds yard only once, after floor.
            Assert.Equal(new[] { floor, yard }, ann.Zones);
        }

        [Fact]
        public void A_group_ticked_for_a_zone_brings_its_users_and_leaves_the_diff_to_the_others()
        {
            var building = CreateZone("Building", null);
            var ann = new UserModel { FullName = "Ann Smith" };
            var bob = new UserModel { FullName = "Bob Jones" };
            _vm.Model.Users.Add(ann);
            _vm.Model.Users.Add(bob);
            // staff and its membership are made straight in the model, and bob gets a direct grant
            // on building.
            var staff = new GroupModel { GroupName = "Staff" };
            _vm.Model.UserGroups.Add(staff);
            staff.Users.Add(ann);
            bob.Zones.Add(building);

            var row = Zones.FilteredSelectableUserGroupsVM.FilteredCollection.Single(x => x.Model == staff);
            row.IsSelected = true;
            Zones.SelectableZoneGroupsVM.SelectionChangedCommand.Execute(row);
            // Refreshes the selected zone's user lists after the group grant.
            Zones.RefreshUsersCommand.Execute(null);

            Assert.Equal(new[] { staff }, building.Groups);
            Assert.Equal(new[] { building }, staff.Zones);
            // bob comes in through his own grant and ann through staff. The diff holds ann, who
            // reaches building only through the group.
            Assert.Equal(new[] { bob, ann }, Zones.AllZoneUsers.Select(x => x.Model));
            Assert.Equal(new[] { ann }, Zones.DiffUsersVM.DiffCollection);

            // Ann also granted directly is counted once.
            ann.Zones.Add(building);
            // Once ann is also granted directly, the diff empties with no refresh.
            Assert.Empty(Zones.DiffUsersVM.DiffCollection);
            _vm.RecomputeStatisticsZonesCommand.Execute(null);
            // The recount gives 2, not 3: ann reaches building both directly and through staff,
            // but counts once.
            Assert.Equal(2, building.AllUsersCount);
        }

        [Fact]
        public void Searching_zones_keeps_those_that_match()
        {
            CreateZone("Building", null);
            var garage = CreateZone("Garage", null);

            // Lower-case "gar" matches Garage, so the search ignores case.
            Zones.FilteredZoneVM.FilterExpression = "gar";
            Assert.Equal(new[] { garage }, Zones.FilteredZoneVM.FilteredCollection);

            // An empty filter shows both zones again.
            Zones.FilteredZoneVM.FilterExpression = "";
            Assert.Equal(2, Zones.FilteredZoneVM.FilteredCollection.Count);
        }
    }
}
