/*
 * Adds a FirstOrDefault overload that returns a caller-chosen fallback instead of the type's
 * default when nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELLENO.Dashboard.Structs.Data
{
    public static class IEnumerableExtensionMethods
    {
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> enumerable,
            Func<TSource, bool> predicate, TSource defaultValue)
        {
            // The loop returns on the first match, so enumeration stops early; an empty or
            // unmatched sequence falls through to defaultValue.
            foreach (TSource element in enumerable.Where(predicate))
                return element;

            return defaultValue;
        }
    }
}
