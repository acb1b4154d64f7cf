using System.Windows;
using System.Windows.Controls;
using HeliosLibrary.Phonebook.Models;
using HeliosLibrary.ViewModels;

namespace Helios.PhoneBook
{
    public partial class PhoneBookComponent : UserControl
    {
        public PhoneBookComponent()
        {
            // Required to initialize variables
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            // Design-mode resources are added above, before the XAML loads.
            InitializeComponent();
        }

        /// <summary>
        /// The node picked in the tree becomes PhonebookVM's SelectedObject (a TreeView's
        /// SelectedItem can't be bound).
        /// </summary>
        void PhonebookTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var heliosVM = DataContext as HeliosVM;
            if (heliosVM != null)
                heliosVM.PhonebookVM.SelectedObject = e.NewValue as TreeNodeBase;
        }
    }
}
