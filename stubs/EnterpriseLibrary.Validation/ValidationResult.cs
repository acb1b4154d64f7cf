// Stand-in for the Enterprise Library validation block: one validation failure.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public class ValidationResult
    {
        internal ValidationResult(string message, string key, string tag)
        {
            Message = message;
            Key = key;
            Tag = tag;
        }

        /// <summary>
        /// Name of the property that failed; null when a value was validated on its own.
        /// </summary>
        public string Key { get; private set; }
        public string Message { get; private set; }
        public string Tag { get; private set; }
    }
}
