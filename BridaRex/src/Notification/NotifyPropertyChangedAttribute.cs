// [NotifyPropertyChanged]: on a class it makes every property setter of that class notify, as
// [Notify] does; on a property, that property's setter.
using System;

namespace BridaRex.Notification
{
    [Serializable]
    public sealed class NotifyPropertyChangedAttribute : NotifyAttribute
    {
    }
}
