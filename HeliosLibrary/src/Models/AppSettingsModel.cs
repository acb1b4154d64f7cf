/*
 * Holds two application settings, a refresh interval in seconds and a refresh-terminals flag,
 * whose setters store any value with no range check.
 */
using BraviRo;
using BridaRex.Notification;

namespace HeliosLibrary.Models {
    public class AppSettingsModel : ModelBase {
        private int _IntervalSeconds;
        private bool _RefreshTerminals;

        [Notify]
        public int IntervalSeconds {
            get {
                return this._IntervalSeconds;
            }
            set {
                this._IntervalSeconds = value;
            }
        }

        [Notify]
        public bool RefreshTerminals {
            get {
                return this._RefreshTerminals;
            }
            set {
                this._RefreshTerminals = value;
            }
        }

        /// <summary>
        /// A new instance starts at a 60-second interval with terminal refresh switched on.
        /// </summary>
        public AppSettingsModel() {
            this.IntervalSeconds = 60;
            this.RefreshTerminals = true;
        }
    }
}
