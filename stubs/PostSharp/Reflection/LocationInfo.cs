// Stand-in for PostSharp's LocationInfo: the pre-woven files build one per intercepted property.
using System.Reflection;

namespace PostSharp.Reflection
{
    public sealed class LocationInfo
    {
        public LocationInfo(PropertyInfo property)
        {
        }
    }
}
