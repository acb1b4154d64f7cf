/*
 * Validation attribute that matches a value against a run of digits between word boundaries and
 * reports "Invalid number format" when the match fails.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_numcode : RegexValidatorAttributeBase
    {
        /// <summary>
        /// By default, a null value is allowed.
        /// </summary>
        public _db_validator_numcode() : this(Cardinality.AllowNull)
        {
        }
        public _db_validator_numcode(Cardinality cardinality)
            : base(@"\b\d+\b",cardinality)
        {
            // The same text is set as both the Enterprise Library message template and the
            // data-annotations error message.
            MessageTemplate = "Invalid number format";
            ErrorMessage = "Invalid number format";
        }
    }
}
