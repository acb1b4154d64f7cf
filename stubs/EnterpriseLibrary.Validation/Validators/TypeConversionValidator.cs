// Stand-in for the Enterprise Library validation block: checks that a text converts to a type.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// The text is converted with the target type's converter; null, a value that is not a
    /// string, or a text the converter refuses fails.
    /// </summary>
    public class TypeConversionValidator : Validator
    {
        private readonly Type _TargetType;

        public TypeConversionValidator(Type targetType)
        {
            _TargetType = targetType;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            string value = objectToValidate as string;
            bool converts = value != null;
            if (converts)
            {
                try
                {
                    TypeDescriptor.GetConverter(_TargetType).ConvertFromString(null, CultureInfo.CurrentCulture, value);
                }
                catch (Exception)
                {
                    converts = false;
                }
            }
            if (!converts)
                LogValidationResult(validationResults, "The value must convert to " + _TargetType.Name + ".", key);
        }
    }
}
