// Stand-in for the Enterprise Library validation block: the failures of one validation run.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> _Results = new List<ValidationResult>();

        /// <summary>
        /// True when no validator failed.
        /// </summary>
        public bool IsValid
        {
            get { return _Results.Count == 0; }
        }

        internal void AddResult(ValidationResult validationResult)
        {
            _Results.Add(validationResult);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return _Results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
