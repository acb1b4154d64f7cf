using System;
using System.Linq;
using System.Windows;
using BraviRo;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The Zones section's jobs through ZonesVM as HeliosVM builds it, with the confirmation
    /// answered Yes as a user would.
    /// </summary>
    public class ZonesTests : IDisposable
    {
        readonly Action<UserNotificationArgs> _confirm = UserNotification.ShowConfirmAction;
        readonly HeliosVM _vm = TheProgram.Start();

        public ZonesTests()
        {
            UserNotification.ShowConfirmAction = args => args.InvokeResult(MessageBoxResult.Yes);
        }

        public void Dispose()
        {
            UserNotification.ShowConfirmAction = _confirm;
        }

        ZonesVM Zones { get { return _vm.ZonesVM; } }

        /// <summary>
        /// As the New zone form does: the name typed, the parent picked, then Create.
        /// </summary>
        ZoneModel CreateZone(string name, ZoneModel parent)
        {
            Zones.SetStateCommand.Execute("Zone,CreateZone");
            Zones.NewObject.Name = name;
            Zones.SelectParentForNewZone.Execute(parent);
            Zones.CreateCommand.Execute("Zone,ViewZone");
            return Zones.SelectedObject;
        }

        [Fact]
        public void A_zone_created_under_a_parent_is_among_the_parents_children()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);

            Assert.Equal("Floor one", floor.Name);
            Assert.Same(building, floor.ParentZone);
            Assert.Equal(new[] { floor }, building.ChildZones);
            Assert.Equal(new[] { building, floor }, _vm.Model.Zones);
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
            Zones.DeleteCommandWithoutChilds.Execute(null);

            Assert.DoesNotContain(floor, _vm.Model.Zones);
            Assert.Equal(new[] { roomA, roomB }, building.ChildZones);
            Assert.Same(building, roomA.ParentZone);
            Assert.Same(building, roomB.ParentZone);
        }

        [Fact]
        public void Deleting_a_zone_removes_its_whole_subtree()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            CreateZone("Room A", floor);
            var other = CreateZone("Garage", null);

            Zones.SelectedObject = floor;
            Zones.DeleteCommand.Execute(null);

            Assert.Equal(new[] { building, other }, _vm.Model.Zones);
            Assert.Empty(building.ChildZones);
            Assert.Null(Zones.SelectedObject);
            Assert.Equal("Zone,ZoneList", Zones.State);
        }

        [Fact]
        public void A_user_granted_a_zone_with_its_parents_is_among_the_parents_users()
        {
            var building = CreateZone("Building", null);
            var floor = CreateZone("Floor one", building);
            var ann = new UserModel { FullName = "Ann Smith" };
            _vm.Model.Users.Add(ann);

            ann.Zones.Add(floor);
            ann.ZonesAccessibleViaParentZones.Add(floor);

            Zones.SelectedObject = building;
            Assert.Equal(new[] { ann }, Zones.AllZoneUsers.Select(x => x.Model));
        }

        [Fact]
        public void A_universal_code_is_added_and_removed()
        {
            var building = CreateZone("Building", null);

            Zones.UniversalCodesVM.InputText = "1234";
            Zones.UniversalCodesVM.AddCommand.Execute(Zones.UniversalCodesVM.InputText);
            Assert.Equal(new[] { "1234" }, building.UniversalCodes);
            Assert.Equal(string.Empty, Zones.UniversalCodesVM.InputText);

            Zones.UniversalCodesVM.RemoveCommand.Execute("1234");
            Assert.Empty(building.UniversalCodes);
        }
    }
}
