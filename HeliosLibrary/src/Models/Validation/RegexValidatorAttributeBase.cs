/*
 * Base for validation attributes that hold a regex and a Cardinality. When the validation
 * framework asks for a validator, it builds a RegexValidator whose pattern must match the entire
 * input and copies over the attribute's message template and tag.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.Validation
{
    public abstract class RegexValidatorAttributeBase : ValueValidatorAttribute
    {
        private readonly Cardinality _Cardinality;
        private readonly string _Regexp;

        public RegexValidatorAttributeBase(string regexp, Cardinality cardinality)
        {
            _Regexp = regexp;
            _Cardinality = cardinality;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            string pattern = _Regexp;
            pattern = CardinalityTranslator.GetRegexWithCardinality(pattern, _Cardinality);
            // The anchors go on last, around the quantified group, so "\d" with Mandatory becomes
            // "^(\d){1,1}$". Without them, a match inside longer text would pass.
            pattern = wrapRegexToMatchWholeInput(pattern);
            RegexValidator validator = new RegexValidator(pattern);
            validator.MessageTemplate = base.MessageTemplate;
            validator.Tag = base.Tag;
            return validator;
        }

        private static String wrapRegexToMatchWholeInput(String pattern)
        {
            return "^" + pattern + "$";
        }
    }
}
