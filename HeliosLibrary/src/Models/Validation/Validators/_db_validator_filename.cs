/*
 * Validation attribute that accepts only absolute Windows file paths ending in an extension.
 */
using System.ComponentModel.DataAnnotations;
namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_filename : RegexValidatorAttributeBase
    {
        #region [ Constructors ]
        public _db_validator_filename() : this(Cardinality.AllowNull) { }

        /// <summary>
        /// Needs a drive letter or a \\server\share root, one or more backslash segments, then a
        /// dot extension: C:\sounds\ring.wav passes, while ring.wav and C:\sounds fail.
        /// </summary>
        public _db_validator_filename(Cardinality cardinality)
            : base(@"^([a-zA-Z]\:|\\\\[^\/\\:*?\""<>|]+\\[^\/\\:*?\""<>|]+)(\\[^\/\\:*?\""<>|]+)+(\.[^\/\\:*?\""<>|]+)$", cardinality)
        {
            MessageTemplate = "Invalid file name";
            ErrorMessage = "Invalid file name";
        }
        #endregion
    }
}
