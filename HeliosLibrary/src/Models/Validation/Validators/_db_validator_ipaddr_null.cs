/*
 * A ready-made IP address attribute that defaults to AllowNull, so an empty string matches, and
 * that sets both message properties to the same text.
 */
namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_ipaddr_null : IPAddressValidatorAttribute
    {
        public _db_validator_ipaddr_null() : this(Cardinality.AllowNull) {}
        
        public _db_validator_ipaddr_null(Cardinality cardinality) : base(cardinality)
        {
            MessageTemplate = "Invalid ip address";
            ErrorMessage = "Invalid ip address";
        }
    }
}
