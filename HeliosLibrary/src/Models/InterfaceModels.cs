/*
 * Defines two models: a phone book entry that pairs a user with a position in the book, and a set
 * of four corner electronic tags together with the name of the screen they are used on. Each
 * property keeps its value in a private backing field and carries a Notify attribute. The tag
 * model adds a copy method that rebuilds each corner through ElectronicTagProperties.CreateCopy.
 */
namespace HeliosLibrary.Models {
    public class PhoneBookUserModel : BraviRo.ModelBase {
        private int _BookPosition;
        private UserModel _User;
        [BridaRex.Notification.Notify]
        public int BookPosition {
            get {
                return _BookPosition;
            }
            set {
                _BookPosition = value;
            }
        }
        [BridaRex.Notification.Notify]
        public UserModel User {
            get {
                return _User;
            }
            set {
                _User = value;
            }
        }
        /// <summary>
        /// New entries start at BookPosition -1 instead of the int default of 0, so a fresh
        /// instance differs from one placed at position 0.
        /// </summary>
        public PhoneBookUserModel() {
            this.BookPosition = -1;
        }
    }
    public class ElectronicTagsModel : BraviRo.ModelBase {
        private ElectronicTagProperties _LeftBottom;
        private ElectronicTagProperties _LeftTop;
        private ElectronicTagProperties _RightBottom;
        private ElectronicTagProperties _RightTop;
        private string _UsedScreen;
        [BridaRex.Notification.Notify]
        public ElectronicTagProperties LeftBottom {
            get {
                return _LeftBottom;
            }
            set {
                _LeftBottom = value;
            }
        }
        [BridaRex.Notification.Notify]
        public ElectronicTagProperties LeftTop {
            get {
                return _LeftTop;
            }
            set {
                _LeftTop = value;
            }
        }
        [BridaRex.Notification.Notify]
        public ElectronicTagProperties RightBottom {
            get {
                return _RightBottom;
            }
            set {
                _RightBottom = value;
            }
        }
        [BridaRex.Notification.Notify]
        public ElectronicTagProperties RightTop {
            get {
                return _RightTop;
            }
            set {
                _RightTop = value;
            }
        }
        [BridaRex.Notification.Notify]
        public string UsedScreen {
            get {
                return _UsedScreen;
            }
            set {
                _UsedScreen = value;
            }
        }
        /// <summary>
        /// Every corner gets its own new properties object and ImageScreen is the default screen,
        /// so none of the five properties starts out null.
        /// </summary>
        public ElectronicTagsModel() {
            this.UsedScreen = "ImageScreen";
            this.LeftBottom = new ElectronicTagProperties();
            this.LeftTop = new ElectronicTagProperties();
            this.RightBottom = new ElectronicTagProperties();
            this.RightTop = new ElectronicTagProperties();
        }
        /// <summary>
        /// The constructor runs first, then the initializer overwrites each corner with that
        /// corner's CreateCopy result and reuses the same UsedScreen string. All four corners must
        /// be non-null when this is called.
        /// </summary>
        public ElectronicTagsModel CreateCopy() {
            return new ElectronicTagsModel() {
                LeftBottom = this.LeftBottom.CreateCopy(), 
                LeftTop = this.LeftTop.CreateCopy(), 
                RightBottom = this.RightBottom.CreateCopy(), 
                RightTop = this.RightTop.CreateCopy(), 
                UsedScreen = this.UsedScreen
            };
        }
    }
}
