/*
 * Drives the time profile screen through TimeProfilesVM the way the view's buttons do. A state
 * string picks the form, NewObject and EditObject hold what is typed, and Create, Edit, Cancel and
 * Delete move those values into or out of the model. Each test then reads the model's TimeProfiles
 * list, the selected profile and the State string.
 */
using System;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The Time profiles section's jobs through TimeProfilesVM as HeliosVM builds it.
    /// </summary>
    public class TimeProfilesTests : AnsweringYes
    {
        /// <summary>
        /// Read from the HeliosVM the base class keeps in _vm, so the profiles shown here are the
        /// ones in _vm.Model.TimeProfiles.
        /// </summary>
        TimeProfilesVM Profiles { get { return _vm.TimeProfilesVM; } }

        [Fact]
        public void A_time_profile_is_created_given_day_hours_and_deleted()
        {
            // Opens the create form before typing, as the New button does; the second test shows
            // Create also works without this step.
            Profiles.SetStateCommand.Execute("TimeProfile,CreateTimeProfile");
            Profiles.NewObject.Name = "Office hours";
            // The argument is the state to go to after saving; the new profile becomes
            // SelectedObject and the only entry in the model's list.
            Profiles.CreateCommand.Execute("TimeProfile,ViewTimeProfile");
            var office = Profiles.SelectedObject;
            Assert.Equal(new[] { office }, _vm.Model.TimeProfiles);
            Assert.Equal("Office hours", office.Name);

            // Edits go into EditObject, a working copy: the checks below read the saved profile,
            // so they pass only once EditCommand copies Monday's flag and hours back.
            Profiles.SetStateCommand.Execute("TimeProfile,EditTimeProfile");
            Profiles.EditObject.Monday.IsActive = true;
            Profiles.EditObject.Monday.From = new DateTime(2024, 1, 1, 8, 0, 0);
            Profiles.EditObject.Monday.To = new DateTime(2024, 1, 1, 17, 30, 0);
            Profiles.EditCommand.Execute("TimeProfile,ViewTimeProfile");
            Assert.True(office.Monday.IsActive);
            Assert.Equal(new DateTime(2024, 1, 1, 8, 0, 0), office.Monday.From);
            Assert.Equal(new DateTime(2024, 1, 1, 17, 30, 0), office.Monday.To);
            // Tuesday is never touched, so the edit copies Monday only and leaves the other days
            // inactive.
            Assert.False(office.Tuesday.IsActive);

            // With a null argument the command deletes the selected profile; afterwards nothing is
            // selected and the screen falls back to the list.
            Profiles.DeleteCommand.Execute(null);
            Assert.Empty(_vm.Model.TimeProfiles);
            Assert.Null(Profiles.SelectedObject);
            Assert.Equal("TimeProfile,TimeProfileList", Profiles.State);
        }
    
        [Fact]
        public void Day_hours_edited_and_cancelled_leave_the_profile_as_it_was()
        {
            // Values typed into NewObject, including Friday's start time, are carried into the
            // created profile.
            Profiles.NewObject.Name = "Night shift";
            Profiles.NewObject.Friday.IsActive = true;
            Profiles.NewObject.Friday.From = new DateTime(2024, 1, 1, 22, 0, 0);
            Profiles.CreateCommand.Execute("TimeProfile,ViewTimeProfile");
            var night = Profiles.SelectedObject;
            Assert.True(night.Friday.IsActive);

            Profiles.SetStateCommand.Execute("TimeProfile,EditTimeProfile");
            Profiles.EditObject.Friday.IsActive = false;
            Profiles.EditObject.Friday.From = new DateTime(2024, 1, 1, 6, 0, 0);
            // The saved profile still reads active while the edit is pending, which shows
            // EditObject is kept apart from it.
            Assert.True(night.Friday.IsActive);

            // Cancel returns to the view state and reloads EditObject from the saved profile, so
            // both the model and the form show Friday active from 22:00 again.
            Profiles.CancelCommand.Execute(null);
            Assert.Equal("TimeProfile,ViewTimeProfile", Profiles.State);
            Assert.True(night.Friday.IsActive);
            Assert.Equal(new DateTime(2024, 1, 1, 22, 0, 0), night.Friday.From);
            Assert.True(Profiles.EditObject.Friday.IsActive);
            Assert.Equal(new DateTime(2024, 1, 1, 22, 0, 0), Profiles.EditObject.Friday.From);
        }
    }
}
