using System.ComponentModel;
using System.Windows;
using System;
using System.Collections.ObjectModel;

namespace Expression.Blend.SampleData.SampleDataSource
{
    // To significantly reduce the sample data footprint in your production application, you can set
    // the DISABLE_SAMPLE_DATA conditional compilation constant and disable sample data at runtime.
    #if DISABLE_SAMPLE_DATA
    #else

    public class SampleDataSource : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private Persons _Persons = new Persons();
        private Choice _Choice = new Choice();

        public SampleDataSource()
        {
            try
            {
                Uri resourceUri = new Uri("/2NHeliosIPAdministrator;component/SampleData/SampleDataSource/SampleDataSource.xaml", UriKind.Relative);
                if (Application.GetResourceStream(resourceUri) != null)
                    System.Windows.Application.LoadComponent(this, resourceUri);
            }
            catch (Exception)
            {
            }
        }

        public Persons Persons
        {
            get
            {
                return this._Persons;
            }
        }

        public Choice Choice {
            get
            {
                return this._Choice;
            }
            set
            {
                if (!object.ReferenceEquals(this._Choice, value))
                {
                    this._Choice = value;
                    this.OnPropertyChanged("Choice");
                }
            }
        }
    }

    public class Persons : ObservableCollection<PersonsItem>
    { 
        public Persons()
        {
        }
    }
    #endif
}
