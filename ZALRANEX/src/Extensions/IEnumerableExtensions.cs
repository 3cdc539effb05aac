/*
 * Null-safe emptiness checks for any sequence; Any() reads at most the first element, so a lazy
 * sequence is started but not walked through.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZALRANEX.Extensions
{
    public static class IEnumerableExtensions
    {
        public static bool IsNullOrEmpty<TCollection>(this IEnumerable<TCollection>? source)
        {
            return source == null || !source.Any();
        }

        public static bool IsNotNullOrEmpty<TCollection>(this IEnumerable<TCollection>? source)
        {
            return !(source).IsNullOrEmpty();
        }
    }
}
