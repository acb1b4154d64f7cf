// Stand-in for the Enterprise Library validation block: checks that a value lies within bounds.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// The value is compared with each bound after conversion to that bound's type, so an int or
    /// a numeric string is checked against long bounds; a value that cannot be converted, or null,
    /// fails. Negated turns the check around: the value must then lie outside the range.
    /// </summary>
    public class RangeValidator : Validator
    {
        private readonly IComparable _LowerBound;
        private readonly RangeBoundaryType _LowerBoundType;
        private readonly IComparable _UpperBound;
        private readonly RangeBoundaryType _UpperBoundType;
        private readonly bool _Negated;

        public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
        {
            _LowerBound = lowerBound;
            _LowerBoundType = lowerBoundType;
            _UpperBound = upperBound;
            _UpperBoundType = upperBoundType;
            _Negated = negated;
            MessageTemplate = messageTemplate;
        }

        /// <summary>
        /// Hands the value on to the IComparable overload; a value that is not IComparable fails.
        /// </summary>
        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate != null && !(objectToValidate is IComparable))
            {
                LogValidationResult(validationResults, getDefaultMessage(), key);
                return;
            }
            DoValidate((IComparable)objectToValidate, currentTarget, key, validationResults);
        }

        protected virtual void DoValidate(IComparable objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            bool inRange = objectToValidate != null
                && isAboveLowerBound(objectToValidate)
                && isBelowUpperBound(objectToValidate);

            if (inRange == _Negated)
                LogValidationResult(validationResults, getDefaultMessage(), key);
        }

        private bool isAboveLowerBound(IComparable value)
        {
            if (_LowerBoundType == RangeBoundaryType.Ignore)
                return true;

            IComparable converted;
            if (!tryConvert(value, _LowerBound, out converted))
                return false;

            int comparison = converted.CompareTo(_LowerBound);
            return _LowerBoundType == RangeBoundaryType.Inclusive ? comparison >= 0 : comparison > 0;
        }

        private bool isBelowUpperBound(IComparable value)
        {
            if (_UpperBoundType == RangeBoundaryType.Ignore)
                return true;

            IComparable converted;
            if (!tryConvert(value, _UpperBound, out converted))
                return false;

            int comparison = converted.CompareTo(_UpperBound);
            return _UpperBoundType == RangeBoundaryType.Inclusive ? comparison <= 0 : comparison < 0;
        }

        private static bool tryConvert(IComparable value, IComparable bound, out IComparable converted)
        {
            converted = null;
            try
            {
                converted = (IComparable)Convert.ChangeType(value, bound.GetType());
                return true;
            }
            catch (InvalidCastException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return false;
        }

        private string getDefaultMessage()
        {
            string range = describeBound(_LowerBoundType, "at least", "greater than", _LowerBound);
            string upper = describeBound(_UpperBoundType, "at most", "less than", _UpperBound);
            if (range.Length != 0 && upper.Length != 0)
                range += " and ";
            range += upper;

            return _Negated
                ? "The value must lie outside the range: " + range + "."
                : "The value must be " + range + ".";
        }

        private static string describeBound(RangeBoundaryType boundType, string inclusiveText, string exclusiveText, IComparable bound)
        {
            switch (boundType)
            {
                case RangeBoundaryType.Inclusive:
                    return inclusiveText + " " + bound;
                case RangeBoundaryType.Exclusive:
                    return exclusiveText + " " + bound;
                default:
                    return "";
            }
        }
    }
}
