/*
 * Holds the state for paging through a phone book. A pager owns a list of page descriptors and a
 * list of wrapped phone book entries. Each page records its page number, a from/to position range
 * and whether it is selected. The pager's constructor creates both lists empty, so neither is null
 * after construction. Nothing here fills the lists or links pages to entries.
 */
using BraviRo;
using BridaRex.Notification;

namespace HeliosLibrary.Models
{
    public class PhoneBookPagerModel : ModelBase
    {
        public ObservableCollectionEx<PhonebookPageModel> Pages;
        public ObservableCollectionEx<WrapperPhoneBookModel> PhoneBookItems;

        public PhoneBookPagerModel()
        {
            Pages = new ObservableCollectionEx<PhonebookPageModel>();
            PhoneBookItems = new ObservableCollectionEx<WrapperPhoneBookModel>();
        }
    }

    public class PhonebookPageModel : ModelBase
    {
        private int _FromPosition;
        private bool _IsSelected;
        private int _PageNumber;
        private int _ToPosition;

        [Notify]
        public int FromPosition
        {
            get { return _FromPosition; }
            set { _FromPosition = value; }
        }

        [Notify]
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        [Notify]
        public int PageNumber
        {
            get { return _PageNumber; }
            set { _PageNumber = value; }
        }

        [Notify]
        public int ToPosition
        {
            get { return _ToPosition; }
            set { _ToPosition = value; }
        }
    }
}
