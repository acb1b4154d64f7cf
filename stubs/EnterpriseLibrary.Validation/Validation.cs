// Stand-in for the Enterprise Library validation block: validates an object with its validator attributes.
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public static class Validation
    {
        /// <summary>
        /// Runs the validator attributes of each public property of the target's type.
        /// </summary>
        public static ValidationResults Validate(object target)
        {
            ValidationResults validationResults = new ValidationResults();
            ReflectionMemberValueAccessBuilder memberValueAccessBuilder = new ReflectionMemberValueAccessBuilder();

            foreach (PropertyInfo propertyInfo in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers have no single value to validate.
                if (propertyInfo.GetIndexParameters().Length != 0)
                    continue;

                PropertyValidationFactory.CreatePropertyValidator(propertyInfo, memberValueAccessBuilder)
                    .DoValidate(target, target, propertyInfo.Name, validationResults);
            }

            return validationResults;
        }
    }
}
