using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    /// <summary>
    /// Validates that the value couldn't be identified as a domain name. It allows null value
    /// </summary>
    public class _db_validator_domain_name_null:RegexValidatorAttributeBase
    {
        /// <summary>
        /// The parameterless form allows null.
        /// </summary>
        public _db_validator_domain_name_null():this(Cardinality.AllowNull)
        {
        }
        /// <summary>
        /// The pattern only requires a word boundary followed by non-whitespace, so it rejects
        /// little more than blank input.
        /// </summary>
        public _db_validator_domain_name_null(Cardinality cardinality) : base("\\b(((\\S+)?)\\S+)\\b", cardinality)
        {
            base.MessageTemplate = "Invalid host name";
            ErrorMessage = "Invalid host name";
        }
    }
}
