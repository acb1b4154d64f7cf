// Stand-in for the Enterprise Library validation block: how a range bound is applied.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public enum RangeBoundaryType
    {
        /// <summary>
        /// The bound is not checked.
        /// </summary>
        Ignore,
        /// <summary>
        /// The bound itself is in the range.
        /// </summary>
        Inclusive,
        /// <summary>
        /// The bound itself is out of the range.
        /// </summary>
        Exclusive
    }
}
