/*
 * Tells whether an element matches the predicate by checking that FirstOrDefault returns non-null;
 * a matching null element counts as none.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraviRo
{
    public static class EnumerableExtensions
    {
        public static bool Contains<T>(this IEnumerable<T> coll, Func<T, bool> predicate)
        {
            var item = coll.FirstOrDefault(predicate);
            return item != null;
        }
    }
}
