// [NotifyChanged(name)] names the property of a child view model (FilterExpression) whose changes
// concern the owner. Nothing reads the mark, so it is a plain attribute.
using System;

namespace BridaRex.Notification
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class NotifyChangedAttribute : Attribute
    {
        public NotifyChangedAttribute(string propertyName)
        {
        }
    }
}
