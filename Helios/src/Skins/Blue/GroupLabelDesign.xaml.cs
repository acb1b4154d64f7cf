#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Expression.Blend.SampleData.SampleDataSource;


#endregion

namespace Helios.Skins.Blue
{
	/// <summary>
	/// Interaction logic for GroupLabelDesign.xaml
	/// </summary>
	public partial class GroupLabelDesign : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public GroupLabelDesign()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
