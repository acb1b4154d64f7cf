/*
 * Holds a character string plus theme properties that the constructor creates up front; XmlIgnore
 * keeps the theme properties out of XML serialization.
 */
namespace HeliosLibrary.Phonebook.Models {
    public class CharacterDesignModel : BraviRo.ModelBase {
        private string _Character;
        [BridaRex.Notification.Notify]
        public string Character {
            get {
                return _Character;
            }
            set {
                _Character = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ThemePropertiesModel ThemeProperties {
            get;
            set;
        }
        public CharacterDesignModel() {
            this.ThemeProperties = new ThemePropertiesModel();
        }
    }
}
