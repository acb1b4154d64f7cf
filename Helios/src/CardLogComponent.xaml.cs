/*
 * Code-behind for a user control that loads its markup, calling the App designer resource helper
 * first, but only when running inside the design-time designer.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;

namespace Helios
{
    /// <summary>
    /// Interaction logic for CardLogComponent.xaml
    /// </summary>
    public partial class CardLogComponent : UserControl
    {
        public CardLogComponent()
        {
          if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }
            
            InitializeComponent();           
            
        }
    }
}
