/*
 * Validation attribute that checks a time zone name with a regular expression, allowing null
 * unless another Cardinality is given.
 */
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_tzone : RegexValidatorAttributeBase
    {
        public _db_validator_tzone()
            : this(Cardinality.AllowNull)
        {
        }

        public _db_validator_tzone(Cardinality cardinality)
            : base(@"(\w(\s)?)+", cardinality)
        {
            MessageTemplate = "Invalid time zone";
            ErrorMessage = this.MessageTemplate;
        }
    }
}
