// [NotifyMyViewModel]: the view
// model whose property it marks raises PropertyChanging and PropertyChanged when it is set.
using System;

namespace BridaRex.Notification
{
    [Serializable]
    public sealed class NotifyMyViewModelAttribute : NotifyAttribute
    {
    }
}
