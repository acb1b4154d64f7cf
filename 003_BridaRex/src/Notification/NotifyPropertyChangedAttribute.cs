// [NotifyPropertyChanged]: on a
// class it makes every property setter of that class notify, on a property that property's.
using System;

namespace BridaRex.Notification
{
    [Serializable]
    public sealed class NotifyPropertyChangedAttribute : NotifyAttribute
    {
    }
}
