/*
 * Code-behind for a screen control. It has a parameterless constructor, so ElectronicTagsHolder
 * can create it from its name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Resources;

namespace Helios.Skins.Default.Screens
{    
    public partial class FullScreen : UserControl
    {       

        public FullScreen()
        {
            InitializeComponent();


        }


       
    }
}
