using BridaRex.Notification;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
 
 
namespace HeliosLibrary.Models
{
    public class DayProfileModel : HeliosModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DayProfileModel()
        {
            // Set default values of From and To field according to current year
            From = new DateTime().AddYears(DateTime.Now.Year);
            // new DateTime() is 1 January of year 1, so adding the current year gives 1 January of
            // the following year. For example, in 2024 both From and To start at 0001-01-01 plus
            // 2024 years, which is 2025-01-01 at midnight.
            To = new DateTime().AddYears(DateTime.Now.Year);
        }
        private string _DayName;

        /// <summary>
        /// Gets or sets the Name of the Day
        /// </summary>
        public string DayName
        {
            get
            {
                return _DayName;
            }
            set
            {
                // The equality check raises PropertyChanged only on a real change, so setting the
                // same name again does not refresh bindings.
                if (_DayName != value)
                {
                    _DayName = value;
                    this.RaisePropertyChanged(() => DayName);
                }
            }
        }

        /// <summary>
        /// Gets or sets is the day active
        /// </summary>

        private bool _IsActive;
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                // As with DayName, assigning the same value raises no notification.
                if (_IsActive != value)
                {
                    _IsActive = value;
                    this.RaisePropertyChanged(() => IsActive);
                }
            }
        }

        /// <summary>
        /// Gets or sets the from time of the day
        /// </summary>
        [Notify]
        public DateTime? From { get; set; }

        /// <summary>
        /// Gets or sets the to time of the day
        /// </summary>
        [Notify]
        public DateTime? To { get; set; }
    }
}
