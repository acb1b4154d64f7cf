/*
 * Terminal edit panel whose header works as a drop-down: clicking the header or its button toggles
 * PopupTest. The popup closes again when the Tree1 selection changes or the mouse leaves it. In
 * the designer, static resources are created before InitializeComponent loads the XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Helios.TerminalsComponents
{
    public partial class TerminalDetailsEditComponent : UserControl
    {
        public TerminalDetailsEditComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }

        void Tree1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            PopupTest.IsOpen = false;
        }

        void header_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (PopupTest.IsOpen)
                PopupTest.IsOpen = false;
            else
            {
                // Each time it opens, the popup is resized to the tree's Height and the header's
                // Width.
                PopupTest.Height = Tree1.Height;
                PopupTest.Width = header.Width;
                PopupTest.IsOpen = true;
            }
        }

        void PopupTest_MouseLeave(object sender, MouseEventArgs e)
        {
            PopupTest.IsOpen = false;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            if (PopupTest.IsOpen)
                PopupTest.IsOpen = false;
            else
            {
                PopupTest.Height = Tree1.Height;
                // Here the width also adds the button's rendered width, so the popup spans both
                // the header and the button.
                PopupTest.Width = header.Width + headerButton.ActualWidth;
                PopupTest.IsOpen = true;
            }
        }
    }
}
