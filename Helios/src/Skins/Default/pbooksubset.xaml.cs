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
	/// Interaction logic for pbooksubset.xaml
	/// </summary>
	public partial class PbookSubset : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public PbookSubset()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
