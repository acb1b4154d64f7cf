/*
 * Maps each Cardinality value to a regex quantifier and appends it to a grouped pattern, building
 * the lookup table once, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HeliosLibrary.Models.Validation
{
    internal static class CardinalityTranslator
    {
        private static IDictionary<Cardinality, string> _Translations;

        private static IDictionary<Cardinality, string> Translations
        {
            get
            {
                if (_Translations == null)
                {
                    int size = Enum.GetNames(typeof (Cardinality)).Count();
                    _Translations = new Dictionary<Cardinality, string>(size);

                    _Translations[Cardinality.AllowNull] = "{0,1}";
                    _Translations[Cardinality.Mandatory] = "{1,1}";
                }
                return _Translations;
            }
        }

        public static string GetRegexWithCardinality(string pattern, Cardinality cardinality)
        {
            // Example: pattern "a" with Mandatory gives "(a){1,1}". A Cardinality value without an
            // entry in the table throws KeyNotFoundException.
            return "(" + pattern + ")" + Translations[cardinality];
        }
    }
}
