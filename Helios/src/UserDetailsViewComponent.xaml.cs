/*
 * Code-behind for a user control that, in design mode, first adds App's designer resources, then
 * loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios
{
	public partial class UserDetailsViewComponent : UserControl
	{
		public UserDetailsViewComponent()
		{
			// Required to initialize variables
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

			InitializeComponent();
		}
	}
}
