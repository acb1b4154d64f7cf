#pragma warning disable 1591

namespace Expression.Blend.SampleData.SampleDataSource
{
    using System; 
    using System.ComponentModel;
    using System.Collections.ObjectModel;

    public class Choice : INotifyPropertyChanged {
   
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed between the
        /// check and the call cannot leave a null delegate to invoke; with no subscribers nothing
        /// is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if(null != handler) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private String _Property1 = string.Empty;

        public String Property1
        {
            get
            {
                return this._Property1;
            }

            set
            {
                // Strings compare by value, so assigning equal text raises nothing, while
                // assigning null over the empty default counts as a change and notifies.
                if (this._Property1 != value)
                {
                    this._Property1 = value;
                    this.OnPropertyChanged("Property1");
                }
            }
        }

        private String _Property2 = string.Empty;

        public String Property2
        {
            get
            {
                return this._Property2;
            }

            set
            {
                if (this._Property2 != value)
                {
                    this._Property2 = value;
                    this.OnPropertyChanged("Property2");
                }
            }
        }
    }

    public class PersonsItem : INotifyPropertyChanged {
   
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if(null != handler) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private String _Name = string.Empty;

        public String Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                if (this._Name != value)
                {
                    this._Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        private String _URL = string.Empty;

        public String URL
        {
            get
            {
                return this._URL;
            }

            set
            {
                if (this._URL != value)
                {
                    this._URL = value;
                    this.OnPropertyChanged("URL");
                }
            }
        }

        private bool _Active = false;

        public bool Active
        {
            get
            {
                return this._Active;
            }

            set
            {
                if (this._Active != value)
                {
                    this._Active = value;
                    this.OnPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// Created once per item and exposed read-only, so callers change its entries in place and
        /// the collection's own change notifications reach bindings; the property itself never
        /// raises PropertyChanged.
        /// </summary>
        private Genders _Genders = new Genders();

        public Genders Genders
        {
            get
            {
                return this._Genders;
            }
        }
    }

    /// <summary>
    /// An empty subclass that gives the collection of GendersItem a named type of its own.
    /// </summary>
    public class Genders : ObservableCollection<GendersItem>
    { 
    }

    public class GendersItem : INotifyPropertyChanged {
   
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if(null != handler) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private String _Gender = string.Empty;

        public String Gender
        {
            get
            {
                return this._Gender;
            }

            set
            {
                if (this._Gender != value)
                {
                    this._Gender = value;
                    this.OnPropertyChanged("Gender");
                }
            }
        }
    }
}
