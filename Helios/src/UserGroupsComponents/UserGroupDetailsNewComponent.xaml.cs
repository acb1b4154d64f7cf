/*
 * Code-behind for a user control that does nothing but load its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Helios.UserGroupsComponents
{
	public partial class UserGroupDetailsNewComponent : UserControl
	{
		public UserGroupDetailsNewComponent()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
