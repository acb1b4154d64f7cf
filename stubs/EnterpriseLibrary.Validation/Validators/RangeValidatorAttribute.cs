// Stand-in for the Enterprise Library validation block: puts a range validator on a property.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// The long overload takes uint bounds (uint.MaxValue, (uint)0), which have no int form.
    /// </summary>
    public class RangeValidatorAttribute : ValueValidatorAttribute
    {
        private readonly IComparable _LowerBound;
        private readonly RangeBoundaryType _LowerBoundType;
        private readonly IComparable _UpperBound;
        private readonly RangeBoundaryType _UpperBoundType;

        public RangeValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            _LowerBound = lowerBound;
            _LowerBoundType = lowerBoundType;
            _UpperBound = upperBound;
            _UpperBoundType = upperBoundType;
        }

        public RangeValidatorAttribute(long lowerBound, RangeBoundaryType lowerBoundType, long upperBound, RangeBoundaryType upperBoundType)
        {
            _LowerBound = lowerBound;
            _LowerBoundType = lowerBoundType;
            _UpperBound = upperBound;
            _UpperBoundType = upperBoundType;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new RangeValidator(_LowerBound, _LowerBoundType, _UpperBound, _UpperBoundType, MessageTemplate, false)
            {
                Tag = Tag
            };
        }
    }
}
