/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.Devices
{
	public partial class Device9137111_C_E : UserControl
	{
		public Device9137111_C_E()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
