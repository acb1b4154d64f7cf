/*
 * A WPF user control whose constructor only loads its XAML markup, with one extra step taken when
 * it is opened in a visual designer.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Timers;
using System.ServiceProcess;
using Microsoft.Win32;
#endregion

namespace Helios.TerminalsComponents
{
	/// <summary>
	/// Interaction logic for ElectronicTagsComponent.xaml
	/// </summary>
	public partial class ElectronicTagsComponent : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ElectronicTagsComponent()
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
