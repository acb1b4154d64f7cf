/*
 * Exposes a terminal's licence as read-only display values for binding. Each property reads the
 * shared FeaturesWord from the terminal's stored licence state and turns one bit into "Yes"/"No"
 * or into one of two fixed limits. LicenceType instead matches whole bit masks to name a tier.
 * Nothing is cached, so values follow whatever the terminal state holds when they are read.
 * Because the values are computed, listeners learn of a new licence only when SetLicence raises
 * change notifications after that state has been updated.
 */
using BridaRex.Notification;
using HeliosLibrary.Models.Validation.Validators;

using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Models
{
    public class LicenceModel : BaseTerminalSettingsModel
    {
        public string AdvancedLockSettings
        {
            [Notify]
            get
            {
                // Each flag property tests a single bit, and a nonzero AND means the feature is
                // licensed; 512 here is bit 9.
                if ((FeaturesWord & 512u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string AutomaticUpdates
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 64u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        /// <summary>
        /// BASIC_FEATURES is 8192+16384+32768+65536, which are the TelephoneMode, MaxPhoneNumbers,
        /// H264 and JPEG bits; the _G729 variants add the 256 bit that G729codecSupport reads.
        /// </summary>
        private const uint BASIC_FEATURES = 122880u;
        private const uint BASIC_FEATURES_G729 = 123136u;
        /// <summary>
        /// PROFI_FEATURES_G729 has bits 0 through 17 all set (262143), and PROFI_FEATURES is the
        /// same mask minus the 256 G.729 bit.
        /// </summary>
        private const uint PROFI_FEATURES = 261887u;
        private const uint PROFI_FEATURES_G729 = 262143u;
        /// <summary>
        /// Every bit test below reads this value, and it comes from the terminal's licence state on
        /// each access rather than being stored here, so Terminal and its settings must already be
        /// in place.
        /// </summary>
        public uint FeaturesWord { get { return Terminal.Settings.State.License.FeaturesWord; } }
        public string G729codecSupport
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 256u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string H264codecSupport
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 32768u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string JPEGimageSupport
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 65536u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string KeyValidYesNo
        {
            [Notify]
            get
            {
                // Unlike the other properties, this reads the licence's validity flag rather than
                // FeaturesWord, so it can change independently of the feature bits.
                if (!Terminal.Settings.State.License.KeyValid)
                    return "No";
                else
                    return "Yes";
            }
        }
        /// <summary>
        /// A word missing any BASIC bit, including zero, still falls through to "BASIC", so this
        /// name never shows an unlicensed state.
        /// </summary>
        public string LicenceType
        {
            [Notify]
            get
            {
                // The checks run from the largest mask down because each mask contains the next
                // one's bits, so testing BASIC first would label a full PROFI word as BASIC.
                // Example: 123136 fails both PROFI tests (123136 & 262143 = 123136, 123136 &
                // 261887 = 122880) but equals BASIC_FEATURES_G729, so the result is "BASIC +
                // G.729".
                if ((FeaturesWord & PROFI_FEATURES_G729) == PROFI_FEATURES_G729)
                    return "PROFI + G.729";
                else if ((FeaturesWord & PROFI_FEATURES) == PROFI_FEATURES)
                    return "PROFI";
                else if ((FeaturesWord & BASIC_FEATURES_G729) == BASIC_FEATURES_G729)
                    return "BASIC + G.729";
                else if ((FeaturesWord & BASIC_FEATURES) == BASIC_FEATURES)
                    return "BASIC";
                else
                    return "BASIC";
            }
        }
        public string LockControlByHTTP
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 4096u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public int LockPasswords
        {
            [Notify]
            get
            {
                // Numeric limits choose between two fixed values from one bit; bit 2 (value 4) set
                // gives 10 lock passwords, and clear gives 2.
                if ((FeaturesWord & 4u) == 0)
                    return 2;
                else
                    return 10;
            }
        }
        public int MaxPhoneNumbers
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 16384u) == 0)
                    return 1;
                else
                    return 3;  
            }
        }
        public int NumberOfLocks
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 8u) == 0)
                    return 2;
                else
                    return 4;
            }
        }
        public int NumberOfProfiles
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 2u) == 0)
                    return 3;
                else
                    return 20;
            }
        }
        public int NumberOfUsers
        {
            [Notify]
            get
            {
                // Bit 0 is the lowest bit, so an odd FeaturesWord such as 123137 yields 999 users
                // and an even one yields 54.
                if ((FeaturesWord & 1u) == 0)
                    return 54;
                else
                    return 999;
            }
        }
        public string PrivatePasswords
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 2048u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string SMTPserviceSupport
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 131072u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string TelephoneMode
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 8192u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string UserDeactivation
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 16u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string UserSounds
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 1024u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string UserSubstitution
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 32u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }
        public string VideoStreaming
        {
            [Notify]
            get
            {
                if ((FeaturesWord & 128u) == 0)
                    return "No";
                else
                    return "Yes";
            }
        }

        /// <summary>
        /// Re-announces all twenty licence-derived properties (FeaturesWord itself is not raised)
        /// so that bound views re-read them. Call it after the terminal's licence state has
        /// changed, because the getters read that state directly. A newly added property needs its
        /// own line here, or its display goes stale.
        /// </summary>
        public void SetLicence(uint _FeaturesWord)
        {
            RaisePropertyChanged(() => LicenceType);
            RaisePropertyChanged(() => NumberOfUsers);
            RaisePropertyChanged(() => NumberOfProfiles);
            RaisePropertyChanged(() => LockPasswords);
            RaisePropertyChanged(() => MaxPhoneNumbers);
            RaisePropertyChanged(() => NumberOfLocks);
            RaisePropertyChanged(() => UserDeactivation);
            RaisePropertyChanged(() => UserSubstitution);
            RaisePropertyChanged(() => AutomaticUpdates);
            RaisePropertyChanged(() => VideoStreaming);
            RaisePropertyChanged(() => G729codecSupport);
            RaisePropertyChanged(() => AdvancedLockSettings);
            RaisePropertyChanged(() => UserSounds);
            RaisePropertyChanged(() => TelephoneMode);
            RaisePropertyChanged(() => PrivatePasswords);
            RaisePropertyChanged(() => LockControlByHTTP);
            
            RaisePropertyChanged(() => H264codecSupport);
            RaisePropertyChanged(() => JPEGimageSupport);
            RaisePropertyChanged(() => SMTPserviceSupport);
            RaisePropertyChanged(() => KeyValidYesNo);
        }
    }
}
