// Stand-in for the Enterprise Library validation block: runs the validators of one property.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Validates one property of the target it is given; results are keyed by the property name.
    /// </summary>
    internal class PropertyValueValidator : Validator
    {
        private readonly string _PropertyName;
        private readonly Func<object, object> _ValueAccess;
        private readonly IList<Validator> _Validators;
        private readonly bool _IgnoreNulls;

        public PropertyValueValidator(string propertyName, Func<object, object> valueAccess, IList<Validator> validators, bool ignoreNulls)
        {
            _PropertyName = propertyName;
            _ValueAccess = valueAccess;
            _Validators = validators;
            _IgnoreNulls = ignoreNulls;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // A property without validators is not read.
            if (_Validators.Count == 0)
                return;

            object value = _ValueAccess(objectToValidate);
            if (value == null && _IgnoreNulls)
                return;

            foreach (Validator validator in _Validators)
                validator.DoValidate(value, objectToValidate, _PropertyName, validationResults);
        }
    }
}
