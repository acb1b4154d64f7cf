// Stand-in for the Enterprise Library validation block: checks a string against a regular expression.
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// The value passes when the pattern matches somewhere in it (anchors are the pattern's own);
    /// null, or a value that is not a string, fails.
    /// </summary>
    public class RegexValidator : Validator
    {
        private readonly string _Pattern;

        public RegexValidator(string pattern)
        {
            _Pattern = pattern;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            string value = objectToValidate as string;
            if (value == null || !Regex.IsMatch(value, _Pattern))
                LogValidationResult(validationResults, "The value does not match the pattern " + _Pattern + ".", key);
        }
    }
}
