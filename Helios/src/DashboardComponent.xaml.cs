#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Xml.Schema;

#endregion

namespace Helios
{
	/// <summary>
	/// Interaction logic for DashboardComponent.xaml
	/// </summary>
	public partial class DashboardComponent : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public DashboardComponent()
		{
			// Only in design mode: build the static resources the markup refers to, since startup
			// code never ran. Keep this ahead of InitializeComponent, which resolves those
			// resources.
			if (DesignerProperties.GetIsInDesignMode(this))
				App.CreateStaticResourcesForDesigner(this);

			// Required to initialize variables
			InitializeComponent();

		}
		#endregion
	}
}
