/*
 * Gives views an observable list of the skins held by the SkinsManager singleton, filled once at
 * construction.
 */
using BraviRo;
using HeliosLibrary.Models;
using HeliosLibrary.Services;
using Microsoft.Win32;
using System.Windows;

namespace HeliosLibrary.ViewModels
{
    public class SkinVM : ViewModelBase
    {
        public SkinVM()
        {
            this.Skins = new ObservableCollectionEx<SkinModel>();
            // Items are added into a new collection, so later changes to the manager's skins don't
            // appear here.
            foreach (var item in SkinsManager.Instance.Skins)
            {
                this.Skins.Add(item);
            }
        }

        public ObservableCollectionEx<SkinModel> Skins { get; set; }
    }
}
