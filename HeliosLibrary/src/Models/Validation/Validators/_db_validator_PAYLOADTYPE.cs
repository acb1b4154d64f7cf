/*
 * Attribute for the Enterprise Library validation block: it keeps a range fixed where it is
 * applied and builds a fresh _db_validator_PAYLOADTYPEValidator from it, with its message template
 * and tag, whenever the block asks.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;

namespace HeliosLibrary.Models.Validation.Validators
{
    /// <summary>
    /// Puts a _db_validator_PAYLOADTYPEValidator on the property: the value must lie within the
    /// range, except 0, which passes.
    /// </summary>
    public class _db_validator_PAYLOADTYPE : ValueValidatorAttribute
    {
        private readonly int _LowerBound;
        private readonly RangeBoundaryType _LowerBoundType;
        private readonly int _UpperBound;
        private readonly RangeBoundaryType _UpperBoundType;

        /// <summary>
        /// Each boundary type says how its bound is treated; all four values pass unchanged to
        /// every validator built.
        /// </summary>
        public _db_validator_PAYLOADTYPE(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            _LowerBound = lowerBound;
            _LowerBoundType = lowerBoundType;
            _UpperBound = upperBound;
            _UpperBoundType = upperBoundType;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new _db_validator_PAYLOADTYPEValidator(_LowerBound, _LowerBoundType, _UpperBound, _UpperBoundType, MessageTemplate)
            {
                Tag = Tag
            };
        }
    }
}
