/*
 * Validates dotted-quad IPv4 text of four octets from 0 to 255, with leading zeros allowed and
 * empty-input handling set by the cardinality.
 */
namespace HeliosLibrary.Models.Validation.Validators
{
    public class IPAddressValidatorAttribute : RegexValidatorAttributeBase
    {
        public IPAddressValidatorAttribute(Cardinality cardinality)
            : base(@"([01]?\d{1,2}|2[0-4]\d|25[0-5])\.([01]?\d{1,2}|2[0-4]\d|25[0-5])\.([01]?\d{1,2}|2[0-4]\d|25[0-5])\.([01]?\d{1,2}|2[0-4]\d|25[0-5])", cardinality)
        {
        }
    }
}
