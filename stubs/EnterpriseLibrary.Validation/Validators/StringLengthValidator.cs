// Stand-in for the Enterprise Library validation block: checks the length of a string.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Both bounds are inclusive; null, or a value that is not a string, fails.
    /// </summary>
    public class StringLengthValidator : Validator
    {
        private readonly int _LowerBound;
        private readonly int _UpperBound;

        public StringLengthValidator(int lowerBound, int upperBound)
        {
            _LowerBound = lowerBound;
            _UpperBound = upperBound;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            string value = objectToValidate as string;
            if (value == null || value.Length < _LowerBound || value.Length > _UpperBound)
                LogValidationResult(validationResults, "The length must be from " + _LowerBound + " to " + _UpperBound + " characters.", key);
        }
    }
}
