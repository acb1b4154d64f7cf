/*
 * Shows the selected terminal's phone book as numbered pages of positions. Recompute runs on every
 * resize, and also on selection changes once the first resize has happened. It splits the licensed
 * user count into pages, selects page 1 and fills the first page of items on the dispatcher at
 * background priority. Clicking a pager button selects that page, and RepagePhoneBookUsers
 * replaces the listed items in place. The page size, the current page and the pager model are
 * fields shared by these steps.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Threading;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using BraviRo;
using System.Windows;
using System.Linq;
using System.ComponentModel;
using Helios.Popups;

namespace Helios
{
    public partial class PhoneBookComponent : UserControl
    {
        /// <summary>
        /// Stays false until the first SizeChanged, so selection changes that arrive before the
        /// control has a size build no pages.
        /// </summary>
        bool IsInitialized = false;
        Task changePhoneBook;
        bool IsResized = false;

        /// <summary>
        /// Page size. Recompute lowers it to the licensed user count when that is smaller, and the
        /// lowered value is kept for later calls.
        /// </summary>
        int _PositionsPerPage = 100;
        PhoneBookPagerModel pagerModel = new PhoneBookPagerModel();

        const int Columns = 5; //Not used
        const int Rows = 20;

        int totalPages = 1;
        int currentPage = 1;

        public PhoneBookComponent()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // Make resources accessible within the visual studio designer
                App.CreateStaticResourcesForDesigner(this);

            }
            InitializeComponent();


        }

        /// <summary>
        /// Null when the DataContext is not a TerminalsVM, in which case the Loaded handler
        /// subscribes to nothing.
        /// </summary>
        TerminalsVM Data
        {
            get { return this.DataContext as TerminalsVM; }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Data != null)
            {
                Data.OnSelectedObjectChanged += Data_OnSelectedObjectChanged;
                Data.OnSelectedObjectChanging += Data_OnSelectedObjectChanging;
            }
        }

        void Data_OnSelectedObjectChanging(object sender, EventArgs e)
        {

        }

        void Data_OnSelectedObjectChanged(object sender, EventArgs e)
        {
            if (IsInitialized)
            {
                Recompute();
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            IsInitialized = true;
            IsResized = true;
            Recompute();
        }

        void Recompute()
        {
            if (Data.SelectedObject == null) return;
            IsResized = false;
            var size = PhoneUsers.RenderSize;

            if (_PositionsPerPage > Data.SelectedObject.Licence.NumberOfUsers)
            {
                _PositionsPerPage = Data.SelectedObject.Licence.NumberOfUsers;
            }

            // Example: 250 users at 100 per page gives Ceiling(2.5) = 3 pages, covering positions
            // 1-100, 101-200 and 201-250. With 40 users the page size drops to 40, giving a single
            // page of 1-40.
            totalPages = (int)Math.Ceiling((1.0 * Data.SelectedObject.Licence.NumberOfUsers) / _PositionsPerPage);

            var newPagerModel = new PhoneBookPagerModel();

            for (int i = 0; i < totalPages; i++)
            {
                var toPosition = (i * _PositionsPerPage) + _PositionsPerPage;

                if (toPosition > Data.SelectedObject.Licence.NumberOfUsers)
                {
                    toPosition = Data.SelectedObject.Licence.NumberOfUsers;
                }
                newPagerModel.Pages.Add(new PhonebookPageModel() { FromPosition = (i * _PositionsPerPage) + 1,
                    ToPosition = toPosition, PageNumber = i + 1 });
            }

            newPagerModel.Pages[0].IsSelected = true;
            currentPage = 1;

            // The items are filled later on the UI dispatcher, but pagerModel is replaced at once
            // below, so its PhoneBookItems stays empty until this callback runs. A position with
            // no item adds a null entry, which keeps one slot per position.
            PhoneUsers.Dispatcher.BeginInvoke(new Action(() =>
            {
                for (int i = 1; i <= _PositionsPerPage; i++)
                {
                    var realPosition = i + ((currentPage - 1) * _PositionsPerPage);
                    var model = Data.PhoneBookItems.FirstOrDefault(x => x.Position == realPosition);
                    
                    newPagerModel.PhoneBookItems.Add(model);
                }

                Pager.ItemsSource = newPagerModel.Pages;
                PhoneUsers.ItemsSource = newPagerModel.PhoneBookItems;
            }), DispatcherPriority.Background);

            pagerModel = newPagerModel;
        }

        void RecreatePhoneBookUsers()
        {

        }

        /// <summary>
        /// Overwrites slot i with the item at position i + 1 + (currentPage - 1) * page size, so
        /// page 3 at 100 per page covers positions 201-300. Slots beyond the licensed count get a
        /// placeholder whose Position is one past NumberOfUsers. Writing by index needs
        /// PhoneBookItems to already hold a full page, which Recompute's dispatcher callback
        /// supplies.
        /// </summary>
        void RepagePhoneBookUsers()
        {
            for (int i = 0; i < _PositionsPerPage; i++)
            {
                var realPosition = i + ((currentPage - 1) * _PositionsPerPage);
                var model = Data.PhoneBookItems.FirstOrDefault(x => x.Position == realPosition + 1);

                if (realPosition + 1 > Data.SelectedObject.Licence.NumberOfUsers)
                {
                    pagerModel.PhoneBookItems[i] = new WrapperPhoneBookModel()
                    {
                        Position = 1 + Data.SelectedObject.Licence.NumberOfUsers
                    };
                }
                else
                {
                    pagerModel.PhoneBookItems[i] = model;
                }

            }

            PhoneUsers.Dispatcher.BeginInvoke(new Action(() =>
           {
               PhoneUsers.ItemsSource = pagerModel.PhoneBookItems;
           }), DispatcherPriority.Background);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Each pager button carries its PhonebookPageModel as DataContext. Clearing every
            // IsSelected first leaves exactly one page selected.
            var pageModel = button.DataContext as PhonebookPageModel;
            currentPage = pageModel.PageNumber;
            foreach (var model in pagerModel.Pages)
            {
                model.IsSelected = false;
            }
            pageModel.IsSelected = true;

            RepagePhoneBookUsers();
        }

        private void SetUserButton_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
