using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;

namespace BraviRo.WCF
{
    /// <summary>
    /// Dynamic object over a name-to-value dictionary: members are read and written by name and
    /// each write raises PropertyChanged with that name.
    /// </summary>
    public class NotifyPropertyChangedProxy : DynamicObject, INotifyPropertyChanged
    {
        public NotifyPropertyChangedProxy()
        {
            WrappedObject = new Dictionary<string, object>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<string, object> WrappedObject { get; set; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return WrappedObject.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            WrappedObject[binder.Name] = value;
            OnPropertyChanged(binder.Name);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return WrappedObject.Keys;
        }

        /// <summary>
        /// A copy with its own dictionary holding the same values.
        /// </summary>
        public NotifyPropertyChangedProxy CreateCopy()
        {
            var copy = new NotifyPropertyChangedProxy();
            foreach (var kvp in WrappedObject)
                copy.WrappedObject[kvp.Key] = kvp.Value;
            return copy;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
