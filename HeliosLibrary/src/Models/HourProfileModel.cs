/*
 * Holds a time of day as a short hour and minute, raising property-change notifications when
 * either changes. The string constructor, ToString and the implicit operators let a model be
 * assigned from "HH:MM" text and written back as zero-padded text.
 */
using System;

namespace HeliosLibrary.Models
{
    public class HourProfileModel : HeliosModelBase
    {
        public HourProfileModel()
        {

        }

        public HourProfileModel(string time)
        {
            if (string.IsNullOrEmpty(time) == false)
            {
                var split = time.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Only text split by colons into exactly two non-empty parts is parsed, so
                // "12:30:00" or "1230" stay at 00:00.
                if (split.Length == 2)
                {
                    // A part that fails to parse leaves its field at zero. Values are not
                    // range-checked, and the fields are set directly, so no change notification
                    // fires.
                    short.TryParse(split[0], out _Hour);
                    short.TryParse(split[1], out _Minutes);
                }
            }
        }

        private short _Hour;
        public short Hour
        {
            get { return _Hour; }
            set
            {
                if ( _Hour != value )
                {
                    _Hour = value;
                    RaisePropertyChanged(() => Hour);
                }
            }
        }

        private short _Minutes;
        public short Minutes
        {
            get { return _Minutes; }
            set
            {
                if ( _Minutes != value )
                {
                    _Minutes = value;
                    RaisePropertyChanged(() => Minutes);
                }
            }
        }

        public override string ToString()
        {
            // Pads each part to two digits: Hour 7 with Minutes 5 gives "07:05".
            return string.Format("{0:00}:{1:00}", this.Hour, this.Minutes);
        }




        /// <summary>
        /// Operador para poder compactar el contenido del modelo según las compactaciones de tipo de cadena
        /// </summary>
        public static implicit operator HourProfileModel(string x)
        {
            return new HourProfileModel(x);
        }

        public static implicit operator string(HourProfileModel x)
        {
            if (x == null) { return null; }
            return x.ToString();
        }

    }
}
