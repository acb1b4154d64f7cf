#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

using Expression.Blend.SampleData.SampleDataSource;


#endregion

namespace Helios.Skins.Default
{
	/// <summary>
	/// Interaction logic for pbooklabel.xaml
	/// </summary>
	public partial class PbookLabel : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public PbookLabel()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
