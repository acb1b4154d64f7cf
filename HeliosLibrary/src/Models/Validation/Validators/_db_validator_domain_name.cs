/*
 * Validation attribute that checks a host name against a regular expression, treated as mandatory
 * unless another Cardinality is passed.
 */
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_domain_name : RegexValidatorAttributeBase
    {
        public _db_validator_domain_name()
            : this(Cardinality.Mandatory)
        {
        }

        public _db_validator_domain_name(Cardinality cardinality)
            : base(@"\b(((\S+)?)\S+)\b", cardinality)
        {
            MessageTemplate = "Invalid host name";
            ErrorMessage = this.MessageTemplate;
        }
    }
}
