/*
 * Wraps one phone book slot of a terminal, pairing its position with the optional user assigned to
 * it and with flags for device use and reservation. IsAvailable and IsUserAssociated are computed
 * on each read, so the Position and PhoneBookUser setters raise change notices for them as well
 * whenever the backing value actually changes.
 */
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Models
{
    public class WrapperPhoneBookModel : ModelBase
    {
        private PhoneBookUserModel _PhoneBookUser;
        private int _Position;

        public bool IsAvailable
        {
            // Only positions 1 through MAX_PHONEBOOK_ENTRIES count; a new wrapper has Position 0
            // and so is unavailable until given an in-range position.
            get { return Position <= TerminalConstants.MAX_PHONEBOOK_ENTRIES && Position > 0; }
        }

        [Notify]
        public bool IsUsedOnDevice { get; set; }

        public bool IsUserAssociated
        {
            get { return PhoneBookUser != null; }
        }

        public PhoneBookUserModel PhoneBookUser
        {
            get { return _PhoneBookUser; }
            set
            {
                // A reference comparison (PhoneBookUserModel overloads no equality operator), so
                // only a different instance counts as a change.
                if (_PhoneBookUser != value)
                {
                    _PhoneBookUser = value;
                    RaisePropertyChanged(() => PhoneBookUser);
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
                    RaisePropertyChanged(() => IsAvailable);
                }
            }
        }

        [Notify]
        public bool Reserved { get; set; }
    }
}
