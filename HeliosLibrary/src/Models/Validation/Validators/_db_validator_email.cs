/*
 * Email format validator attribute whose parameterless form lets null values pass, and which
 * reports any failure with the fixed text Invalid email.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_email : EmailValidatorAttribute
    {
        public _db_validator_email()
            : this(Cardinality.AllowNull)
        {
        }

        public _db_validator_email(Cardinality cardinality)
            : base(cardinality)
        {
            MessageTemplate = "Invalid email";
            ErrorMessage = "Invalid email";
        }
    }
}
