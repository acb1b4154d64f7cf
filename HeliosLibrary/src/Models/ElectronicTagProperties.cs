/*
 * Keeps a tag's display settings as named values in the dictionary wrapped by a
 * NotifyPropertyChangedProxy, next to selection, screen and user fields. The constructor and every
 * assignment of DynamicProperties run UpdateProperties, which adds default top, middle and bottom
 * title settings only for keys that are missing, so values already in the dictionary are kept.
 * CreateCopy builds a new instance from a copy of the proxy plus the current UsedScreen and User,
 * and leaves IsSelected at false.
 */
using BraviRo;
using BraviRo.WCF;
using BridaRex.Notification;
using System.Collections.Generic;
using System.Windows;

namespace HeliosLibrary.Models
{
    public class ElectronicTagProperties : ModelBase
    {
        public ElectronicTagProperties()
        {
            // Assigning through the setter already runs UpdateProperties, so the next line runs it
            // a second time; AddValue skips keys that exist, so nothing is duplicated.
            DynamicProperties = new NotifyPropertyChangedProxy();
            UpdateProperties();
        }

        private NotifyPropertyChangedProxy _DynamicProperties;
        public NotifyPropertyChangedProxy DynamicProperties
        {
            get { return _DynamicProperties; }
            // Assigning null here makes UpdateProperties throw a NullReferenceException on its
            // first AddValue.
            set { _DynamicProperties = value; UpdateProperties(); }
        }

        [Notify]
        public bool IsSelected { get; set; }

        [Notify]
        public string UsedScreen { get; set; }

        [Notify]
        public UserModel User { get; set; }

        private void AddValue(string name, object value)
        {
            // The cast requires WrappedObject to be a Dictionary<string, object>; any other type
            // throws InvalidCastException.
            if (!((Dictionary<string, object>)DynamicProperties.WrappedObject).ContainsKey(name))
            {
                ((Dictionary<string, object>)DynamicProperties.WrappedObject).Add(name, value);
            }
        }

        public ElectronicTagProperties CreateCopy()
        {
            // The object initializer sets DynamicProperties after the constructor has seeded a
            // fresh proxy, so the copied proxy replaces it and only gets defaults for keys it
            // lacks.
            return new ElectronicTagProperties
            {
                DynamicProperties = DynamicProperties.CreateCopy(),
                UsedScreen = UsedScreen,
                User = User,
            };
        }

        /// <summary>
        /// Alignment and visibility are stored as enum values, while colours, font families, sizes,
        /// weights and styles are strings; sizes fall from 40 to 20 to 12 going down the titles.
        /// </summary>
        private void UpdateProperties()
        {
            AddValue("TopTitle", "Top Title");
            AddValue("MiddleTitle", "Middle Title");
            AddValue("BottomTitle", "Bottom Title");
            AddValue("TopTitleHorizontalAlignment", HorizontalAlignment.Center);
            AddValue("MiddleTitleHorizontalAlignment", HorizontalAlignment.Center);
            AddValue("BottomTitleHorizontalAlignment", HorizontalAlignment.Center);
            AddValue("TopTitleVisibility", Visibility.Visible);
            AddValue("MiddleTitleVisibility", Visibility.Visible);
            AddValue("BottomTitleVisibility", Visibility.Visible);
            AddValue("TopTitleForeground", "White");
            AddValue("MiddleTitleForeground", "White");
            AddValue("BottomTitleForeground", "White");
            AddValue("TopTitleFontFamily", "Arial");
            AddValue("MiddleTitleFontFamily", "Arial");
            AddValue("BottomTitleFontFamily", "Arial");
            AddValue("TopTitleFontSize", "40");
            AddValue("MiddleTitleFontSize", "20");
            AddValue("BottomTitleFontSize", "12");
            AddValue("TopTitleFontWeight", "Normal");
            AddValue("MiddleTitleFontWeight", "Normal");
            AddValue("BottomTitleFontWeight", "Normal");
            AddValue("TopTitleFontStyle", "Normal");
            AddValue("MiddleTitleFontStyle", "Normal");
            AddValue("BottomTitleFontStyle", "Normal");
        }
    }
}
