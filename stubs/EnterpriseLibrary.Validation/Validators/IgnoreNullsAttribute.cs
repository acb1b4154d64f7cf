// Stand-in for the Enterprise Library validation block: lets a null property value pass its validators.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// When the property is null, its validators are not run.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreNullsAttribute : Attribute
    {
    }
}
