using BridaRex.Notification;
using BraviRo;
using System.Resources;
using HeliosLibrary.Resources;
 
namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Contains info of a localizable enum value
    /// </summary>
    public class LocalizableEnumModel : ModelBase
    {
 
        #region Properties
        /// <summary>
        /// Name of the resource string
        /// </summary>
        [Notify]
        public string ResourceName { get; set; }
        /// <summary>
        /// The resolved localized text is kept separately from ResourceName. Changing ResourceName
        /// does not update Text.
        /// </summary>
        [Notify]
        public string Text { get; set; }
        /// <summary>
        /// DisplayName has no notification of its own, so bindings to it do not refresh when Text
        /// changes.
        /// </summary>
        public string DisplayName 
        {
            get
            {
                return this.Text;
            }
        }
        
        /// <summary>
        /// Value of the enum
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Flag tells if enum value is enabled for selection
        /// </summary>
        [Notify]
        public bool IsEnabled { get; set; }

        #endregion
    }
}
