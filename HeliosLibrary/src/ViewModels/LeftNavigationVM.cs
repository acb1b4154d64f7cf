using System.Resources;
using BridaRex.Notification;
using HeliosLibrary.Resources;
using HeliosLibrary.Models;

namespace HeliosLibrary.ViewModels
{
    /// <summary>
    /// This is the view model for the left navigation menu. It holds a parameter string for each
    /// menu target.
    /// </summary>
    public class LeftNavigationVM:BraviRo.ViewModelBase
    {
        /// <summary>
        /// The reference is stored at construction and never replaced here.
        /// </summary>
        private HeliosVM Root;
        #region Constructor
        public LeftNavigationVM(HeliosVM root)
        {
            Root = root;
            // Each parameter has the form "Area,ListView", comma separated. A consumer that splits
            // on the comma depends on that form, so the first item must stay the area and the
            // second the list view.
            GotoUserStateParam = "User,UserList";
            GotoGroupStateParam = "UserGroup,UserGroupList";
            GotoZoneStateParam = "Zone,ZoneList";
            GotoTerminalStateParam = "Terminal,TerminalList";
            GotoTimeProfileStateParam = "TimeProfile,TimeProfileList";
        }
        #endregion    
    
        #region Properties
        /// <summary>
        /// Gets or sets goto Group Menu navigation param
        /// </summary>
        [Notify]
        public string GotoGroupStateParam { get; set; }

        /// <summary>
        /// Gets or sets goto Terminal Menu navigation param
        /// </summary>
        [Notify]
        public string GotoTerminalStateParam { get; set; }

        /// <summary>
        /// Gets or sets goto time profile navigation param
        /// </summary>
        [Notify]
        public string GotoTimeProfileStateParam { get; set; }

        /// <summary>
        /// Gets or sets goto user navigation param
        /// </summary>
        [Notify]
        public string GotoUserStateParam { get; set; }

        /// <summary>
        /// Gets or sets goto zone navigation param
        /// </summary>
        [Notify]
        public string GotoZoneStateParam { get; set; }
        #endregion

    }
}
