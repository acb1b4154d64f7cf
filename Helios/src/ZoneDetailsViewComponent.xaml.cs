/*
 * Code-behind for the zone details view. It filters typed input to numeric characters. It also
 * runs a popup holding a zone tree, used to choose the parent of the zone selected in
 * HeliosVM.ZonesVM. Clicking the header or its button toggles the popup, sized from the tree's
 * height and the header's widths. Moving the mouse out or picking a node closes it. The
 * DataContext must be a HeliosVM when a node is picked, since the cast throws otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Controls;
using System.Windows.Input;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;

namespace Helios
{
	public partial class ZoneDetailsViewComponent : UserControl
	{
		public ZoneDetailsViewComponent()
		{
			// Required to initialize variables
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

			InitializeComponent();
		}

        /// <summary>
        /// The input is marked handled, so it does not reach the box, unless every character passes
        /// the check below.
        /// </summary>
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }


        /// <summary>
        /// An empty string returns true because the loop body never runs; "12" passes, while "1 "
        /// or "1a" fails.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (string.IsNullOrWhiteSpace(str))
                    return false;
                if (!Char.IsNumber(c) || Char.IsSeparator(c) || Char.IsWhiteSpace(c))
                    return false;
            }
            return true;
        }


        private void Tree1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The zone chosen in the tree becomes the parent of the zone shown.
            var chosen = e.NewValue as TreeViewZoneModel;
            var zones = ((HeliosVM)DataContext).ZonesVM;
            if (chosen != null && zones.SelectedObject != null)
                zones.SelectedObject.ParentZone = chosen.Zone;
            PopupTest.IsOpen = false;
        }

        private void header_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click while the popup is open only closes it, making the header act as a toggle.
            if (PopupTest.IsOpen)
            {
                PopupTest.IsOpen = false;
                return;
            }

            // The popup takes the tree's height and spans the header plus the button's rendered
            // width.
            PopupTest.Height = Tree1.Height;
            PopupTest.Width = header.Width + headerButton.ActualWidth;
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
                PopupTest.IsOpen = false;
                return;
            }

            PopupTest.Height = Tree1.Height;
            PopupTest.Width = header.Width + headerButton.ActualWidth;
            PopupTest.IsOpen = true;
        }

        private void textBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only the space key is stopped here; every other key goes on to the box.
            e.Handled = (e.Key == Key.Space);
        }
	}
}
