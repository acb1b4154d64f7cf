// Stand-in for the Enterprise Library validation block: puts a string length validator on a property.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public class StringLengthValidatorAttribute : ValueValidatorAttribute
    {
        private readonly int _LowerBound;
        private readonly int _UpperBound;

        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
            _LowerBound = lowerBound;
            _UpperBound = upperBound;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringLengthValidator(_LowerBound, _UpperBound)
            {
                MessageTemplate = MessageTemplate,
                Tag = Tag
            };
        }
    }
}
