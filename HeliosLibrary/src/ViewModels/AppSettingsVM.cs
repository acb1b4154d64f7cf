/*
 * Holds the application settings view model, which keeps only a reference to the root HeliosVM.
 */
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models;

namespace HeliosLibrary.ViewModels
{
    public class AppSettingsVM : ViewModelBase
    {
        #region initialize
        HeliosVM Root;
        public AppSettingsVM(HeliosVM root)
        {
            Root = root;
        }
        #endregion


    }
}
