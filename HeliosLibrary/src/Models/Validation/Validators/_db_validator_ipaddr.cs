/*
 * IP address validator that defaults to Mandatory cardinality and uses one fixed text as both
 * message template and error message.
 */
namespace HeliosLibrary.Models.Validation.Validators {
    public class _db_validator_ipaddr : IPAddressValidatorAttribute {
        public _db_validator_ipaddr() : 
                this(Cardinality.Mandatory) {
        }
        public _db_validator_ipaddr(Cardinality cardinality) : 
                base(cardinality) {
            this.MessageTemplate = "Invalid ip address";
            this.ErrorMessage = "Invalid ip address";
        }
    }
}
