// Stand-in for the Enterprise Library validation block: puts a type conversion validator on a property.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public class TypeConversionValidatorAttribute : ValueValidatorAttribute
    {
        private readonly Type _TargetType;

        public TypeConversionValidatorAttribute(Type targetType)
        {
            _TargetType = targetType;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new TypeConversionValidator(_TargetType)
            {
                MessageTemplate = MessageTemplate,
                Tag = Tag
            };
        }
    }
}
