/*
 * Declares an empty view model that adds nothing to ViewModelBase.
 */
using HeliosLibrary.Models.TerminalSettings;
using BraviRo;


namespace HeliosLibrary.ViewModels {
    public class PhoneBookPagerVM : ViewModelBase {
                

        public PhoneBookPagerVM() {

        }

    }
}
