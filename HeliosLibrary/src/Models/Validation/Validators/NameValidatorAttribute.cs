using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
 
namespace HeliosLibrary.Models.Validation.Validators
{
    /// <summary>
    /// Name fied validator whos value is mandatory between 3 and 40 characters.
    /// </summary>
    public class NameValidatorAttribute : ValueValidatorAttribute
    {
        #region Overided Methods
        /// <summary>
        /// Uses StringLengthValidator for validator component of the validator attribute.
        /// </summary>
        /// <param name="targetType">
        /// Property type.
        /// </param>
        /// <returns>
        /// Returns StringLengthValidator validator.
        /// </returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // The length limits are 3 to 40 inclusive. A 2-character name fails and a 40-character
            // name passes. This validator checks length only, and whether null is rejected depends
            // on StringLengthValidator.
            return new StringLengthValidator(3, 40)
            {
                MessageTemplate = this.MessageTemplate,
                Tag = this.Tag
            };
        }
        #endregion
    }
}
