/*
 * Supplies an email regular expression and the caller's Cardinality to
 * RegexValidatorAttributeBase, which does the matching.
 */
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.Validation.Validators
{
    /// <summary>
    /// Validates that the instance couldn't be identified to an email
    /// </summary>
    public class EmailValidatorAttribute : RegexValidatorAttributeBase
    {
        /// <summary>
        /// Accepts a local part that is either dot-separated runs with no brackets, separators,
        /// whitespace, quote or @, or any quoted text. After the @ comes either a bracketed
        /// four-part dotted number or dot-separated labels ending in two or more letters.
        /// </summary>
        private const string EMAIL_PATTERN = @"(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))" +
                                             @"@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))";
				
        public EmailValidatorAttribute(Cardinality cardinality) : base(EMAIL_PATTERN, cardinality)
        {   
        }
    }
}
