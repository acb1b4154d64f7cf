/*
 * Drives the program's terminal section through its view models, the way the UI would. Each test
 * starts a fresh program with TheProgram.Start, adds terminals with CreateTerminal, then acts
 * through commands, IsSelected ticks and the static window delegates, and checks the models behind
 * them. The delegates on PhonebookVM, HeliosVM and FileDialogService are static and so shared by
 * all tests; each test that replaces one saves the old value first and restores it in finally.
 * Temporary files get a GUID name under the temp path and are deleted in the same finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using HeliosLibrary;
using HeliosLibrary.Models;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.Phonebook.Models;
using HeliosLibrary.Phonebook.ViewModels;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The Terminals section from the program's start: TerminalsVM and the view models it and
    /// HeliosVM build for it.
    /// </summary>
    public class TerminalsTests
    {
        /// <summary>
        /// Creates a terminal as the new-terminal form does. CreatedOk starts a background refresh
        /// of the terminal's address, so it points at a loopback port nothing listens on.
        /// </summary>
        internal static TerminalModel CreateTerminal(HeliosVM vm, string name)
        {
            // Port 0 lets the operating system pick a free loopback port. The port is read from
            // LocalEndpoint and the listener is stopped at once, so the port is free when the
            // terminal later tries to reach it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The fields are filled on the form's pending NewObject before CreateCommand runs. The
            // same instance is returned, so later checks can use Assert.Same against the stored
            // terminal.
            var terminal = vm.TerminalsVM.NewObject;
            terminal.Name = name;
            terminal.IPAdress = "127.0.0.1";
            terminal.Port = port;
            vm.TerminalsVM.CreateCommand.Execute("Terminal,ViewTerminal");
            return terminal;
        }

        [Fact]
        public void Created_terminal_gets_its_extender_and_phonebook_root()
        {
            // A fresh program has no terminals yet, which is what lets Assert.Single on
            // Model.Terminals pass after one create.
            var vm = TheProgram.Start();
            var terminal = CreateTerminal(vm, "Main door");

            Assert.Same(terminal, Assert.Single(vm.Model.Terminals));
            Assert.Same(terminal, vm.TerminalsVM.SelectedObject);
            Assert.Contains(terminal, vm.FilteredTerminalsVM.FilteredCollection);
            // A newly created terminal is expected to hold exactly one extender, typed as the
            // device and pointing back at its terminal.
            var extender = Assert.Single(terminal.Extenders);
            Assert.Equal(ExtenderTypes.Device9137160_C_KDE, extender.ModelType);
            Assert.Same(terminal, extender.Terminal);
            var root = Assert.IsType<PhonebookRootModel>(Assert.Single(terminal.PhonebookRoot.Childs));
            Assert.Equal("Your company", root.Title);

            var back = CreateTerminal(vm, "Back gate");
            // "GATE" matches only "Back gate", so the filter must ignore case. Setting an empty
            // expression must bring both terminals back.
            vm.FilteredTerminalsVM.FilterExpression = "GATE";
            Assert.Same(back, Assert.Single(vm.FilteredTerminalsVM.FilteredCollection));
            vm.FilteredTerminalsVM.FilterExpression = "";
            Assert.Equal(2, vm.FilteredTerminalsVM.FilteredCollection.Count);
        }

        [Fact]
        public void Ticked_terminal_edited_without_a_new_name_is_saved_and_stays_ticked()
        {
            var vm = TheProgram.Start();
            // Only Door A is ticked, so the bulk selection should contain just that terminal.
            var a = CreateTerminal(vm, "Door A");
            a.IsSelected = true;
            CreateTerminal(vm, "Door B");

            vm.TerminalsVM.SelectedObject = a;
            // SetStateCommand opens the edit state. Changes go to EditObject and reach the
            // terminal only when EditCommand runs. Name is never touched, and the save must still
            // be allowed.
            vm.TerminalsVM.SetStateCommand.Execute("Terminal,EditTerminal");
            vm.TerminalsVM.EditObject.Password = "4321";
            vm.TerminalsVM.EditObject.DeviceType = "Device9137161_C_KE";
            Assert.True(vm.TerminalsVM.EditCommand.CanExecute("Terminal,ViewTerminal"));
            vm.TerminalsVM.EditCommand.Execute("Terminal,ViewTerminal");

            // The name stays as it was, the edited fields are copied over, and the terminal keeps
            // its tick and its place in the bulk selection.
            Assert.Equal("Door A", a.Name);
            Assert.Equal("4321", a.Password);
            Assert.Equal("Device9137161_C_KE", a.DeviceType);
            Assert.True(a.IsSelected);
            Assert.Same(a, Assert.Single(vm.BulkTerminalVM.Model.SelectedTerminals));
        }

        [Fact]
        public void Bulk_edit_reaches_every_selected_terminal_and_mixed_values_read_null()
        {
            var vm = TheProgram.Start();
            var a = CreateTerminal(vm, "Door A");
            var b = CreateTerminal(vm, "Door B");
            var c = CreateTerminal(vm, "Door C");
            // Setup: a and b differ on IpAddress, AutoPickupEnabled and ActivationCode but share
            // the Syslog server address, while c is never ticked.
            a.Settings.Network.IpAddress = "10.0.0.1";
            b.Settings.Network.IpAddress = "10.0.0.2";
            a.Settings.Syslog.ServerAddress = b.Settings.Syslog.ServerAddress = "10.0.0.50";
            a.Settings.Phone.Calls.Incoming.AutoPickupEnabled = true;
            b.Settings.Phone.Calls.Incoming.AutoPickupEnabled = false;
            a.Settings.Phone.Calls.Incoming.ActivationCode = "11";
            b.Settings.Phone.Calls.Incoming.ActivationCode = "22";

            // Ticking a terminal in the list puts it into the bulk selection.
            a.IsSelected = true;
            b.IsSelected = true;

            // Where the two ticked terminals differ, the merged settings read null; where they
            // agree, the shared value shows.
            var bulk = vm.BulkTerminalVM.Model.Settings;
            Assert.Equal(new[] { a, b }, vm.BulkTerminalVM.Model.SelectedTerminals);
            Assert.Null(bulk.Network.IpAddress);
            Assert.Equal("10.0.0.50", bulk.Syslog.ServerAddress);
            Assert.Null(bulk.Phone.Calls.Incoming.AutoPickupEnabled);
            Assert.Null(bulk.Phone.Calls.Incoming.ActivationCode);

            // Only the two bulk fields written here are pushed to the ticked terminals. The mixed
            // ActivationCode stays 11 on a and 22 on b, and the unticked c is left alone.
            bulk.Network.IpAddress = "10.0.0.9";
            bulk.Phone.Calls.Incoming.AutoPickupEnabled = true;
            foreach (var t in new[] { a, b })
            {
                Assert.Equal("10.0.0.9", t.Settings.Network.IpAddress);
                Assert.True(t.Settings.Phone.Calls.Incoming.AutoPickupEnabled);
                // A value left mixed is not written over the terminals' own.
                Assert.NotEqual("10.0.0.9", t.Settings.Network.DefaultGateway);
            }
            Assert.Equal("11", a.Settings.Phone.Calls.Incoming.ActivationCode);
            Assert.Equal("22", b.Settings.Phone.Calls.Incoming.ActivationCode);
            Assert.NotEqual("10.0.0.9", c.Settings.Network.IpAddress);

            // Unticking takes a terminal out: later edits no longer reach it.
            b.IsSelected = false;
            bulk = vm.BulkTerminalVM.Model.Settings;
            bulk.Network.IpAddress = "10.0.0.10";
            Assert.Equal("10.0.0.10", a.Settings.Network.IpAddress);
            Assert.Equal("10.0.0.9", b.Settings.Network.IpAddress);
        }

        /// <summary>
        /// The open bulk tabs show the merged values, so a value the ticked terminals no longer
        /// share must notify.
        /// </summary>
        [Fact]
        public void Bulk_value_that_differs_after_a_third_terminal_is_ticked_notifies()
        {
            var vm = TheProgram.Start();
            var a = CreateTerminal(vm, "Door A");
            var b = CreateTerminal(vm, "Door B");
            var c = CreateTerminal(vm, "Door C");
            // a and b share a display name and c has another. While only a and b are ticked, the
            // merged value is their shared one.
            a.Settings.Phone.Sip.User.DisplayName = b.Settings.Phone.Sip.User.DisplayName = "10.1.2.3";
            c.Settings.Phone.Sip.User.DisplayName = "Door C";
            a.IsSelected = true;
            b.IsSelected = true;
            var user = vm.BulkTerminalVM.Model.Settings.Phone.Sip.User;
            Assert.Equal("10.1.2.3", user.DisplayName);
            var changed = new List<string>();
            // The handler is attached after the first read, so it records only the notifications
            // caused by ticking c.
            user.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            c.IsSelected = true;

            Assert.Null(user.DisplayName);
            Assert.Contains("DisplayName", changed);
        }

        [Fact]
        public void Bulk_calls_section_copies_the_activation_code_only_once_it_was_set()
        {
            var vm = TheProgram.Start();
            var a = CreateTerminal(vm, "Door A");
            var b = CreateTerminal(vm, "Door B");
            var target = CreateTerminal(vm, "Door T");
            // The target is never ticked. The merged ActivationCode is mixed (11 and 22), so the
            // first CopyData must leave the target's 99 in place.
            a.Settings.Phone.Calls.Incoming.ActivationCode = "11";
            b.Settings.Phone.Calls.Incoming.ActivationCode = "22";
            target.Settings.Phone.Calls.Incoming.ActivationCode = "99";
            a.IsSelected = true;
            b.IsSelected = true;
            var incoming = vm.BulkTerminalVM.Model.Settings.Phone.Calls.Incoming;

            incoming.CopyData(target.Settings.Phone.Calls.Incoming);
            Assert.Equal("99", target.Settings.Phone.Calls.Incoming.ActivationCode);

            // Once the merged code is set to 1234, CopyData carries it to the target, and the same
            // write also reaches the ticked terminal a.
            incoming.ActivationCode = "1234";
            incoming.CopyData(target.Settings.Phone.Calls.Incoming);
            Assert.Equal("1234", target.Settings.Phone.Calls.Incoming.ActivationCode);
            Assert.Equal("1234", a.Settings.Phone.Calls.Incoming.ActivationCode);
        }

        [Fact]
        public void Extenders_inserted_and_moved_keep_their_order_and_positions()
        {
            var vm = TheProgram.Start();
            var terminal = CreateTerminal(vm, "Main door");
            var extenders = vm.TerminalsVM.TerminalExtenderVM;
            var device = terminal.Extenders[0];

            // Each insert lands right after the device, so 181, inserted second, ends up before
            // 182.
            extenders.InsertDevice9135182EAfterCommand.Execute(device);
            extenders.InsertDevice9135181EAfterCommand.Execute(device);
            var ext181 = terminal.Extenders[1];
            var ext182 = terminal.Extenders[2];
            Assert.Equal(ExtenderTypes.Extender9135181E, ext181.ModelType);
            Assert.Equal(ExtenderTypes.Extender9135182E, ext182.ModelType);
            // The asserted starts imply the widths: the device spans 6 positions (0 to 6), and 181
            // spans 8 (6 to 14).
            Assert.Equal(new[] { 0, 6, 14 }, terminal.Extenders.Select(x => x.StartPosition));

            // The device itself stays first: it can't move right, nor the first extender left.
            Assert.False(extenders.MoveExtenderRightCommand.CanExecute(device));
            Assert.False(extenders.MoveExtenderLeftCommand.CanExecute(ext181));
            // The last extender can't move right either.
            Assert.False(extenders.MoveExtenderRightCommand.CanExecute(ext182));
            // After the swap, 182 starts at 6 and 181 at 22, so 182 spans 16 positions (6 + 16 =
            // 22).
            extenders.MoveExtenderRightCommand.Execute(ext181);
            Assert.Equal(new[] { device, ext182, ext181 }, terminal.Extenders);
            Assert.Equal(new[] { 0, 6, 22 }, terminal.Extenders.Select(x => x.StartPosition));
            // The 8 buttons of the moved extender now dial positions 23 to 30.
            Assert.Equal(Enumerable.Range(23, 8), ext181.QuickDialPositions.Take(8).Select(x => x.Position));

            extenders.MoveExtenderLeftCommand.Execute(ext181);
            Assert.Equal(new[] { device, ext181, ext182 }, terminal.Extenders);

            // Removing 181 closes the gap, so 182 moves back to start right after the device, at
            // 6.
            extenders.RemoveExtenderCommand.Execute(ext181);
            Assert.Equal(new[] { device, ext182 }, terminal.Extenders);
            Assert.Equal(6, ext182.StartPosition);
        }

        [Fact]
        public void Phonebook_user_and_group_added_under_the_selected_node_and_sorted()
        {
            var vm = TheProgram.Start();
            var terminal = CreateTerminal(vm, "Main door");
            // Bob is only a member of the Staff group, while Ann is added to the program's user
            // list.
            var ann = new UserModel { FullName = "Ann Zeta" };
            var staff = new GroupModel { GroupName = "Staff" };
            var bob = new UserModel { FullName = "Bob Young" };
            staff.Users.Add(bob);
            vm.Model.Users.Add(ann);
            var phonebook = vm.PhonebookVM;
            var root = terminal.PhonebookRoot.Childs[0];
            var oldUser = PhonebookVM.ShowPhonebookAddUserWindow;
            var oldGroup = PhonebookVM.ShowPhonebookAddGroupWindow;
            try
            {
                // The user stub takes the new-user path, so ShowAddUser adds one node for Ann and
                // ignores SelectedUsers. The group stub returns a group bound to Staff, so its
                // members are copied in as child nodes.
                PhonebookVM.ShowPhonebookAddUserWindow = () => new SelectUserWindowArgs { DialogResult = true, IsNewUserSelected = true, NewUser = ann };
                PhonebookVM.ShowPhonebookAddGroupWindow = () => new PhonebookGroupModel { Group = staff };

                // Picking the root makes it SelectedParent with no Group behind it, which is what
                // CanChangeGroup needs.
                phonebook.SelectedObject = root;
                Assert.True(phonebook.ShowPhonebookAddUserCommand.CanExecute(null));
                phonebook.ShowPhonebookAddUserCommand.Execute(null);
                phonebook.ShowPhonebookAddGroupCommand.Execute(null);

                // The user was added first, so it sits at index 0 and the group at index 1. Add is
                // expected to set the new node's Parent to the root.
                var user = Assert.IsType<PhonebookUserModel>(root.Childs[0]);
                Assert.Same(ann, user.User);
                Assert.Same(root, user.Parent);
                var group = Assert.IsType<PhonebookGroupModel>(root.Childs[1]);
                Assert.Equal("Staff", group.Title);
                Assert.Same(bob, ((PhonebookUserModel)Assert.Single(group.Childs)).User);

                // "False" sorts ascending by Title ("Ann Zeta" before "Staff"), and "True" sorts
                // descending.
                phonebook.SortChildrenCommand.Execute("False");
                Assert.Equal(new[] { "Ann Zeta", "Staff" }, root.Childs.Select(x => x.Title));
                phonebook.SortChildrenCommand.Execute("True");
                Assert.Equal(new[] { "Staff", "Ann Zeta" }, root.Childs.Select(x => x.Title));

                // The users of a group that mirrors a user group come from that group: they
                // can't be changed or deleted in the phonebook, a user added by hand can.
                phonebook.SelectedObject = group.Childs[0];
                // Bob's parent group is bound to Staff, so CanChangeUser is false, and
                // CanChangeGroup is false because a user node is picked.
                Assert.False(phonebook.DeletePhonebookUserCommand.CanExecute(null));
                Assert.False(phonebook.ShowPhonebookAddUserCommand.CanExecute(null));
                phonebook.SelectedObject = user;
                // Ann's parent is the root, which has no Group, so deleting her is allowed.
                Assert.True(phonebook.DeletePhonebookUserCommand.CanExecute(null));

                // Delete group acts only on a picked group below the root.
                phonebook.SelectedObject = null;
                // With nothing picked, or with the root picked, IsGroup is false, so only a real
                // group enables deletion.
                Assert.False(phonebook.DeletePhonebookGroupCommand.CanExecute(null));
                phonebook.SelectedObject = root;
                Assert.False(phonebook.DeletePhonebookGroupCommand.CanExecute(null));
                phonebook.SelectedObject = group;
                Assert.True(phonebook.DeletePhonebookGroupCommand.CanExecute(null));
                phonebook.DeletePhonebookGroupCommand.Execute(null);
                Assert.DoesNotContain(group, root.Childs);

                // The tree-view adds need a selected terminal.
                vm.TerminalsVM.SelectedObject = null;
                // HasPhonebookRoot is false without a selected terminal, so both tree-view adds
                // are disabled.
                Assert.False(phonebook.ShowPhonebookAddUserTreeViewCommand.CanExecute(null));
                Assert.False(phonebook.ShowPhonebookAddGroupTreeViewCommand.CanExecute(null));
            }
            finally
            {
                // The real window delegates are restored even when an assert fails, so other tests
                // see them unchanged.
                PhonebookVM.ShowPhonebookAddUserWindow = oldUser;
                PhonebookVM.ShowPhonebookAddGroupWindow = oldGroup;
            }
        }

        [Fact]
        public void Quick_dial_position_set_and_cleared()
        {
            var vm = TheProgram.Start();
            var terminal = CreateTerminal(vm, "Main door");
            // The inserted extender follows the device, so phonebook positions from 7 onward map
            // to its buttons.
            vm.TerminalsVM.TerminalExtenderVM.InsertDevice9135181EAfterCommand.Execute(terminal.Extenders[0]);
            var ann = new UserModel { FullName = "Ann Zeta" };
            vm.Model.Users.Add(ann);
            var old = HeliosVM.ShowSelectNewUserWindow;
            try
            {
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { DialogResult = true, IsNewUserSelected = true, NewUser = ann };
                // Position 7 is stored as BookPosition 7 but shows at index 6 of the zero-based
                // PhoneBookItems.
                vm.TerminalsVM.PhoneBookVM.StartChangeUserOnPosition.Execute(7);

                var entry = Assert.Single(terminal.PhoneBookUsers);
                Assert.Equal(7, entry.BookPosition);
                Assert.Same(ann, entry.User);
                Assert.Same(entry, vm.TerminalsVM.PhoneBookItems[6].PhoneBookUser);
                // Position 7 is the first button of the extender after the device.
                Assert.Same(entry, terminal.Extenders[1].QuickDialPositions[0].PhoneBookUser);

                // A false DialogResult must keep the existing entry.
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { DialogResult = false };
                vm.TerminalsVM.PhoneBookVM.StartChangeUserOnPosition.Execute(7);
                Assert.Same(entry, Assert.Single(terminal.PhoneBookUsers));

                // A true result with no new user clears the position: the entry is removed from
                // the terminal, the item and the extender button.
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { DialogResult = true };
                vm.TerminalsVM.PhoneBookVM.StartChangeUserOnPosition.Execute(7);
                Assert.Empty(terminal.PhoneBookUsers);
                Assert.Null(vm.TerminalsVM.PhoneBookItems[6].PhoneBookUser);
                Assert.Null(terminal.Extenders[1].QuickDialPositions[0].PhoneBookUser);
            }
            finally
            {
                HeliosVM.ShowSelectNewUserWindow = old;
            }
        }

        [Fact]
        public void Electronic_tag_picked_gets_the_user_chosen_and_the_default_tag_is_left_top()
        {
            var vm = TheProgram.Start();
            var tags = CreateTerminal(vm, "Main door").ElectronicTags;
            var all = new[] { tags.LeftTop, tags.RightTop, tags.LeftBottom, tags.RightBottom };
            // A freshly created terminal has the left-top tag selected by default.
            Assert.Same(tags.LeftTop, vm.TerminalsVM.SelectedElectronicTag);
            var ann = new UserModel { FullName = "Ann Zeta" };
            vm.Model.Users.Add(ann);
            var old = HeliosVM.ShowSelectNewUserWindow;
            try
            {
                // RightBottom is selected first, then given Ann through the user window.
                vm.TerminalsVM.SetSelectedElectronicTagCommand.Execute(tags.RightBottom);
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { DialogResult = true, IsNewUserSelected = true, NewUser = ann };
                vm.TerminalsVM.SetUserOnElectronicTagCommand.Execute(tags.RightBottom);
                // Closing the window sets no one.
                HeliosVM.ShowSelectNewUserWindow = title => new SelectUserWindowArgs { NewUser = new UserModel() };
                vm.TerminalsVM.SetUserOnElectronicTagCommand.Execute(tags.RightBottom);
            }
            finally
            {
                HeliosVM.ShowSelectNewUserWindow = old;
            }
            Assert.Same(ann, tags.RightBottom.User);
            Assert.Same(tags.RightBottom, vm.TerminalsVM.SelectedElectronicTag);
            // Only RightBottom is marked selected among the four tags.
            Assert.Equal(new[] { false, false, false, true }, all.Select(t => t.IsSelected));

            // The default command moves both the selection and the IsSelected marks back to
            // LeftTop.
            vm.TerminalsVM.SetSelectedDefaultElectronicTagCommand.Execute(null);
            Assert.Same(tags.LeftTop, vm.TerminalsVM.SelectedElectronicTag);
            Assert.Equal(new[] { true, false, false, false }, all.Select(t => t.IsSelected));
        }

        /// <summary>
        /// The Skin tab binds the terminal's master theme; the display draws each phonebook node
        /// from its DesignProperties, which hold no value of their own and ask ThemeManager.
        /// </summary>
        [Fact]
        public void Master_theme_value_reaches_the_phonebook_root()
        {
            var vm = TheProgram.Start();
            var terminal = CreateTerminal(vm, "Main door");
            var root = terminal.PhonebookRoot.Childs[0];
            var changed = new List<string>();
            // The handler is attached before the theme change, so the list holds only the
            // notifications that change causes.
            root.DesignProperties.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            ((dynamic)vm.TerminalsVM.SelectedObject.Theme.ThemeProperties).Background = "#FF0000FF";

            // Exactly one notification, for Background, must arrive, and the root reads back the
            // new color.
            Assert.Equal(new[] { "Background" }, changed);
            Assert.Equal("#FF0000FF", ((dynamic)root.DesignProperties).Background);
        }

        /// <summary>
        /// The copy window: the sections left ticked there go from the selected terminal to the
        /// other ticked terminals.
        /// </summary>
        [Fact]
        public void Copy_configuration_copies_only_the_ticked_sections_and_needs_a_selected_terminal()
        {
            var vm = TheProgram.Start();
            var target = CreateTerminal(vm, "Door T");
            var source = CreateTerminal(vm, "Door S");
            // Source is created last, so it is the selected terminal that the copy reads from, and
            // values are set in four sections.
            source.Settings.Phone.Sip.User.Id = "4711";
            source.Settings.Phone.Calls.Incoming.ActivationCode = "0815";
            source.Settings.Phone.Calls.Outgoing.MaxCallDuration = 600;
            source.Settings.Syslog.ServerAddress = "10.0.0.77";
            // The target's Syslog address is saved so the test can show the unticked section was
            // not copied.
            var targetSyslog = target.Settings.Syslog.ServerAddress;
            target.IsSelected = true;

            // Every section starts ticked; Syslog is unticked.
            vm.CopySettingsVM.Model.SysLog = false;
            vm.CopySettingsVM.CopyDataCommand.Execute(null);

            Assert.Equal("4711", target.Settings.Phone.Sip.User.Id);
            Assert.Equal("0815", target.Settings.Phone.Calls.Incoming.ActivationCode);
            Assert.Equal(600, target.Settings.Phone.Calls.Outgoing.MaxCallDuration);
            // The copy gives the target its own Sip user object rather than sharing the source's.
            Assert.NotSame(source.Settings.Phone.Sip.User, target.Settings.Phone.Sip.User);
            Assert.Equal(targetSyslog, target.Settings.Syslog.ServerAddress);

            // Without a selected terminal there is no source, so the copy command is disabled.
            vm.TerminalsVM.SelectedObject = null;
            Assert.False(vm.CopySettingsVM.CopyDataCommand.CanExecute(null));
        }

        /// <summary>
        /// A RIFF file of 8 kHz, 16-bit mono PCM samples, the format the terminal plays.
        /// </summary>
        static byte[] Wav(int samples)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size is 36 header bytes after this field plus the data: 4 for "WAVE", 8 for
            // the fmt chunk header, 16 for the fmt body and 8 for the data header, then 2 bytes
            // per sample.
            writer.Write(36 + samples * 2);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            // fmt body: size 16, format 1 (PCM), 1 channel, 8000 Hz, 16000 bytes per second (8000
            // × 2), block align 2, 16 bits per sample.
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(8000);
            writer.Write(16000);
            writer.Write((short)2);
            writer.Write((short)16);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            // The data chunk size is 2 bytes per sample.
            writer.Write(samples * 2);
            for (int i = 0; i < samples; i++)
                writer.Write((short)(i * 7));
            return stream.ToArray();
        }

        /// <summary>
        /// The bulk Sound tab imports through BulkTerminalModel. A file already in the terminal's
        /// format is taken as it is (other formats go through the Windows audio codecs, which Mono
        /// lacks).
        /// </summary>
        [Fact]
        public void Sound_imported_for_the_ticked_terminals_reaches_each_as_its_own_copy()
        {
            var vm = TheProgram.Start();
            var a = CreateTerminal(vm, "Door A");
            var b = CreateTerminal(vm, "Door B");
            a.IsSelected = true;
            b.IsSelected = true;
            var wav = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
            var junk = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
            // 16000 samples at 8000 Hz make 2 seconds, which is the Length the test expects on
            // each terminal.
            var bytes = Wav(16000);
            File.WriteAllBytes(wav, bytes);
            // A text file with a .wav name makes the import take its error path.
            File.WriteAllText(junk, "not a sound");
            var old = FileDialogService.OpenAudioFile;
            try
            {
                FileDialogService.OpenAudioFile = () => wav;
                // One bulk upload must give every ticked terminal the same bytes and file name.
                vm.BulkTerminalVM.Model.UploadBusyToneAudio();

                foreach (var t in new[] { a, b })
                {
                    Assert.True(t.BusyTone.Valid);
                    Assert.Equal(bytes, t.BusyTone.Data);
                    Assert.Equal(2, t.BusyTone.Length);
                    Assert.Equal(Path.GetFileName(wav), t.BusyTone.FileName);
                }
                // Each terminal gets its own BusyTone object, not a shared one.
                Assert.NotSame(a.BusyTone, b.BusyTone);
                Assert.True(vm.TerminalsVM.PlayBusyToneCommand.CanExecute(a));

                FileDialogService.OpenAudioFile = () => junk;
                // This upload is for a alone: its InvalidInput is marked invalid with an error
                // message, and its play command turns off.
                a.UploadInvalidInputAudio();
                Assert.False(a.InvalidInput.Valid);
                Assert.StartsWith("Error encountered: ", a.InvalidInput.ErrorMessage);
                Assert.False(vm.TerminalsVM.PlayInvalidInputCommand.CanExecute(a));

                // Clearing a's tone leaves b's bytes intact, because the copies are separate.
                a.ClearBusyTone();
                Assert.Null(a.BusyTone.Data);
                Assert.Equal(bytes, b.BusyTone.Data);

                // Ticked again after b, a differs: the ticked terminals, merged anew when a third
                // is unticked, show no sound, and b keeps its own.
                a.IsSelected = false;
                a.IsSelected = true;
                var c = CreateTerminal(vm, "Door C");
                c.IsSelected = true;
                c.IsSelected = false;
                // a's tone is now cleared and b's is not, so the merged BusyTone reads null while
                // b keeps its own data.
                Assert.Null(vm.BulkTerminalVM.Model.BusyTone.Data);
                Assert.Equal(bytes, b.BusyTone.Data);
            }
            finally
            {
                FileDialogService.OpenAudioFile = old;
                File.Delete(wav);
                File.Delete(junk);
            }
        }

        /// <summary>
        /// AdvertisementVM.ConvertImage draws the picture onto a 320x240 bitmap of 16-bit RGB555
        /// pixels and saves it as BMP. libgdiplus, Mono's System.Drawing, can't draw onto 16-bit
        /// bitmaps (Graphics.FromImage fails), so under Mono every picture takes the error path,
        /// and the conversion itself is read, not tested. The order is tested on adverts already
        /// held, as a loaded project holds them.
        /// </summary>
        [Fact]
        public void Adverts_keep_positions_in_order_and_a_failed_load_changes_nothing()
        {
            var vm = TheProgram.Start();
            var terminal = CreateTerminal(vm, "Main door");
            // The adverts are added to the list directly, with first left at its default Position
            // and the others at 2 and 3.
            var first = new AdvertisementModel();
            var second = new AdvertisementModel { Position = 2 };
            var third = new AdvertisementModel { Position = 3 };
            terminal.Advertisements.AddRange(new[] { first, second, third });
            var adverts = vm.TerminalsVM.AdvertisementVM;
            var junk = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            File.WriteAllText(junk, "not an image");
            var old = FileDialogService.OpenImageFile;
            try
            {
                FileDialogService.OpenImageFile = () => junk;
                // The junk file makes the load fail, so the insert that follows must leave the
                // list as it was.
                adverts.LoadImageCommand.Execute(null);
                adverts.InsertImageCommand.Execute(first);
                Assert.Equal(new[] { first, second, third }, terminal.Advertisements);

                // The first advert can't move left and the last can't move right.
                Assert.False(adverts.MoveImageLeftCommand.CanExecute(first));
                Assert.False(adverts.MoveImageRightCommand.CanExecute(third));
                // Moving third left swaps it with second, and the positions are renumbered 1 to 3
                // in list order.
                adverts.MoveImageLeftCommand.Execute(third);
                Assert.Equal(new[] { first, third, second }, terminal.Advertisements);
                Assert.Equal(new[] { 1, 2, 3 }, terminal.Advertisements.Select(x => x.Position));

                adverts.SetSelectedCommand.Execute(first);
                // Sending first to position 3 moves it to the end, the others shift up, and the
                // numbering stays 1 to 3.
                adverts.SetPositionOfSelectedImageCommand.Execute(3);
                Assert.Equal(new[] { third, second, first }, terminal.Advertisements);
                Assert.Equal(new[] { 1, 2, 3 }, terminal.Advertisements.Select(x => x.Position));

                // Removing the selected advert renumbers the rest, clears SelectedObject, and
                // clears the removed advert's IsSelected.
                adverts.RemoveSelectedImageCommand.Execute(null);
                Assert.Equal(new[] { third, second }, terminal.Advertisements);
                Assert.Equal(new[] { 1, 2 }, terminal.Advertisements.Select(x => x.Position));
                Assert.Null(adverts.SelectedObject);
                Assert.False(first.IsSelected);
            }
            finally
            {
                // The dialog delegate is restored and the temp file deleted whether or not the
                // asserts pass.
                FileDialogService.OpenImageFile = old;
                File.Delete(junk);
            }
        }
    }
}
