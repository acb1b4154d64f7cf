/*
 * Checks how the program behaves with no licence accepted. A user rule built by reflection caps
 * users at 9999, and a second terminal raises "Too many devices", which blocks each way of saving
 * until a terminal is deleted. A licence file with a spliced-in signature is refused on import,
 * and ProductLicense's ToXml and FromString round-trip while ToXml names each rule a licence
 * breaks. The tests replace the static UI hooks (notifications, file dialogs, the new licence
 * window) with fakes that record and answer. The fields capture the original hooks and Dispose
 * restores them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using BraviRo;
using HeliosLibrary;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using LicenseClientLibrary;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The licence checks as the program's start joins them: the licence client (its WMI query
    /// answering no rows under the tests), LicenseVM and RulesManager. The licence keys are not
    /// part of the repository, so no licence is accepted and the limits with no licence hold.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// The user limit the rule reports on a model with no licence, asserted first in the users
        /// test.
        /// </summary>
        const int MaxUsersWithNoLicence = 9999;

        /// <summary>
        /// xUnit makes a new instance for each test, so these fields capture the hooks as they
        /// stand before that test's fakes are installed.
        /// </summary>
        readonly Action<UserNotificationArgs> _ShowMessage = UserNotification.ShowMessageAction;
        readonly Action<UserNotificationArgs> _ShowError = UserNotification.ShowErrorAction;
        readonly Action<UserNotificationArgs> _ShowConfirm = UserNotification.ShowConfirmAction;
        readonly Func<string> _SaveFile = FileDialogService.SaveFile;
        readonly Func<string> _OpenLicenseFile = FileDialogService.OpenLicenseFile;
        readonly Func<string, bool> _ShowNewLicenseWindow = HeliosVM.ShowNewLicenseWindow;
        readonly Action<Action<int>> _ShowSaveConfirm = UserNotification.ShowSaveConfirmAction;

        public void Dispose()
        {
            UserNotification.ShowMessageAction = _ShowMessage;
            UserNotification.ShowErrorAction = _ShowError;
            UserNotification.ShowConfirmAction = _ShowConfirm;
            FileDialogService.SaveFile = _SaveFile;
            FileDialogService.OpenLicenseFile = _OpenLicenseFile;
            HeliosVM.ShowNewLicenseWindow = _ShowNewLicenseWindow;
            UserNotification.ShowSaveConfirmAction = _ShowSaveConfirm;
        }

        /// <summary>
        /// Made and joined to a model as RulesManager does (HeliosModel, UpdateLicenseData, Enable,
        /// Validate), on a model of its own: the program's view models follow every user added, which
        /// makes ten thousand users slow.
        /// </summary>
        static object JoinUserModelRule(HeliosModel model)
        {
            // The rule type is found by its full name and built with
            // Activator.CreateInstance(type, true), which also reaches a non-public constructor.
            // The model is set before UpdateLicenseData, Enable and Validate run, in that order.
            var type = typeof(HeliosModel).Assembly.GetType("HeliosLibrary.Services.Rules.UserModelRule");
            var rule = Activator.CreateInstance(type, true);
            type.GetProperty("HeliosModel").SetValue(rule, model);
            type.GetMethod("UpdateLicenseData").Invoke(rule, null);
            type.GetMethod("Enable").Invoke(rule, null);
            type.GetMethod("Validate").Invoke(rule, null);
            return rule;
        }

        static List<UserModel> NewUsers(int count)
        {
            // The names only need to be set; each call starts again at "U0".
            return Enumerable.Range(0, count).Select(i => new UserModel { FullName = "U" + i }).ToList();
        }

        [Fact]
        public void With_no_licence_the_users_rule_marks_the_limit_and_lists_too_many_users()
        {
            var model = new HeliosModel();
            var rule = JoinUserModelRule(model);
            try
            {
                Assert.Equal(MaxUsersWithNoLicence, model.MaxUsers);

                // 9998 users is one short of 9999, so the limit is not reached yet.
                model.Users.AddRange(NewUsers(MaxUsersWithNoLicence - 1));
                Assert.False(model.MaxUsersReached);

                // At the limit the model is marked as full, without an error.
                model.Users.AddRange(NewUsers(1));
                Assert.True(model.MaxUsersReached);
                Assert.Empty(model.FatalErrors);

                // A 10000th user goes beyond the limit and yields exactly one fatal error.
                var extra = NewUsers(1)[0];
                model.Users.Add(extra);
                Assert.Equal(new[] { "Too many users" }, model.FatalErrors);

                // Back at 9999 the error clears, but the model still counts as full.
                model.Users.Remove(extra);
                Assert.Empty(model.FatalErrors);
                Assert.True(model.MaxUsersReached);

                // Clear raises Reset, which the rule answers by reading the collection itself.
                model.Users.AddRange(NewUsers(2));
                // After Clear the count is 0, so neither the error nor the full flag remains.
                model.Users.Clear();
                Assert.Empty(model.FatalErrors);
                Assert.False(model.MaxUsersReached);
            }
            finally
            {
                // Detaches the rule in finally, so it happens even when an assertion above fails.
                rule.GetType().GetProperty("HeliosModel").SetValue(rule, null);
            }
        }

        /// <summary>
        /// With no licence one device is allowed: a second terminal is "Too many devices", which
        /// the start warning lists and which refuses Save, Save As and the close prompt's Save.
        /// </summary>
        [Fact]
        public void A_second_terminal_is_too_many_devices_the_start_warns_and_saving_is_refused_while_it_lasts()
        {
            var vm = TheProgram.Start();
            var shown = new List<UserNotificationArgs>();
            var path = Path.Combine(Path.GetTempPath(), "helios-" + Guid.NewGuid().ToString("N") + ".hproj");
            var saveDialogs = 0;
            // Records every message and answers OK. The save-file hook counts how often it is
            // asked and always returns the temporary path, and the save-confirm hook answers Yes.
            UserNotification.ShowMessageAction = x => { shown.Add(x); x.InvokeResult(MessageBoxResult.OK); };
            FileDialogService.SaveFile = () => { saveDialogs++; return path; };
            UserNotification.ShowSaveConfirmAction = answer => answer((int)UserNotification.SaveConfirmEnum.Yes);
            try
            {
                vm.mainWindow_Loaded();
                var door = TerminalsTests.CreateTerminal(vm, "Door A");
                // One terminal already meets the one-device limit, yet saving is allowed: no
                // message is shown and the save dialog is used once.
                Assert.True(vm.Model.MaxDevicesReached);
                vm.SaveDataCommand.Execute(null);
                Assert.Empty(shown);
                Assert.Equal(1, saveDialogs);
                // Kept so the refused saves below can be shown to leave the file untouched.
                var saved = File.ReadAllBytes(path);

                TerminalsTests.CreateTerminal(vm, "Door B");
                Assert.Equal(new[] { "Too many devices" }, vm.Model.FatalErrors);
                vm.mainWindow_Loaded();
                // By this point two messages have been shown, both captioned as licence warnings,
                // and the second one lists the device error.
                Assert.Equal(2, shown.Count);
                Assert.All(shown, x => Assert.Equal("Licence warning", x.Caption));
                Assert.Contains("Too many devices", shown[1].MessageText);

                // Saving shows the warning again and writes nothing.
                vm.SaveDataCommand.Execute(null);
                vm.SaveAsDataCommand.Execute(null);
                vm.DoChangeConfirmationDialog();
                // Save, Save As and the close prompt answered Yes bring the count from 2 to 5. The
                // save dialog is still at one use and the file bytes are unchanged.
                Assert.Equal(5, shown.Count);
                Assert.Equal(1, saveDialogs);
                Assert.Equal(saved, File.ReadAllBytes(path));

                UserNotification.ShowConfirmAction = x => x.InvokeResult(MessageBoxResult.Yes);
                // Deleting Door A, with the delete confirmation answered Yes, leaves one terminal,
                // so the error goes and the next save writes new content without another warning.
                vm.TerminalsVM.SelectedObject = door;
                vm.TerminalsVM.DeleteCommand.Execute(null);
                Assert.Empty(vm.Model.FatalErrors);
                vm.SaveDataCommand.Execute(null);
                Assert.Equal(5, shown.Count);
                Assert.NotEqual(saved, File.ReadAllBytes(path));
            }
            finally
            {
                // Removes the temporary project file even when an assertion fails.
                File.Delete(path);
            }
        }

        /// <summary>
        /// The licence tab's add command: the file picked and confirmed is checked against the
        /// licence key before anything is stored.
        /// </summary>
        [Fact]
        public void A_licence_file_with_a_wrong_signature_is_refused_and_nothing_is_listed_or_written()
        {
            var vm = TheProgram.Start();
            var errors = new List<string>();
            UserNotification.ShowErrorAction = x => errors.Add(x.Caption);
            var path = Path.Combine(Path.GetTempPath(), "helios-" + Guid.NewGuid().ToString("N") + ".lic");
            // The licence asks for 10 devices; after the import is refused, MaxDevices must still
            // be 1.
            var licence = new ProductLicense { LID = Guid.NewGuid(), Product = "Helios", Start = DateTime.Now.Date, Expire = DateTime.Now.Date.AddYears(1) };
            licence.Features.Add(new ProductFeature { FeatureName = "Max devices", Data = new System.Xml.Linq.XElement("Value", "10") });
            bool valid;
            // ToXml's text gets a Signature element inserted before the closing License tag, so
            // the file carries a signature that the licence check refuses; the valid flag is not
            // used here.
            File.WriteAllText(path, licence.ToXml(out valid).Replace("</License>", "<Signature><SignatureValue>AAAA</SignatureValue></Signature></License>"));
            FileDialogService.OpenLicenseFile = () => path;
            // The new licence window confirms only the file that the open dialog returned.
            HeliosVM.ShowNewLicenseWindow = file => file == path;
            try
            {
                vm.LicenseVM.AddLicenseCommand.Execute(null);

                // Exactly one error is shown, no licence is listed, and no .lic file reaches the
                // licence folder.
                Assert.Equal(new[] { "Error importing license" }, errors);
                Assert.Empty(vm.LicenseVM.Licenses);
                Assert.Empty(Directory.GetFiles(TheProgram.LicenceFolder, "*.lic"));
                Assert.Equal(1, vm.Model.MaxDevices);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// AddLicense stamps an accepted licence with this computer's ID and today's date, writes
        /// it with ToXml, and the next start reads the file back with FromString.
        /// </summary>
        [Fact]
        public void A_licence_saved_by_ToXml_reads_back_the_same_with_FromString()
        {
            var today = DateTime.Now.Date;
            var licence = new ProductLicense
            {
                LID = Guid.NewGuid(),
                Product = "Helios",
                OwnerID = "cA==;cB==;cC==",
                OwnerName = "Owner",
                Activated = today,
                Start = today.AddDays(-1),
                Expire = today.AddYears(1),
                ExpireDays = 30,
            };
            licence.Features.Add(new ProductFeature
            {
                FeatureName = "Max users",
                Description = "Users",
                Activated = today,
                Expire = today.AddYears(1),
                Data = new System.Xml.Linq.XElement("Value", "250"),
            });

            bool valid;
            // FromString parses the same text that ToXml produced, and valid carries ToXml's
            // verdict on the licence.
            var read = ProductLicense.FromString(licence.ToXml(out valid));

            Assert.True(valid);
            Assert.Equal(licence.LID, read.LID);
            Assert.Equal("Helios", read.Product);
            Assert.Equal(licence.OwnerID, read.OwnerID);
            Assert.Equal("Owner", read.OwnerName);
            Assert.Equal(today, read.Activated);
            Assert.Equal(licence.Start, read.Start);
            Assert.Equal(licence.Expire, read.Expire);
            Assert.Equal(30, read.ExpireDays);
            var feature = Assert.Single(read.Features);
            Assert.Equal("Max users", feature.FeatureName);
            Assert.Equal("Users", feature.Description);
            Assert.Equal(today, feature.Activated);
            Assert.Equal(licence.Features[0].Expire, feature.Expire);
            // The feature's data is read back through DataXml, whose Value is the "250" set above.
            Assert.Equal("250", feature.DataXml.Value);
        }

        /// <summary>
        /// AddLicense returns ToXml's verdict and saves nothing when it is false.
        /// </summary>
        [Fact]
        public void ToXml_refuses_a_licence_whose_dates_or_features_do_not_hold_and_says_why()
        {
            var today = DateTime.Now.Date;
            // Expire is one day before Start, ExpireDays is 0 and there are no features, so all
            // three licence-level messages appear in the returned text.
            var licence = new ProductLicense
            {
                LID = Guid.NewGuid(),
                Product = "Helios",
                Start = today,
                Expire = today.AddDays(-1),
                ExpireDays = 0,
            };

            bool valid;
            var text = licence.ToXml(out valid);
            Assert.False(valid);
            Assert.Contains("License expiration date is before start date!", text);
            Assert.Contains("License expiration in days is 0 or negative!", text);
            Assert.Contains("Feature list is empty!", text);

            // Setting Expire equal to Start and ExpireDays to null clears both licence messages.
            // Only the faults of the one feature remain, and features are counted from 1.
            licence.Expire = today;
            licence.ExpireDays = null;
            licence.Features.Add(new ProductFeature { FeatureName = "", Start = today, Expire = today.AddDays(-1) });
            text = licence.ToXml(out valid);
            Assert.False(valid);
            Assert.Contains("Feature #1 doesn't have a name!", text);
            Assert.Contains("Feature #1 expiration is before start!", text);
            Assert.DoesNotContain("License expiration", text);
        }
    }
}
