// Stand-in for the Enterprise Library validation block: base of the attributes that put a validator on a property.
using System;
using System.ComponentModel.DataAnnotations;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ValueValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// Message of a failure; each attribute hands it on to the validator it creates.
        /// </summary>
        public string MessageTemplate { get; set; }

        /// <summary>
        /// Passed through to the results; each attribute hands it on to the validator it creates.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Creates the validator for a property of the given type.
        /// </summary>
        protected abstract Validator DoCreateValidator(Type targetType);

        internal Validator CreateValidator(Type targetType)
        {
            return DoCreateValidator(targetType);
        }
    }
}
