/*
 * Runs uploads, downloads, refreshes and command-line switches between a started HeliosVM and a
 * DoorTerminal on the loopback address. The terminal model uses that device's address, port and
 * password. Each test gets its own device, view model and temporary working directory, so INI
 * files and NetDebug.log land there and are deleted in Dispose. Transfers run in the background,
 * so most tests wait through WaitFor on status values and then check the recorded errors and the
 * device's received data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using BraviRo;
using HeliosLibrary.Models;
using HeliosLibrary.NetServices;
using HeliosLibrary.Services;
using HeliosLibrary.TemplateResources;
using HeliosLibrary.ViewModels;
using Terminal;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// Transfers between the program and the stand-in door terminal on 127.0.0.1, reached through
    /// the terminal model's own address, port and password, and started from the commands and the
    /// command line as the program starts them.
    /// </summary>
    public class TerminalTests : IDisposable
    {
        /// <summary>
        /// The password given here must match term's Password for login to succeed.
        /// </summary>
        readonly DoorTerminal device = new DoorTerminal("secret");
        readonly HeliosVM vm = TheProgram.Start();
        readonly List<string> errors = new List<string>();
        readonly string oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The terminal model added to vm in the constructor and aimed at device.
        /// </summary>
        readonly TerminalModel term;

        public TerminalTests()
        {
            // Mono holds on to the connection of a GET whose response is never closed (the program
            // closes none), so the third request to a terminal would wait out its timeout.
            ServicePointManager.DefaultConnectionLimit = 100;
            // Every progress message holds a pool thread asleep for 5 s, and the stand-in answers on
            // pool threads: transfers started together would wait for the pool to grow.
            ThreadPool.SetMinThreads(100, 100);
            // NetDebug.log and the command line's INI files go to the working directory.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "helios-" + Guid.NewGuid().ToString("N"))).FullName;
            // Both error hooks may be called from transfer threads, so the list is locked on each
            // add.
            UserNotification.ShowErrorAction = x => { lock (errors) errors.Add(x.Caption + ": " + x.MessageText); };
            LogUtils.ErrorAction = x => { lock (errors) errors.Add(x.Message + ": " + x.Exception); };
            // The DDA renders WPF controls, absent under Mono: a skin not registered sends none.
            term = new TerminalModel { Name = "Main Door", IPAdress = device.Address, Port = device.Port, Password = "secret", SkinTitle = "none", IsSelected = true };
            vm.Model.Terminals.Add(term);
        }

        public void Dispose()
        {
            // The device is stopped and the working directory restored before the temporary
            // directory is deleted, since it cannot be removed while it is the current directory.
            device.Dispose();
            var dir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(dir, true);
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls every 50 ms for up to 20 seconds. The final Assert evaluates done once more,
            // so a timeout fails as an assertion instead of returning quietly.
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end) Thread.Sleep(50);
            Assert.True(done());
        }

        void CommandLine(params string[] switches)
        {
            // Builds an argument array like the program's own, with the executable name and a
            // project file name before the switches, and calls the private handler directly.
            var args = new[] { "Helios.exe", "site.hproj" }.Concat(switches).ToArray();
            typeof(HeliosVM).GetMethod("HandleCommandLineArgs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new object[] { args });
        }

        [Fact]
        public void Download_fills_the_terminal_settings_from_the_terminal_ini()
        {
            device.Ini = "filever=1\n\n[net]\nuse_dhcp=1\nstatic_ip=10.1.2.3\n\n[web]\nsvr_port=8080\n";
            vm.DownloadDataCommand.Execute(null);
            // Waiting on the IP address shows the download has been applied. use_dhcp=1 must also
            // set DhcpEnabled, and svr_port the web server port.
            WaitFor(() => term.Settings.Network.IpAddress == "10.1.2.3");
            Assert.True(term.Settings.Network.DhcpEnabled);
            Assert.Equal(8080, term.Settings.WebServer.Port);

            device.Ini = "filever=1\n\n[net]\nuse_dhcp=0\n";
            vm.TerminalsVM.SelectedObject = term;
            // The second download goes through TerminalsVM on the selected terminal, and
            // use_dhcp=0 must clear DhcpEnabled.
            vm.TerminalsVM.DownloadDataCommand.Execute(null);
            WaitFor(() => !term.Settings.Network.DhcpEnabled);
            // Every session the download opened must have been closed on the device.
            WaitFor(() => device.OpenSessions == 0);
            Assert.Empty(errors);
        }

        [Fact]
        public void Dda_upload_reaches_the_terminal_byte_for_byte()
        {
            // The description holds CRLF followed by dashes, and the exported bytes must arrive
            // unchanged.
            var data = new NetData(term) { DdaContent = BinaryXmlExportService.Export(XElement.Parse("<bin><description>\r\n--x</description></bin>"), true) };

            // The upload is made directly from NetData, not through a command, and the device's
            // copy is compared as soon as it returns.
            new WebClientPost(data).UploadDdaFile();

            Assert.Equal(data.DdaContent, device.Dda);
        }

        [Fact]
        public void Display_template_begins_with_the_start_and_dtmf_scripts()
        {
            // Parsed as the display file parses it; a script without an id would throw there.
            var scripts = XElement.Parse(DdaTemplateResource.DdaScriptsTemplate).Elements().ToList();
            // Only the first four script ids are checked, in order.
            Assert.Equal(new[] { "start", "dtmf", "advert", "shortcuts" }, scripts.Select(x => x.Attribute("id").Value).Take(4));
            Assert.Equal(new[] { "background_loc", "background_dial", "background_dial", "background_dial", "background_flatdial" }, scripts[0].Elements("fillrect").Select(x => x.Attribute("color").Value));
            // The second script, with id dtmf, must hold three copypart elements.
            Assert.Equal(3, scripts[1].Elements("copypart").Count());
        }

        [Fact]
        public void Refresh_reads_the_terminal_state_and_licence()
        {
            device.SerialNumber = "54-1234-5678";
            device.FeaturesWord = 3;
            vm.TerminalsVM.SelectedObject = term;

            vm.TerminalsVM.RefreshCommand.Execute(null);

            // Refresh ends once DownloadStatus reads 101. The serial number and licence limits
            // must then match what the device reported for the given features word.
            WaitFor(() => term.DownloadStatus == 101);
            Assert.Equal("54-1234-5678", term.Settings.State.Product.SerialNumber);
            Assert.Equal(999, term.Licence.NumberOfUsers);
            Assert.Equal(20, term.Licence.NumberOfProfiles);
            Assert.True(term.IsOnline);
            Assert.Empty(errors);
        }

        [Fact]
        public void Two_refreshes_of_two_terminals_at_once_both_succeed()
        {
            using (var side = new DoorTerminal("secret"))
            {
                var other = new TerminalModel { Name = "Side Door", IPAdress = side.Address, Port = side.Port, Password = "secret", SkinTitle = "none" };
                vm.Model.Terminals.Add(other);
                // Both sessions write NetDebug.log on every request; one round may miss the clash.
                for (var round = 0; round < 5; round++)
                {
                    // Statuses are reset each round, so WaitFor waits for this round's refreshes.
                    term.DownloadStatus = other.DownloadStatus = 0;
                    foreach (var t in new[] { term, other })
                    {
                        vm.TerminalsVM.SelectedObject = t;
                        vm.TerminalsVM.RefreshCommand.Execute(null);
                    }

                    WaitFor(() => term.DownloadStatus == 101 && other.DownloadStatus == 101);
                    // Concatenating all four error messages lets one comparison with "" show that
                    // both directions on both terminals stayed empty.
                    Assert.Equal("", term.UploadErrorMessage + other.UploadErrorMessage + term.DownloadErrorMessage + other.DownloadErrorMessage);
                    Assert.True(term.IsOnline && other.IsOnline);
                    // Both devices must have no sessions left open after every round.
                    Assert.Equal(0, device.OpenSessions + side.OpenSessions);
                }
            }
        }

        [Fact]
        public void Upload_sends_the_users_phonebook_entries_and_time_profiles()
        {
            var hours = new TimeProfileModel { Name = "Office hours" };
            var ann = new UserModel { FullName = "Ann Smith", ShortName = "Ann", Phone1 = "1001", Phone1TimeProfile = hours };
            // Ann and Bob stand in for each other.
            var bob = new UserModel { FullName = "Bob Jones", ShortName = "Bob", Phone1 = "1002", Deputy = ann };
            // Each user is the other's deputy, so the upload has to handle a cycle of deputies.
            ann.Deputy = bob;
            vm.Model.TimeProfiles.Add(hours);
            vm.Model.Users.Add(ann);
            vm.Model.Users.Add(bob);
            term.PhoneBookUsers.Add(new PhoneBookUserModel { BookPosition = 3, User = ann });
            term.PhoneBookUsers.Add(new PhoneBookUserModel { BookPosition = 4, User = bob });

            vm.UploadDataCommand.Execute(null);

            WaitFor(() => term.UploadStatus == 101);
            // Book positions 3 and 4 appear as sections pbook_2 and pbook_3 in the uploaded INI.
            Assert.Contains("[pbook_2]\nen=1\nname=Ann\n", device.Ini);
            Assert.Contains("[pbook_3]\nen=1\nname=Bob\n", device.Ini);
            Assert.Contains("\nn1=1001\nc1=0\n", device.Ini);
            Assert.Contains("[cal_0]\nname=Office hours\n", device.Ini);
            // The INI holds 20 cal_ sections even though the model defines a single time profile.
            Assert.Equal(20, device.Ini.Split('\n').Count(l => l.StartsWith("[cal_")));
            Assert.Equal(0, device.OpenSessions);
            Assert.Empty(errors);
        }

        [Fact]
        public void Upload_of_one_terminal_fills_and_empties_sound_slots()
        {
            vm.TerminalsVM.SelectedObject = term;
            // BusyTone's bytes must reach slot 1 unchanged, and InvalidInput goes to slot 5.
            term.BusyTone = new AudioModel { Data = new byte[] { 82, 73, 70, 70, 0, 13, 10, 45 } };
            term.InvalidInput = new AudioModel { Data = new byte[] { 1, 2, 3 } };
            vm.TerminalsVM.UploadDataCommand.Execute(null);
            // The refresh after the upload ends with DownloadStatus 101.
            WaitFor(() => term.DownloadStatus == 101);
            Assert.Equal(new[] { 1, 5 }, device.Sounds.Keys.OrderBy(k => k));
            Assert.Equal(term.BusyTone.Data, device.Sounds[1]);

            term.ClearInvalidInput();
            // The status is reset so the wait below is for the second upload's refresh, not the
            // first.
            term.DownloadStatus = 0;
            vm.TerminalsVM.UploadDataCommand.Execute(null);
            WaitFor(() => term.DownloadStatus == 101);
            // After InvalidInput is cleared, the next upload removes slot 5 from the device and
            // keeps slot 1.
            Assert.Equal(new[] { 1 }, device.Sounds.Keys);
            Assert.Empty(errors);
        }

        [Fact]
        public void Wrong_password_ends_the_upload_in_the_reported_error()
        {
            term.Password = "wrong";

            vm.UploadDataCommand.Execute(null);

            WaitFor(() => errors.Count > 0);
            // The single error joins the caption and message, names the device with its address
            // and port, and ends with a newline.
            Assert.Equal("Errors during upload: Device Main Door (127.0.0.1:" + device.Port + "): Login failed: Invalid password" + Environment.NewLine, errors.Single());
            Assert.Equal("Login failed: Invalid password", term.UploadErrorMessage);
            // The device's INI is still empty, so nothing was written after the failed login.
            Assert.Equal("", device.Ini);
        }

        [Fact]
        public void Unreachable_terminal_ends_the_refresh_in_the_reported_error()
        {
            // Stopping the device first makes the connection fail; its Port is still read below to
            // build the expected message.
            device.Dispose();
            vm.TerminalsVM.SelectedObject = term;

            vm.TerminalsVM.RefreshCommand.Execute(null);

            WaitFor(() => term.DownloadStatus == 101);
            // Even for a refresh, the connection failure is reported through UploadErrorMessage.
            Assert.StartsWith("Cannot connect to device 127.0.0.1:" + device.Port, term.UploadErrorMessage);
            Assert.False(term.IsOnline);
        }

        [Fact]
        public void Command_line_saveini_writes_what_upload_sends_and_download_writes_the_terminal_ini()
        {
            // The switches run before this handler returns, since the files and the device are
            // checked with no wait. /saveini writes the INI under the terminal's name without its
            // space, and /upload must send the same text.
            CommandLine("/saveini", "/upload");

            Assert.Equal(File.ReadAllText("MainDoorConfig.ini"), device.Ini);
            Assert.StartsWith("filever=1\n", device.Ini);

            device.Ini = "filever=1\n\n[net]\nstatic_ip=10.4.5.6\n";
            // /download stores the device's INI as MainDoorHardware.ini and applies static_ip to
            // the model's network settings.
            CommandLine("/download");

            Assert.Equal(device.Ini, File.ReadAllText("MainDoorHardware.ini"));
            Assert.Equal("10.4.5.6", term.Settings.Network.IpAddress);
            Assert.Empty(errors);
        }
    }
}
