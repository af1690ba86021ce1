/*
 * Returns the minimum selected value of a sequence, or the given default when it is empty, where
 * plain Min would throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    static class Extensions
    {
        public static int MinOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector, int Default)
        {
            return source.Count() == 0 ? Default : source.Min(selector);
        }
    }
}
