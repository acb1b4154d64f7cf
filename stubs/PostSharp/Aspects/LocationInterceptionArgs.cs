// Stand-in for PostSharp's LocationInterceptionArgs: what an aspect's OnSetValue gets about the
// property being set.
namespace PostSharp.Aspects
{
    public abstract class LocationInterceptionArgs
    {
        protected LocationInterceptionArgs(object instance)
        {
            Instance = instance;
        }

        /// <summary>
        /// The object whose property is set.
        /// </summary>
        public object Instance { get; private set; }

        /// <summary>
        /// The name of the property being set.
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// The value being set.
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// Stores Value through the property's original setter body.
        /// </summary>
        public abstract void ProceedSetValue();
    }
}
