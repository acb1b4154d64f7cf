/*
 * Runs the create, read, update and delete screens for time profiles on top of ViewModelCRUDBase,
 * with a filtered view built over the same collection the base edits. Selection changes and Cancel
 * switch the comma-separated state strings between the profile list and the single-profile view.
 * CopyProperties extends the base copy so that the seven day schedules are copied value by value.
 */
using System;
using HeliosLibrary.Models;
using BraviRo;

namespace HeliosLibrary.ViewModels
{
    public class TimeProfilesVM : ViewModelCRUDBase<TimeProfileModel, HeliosVM>
    {
        public TimeProfilesVM(HeliosVM root, ObservableCollectionEx<TimeProfileModel> dataCollection, ICRUDService<TimeProfileModel> crudService)
            : base(root, dataCollection, crudService)
        {
            FilteredTimeProfilesVM = new FilterCollectionVM<TimeProfileModel>(dataCollection, null);
            // From here on, every selection change updates the navigation target, the default
            // state and the delete prompt.
            OnSelectedObjectChanged += TimeProfilesVM_OnSelectedObjectChanged;
        }

        public FilterCollectionVM<TimeProfileModel> FilteredTimeProfilesVM { get; set; }

        public override void Cancel()
        {
            base.Cancel();

            // With nothing selected there is no profile to show, so Cancel goes back to the list;
            // otherwise it goes back to viewing the selected profile.
            if (SelectedObject == null)
                State = "TimeProfile,TimeProfileList";
            else
                State = "TimeProfile,ViewTimeProfile";
        }

        public override void CopyProperties<TCopy>(TCopy source, TCopy desc)
        {
            // A null source leaves desc unchanged.
            if (source != null)
            {
                base.CopyProperties<TCopy>(source, desc);

                TimeProfileModel timeProfileModelDesc = desc as TimeProfileModel;
                TimeProfileModel timeProfileModelSource = source as TimeProfileModel;

                // Day values go into desc's existing DayProfileModel objects, which the
                // TimeProfileModel constructor creates, so this step copies values and never
                // points desc at source's day objects.
                copyDay(timeProfileModelSource.Sunday, timeProfileModelDesc.Sunday);
                copyDay(timeProfileModelSource.Monday, timeProfileModelDesc.Monday);
                copyDay(timeProfileModelSource.Tuesday, timeProfileModelDesc.Tuesday);
                copyDay(timeProfileModelSource.Wednesday, timeProfileModelDesc.Wednesday);
                copyDay(timeProfileModelSource.Thursday, timeProfileModelDesc.Thursday);
                copyDay(timeProfileModelSource.Friday, timeProfileModelDesc.Friday);
                copyDay(timeProfileModelSource.Saturday, timeProfileModelDesc.Saturday);
            }
        }

        void TimeProfilesVM_OnSelectedObjectChanged(object sender, EventArgs e)
        {
            if (SelectedObject == null)
            {
                RootVM.LeftNavigationVM.GotoTimeProfileStateParam = "TimeProfile,TimeProfileList";
                DefaultState = "TimeProfile,TimeProfileList";
                return;
            }

            RootVM.LeftNavigationVM.GotoTimeProfileStateParam = "TimeProfile";
            DefaultState = "TimeProfile";

            // The prompt names the profile, e.g. "Do you really want to delete the selected time
            // profile Night?"
            CustomDeleteMessage = "Do you really want to delete the selected time profile " + SelectedObject.Name + "?";
        }

        private void copyDay(DayProfileModel source, DayProfileModel desc)
        {
            // Only From, To and IsActive are carried over to the target day.
            desc.From = source.From;
            desc.To = source.To;
            desc.IsActive = source.IsActive;
        }
    }
}
