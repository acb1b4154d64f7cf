/*
 * Validation attribute that requires a licence key to match a pattern of word characters,
 * whitespace and hyphens, and reports "Invalid licence key" when it does not. The parameterless
 * constructor passes Cardinality.AllowNull.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_lickey : RegexValidatorAttributeBase
    {
        public _db_validator_lickey()
            : this(Cardinality.AllowNull)
        {
        }

        public _db_validator_lickey(Cardinality cardinality)
            : base(@"[\w\s-]+", cardinality)
        {
            MessageTemplate = "Invalid licence key";
            ErrorMessage = "Invalid licence key";
        }
    }
}
