/*
 * Code-behind for a user control whose content lives in XAML; the constructor only loads it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Helios.Skins.Default
{
	/// <summary>
	/// Interaction logic for GroupLabelDesign.xaml
	/// </summary>
	public partial class GroupLabelDesign : UserControl
	{
		public GroupLabelDesign()
		{
			this.InitializeComponent();
		}
	}
}
