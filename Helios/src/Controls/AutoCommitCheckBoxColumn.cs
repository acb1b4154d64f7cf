/*
 * A DataGrid checkbox column that toggles on a single click and, while editing, commits the cell
 * edit as soon as the box changes. Display cells get a CheckBox bound like the column, and left
 * mouse presses on both the cell and the box are intercepted. Editing cells reuse the base editing
 * CheckBox, with Checked and Unchecked hooked to CommitCellEdit. Each toggle also writes the new
 * state into the IsSelected dependency property.
 */
using System.Windows;
using System.Windows.Controls;
using Helios.Properties;
using System.Windows.Input;
using System.Windows.Data;


namespace Helios.Controls
{
    public class AutoCommitCheckBoxColumn : DataGridCheckBoxColumn
    {
        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(ValueProperty); }
            set
            {
                SetValue(ValueProperty, value);
                this.CoerceValue(ValueProperty); 
                this.SetCurrentValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Registered under the name IsSelected, and changes call OnValueChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
           DependencyProperty.Register("IsSelected", 
           typeof(bool), typeof(AutoCommitCheckBoxColumn),
           new PropertyMetadata(OnValueChanged));

        /// <summary>
        /// Marks the routed event handled and commits the pending cell edit, so an uncheck reaches
        /// the bound item straight away.
        /// </summary>
        private void checkBox_Unchecked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            CommitCellEdit((FrameworkElement)sender);
            e.Handled = true;
        }

        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            CommitCellEdit((FrameworkElement)sender);
        }

        protected override System.Windows.FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            return GenerateCheckBox(false, cell);
        }

        /// <summary>
        /// Reuses a CheckBox already in the cell if there is one, otherwise creates one. Either way
        /// it copies IsThreeState and the column's Binding onto it.
        /// </summary>
        private CheckBox GenerateCheckBox(bool isEditing, DataGridCell cell)
        {
            var checkBox = cell != null ? (cell.Content as CheckBox) : null;

            if (checkBox == null)
            {
                checkBox = new CheckBox();
            }

            checkBox.IsThreeState = IsThreeState;
            ApplyBinding(checkBox, CheckBox.IsCheckedProperty);
            // The preview press tunnels to the cell before the box. The cell marks it handled, so
            // the box's handler is added with handledEventsToo set to true, which lets it still
            // run.
            cell.PreviewMouseLeftButtonDown += cell_PreviewMouseLeftButtonDown;
            checkBox.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(checkBox_PreviewMouseLeftButtonDown), true);
            return checkBox;
        }

        private void cell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {            
            e.Handled = true;
        }

        private void checkBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var checkBox = (CheckBox)sender;
            checkBox.IsChecked = !checkBox.IsChecked;
            IsSelected = checkBox.IsChecked.Value;            
            e.Handled = true;
        }

        /// <summary>
        /// When the column has no Binding, any earlier binding on the target property is removed
        /// instead.
        /// </summary>
        private void ApplyBinding(DependencyObject target, DependencyProperty property)
        {
            var binding = Binding;

            if (binding != null)
            {
                BindingOperations.SetBinding(target, property, binding);
            }
            else
            {
                BindingOperations.ClearBinding(target, property);
            }
        }

        protected override FrameworkElement GenerateEditingElement(
            DataGridCell cell, object dataItem)
        {
            var checkBox = 
                  ((CheckBox)base.GenerateEditingElement(cell, dataItem));

            checkBox.Checked += new RoutedEventHandler(checkBox_Checked);
            checkBox.Unchecked += new RoutedEventHandler(checkBox_Unchecked);
            checkBox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(checkBox_PreviewMouseLeftButtonDown);
            return checkBox;
        }        

        /// <summary>
        /// Toggles by hand: anything not true becomes true, so in three-state mode null goes to
        /// true and true goes to false. Marking the press handled stops it from being processed
        /// further.
        /// </summary>
        private void checkBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var checkBox = (CheckBox)sender;
            checkBox.IsChecked = checkBox.IsChecked != true;
            IsSelected = checkBox.IsChecked == true;
            e.Handled = true;
        }        
    }
}
