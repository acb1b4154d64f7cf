#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Xml.Schema;
#endregion

namespace Helios.UserGroupsComponents
{
	/// <summary>
	/// Interaction logic for UserGroupDetailsEditComponent.xaml
	/// </summary>
	public partial class UserGroupDetailsEditComponent : UserControl
	{
		#region Constructors
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public UserGroupDetailsEditComponent()
		{			
			// Required to initialize variables
			InitializeComponent();
		}
		#endregion
	}
}
