/*
 * Event data carrying validation results, starting as an empty array so readers get no null by
 * default.
 */
using System;
using System.Collections.Generic;

namespace BraviRo.Validation
{
    public class ValidationResultArgs : EventArgs
    {
        public ValidationResultArgs()
        {
            Results = new ValidationResult[0];
        }

        public virtual IEnumerable<ValidationResult> Results { get; set; }
    }
}
