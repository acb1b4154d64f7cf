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
	/// Interaction logic for CharacterSmall.xaml
	/// </summary>
	public partial class CharacterSmall : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public CharacterSmall()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
