// Stand-in runtime for the setters that Weaver/ rewrites (PostSharp does this work with code it
// generates per property). A woven setter of property P calls
// SetValue(this, "P", value, <P's original setter body>).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace PostSharp.Aspects.Internals
{
    public static class WovenLocation
    {
        // One set of aspect instances per property, made from its attributes on first use.
        private static readonly ConcurrentDictionary<MethodInfo, LocationInterceptionAspect[]> aspects =
            new ConcurrentDictionary<MethodInfo, LocationInterceptionAspect[]>();

        /// <summary>
        /// Calls the first aspect's OnSetValue; its ProceedSetValue calls the next aspect, and the
        /// last one's runs proceed, the original setter body.
        /// </summary>
        public static void SetValue<T>(object instance, string locationName, T value, Action<T> proceed)
        {
            LocationInterceptionAspect[] propertyAspects =
                aspects.GetOrAdd(proceed.Method, method => Find(method.DeclaringType, locationName));
            new Args<T>(instance, locationName, value, propertyAspects, 0, proceed).Run();
        }

        /// <summary>
        /// The aspects put on the property, on its setter or on its field named _ + the property
        /// name; when there are none, those put on the class. The weaver picks the properties by
        /// the same rule.
        /// </summary>
        private static LocationInterceptionAspect[] Find(Type type, string name)
        {
            const BindingFlags declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo property = type.GetProperty(name, declared);
            List<LocationInterceptionAspect> found = new List<LocationInterceptionAspect>();
            found.AddRange(property.GetCustomAttributes<LocationInterceptionAspect>(false));
            found.AddRange(property.GetSetMethod(true).GetCustomAttributes<LocationInterceptionAspect>(false));
            FieldInfo field = type.GetField("_" + name, declared);
            if (field != null)
                found.AddRange(field.GetCustomAttributes<LocationInterceptionAspect>(false));
            if (found.Count == 0)
                found.AddRange(type.GetCustomAttributes<LocationInterceptionAspect>(false));
            return found.ToArray();
        }

        private sealed class Args<T> : LocationInterceptionArgs
        {
            private readonly LocationInterceptionAspect[] aspects;
            private readonly int index;
            private readonly Action<T> proceed;
            private T value;

            public Args(object instance, string locationName, T value, LocationInterceptionAspect[] aspects, int index, Action<T> proceed)
                : base(instance)
            {
                LocationName = locationName;
                this.value = value;
                this.aspects = aspects;
                this.index = index;
                this.proceed = proceed;
            }

            public override object Value
            {
                get { return value; }
                set { this.value = (T)value; }
            }

            public void Run()
            {
                aspects[index].OnSetValue(this);
            }

            public override void ProceedSetValue()
            {
                if (index + 1 < aspects.Length)
                    new Args<T>(Instance, LocationName, value, aspects, index + 1, proceed).Run();
                else
                    proceed(value);
            }
        }
    }
}
