// Stand-in for PostSharp's LocationBinding<T>: the pre-woven files derive one per property to read
// and write its field.
namespace PostSharp.Aspects.Internals
{
    public abstract class LocationBinding<T>
    {
        public abstract T GetValue(ref object instance, Arguments index, object aspectArgs);

        public abstract void SetValue(ref object instance, Arguments index, T value, object aspectArgs);
    }
}
