using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    /// <summary>
    /// Validates that the instance couldn't be identidied as a phone number. If you want a more specific phone number validation
    /// you should inherit from the class.
    /// </summary>
    public class PhoneValidatorAttribute : RegexValidatorAttributeBase
    {
        /// <summary>
        /// Accepts digits, plus signs and whitespace, up to 21 characters. The pattern has no
        /// anchors, so matching depends on how the base class applies it.
        /// </summary>
        public PhoneValidatorAttribute(Cardinality cardinality) : base("([\\d\\+\\s]{0,21})", cardinality)
        {            
        }
    }
}
