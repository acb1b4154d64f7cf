// Stand-in for the Enterprise Library validation block: base class of the validators.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Checks a value and writes one result per failure.
    /// </summary>
    public abstract class Validator
    {
        /// <summary>
        /// Message of a failure, used as it is; when null the validator writes its own default.
        /// </summary>
        public string MessageTemplate { get; set; }

        /// <summary>
        /// Passed through to each result.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Validates the target itself; the results have no key unless the validator sets one.
        /// </summary>
        public ValidationResults Validate(object target)
        {
            ValidationResults validationResults = new ValidationResults();
            DoValidate(target, target, null, validationResults);
            return validationResults;
        }

        public abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        /// <summary>
        /// Adds a failure with the message template, or the default message when there is none.
        /// </summary>
        internal void LogValidationResult(ValidationResults validationResults, string defaultMessage, string key)
        {
            validationResults.AddResult(new ValidationResult(MessageTemplate ?? defaultMessage, key, Tag));
        }
    }
}
