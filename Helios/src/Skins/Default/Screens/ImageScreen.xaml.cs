#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Expression.Blend.SampleData.SampleDataSource;


#endregion

namespace Helios.Skins.Default.Screens
{
	/// <summary>
	/// Interaction logic for imagescreen.xaml
	/// </summary>
	public partial class ImageScreen : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ImageScreen()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
