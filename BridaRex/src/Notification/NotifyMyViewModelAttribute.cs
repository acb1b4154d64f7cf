// [NotifyMyViewModel]: setting the view model property it marks notifies as [Notify] does: it
// raises PropertyChanged (view models have no PropertyChanging).
using System;

namespace BridaRex.Notification
{
    [Serializable]
    public sealed class NotifyMyViewModelAttribute : NotifyAttribute
    {
    }
}
