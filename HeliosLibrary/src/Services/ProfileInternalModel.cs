/*
 * Hands out terminal time-profile indexes on demand and writes the collected profiles as cal_N
 * calendar sections. GetTimeprofileIndex gives consecutive indexes from 0 and reuses the index of
 * an earlier profile with the same name. The list keeps profiles in that order, so
 * timeprofilesToIni writes each one to the section whose number equals its index. Only profiles
 * requested before timeprofilesToIni runs are written.
 */
using System.Collections.Generic;
using System.Linq;
using HeliosLibrary.Models;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Services
{
    class ProfileInternalModel
    {
        struct TimeprofInfo
        {
            public int ProfileIndex;
            public TimeProfileModel Profile;
        }

        private int FreeTimeprofileIndex;
        private List<TimeprofInfo> TimeProfiles;

        // We are not storing params, so this is just needed for error messages
        private TerminalModel Terminal;

        public ProfileInternalModel(TerminalModel term)
        {
            FreeTimeprofileIndex = 0;
            TimeProfiles = new List<TimeprofInfo>();
            Terminal = term;
        }

        public int GetTimeprofileIndex(TimeProfileModel model)
        {
            // A missing profile gets the invalid id without taking a slot or showing an error.
            if (model == null)
                return TerminalConstants.PROFILE_ID_INVALID;
            // Profiles are matched by Name only. For example, requests for Office, Night, Office
            // return 0, 1, 0.
            foreach (TimeprofInfo oldProfile in TimeProfiles)
            {
                if (oldProfile.Profile.Name == model.Name)
                    return oldProfile.ProfileIndex;
            }
            // Once the licence limit is used up, a new profile is not stored. The user is shown an
            // error and PROFILE_ID_INVALID is returned instead of an exception, and every later
            // new profile fails the same way while known names still resolve.
            if (FreeTimeprofileIndex == Terminal.Licence.NumberOfProfiles)
            {
                string errtxt = "The terminal " + Terminal.Name + " needs upload of more than " + Terminal.Licence.NumberOfProfiles + " time profiles which is not possible for this licence.\n\n" +
                    "Please correct the configuration. The time profiles may come from users, cards and switches";
                BraviRo.UserNotification.ShowErrorAction(new BraviRo.UserNotificationArgs() { Caption = "Time Profile Compilation Error", MessageText = errtxt });
                return TerminalConstants.PROFILE_ID_INVALID;
            }
            TimeprofInfo profileinfo;
            profileinfo.ProfileIndex = FreeTimeprofileIndex++;
            profileinfo.Profile = model;
            TimeProfiles.Add(profileinfo);
            return profileinfo.ProfileIndex;
        }

        public void timeprofilesToIni(Dictionary<string, System.Collections.ArrayList> Inidata)
        {
            int ix=0;

            foreach (TimeprofInfo timeprofile in TimeProfiles)
            {
                string sectionname = "cal_" + ix.ToString();
                System.Collections.ArrayList settings = new System.Collections.ArrayList();
                Inidata.Add(sectionname, settings);

                GenerateCalendarSection(settings, timeprofile.Profile);

                ix++;
            }

            // Fills the remaining slots up to MAX_PROFILE_ENTRIES with empty sections. For
            // example, two profiles give filled cal_0 and cal_1 and empty sections from cal_2 on.
            for (int i = ix; i < TerminalConstants.MAX_PROFILE_ENTRIES; i++)
            {
                string sectionname = "cal_" + i.ToString();
                System.Collections.ArrayList settings = new System.Collections.ArrayList();
                Inidata.Add(sectionname, settings);
                EmptyCalendarSection(settings);
            }
        }

        /// <summary>
        /// Describes an unused slot: an empty name, every weekday disabled from 00:00 to 00:00, no
        /// codes and user_cond 0.
        /// </summary>
        private void EmptyCalendarSection(System.Collections.ArrayList settings)
        {
            string[] weekdays = { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };
            settings.Add("name=");
            foreach (string day in weekdays)
            {
                settings.Add(day + "_enable=0");
                settings.Add(day + "_from=00:00");
                settings.Add(day + "_to=00:00");
            }
            settings.Add("pwd_act=");
            settings.Add("pwd_deact=");
            settings.Add("user_cond=0");
        }

        /// <summary>
        /// Writes the same keys as EmptyCalendarSection, taking the name, each day's flag and
        /// times, the codes and the user condition from the profile.
        /// </summary>
        private void GenerateCalendarSection(System.Collections.ArrayList settings, TimeProfileModel tp_model)
        {
            Dictionary<string, DayProfileModel> dict_daymodel = new Dictionary<string, DayProfileModel>
            {
                {"sun", tp_model.Sunday},
                {"mon", tp_model.Monday},
                {"tue", tp_model.Tuesday},
                {"wed", tp_model.Wednesday},
                {"thu", tp_model.Thursday},
                {"fri", tp_model.Friday},
                {"sat", tp_model.Saturday},
            };

            settings.Add("name=" + tp_model.Name);
            foreach (KeyValuePair<string, DayProfileModel> pair in dict_daymodel)
            {
                string act = pair.Value.IsActive ? "1" : "0";
                settings.Add(pair.Key + "_enable=" + act);
                // From and To are written with the HH:mm format, for example 07:30.
                settings.Add(pair.Key + "_from=" + string.Format(@"{0:HH:mm}", pair.Value.From));
                settings.Add(pair.Key + "_to=" + string.Format(@"{0:HH:mm}", pair.Value.To));
            }
            settings.Add("pwd_act=" + tp_model.ActivationCode);
            settings.Add("pwd_deact=" + tp_model.DeActivationCode);
            settings.Add("user_cond=" + tp_model.UserCondition);
        }
    }
}
