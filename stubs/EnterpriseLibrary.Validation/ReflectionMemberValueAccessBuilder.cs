// Stand-in for the Enterprise Library validation block: reads the validated property of a target.
using System;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public class ReflectionMemberValueAccessBuilder
    {
        internal Func<object, object> GetPropertyValueAccess(PropertyInfo propertyInfo)
        {
            return target => propertyInfo.GetValue(target, null);
        }
    }
}
