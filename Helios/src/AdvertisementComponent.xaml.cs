/*
 * Code-behind for a user control that, in design mode, adds the designer resources from App before
 * it loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios
{
	public partial class AdvertisementComponent : UserControl
	{
		public AdvertisementComponent()
		{
			// Required to initialize variables
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);
			InitializeComponent();
		}

        private void ContextMenu_Loaded(object sender, RoutedEventArgs e)
        {
        }

	}
}
