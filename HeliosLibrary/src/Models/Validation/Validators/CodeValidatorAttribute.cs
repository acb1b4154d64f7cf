using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
 
namespace HeliosLibrary.Models.Validation.Validators
{
    /// <summary>
    /// Code field validator whos value consists of up to 300 digits
    /// </summary>
 
    public class CodeValidatorAttribute : RegexValidatorAttributeBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cardinality">Cardinality of the field</param>
        public CodeValidatorAttribute(Cardinality cardinality)
            : base(@"([\d]{0,300})", cardinality)
        {
        }       
    }
}
