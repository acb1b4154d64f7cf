using BraviRo;
using BridaRex.Notification;

namespace HeliosLibrary.Models
{
    public class WrapperPhoneBookModel : ModelBase
    {
        private PhoneBookUserModel _PhoneBookUser;
        private int _Position;

        /// <summary>
        /// Slots are valid from 1 to 999. Position 0, which is also the default, counts as
        /// unavailable.
        /// </summary>
        public bool IsAvailable
        {
            get { return Position <= 999 && Position > 0; }
        }

        [Notify]
        public bool IsUsedOnDevice { get; set; }

        public bool IsUserAssociated
        {
            get { return (object)PhoneBookUser != null; }
        }

        public PhoneBookUserModel PhoneBookUser
        {
            get { return _PhoneBookUser; }
            set
            {
                // Comparing as object checks that it is the same instance, so any overloaded
                // equality operator is skipped.
                if ((object)_PhoneBookUser != (object)value)
                {
                    _PhoneBookUser = value;
                    RaisePropertyChanged(() => PhoneBookUser);
                    // IsUserAssociated is computed from PhoneBookUser, so it gets its own change
                    // notice here.
                    RaisePropertyChanged(() => IsUserAssociated);
                }
            }
        }

        public int Position
        {
            get { return _Position; }
            set
            {
                if (_Position != value)
                {
                    _Position = value;
                    RaisePropertyChanged(() => Position);
                    // IsAvailable is computed from Position and has no setter, so its change is
                    // raised here alongside Position's.
                    RaisePropertyChanged(() => IsAvailable);
                }
            }
        }

        [Notify]
        public bool Reserved { get; set; }
    }
}
