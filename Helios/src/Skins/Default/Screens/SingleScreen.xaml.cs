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
	/// Interaction logic for singlescreen.xaml
	/// </summary>
	public partial class SingleScreen : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SingleScreen()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
