/*
 * A log entry whose Order records how many LogModel instances had been constructed when it was
 * built, which gives creation order.
 */
using System;

namespace BraviRo
{
    public class LogModel : ModelBase
    {
        /// <summary>
        /// Counts constructions across the whole process, so the first entry gets Order 1.
        /// </summary>
        static int GlobalOrder = 0;

        public LogModel()
		{
			GlobalOrder++;
			this.Order=GlobalOrder;
		}

        public DateTime Time { get; set; }
        public string TimeString
        {
            get
            {
                // Fields are not zero-padded, so 09:05:03.007 gives "9:5:3::7".
                return string.Format("{0}:{1}:{2}::{3}", this.Time.Hour, this.Time.Minute, this.Time.Second, this.Time.Millisecond);
            }
        }
        public string Category { get; set; }
        public string Message { get; set; }
        public int Order { get; set; }
        public Exception Exception { get; set; }

        public LogModelTypes LogType { get; set; }
    }
}
