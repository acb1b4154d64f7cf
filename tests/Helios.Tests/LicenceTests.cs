using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BraviRo;
using HeliosLibrary;
using HeliosLibrary.Models;
using LicenseClientLibrary;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The licence client (LicenseClient) reads the computer ID through WMI in its static
    /// constructor, which Mono does not implement, so nothing that touches LicenseClient.Instance
    /// runs here: importing a licence (AddLicense, VerifyLicense), LicenseVM, RulesManager and
    /// TerminalModelRule (its constructor reads the licence). What runs without it is tested: the
    /// users rule as RulesManager joins it to the model, the licence warning the rules lead to, and the
    /// licence format that AddLicense saves and the start reads back.
    /// </summary>
    public class LicenceTests
    {
        const int MaxUsersWithNoLicence = 9999;

        /// <summary>
        /// Made and joined to the model as RulesManager does (HeliosModel, Enable, Validate), minus
        /// UpdateLicenseData, which reads the licence client; with no licence it keeps the limit the
        /// rule starts with.
        /// </summary>
        static object JoinUserModelRule(HeliosModel model)
        {
            var type = typeof(HeliosModel).Assembly.GetType("HeliosLibrary.Services.Rules.UserModelRule");
            var rule = Activator.CreateInstance(type, true);
            type.GetProperty("HeliosModel").SetValue(rule, model);
            type.GetMethod("Enable").Invoke(rule, null);
            type.GetMethod("Validate").Invoke(rule, null);
            return rule;
        }

        static List<UserModel> NewUsers(int count)
        {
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

                model.Users.AddRange(NewUsers(MaxUsersWithNoLicence - 1));
                Assert.False(model.MaxUsersReached);

                // At the limit the model is marked as full, without an error.
                model.Users.AddRange(NewUsers(1));
                Assert.True(model.MaxUsersReached);
                Assert.Empty(model.FatalErrors);

                var extra = NewUsers(1)[0];
                model.Users.Add(extra);
                Assert.Equal(new[] { "Too many users" }, model.FatalErrors);

                model.Users.Remove(extra);
                Assert.Empty(model.FatalErrors);
                Assert.True(model.MaxUsersReached);

                // Clear raises Reset, which the rule answers by reading the collection itself.
                model.Users.AddRange(NewUsers(2));
                model.Users.Clear();
                Assert.Empty(model.FatalErrors);
                Assert.False(model.MaxUsersReached);
            }
            finally
            {
                rule.GetType().GetProperty("HeliosModel").SetValue(rule, null);
            }
        }

        /// <summary>
        /// The rules list their violations in the model's FatalErrors; "Too many devices" is what
        /// TerminalModelRule lists for a second terminal with no licence (it can't run here, see
        /// above), so it is put there as the rule does.
        /// </summary>
        [Fact]
        public void The_start_warning_lists_the_licence_violations_and_saving_is_refused_while_they_last()
        {
            var vm = TheProgram.Start();
            var shown = new List<UserNotificationArgs>();
            var saveDialogs = 0;
            var showMessage = UserNotification.ShowMessageAction;
            var saveFile = FileDialogService.SaveFile;
            UserNotification.ShowMessageAction = x => { shown.Add(x); x.InvokeResult(MessageBoxResult.OK); };
            FileDialogService.SaveFile = () => { saveDialogs++; return null; };
            try
            {
                vm.mainWindow_Loaded();
                Assert.Empty(shown);

                vm.Model.FatalErrors.Add("Too many devices");
                Assert.True(vm.ShowErrorMessages);
                vm.mainWindow_Loaded();
                var warning = Assert.Single(shown);
                Assert.Equal("Licence warning", warning.Caption);
                Assert.Contains("Too many devices", warning.MessageText);

                // Saving shows the warning again and asks for no file.
                vm.SaveDataCommand.Execute(null);
                Assert.Equal(2, shown.Count);
                Assert.Equal(0, saveDialogs);

                vm.Model.FatalErrors.Remove("Too many devices");
                vm.SaveDataCommand.Execute(null);
                Assert.Equal(2, shown.Count);
                Assert.Equal(1, saveDialogs);
            }
            finally
            {
                UserNotification.ShowMessageAction = showMessage;
                FileDialogService.SaveFile = saveFile;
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
            Assert.Equal("250", feature.DataXml.Value);
        }

        /// <summary>
        /// AddLicense returns ToXml's verdict and saves nothing when it is false.
        /// </summary>
        [Fact]
        public void ToXml_refuses_a_licence_whose_dates_or_features_do_not_hold_and_says_why()
        {
            var today = DateTime.Now.Date;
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
