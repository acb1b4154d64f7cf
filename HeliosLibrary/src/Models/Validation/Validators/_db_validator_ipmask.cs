/*
 * IP address validator attribute that reports "Invalid ip mask"; the parameterless constructor
 * passes Cardinality.AllowNull to the base.
 */
namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_ipmask : IPAddressValidatorAttribute
    {
        public _db_validator_ipmask()
            : this(Cardinality.AllowNull) { }
        public _db_validator_ipmask(Cardinality cardinality)
            : base(cardinality)
        {
            MessageTemplate = "Invalid ip mask";
            ErrorMessage = "Invalid ip mask";
        }
    }
}
