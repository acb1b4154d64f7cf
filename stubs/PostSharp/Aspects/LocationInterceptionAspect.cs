// Stand-in for PostSharp's LocationInterceptionAspect, the base of the property aspects in
// BridaRex.Notification. Setters woven by Weaver/ (and the pre-woven ones in HeliosLibrary) call
// OnSetValue instead of storing the value themselves.
using System;

namespace PostSharp.Aspects
{
    [Serializable]
    public abstract class LocationInterceptionAspect : Attribute
    {
        /// <summary>
        /// Runs in place of the setter. The base only stores the value.
        /// </summary>
        public virtual void OnSetValue(LocationInterceptionArgs args)
        {
            args.ProceedSetValue();
        }
    }
}
