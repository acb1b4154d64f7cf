/*
 * Represents a card with an identification, description, time profile and enabled flag, plus
 * collections of linked users and zones. Each scalar setter returns early when the new value
 * equals the stored one, so a change notification is raised only on a real change. The constructor
 * creates both collections empty.
 */
using BraviRo;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models {
    public class CardModel : HeliosModelBase {
        private string _Identification;
        private string _Decription;
        private TimeProfileModel _TimeProfile;
        private bool _IsEnabled;

        /// <summary>
        /// Identification is the model key, and the validator attribute supplies the message shown
        /// when its check fails.
        /// </summary>
        [ModelKey]
        [NameValidator(ErrorMessage = "Name must be at least 3 characters", MessageTemplate = "Name must be at least 3 characters")]
        public string Identification {
            get {
                return this._Identification;
            }
            set {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, raises no notification.
                if (!(this._Identification != value))
                    return;

                this._Identification = value;
                this.RaisePropertyChanged(() => this.Identification);
            }
        }

        public string Decription {
            get {
                return this._Decription;
            }
            set {
                if (!(this._Decription != value))
                    return;

                this._Decription = value;
                this.RaisePropertyChanged(() => this.Decription);
            }
        }

        public TimeProfileModel TimeProfile {
            get {
                return this._TimeProfile;
            }
            set {
                // Assigning the same profile again, including null over null, is skipped, so
                // listeners see no redundant TimeProfile change.
                if (this._TimeProfile == value)
                    return;

                this._TimeProfile = value;
                this.RaisePropertyChanged(() => this.TimeProfile);
            }
        }

        /// <summary>
        /// Both collection properties have public setters that raise no notification, so listeners
        /// attached to a replaced collection keep watching the old one.
        /// </summary>
        public ObservableCollectionEx<UserModel> UsersWithUniversalCards { get; set; }

        public ObservableCollectionEx<ZoneModel> ZonessWithUniversalCards { get; set; }

        public bool IsEnabled {
            get {
                return this._IsEnabled;
            }
            set {
                if (this._IsEnabled == value)
                    return;

                this._IsEnabled = value;
                this.RaisePropertyChanged(() => this.IsEnabled);
            }
        }

        /// <summary>
        /// Creating the collections here lets callers add items without a null check, unless null
        /// is later assigned through a setter.
        /// </summary>
        public CardModel() {
            this.UsersWithUniversalCards = new ObservableCollectionEx<UserModel>();
            this.ZonessWithUniversalCards = new ObservableCollectionEx<ZoneModel>();
        }
    }
}
