/*
 * Builds a phonebook display theme: a property bag seeded from a static table of default colours
 * and fonts, plus one CharacterDesignModel per letter A to Z and per digit 0 to 9. Every character
 * entry points at the theme's single ThemeProperties object, and assigning a new one through the
 * property pushes it to all of them. Defaults are only added for keys that are missing, so values
 * already in the bag win. Characters and Numbers are excluded from XML and are rebuilt by the
 * constructor.
 */
using BraviRo;
using System.Xml.Serialization;

namespace HeliosLibrary.Phonebook.Models
{
    public class ThemeModel : ModelBase
    {
        public ThemeModel()
        {
            // This is assigned before Characters and Numbers exist, so the setter's loops skip
            // them; IsRootTheme is still false here, hence the explicit FillDefaultValues call.
            ThemeProperties = new ThemePropertiesModel();
            FillDefaultValues();

            // Fill then with 26 letters profile

            Characters = new ObservableCollectionEx<CharacterDesignModel>();
            Numbers = new ObservableCollectionEx<CharacterDesignModel>();

            // Bytes 65 to 90 are the ASCII codes of 'A' to 'Z', giving 26 entries.
            for (byte i = 65; i <= 90; i++)
            {
                Characters.Add(new CharacterDesignModel() { Character = ((char)i).ToString(), ThemeProperties = ThemeProperties });
            }
            // Only the offset matters: i - 30 runs from 0 to 9, so the entries are the strings "0"
            // to "9".
            for (byte i = 30; i <= 39; i++)
            {
                Numbers.Add(new CharacterDesignModel() { Character = (i - 30).ToString(), ThemeProperties = ThemeProperties });
            }
        }

        /// <summary>
        /// Shared by all instances and filled once by the static constructor; instances copy its
        /// entries into their own bag.
        /// </summary>
        static private ThemePropertiesModel _DefaultValues;
        private ThemePropertiesModel _ThemeProperties;

        static ThemeModel()
        {
            // Every value is stored as a string, including the font size, so readers must convert
            // them.
            _DefaultValues = new ThemePropertiesModel();
            _DefaultValues.WrappedObject.Add("Background", "#FF28323D");
            _DefaultValues.WrappedObject.Add("Foreground", "#FFFFFFFF");
            _DefaultValues.WrappedObject.Add("InfoBackground", "#FF28323D");
            _DefaultValues.WrappedObject.Add("InfoForeground", "#FFFFFFFF");
            _DefaultValues.WrappedObject.Add("FooterBackground", "#FF000000");
            _DefaultValues.WrappedObject.Add("FooterForeground", "#FFFFFFFF");
            _DefaultValues.WrappedObject.Add("BorderLine", "#FFFFFFFF");
            _DefaultValues.WrappedObject.Add("FooterTextBackground", "#FF28323D");
            _DefaultValues.WrappedObject.Add("IconBackground", "#FF000000");
            _DefaultValues.WrappedObject.Add("Icon1Color", "#FF15A0C6");
            _DefaultValues.WrappedObject.Add("Icon1Shadow", "#FF097E92");
            _DefaultValues.WrappedObject.Add("Icon2Color", "#FFE88824");
            _DefaultValues.WrappedObject.Add("Icon2Shadow", "#FFDA6827");
            _DefaultValues.WrappedObject.Add("Icon3Color", "#FFC62400");
            _DefaultValues.WrappedObject.Add("Icon3Shadow", "#FF9C1400");
            _DefaultValues.WrappedObject.Add("InactiveColor", "#FF7A838D");
            _DefaultValues.WrappedObject.Add("AlertColor", "#FFE72921");
            _DefaultValues.WrappedObject.Add("GroupBackground", "#FF29303A");
            _DefaultValues.WrappedObject.Add("GroupForeground", "#FF787F89");
            _DefaultValues.WrappedObject.Add("UserBackground", "#FF29303A");
            _DefaultValues.WrappedObject.Add("UserForeground", "#FF8DD2F1");
            _DefaultValues.WrappedObject.Add("SelectedBackground", "#FF435259");
            _DefaultValues.WrappedObject.Add("SelectedForeground", "#FF02E212");
            _DefaultValues.WrappedObject.Add("OkIcon", "#FF02E212");
            _DefaultValues.WrappedObject.Add("InfoIcon", "#FF15A0C6");
            _DefaultValues.WrappedObject.Add("StatusIcon", "#FF7A838D");
            _DefaultValues.WrappedObject.Add("AlertIcon", "#FFC62400");
            _DefaultValues.WrappedObject.Add("ItemFontFamily", "Arial");
            _DefaultValues.WrappedObject.Add("ItemFontSize", "24");
            _DefaultValues.WrappedObject.Add("ItemFontWeight", "Normal");
            _DefaultValues.WrappedObject.Add("ItemFontStyle", "Normal");
        }

        private void AddValue(string name, object value)
        {
            // Skipping existing keys means a default never overwrites a value already set, and a
            // repeated FillDefaultValues call adds nothing.
            if (!ThemeProperties.WrappedObject.ContainsKey(name))
            {
                ThemeProperties.WrappedObject.Add(name, value);
            }
        }

        public void FillDefaultValues()
        {
            foreach (var item in _DefaultValues.WrappedObject)
            {
                AddValue(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing; for example "ItemFontSize" yields
        /// the string "24".
        /// </summary>
        public static object GetDefaultValue(string key)
        {
            if (!_DefaultValues.WrappedObject.ContainsKey(key))
            {
                return null;
            }
            return _DefaultValues.WrappedObject[key];
        }

        public bool IsRootTheme { get; set; }

        public ThemePropertiesModel ThemeProperties
        {
            get
            {
                return _ThemeProperties;
            }
            set
            {
                _ThemeProperties = value;
                // Defaults are written into the newly assigned object itself, so IsRootTheme must
                // be set before ThemeProperties for a root theme to receive them.
                if (IsRootTheme)
                {
                    FillDefaultValues();
                }
                // The null checks matter because the constructor assigns ThemeProperties before
                // these collections are created.
                if (Characters != null)
                {
                    foreach (var item in Characters)
                    {
                        item.ThemeProperties = value;
                    }
                }
                if (Numbers != null)
                {
                    foreach (var item in Numbers)
                    {
                        item.ThemeProperties = value;
                    }
                }
            }
        }

        /// <summary>
        /// Not serialized; the constructor recreates the 26 letters and 10 digits each time.
        /// </summary>
        [XmlIgnore]
        public ObservableCollectionEx<CharacterDesignModel> Characters { get; set; }

        [XmlIgnore]
        public ObservableCollectionEx<CharacterDesignModel> Numbers { get; set; }
    }
}
