/*
 * When a marked property or field is assigned, raises PropertyChanging before the store and
 * PropertyChanged after it. It does this by reading the owner's event delegate fields through
 * reflection and invoking each subscriber directly. ReflectionHelper locates the fields named
 * PropertyChanging and PropertyChanged anywhere up the owner's type hierarchy. Owners that do not
 * implement INotifyPropertyChanged get the base aspect's set with no PropertyChanged.
 */
using PostSharp.Aspects;
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace BridaRex.Notification
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class NotifyAttribute : LocationInterceptionAspect
    {
        /// <summary>
        /// A property whose value follows from this one; PropertyChanged is raised for it too.
        /// </summary>
        public string ForceResolveProperty { get; set; }

        // Kept as written on the properties; no caller reads them, and the notifications are the
        // same with or without them.
        public string MethodName { get; set; }
        public int Priority { get; set; }
        public int Order { get; set; }
        public bool PropagatesNotification { get; set; }

        /// <summary>
        /// There is no equality check, so every assignment notifies even when the value is
        /// unchanged.
        /// </summary>
        public override void OnSetValue(LocationInterceptionArgs args)
        {
            // get the instance of the object owning the property
            INotifyPropertyChanging objChanging = args.Instance as INotifyPropertyChanging;
            if (objChanging != null)
            {
                // get the propertychanging delegate
                var changingField = ReflectionHelper.GetFieldInfoFromTypeHirerarchy(objChanging.GetType(), "PropertyChanging");
                if (changingField != null)
                {
                    // Only events whose delegate lives in a field of the same name are found;
                    // otherwise nothing is raised.
                    MulticastDelegate changingHandlers = (MulticastDelegate)changingField.GetValue(objChanging);
                    if (changingHandlers != null)
                    {
                        string locationName = args.LocationName;
                        var parameters = new object[] { objChanging, new PropertyChangingEventArgs(locationName) };
                        // A throwing handler surfaces as TargetInvocationException before the
                        // value is stored, so the set is abandoned.
                        foreach (var handler in changingHandlers.GetInvocationList())
                            handler.Method.Invoke(handler.Target, parameters);
                    }
                }
            }
            INotifyPropertyChanged obj = args.Instance as INotifyPropertyChanged;
            if (obj == null)
                base.OnSetValue(args);
            else
            {
                // The store comes before the early returns, so it happens even with no
                // subscribers, and handlers read the new value.
                args.ProceedSetValue();
                var eventInfo = ReflectionHelper.GetFieldInfoFromTypeHirerarchy(obj.GetType(), "PropertyChanged");
                if ( eventInfo == null )
                    return;

                MulticastDelegate multiDelegate = (MulticastDelegate)eventInfo.GetValue(obj);
                if ( multiDelegate == null )
                    return ;

                    string locationName = args.LocationName;
                    var parameters = new object[] { obj, new PropertyChangedEventArgs(locationName) };
                    foreach (var handler in multiDelegate.GetInvocationList())
                        handler.Method.Invoke(handler.Target, parameters);
                    // For example, ForceResolveProperty "FullName" on FirstName makes one
                    // assignment raise PropertyChanged for FirstName, then for FullName, to the
                    // same handlers.
                    if (ForceResolveProperty != null)
                    {
                        parameters = new object[] { obj, new PropertyChangedEventArgs(ForceResolveProperty) };
                        foreach (var handler in multiDelegate.GetInvocationList())
                            handler.Method.Invoke(handler.Target, parameters);
                    }
            }

        }
    }
}
