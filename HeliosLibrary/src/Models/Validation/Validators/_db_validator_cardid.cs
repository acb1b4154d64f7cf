/*
 * Card id validator: checks the value against a fixed regular expression and reports "Invalid card
 * id" when it does not match.
 */
namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_cardid : RegexValidatorAttributeBase
    {
        /// <summary>
        /// With no argument, the validator uses AllowNull cardinality.
        /// </summary>
        public _db_validator_cardid() : this(Cardinality.AllowNull) { }

        public _db_validator_cardid(Cardinality cardinality)
            : base(@"[0-9][*][a-zA-z0-9]+\b", cardinality)
        {
            MessageTemplate = "Invalid card id";
            ErrorMessage = "Invalid card id";
        }
    }
}
