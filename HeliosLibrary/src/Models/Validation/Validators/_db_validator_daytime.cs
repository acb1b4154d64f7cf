/*
 * Validates time-of-day strings with hours 0–23, minutes 0–59 and optional seconds, such as "7:5",
 * "23:59" or "08:30:15"; the parameterless form passes Cardinality.AllowNull.
 */
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_daytime : RegexValidatorAttributeBase
    {
        public _db_validator_daytime()
            : this(Cardinality.AllowNull)
        {
        }

        public _db_validator_daytime(Cardinality cardinality)
            :
            base("^(([0-1]?[0-9])|([2][0-3])):([0-5]?[0-9])(:([0-5]?[0-9]))?$", cardinality)
        {
            MessageTemplate = "Invalid time format";
            ErrorMessage = MessageTemplate;
        }
    }
}
