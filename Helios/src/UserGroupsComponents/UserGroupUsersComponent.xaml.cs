/*
 * Code-behind for a user control whose constructor does nothing except load its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.UserGroupsComponents
{
    public partial class UserGroupUsersComponent : UserControl
    {
        public UserGroupUsersComponent()
        {            
            InitializeComponent();
        }

        
    }
}
