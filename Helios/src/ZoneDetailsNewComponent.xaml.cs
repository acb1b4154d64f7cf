/*
 * A panel with a drop-down popup over a tree. The header and its button toggle PopupTest, and
 * choosing a tree item or moving the mouse out of the popup closes it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Helios
{
    /// <summary>
    /// Interaction logic for ZoneDetailsNewComponent.xaml
    /// </summary>
    public partial class ZoneDetailsNewComponent : UserControl
    {
        public ZoneDetailsNewComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }
            InitializeComponent();
        }

        private void Tree1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.PopupTest.IsOpen = false;
        }

        /// <summary>
        /// A press while the popup is open only closes it. Otherwise the popup is sized before it
        /// opens: for example, a header Width of 200 plus a button ActualWidth of 24 gives a width
        /// of 224.
        /// </summary>
        private void header_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.PopupTest.IsOpen == true)
            {
                this.PopupTest.IsOpen = false;
                return;
            }

            this.PopupTest.Height = this.Tree1.Height;
            this.PopupTest.Width = this.header.Width + this.headerButton.ActualWidth;
            this.PopupTest.IsOpen = true;
        }

        private void PopupTest_MouseLeave(object sender, MouseEventArgs e)
        {
            this.PopupTest.IsOpen = false;
        }

        /// <summary>
        /// Uses the same toggle and sizing as header_PreviewMouseDown, so the header and its button
        /// behave alike.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (this.PopupTest.IsOpen == true)
            {
                this.PopupTest.IsOpen = false;
                return;
            }

            this.PopupTest.Height = this.Tree1.Height;
            this.PopupTest.Width = this.header.Width + this.headerButton.ActualWidth;
            this.PopupTest.IsOpen = true;
        }
    }
}
