// Stand-in for the Enterprise Library validation block: builds the validator of a property from its attributes.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public static class PropertyValidationFactory
    {
        /// <summary>
        /// Returns a validator that checks the property of the target given to Validate with the
        /// validator attributes on the property; it passes when there are none. The attributes name
        /// no rule set, so all of them belong to the default one (""), and there is no
        /// configuration file, so the attributes are the only source.
        /// </summary>
        public static Validator GetPropertyValidator(Type type, PropertyInfo propertyInfo, string ruleset, ValidationSpecificationSource validationSpecificationSource, ReflectionMemberValueAccessBuilder memberValueAccessBuilder)
        {
            return CreatePropertyValidator(propertyInfo, memberValueAccessBuilder);
        }

        internal static Validator CreatePropertyValidator(PropertyInfo propertyInfo, ReflectionMemberValueAccessBuilder memberValueAccessBuilder)
        {
            List<Validator> validators = new List<Validator>();
            foreach (ValueValidatorAttribute attribute in Attribute.GetCustomAttributes(propertyInfo, typeof(ValueValidatorAttribute), true))
                validators.Add(attribute.CreateValidator(propertyInfo.PropertyType));

            bool ignoreNulls = Attribute.IsDefined(propertyInfo, typeof(IgnoreNullsAttribute), true);

            return new PropertyValueValidator(propertyInfo.Name, memberValueAccessBuilder.GetPropertyValueAccess(propertyInfo), validators, ignoreNulls);
        }
    }
}
