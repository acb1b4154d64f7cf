/*
 * A WPF user control whose constructor only loads its XAML markup, with one extra step taken when
 * it is opened in a visual designer.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Xml.Schema;
using Microsoft.Win32;
using System.ServiceModel;
using System.ServiceProcess;
#endregion

namespace Helios
{
	/// <summary>
	/// Interaction logic for SettingsComponent.xaml
	/// </summary>
	public partial class SettingsComponent : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SettingsComponent()
		{
			// In a designer, App.CreateStaticResourcesForDesigner is passed this control before
			// InitializeComponent, so its effects exist while the markup loads; at run time the
			// check is false and only InitializeComponent runs.
			if (DesignerProperties.GetIsInDesignMode(this))
				App.CreateStaticResourcesForDesigner(this);

			// Required to initialize variables
			InitializeComponent();

		}
		#endregion
	}
}
