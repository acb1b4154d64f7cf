/*
 * A range validator that accepts a boxed int zero without checking the range and checks every
 * other value against the configured bounds.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;

namespace HeliosLibrary.Models.Validation.Validators
{
    public class _db_validator_PAYLOADTYPEValidator : RangeValidator
    {
        /// <summary>
        /// Upper bound only: the lower bound is ignored and the upper one is inclusive. Every
        /// constructor ends in the six-argument base call, with no message template and negated
        /// false unless given.
        /// </summary>
        public _db_validator_PAYLOADTYPEValidator(IComparable upperBound)
            : this(null, RangeBoundaryType.Ignore, upperBound, RangeBoundaryType.Inclusive)
        { }

        public _db_validator_PAYLOADTYPEValidator(IComparable lowerBound, IComparable upperBound)
            : this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive)
        { }

        public _db_validator_PAYLOADTYPEValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType)
            : this(lowerBound, lowerBoundType, upperBound, upperBoundType, null)
        { }

        public _db_validator_PAYLOADTYPEValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType, bool negated)
            : this(lowerBound, lowerBoundType, upperBound, upperBoundType, null, negated)
        { }

        public _db_validator_PAYLOADTYPEValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate)
            : this(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, false)
        { }

        public _db_validator_PAYLOADTYPEValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, negated)
        {
        }
        /// <summary>
        /// The zero shortcut matches only a boxed int, so 0 held as a long, short or uint still
        /// goes through the range check. Example: with bounds 1 to 10, int 0 passes and long 0
        /// fails.
        /// </summary>
        protected override void DoValidate(IComparable objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate is int && (int)objectToValidate == 0)
                return;
            base.DoValidate(objectToValidate, currentTarget, key, validationResults);
        }
        /// <summary>
        /// Forwards to the base implementation and adds no behaviour of its own.
        /// </summary>
        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            base.DoValidate(objectToValidate, currentTarget, key, validationResults);
        }
    }
}
