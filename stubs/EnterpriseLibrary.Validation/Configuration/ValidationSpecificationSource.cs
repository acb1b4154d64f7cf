// Stand-in for the Enterprise Library validation block: where validation rules are read from.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Configuration
{
    public enum ValidationSpecificationSource
    {
        /// <summary>
        /// Attributes and configuration; the program has no validation configuration, so attributes.
        /// </summary>
        All
    }
}
