/*
 * Drives HeliosVM, as TheProgram.Start builds it, through saving, opening, the save prompt,
 * navigation and logging. The static dialog and notification hooks are replaced by lambdas that
 * record what was asked and answer at once. Fill builds a linked project, and SavedProject writes
 * it to a temporary file. The tests then reopen that file in a fresh view model and compare
 * objects, links and regenerated XML. The field initializers capture every hook before any test
 * changes it, and Dispose puts them back and deletes each temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml.Linq;
using BraviRo;
using BraviRo.Persistence;
using HeliosLibrary;
using HeliosLibrary.Models;
using HeliosLibrary.Phonebook.Models;
using HeliosLibrary.Services;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The project file, the save prompt, the navigation and the log, through HeliosVM as
    /// TheProgram starts it. The dialogs are the hooks MainWindow sets, answered here as a user
    /// would; every hook is put back afterwards.
    /// </summary>
    public class ProjectFileTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the hooks as they were
        /// before the constructor replaces two of them.
        /// </summary>
        readonly Func<string> _SaveFile = FileDialogService.SaveFile;
        readonly Func<string> _OpenFile = FileDialogService.OpenFile;
        readonly Action<UserNotificationArgs> _ShowError = UserNotification.ShowErrorAction;
        readonly Action<Action<int>> _ShowSaveConfirm = UserNotification.ShowSaveConfirmAction;
        readonly Action<UserNotificationArgs> _ShowMessage = UserNotification.ShowMessageAction;
        readonly Action<LogModel> _LogAction = LogUtils.LogAction;
        /// <summary>
        /// Every path handed out by TempFile, deleted in Dispose.
        /// </summary>
        readonly List<string> _Files = new List<string>();
        /// <summary>
        /// One entry per time the save prompt is shown, so tests can tell "prompted" apart from
        /// "returned without asking".
        /// </summary>
        readonly List<string> _Prompts = new List<string>();
        readonly List<string> _Messages = new List<string>();

        public ProjectFileTests()
        {
            // Messages are answered OK at once through InvokeResult, so a command waiting on the
            // reply carries on without a window.
            UserNotification.ShowMessageAction = x => { _Messages.Add(x.MessageText); x.InvokeResult(MessageBoxResult.OK); };
            UserNotification.ShowErrorAction = x => _Messages.Add(x.MessageText);
        }

        public void Dispose()
        {
            FileDialogService.SaveFile = _SaveFile;
            FileDialogService.OpenFile = _OpenFile;
            UserNotification.ShowErrorAction = _ShowError;
            UserNotification.ShowSaveConfirmAction = _ShowSaveConfirm;
            UserNotification.ShowMessageAction = _ShowMessage;
            LogUtils.LogAction = _LogAction;
            // Only files that were actually written are removed; File.Delete does not throw for a
            // path that does not exist.
            foreach (var file in _Files)
                File.Delete(file);
        }

        string TempFile(string extension)
        {
            // The "N" format gives 32 hex digits with no separators, so parallel tests never share
            // a file name.
            var path = Path.Combine(Path.GetTempPath(), "helios-" + Guid.NewGuid().ToString("N") + extension);
            _Files.Add(path);
            return path;
        }

        /// <summary>
        /// The save prompt (SaveSaveAsCancelDialog's Result), answered with the given value.
        /// </summary>
        void AnswerSavePrompt(UserNotification.SaveConfirmEnum answer)
        {
            // Each prompt is recorded, then the callback is given the chosen answer's integer
            // value, which is how DoChangeConfirmationDialog receives it.
            UserNotification.ShowSaveConfirmAction = result =>
            {
                _Prompts.Add("save?");
                result((int)answer);
            };
        }

        /// <summary>
        /// Users, groups, zones (one under another), a terminal (one is what no licence allows)
        /// and time profiles, linked in an order that differs from the order of the lists; the
        /// terminal as TerminalsVM makes it.
        /// </summary>
        static void Fill(HeliosModel model)
        {
            var ann = new UserModel { FullName = "Ann Smith", ShortName = "Ann" };
            var bob = new UserModel { FullName = "Bob Jones", ShortName = "Bob" };
            var cid = new UserModel { FullName = "Cid Moore", ShortName = "Cid" };
            model.Users.AddRange(new[] { ann, bob, cid });
            var staff = new GroupModel { GroupName = "Staff" };
            var guests = new GroupModel { GroupName = "Guests" };
            model.UserGroups.AddRange(new[] { staff, guests });
            // Linking happens from both sides: this user joins Staff through the group, while the
            // third user joins through its own Groups list, with Guests first. The open test then
            // expects Staff to list both users, and the third user's groups in Guests, Staff
            // order.
            staff.Users.Add(ann);
            cid.Groups.Add(guests);
            cid.Groups.Add(staff);

            var office = new TimeProfileModel { Name = "Office" };
            var night = new TimeProfileModel { Name = "Night" };
            model.TimeProfiles.AddRange(new[] { office, night });
            ann.Phone1TimeProfile = office;

            var main = new ZoneModel { Name = "Main" };
            var hall = new ZoneModel { Name = "Hall" };
            var yard = new ZoneModel { Name = "Yard" };
            model.Zones.AddRange(new[] { main, hall, yard });
            // Hall gets Main as its parent; the open test expects Main's ChildZones to hold only
            // Hall.
            hall.ParentZone = main;
            main.Groups.Add(staff);
            // The third user is added before the second, the reverse of the Users list, so a
            // reload must keep link order rather than list order.
            yard.Users.Add(cid);
            yard.Users.Add(bob);
            hall.TimeProfiles.Add(night);

            var gate = new TerminalModel { Name = "Gate", IPAdress = "127.0.0.1", Port = 1 };
            // As TerminalsVM.CreatedOk gives each new terminal.
            gate.AddExtender(gate.DeviceType);
            // The phonebook root gets one child entry, in the same way as a terminal made through
            // the terminals view.
            gate.PhonebookRoot.Childs.Add(new PhonebookRootModel { Title = "Your company" });
            model.Terminals.Add(gate);
            // The zone is set after the terminal joins Terminals; the open test expects Hall's
            // Terminals to list it.
            gate.Zone = hall;
        }

        /// <summary>
        /// Open in the quick launch, the open dialog answering with the path.
        /// </summary>
        static void Open(HeliosVM vm, string path)
        {
            // The open dialog returns this path without asking, so LoadDataCommand reads it
            // directly.
            FileDialogService.OpenFile = () => path;
            vm.LoadDataCommand.Execute(null);
        }

        HeliosVM SavedProject(out string path)
        {
            // Each call starts a separate view model. Fill adds the data, and SaveDataCommand
            // writes it through the save dialog hook to a new temporary .hproj file, whose path is
            // returned through path.
            var vm = TheProgram.Start();
            Fill(vm.Model);
            var file = path = TempFile(".hproj");
            FileDialogService.SaveFile = () => file;
            vm.SaveDataCommand.Execute(null);
            return vm;
        }

        [Fact]
        public void A_saved_project_opens_compressed_and_as_plain_xml_with_the_same_objects_and_links()
        {
            string path;
            var saved = SavedProject(out path).Model;
            var data = File.ReadAllBytes(path);
            // The saved file's first two bytes are checked to show it was written compressed. Its
            // XML text is then written to a second file, so the same project is opened once from
            // each form.
            Assert.Equal(new byte[] { 0x1F, 0x8B }, data.Take(2).ToArray());
            var xmlPath = TempFile(".xml");
            File.WriteAllText(xmlPath, XmlStorage.GetXml(path));

            foreach (var file in new[] { path, xmlPath })
            {
                var vm = TheProgram.Start();
                Open(vm, file);
                var model = vm.Model;

                Assert.Equal(saved.ID, model.ID);
                Assert.Equal(saved.Users.Select(x => x.ID), model.Users.Select(x => x.ID));
                Assert.Equal(new[] { "Ann Smith", "Bob Jones", "Cid Moore" }, model.Users.Select(x => x.FullName));
                // Index 2 is the third user added in Fill.
                var cid = model.Users[2];
                Assert.Equal(new[] { "Guests", "Staff" }, cid.Groups.Select(x => x.GroupName));
                // Staff's Users must include the user who joined through its own Groups list,
                // after the one added through the group.
                Assert.Equal(new[] { "Ann Smith", "Cid Moore" }, model.UserGroups[0].Users.Select(x => x.FullName));
                Assert.Same(model.TimeProfiles[0], model.Users[0].Phone1TimeProfile);
                var main = model.Zones[0];
                var hall = model.Zones[1];
                Assert.Same(main, hall.ParentZone);
                Assert.Equal("Main", hall.ParentZoneName);
                Assert.Equal(new[] { hall }, main.ChildZones);
                // The order here is the order of the Yard.Users.Add calls, not the order of
                // model.Users.
                Assert.Equal(new[] { "Cid Moore", "Bob Jones" }, model.Zones[2].Users.Select(x => x.FullName));
                Assert.Same(model.TimeProfiles[1], hall.TimeProfiles.Single());
                var gate = model.Terminals.Single();
                Assert.Same(hall, gate.Zone);
                Assert.Equal("Hall", gate.ZoneName);
                Assert.Equal(new[] { gate }, hall.Terminals);
                Assert.Equal("127.0.0.1", gate.IPAdress);
                // Written again, the opened project gives the file it came from: every object,
                // value and link came back.
                Assert.Equal(XmlStorage.GetXml(path), new XmlStorage(true).ToXml(model));
            }
        }

        /// <summary>
        /// A freshly opened project counts as unchanged: DoChangeConfirmationDialog returns -1
        /// without calling the prompt hook. After one edit it prompts, and after Cancel the project
        /// stays changed, so a later call returns 0 instead of -1.
        /// </summary>
        [Fact]
        public void An_opened_project_prompts_to_save_only_after_an_edit()
        {
            string path;
            SavedProject(out path);
            var vm = TheProgram.Start();
            Open(vm, path);
            AnswerSavePrompt(UserNotification.SaveConfirmEnum.Cancel);

            Assert.Equal(-1, vm.DoChangeConfirmationDialog());
            Assert.Empty(_Prompts);

            vm.Model.Users[0].FullName = "Ann Smythe";
            vm.DoChangeConfirmationDialog();
            Assert.Single(_Prompts);
            Assert.Equal(0, vm.DoChangeConfirmationDialog());
        }

        /// <summary>
        /// With no file yet, answering Yes runs the save dialog. The call returns 1, LastFilePath
        /// becomes the chosen path, the file holds the added user, and the saved project counts as
        /// unchanged again.
        /// </summary>
        [Fact]
        public void A_new_project_prompts_after_an_edit_and_Save_asks_where_to_save_it()
        {
            var vm = TheProgram.Start();
            AnswerSavePrompt(UserNotification.SaveConfirmEnum.Yes);
            var path = TempFile(".hproj");
            FileDialogService.SaveFile = () => path;

            Assert.Equal(-1, vm.DoChangeConfirmationDialog());
            Assert.Empty(_Prompts);

            vm.Model.Users.Add(new UserModel { FullName = "Ann Smith", ShortName = "Ann" });
            Assert.Equal(1, vm.DoChangeConfirmationDialog());
            Assert.Single(_Prompts);
            Assert.Equal(path, vm.LastFilePath);
            Assert.Equal("Ann Smith", ((HeliosModel)new XmlStorage(true).FromFile(path)).Users.Single().FullName);
            Assert.Equal(-1, vm.DoChangeConfirmationDialog());
        }

        /// <summary>
        /// Each row gives the answer, whether the original file should hold the edit, and whether
        /// the other path should be written. For example, SaveAs leaves the original with the old
        /// name, creates otherPath, and moves LastFilePath to it.
        /// </summary>
        [Theory]
        [InlineData(UserNotification.SaveConfirmEnum.No, false, false)]
        [InlineData(UserNotification.SaveConfirmEnum.Cancel, false, false)]
        [InlineData(UserNotification.SaveConfirmEnum.Yes, true, false)]
        [InlineData(UserNotification.SaveConfirmEnum.SaveAs, false, true)]
        public void Each_answer_of_the_save_prompt_is_returned_and_saves_where_it_says(UserNotification.SaveConfirmEnum answer, bool savedInPlace, bool savedElsewhere)
        {
            string path;
            SavedProject(out path);
            var vm = TheProgram.Start();
            Open(vm, path);
            var otherPath = TempFile(".hproj");
            FileDialogService.SaveFile = () => otherPath;
            AnswerSavePrompt(answer);
            vm.Model.Users[0].FullName = "Ann Smythe";

            // Whatever the answer, the dialog's integer result is what DoChangeConfirmationDialog
            // returns.
            Assert.Equal((int)answer, vm.DoChangeConfirmationDialog());

            var inPlace = (HeliosModel)new XmlStorage(true).FromFile(path);
            Assert.Equal(savedInPlace ? "Ann Smythe" : "Ann Smith", inPlace.Users[0].FullName);
            Assert.Equal(savedElsewhere, File.Exists(otherPath));
            Assert.Equal(savedElsewhere ? otherPath : path, vm.LastFilePath);
        }

        [Fact]
        public void A_zone_picked_in_the_terminals_tree_lists_the_terminal_and_survives_save_and_open()
        {
            var vm = TheProgram.Start();
            vm.ZonesVM.NewObject.Name = "Garage";
            // The parameter names the visual states to switch to once the zone is created;
            // SelectedObject is then the new zone.
            vm.ZonesVM.CreateCommand.Execute("Zone,ViewZone");
            var garage = vm.ZonesVM.SelectedObject;
            var door = TerminalsTests.CreateTerminal(vm, "Door");

            // Edit, the zone picked in the form's zone tree, Save.
            vm.TerminalsVM.SetStateCommand.Execute("Terminal,EditTerminal");
            Assert.True(vm.TerminalsVM.SetZoneCommand.CanExecute(garage));
            vm.TerminalsVM.SetZoneCommand.Execute(garage);
            Assert.True(vm.TerminalsVM.EditCommand.CanExecute("Terminal,ViewTerminal"));
            // The zone set through SetZoneCommand takes effect once EditCommand runs, so Garage's
            // Terminals and the terminal's ZoneName are only checked afterwards.
            vm.TerminalsVM.EditCommand.Execute("Terminal,ViewTerminal");
            Assert.Equal(new[] { door }, garage.Terminals);
            Assert.Equal("Garage", door.ZoneName);

            var path = TempFile(".hproj");
            FileDialogService.SaveFile = () => path;
            vm.SaveDataCommand.Execute(null);
            var opened = TheProgram.Start();
            Open(opened, path);
            // Single() requires that the reopened project holds exactly one zone, with exactly one
            // terminal under it.
            var terminal = opened.Model.Zones.Single().Terminals.Single();
            Assert.Equal("Door", terminal.Name);
            Assert.Equal("Garage", terminal.ZoneName);
        }

        /// <summary>
        /// A file that is no project: the error is shown and the project that was open goes on
        /// as it was, its change watch and licence rules included.
        /// </summary>
        [Fact]
        public void A_failed_open_leaves_the_open_project_as_it_was()
        {
            // Before anything is opened, the started project is the one that must survive the
            // failed loads.
            var vm = TheProgram.Start();
            AnswerSavePrompt(UserNotification.SaveConfirmEnum.No);
            var text = TempFile(".xml");
            File.WriteAllText(text, "not a project");

            Open(vm, text);
            // The text file is rejected with this message, and the call below shows the failed
            // open itself did not mark the project as changed.
            Assert.Equal("Invalid or corrupted file", _Messages.Last());
            Assert.Equal(-1, vm.DoChangeConfirmationDialog());
            vm.Model.Users.Add(new UserModel { FullName = "Ann Smith", ShortName = "Ann" });
            // The change watch still works after the failed open: one edit makes the prompt
            // appear, answered No.
            Assert.Equal((int)UserNotification.SaveConfirmEnum.No, vm.DoChangeConfirmationDialog());

            TerminalsTests.CreateTerminal(vm, "Door");
            // A second failed open comes after a terminal exists. Revalidating must still report
            // the device limit as reached, and the user and terminal must still be the only ones.
            Open(vm, text);
            vm.RevalidateTerminalsCommand.Execute(null);
            Assert.True(vm.Model.MaxDevicesReached);
            Assert.Single(vm.Model.Users);
            Assert.Single(vm.Model.Terminals);
            Assert.Equal((int)UserNotification.SaveConfirmEnum.No, vm.DoChangeConfirmationDialog());
        }

        [Fact]
        public void Log_entries_reach_the_log_view_model_through_MainWindows_LogAction()
        {
            var vm = TheProgram.Start();
            // The log hook is pointed at LogVM.AddLog, as the main window sets it, so filter
            // changes reach vm.Log.
            LogUtils.LogAction = x => LogVM.AddLog(x);

            vm.FilteredUserVM.FilterExpression = "ann";

            // The entry may arrive after the setter returns, so the list is polled for up to five
            // seconds, with a new snapshot each time. The final Contains gives the failure message
            // if it never comes.
            var deadline = DateTime.Now.AddSeconds(5);
            while (!vm.Log.Logs.ToList().Any(x => x.Message == "FilterExpression : ann") && DateTime.Now < deadline)
                Thread.Sleep(10);
            Assert.Contains(vm.Log.Logs.ToList(), x => x.Message == "FilterExpression : ann");
        }

        static string Repo(string path)
        {
            // Climbs from the test binaries' directory until it finds the folder holding
            // Helios.sln, then resolves path against it.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Helios.sln")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, path);
        }

        static readonly XNamespace Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        [Fact]
        public void Every_navigation_button_shows_a_section_of_the_main_window_and_every_command_exists()
        {
            var vm = TheProgram.Start();
            var window = XDocument.Load(Repo("Helios/src/MainWindow.xaml"));
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Every x:Name in the main window, which the visual states' targets and extra state
            // names must match.
            var names = new HashSet<string>(window.Descendants().Select(e => (string)e.Attribute(x + "Name")).Where(n => n != null));
            var global = window.Descendants(Wpf + "VisualStateGroup").Single(g => (string)g.Attribute(x + "Name") == "GlobalStates");

            var navigation = XDocument.Load(Repo("Helios/src/LeftNavigationComponent.xaml"));
            var buttons = navigation.Descendants(Wpf + "Button").ToList();
            // Seven buttons are expected, each one bound to LeftNavigationVM.SetStateCommand.
            Assert.Equal(7, buttons.Count);
            foreach (var button in buttons)
            {
                Assert.Equal("{Binding LeftNavigationVM.SetStateCommand}", (string)button.Attribute("Command"));
                var parameter = (string)button.Attribute("CommandParameter");
                // A bound parameter is resolved by reflection. "{Binding LeftNavigationVM." is 26
                // characters long, so Substring(26) and TrimEnd('}') leave the property name,
                // whose current value becomes the parameter.
                if (parameter.StartsWith("{Binding LeftNavigationVM."))
                    parameter = (string)typeof(LeftNavigationVM).GetProperty(parameter.Substring(26).TrimEnd('}')).GetValue(vm.LeftNavigationVM, null);
                vm.LeftNavigationVM.SetStateCommand.Execute(parameter);

                // State is a comma-separated list. The first part must name a VisualState in
                // GlobalStates whose storyboard targets a named element; every later part must
                // itself be an element name.
                var states = vm.LeftNavigationVM.State.Split(',');
                var section = global.Elements(Wpf + "VisualState").Single(s => (string)s.Attribute(x + "Name") == states[0]);
                Assert.Contains((string)section.Descendants().Single(e => e.Attribute("Storyboard.TargetName") != null).Attribute("Storyboard.TargetName"), names);
                foreach (var state in states.Skip(1))
                    Assert.Contains(state, names);
            }

            var quickLaunch = XDocument.Load(Repo("Helios/src/QuickLaunchComponent.xaml"));
            // Substring(9) removes "{Binding " and TrimEnd('}') the brace. For example, "{Binding
            // SaveDataCommand}" gives SaveDataCommand, which must be a RelayCommand property on
            // HeliosVM.
            var commands = quickLaunch.Descendants(Wpf + "Button").Select(b => ((string)b.Attribute("Command")).Substring(9).TrimEnd('}')).ToList();
            Assert.Equal(12, commands.Count);
            foreach (var command in commands)
                Assert.IsType<RelayCommand>(typeof(HeliosVM).GetProperty(command).GetValue(vm, null));
        }
    }
}
