#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Expression.Blend.SampleData.SampleDataSource;


#endregion

namespace Helios.Skins.Default
{
	/// <summary>
	/// Interaction logic for DialBackground.xaml
	/// </summary>
	public partial class DialBackground : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public DialBackground()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
