/*
 * Code-behind for a terminal details view whose header and header button each toggle a popup sized
 * to the tree's height. Clicking while the popup is open only closes it. It also closes when the
 * tree's selection changes or when the mouse leaves it.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace Helios.TerminalsComponents
{
    /// <summary>
    /// Interaction logic for TerminalDetailsViewComponent.xaml
    /// </summary>
    public partial class TerminalDetailsViewComponent : UserControl
    {
        public TerminalDetailsViewComponent()
        {
          // Only in the designer is the App helper called, and it runs before InitializeComponent
          // so its setup is in place when the markup loads.
          if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }
            InitializeComponent();
        }

        private void Tree1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // hide popup
            PopupTest.IsOpen = false;
        }


        private void header_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (PopupTest.IsOpen)
            {
                PopupTest.IsOpen = false; //close other popups
                return;
            }
            // The popup is resized on every opening, taking its width from the header's Width.
            PopupTest.Height = Tree1.Height;
            PopupTest.Width = header.Width;
            PopupTest.IsOpen = true;
        }

        private void PopupTest_MouseLeave(object sender, MouseEventArgs e)
        {
            PopupTest.IsOpen = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (PopupTest.IsOpen)
            {
                PopupTest.IsOpen = false; //close other popups
                return;
            }
            PopupTest.Height = Tree1.Height;
            // Here the width also adds the button's rendered width, so the popup spans both the
            // header and the button.
            PopupTest.Width = header.Width + headerButton.ActualWidth;
            PopupTest.IsOpen = true;
        }
    }
}
