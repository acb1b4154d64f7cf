/*
 * Validation attribute that accepts strings shaped like an http, https or ftp address: the scheme,
 * then "://", then dot-separated host segments and an optional path.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_httpcmd : RegexValidatorAttributeBase
    {
        /// <summary>
        /// The parameterless form uses AllowNull cardinality.
        /// </summary>
        public _db_validator_httpcmd() : this(Cardinality.AllowNull)
        {

        }
        public _db_validator_httpcmd(Cardinality cardinality) : base("(http|ftp|https):\\/\\/[\\w\\-_]+(\\.[\\w\\-_]+)+([\\w\\-\\.,@?^=%&amp;:/~\\+#]*[\\w\\-\\@?^=%&amp;/~\\+#])?", cardinality)
        {
            // The same text is set for both validation frameworks, so each reports one consistent
            // message.
            base.MessageTemplate = "Invalid uri address";
            ((System.ComponentModel.DataAnnotations.ValidationAttribute)this).ErrorMessage = "Invalid uri address";
        }
    }
}
