// Stand-in for PostSharp's LocationInterceptionArgsImpl<T>: the arguments that the pre-woven
// setters build; proceeding stores the value through their binding.
namespace PostSharp.Aspects.Internals
{
    public sealed class LocationInterceptionArgsImpl<T> : LocationInterceptionArgs
    {
        private readonly Arguments arguments;

        public LocationInterceptionArgsImpl(object instance, Arguments arguments)
            : base(instance)
        {
            this.arguments = arguments;
        }

        public LocationBinding<T> TypedBinding { get; set; }

        public T TypedValue { get; set; }

        public override object Value
        {
            get { return TypedValue; }
            set { TypedValue = (T)value; }
        }

        public override void ProceedSetValue()
        {
            object instance = Instance;
            TypedBinding.SetValue(ref instance, arguments, TypedValue, this);
        }
    }
}
