using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimerix.Logging
{
    public static class IEnumerableExtensions
    {
        public static string ToStringEnumerable<T>(this IEnumerable<T> enumerable)
        {
            return enumerable.ToStringEnumerable(x => x.ToString());
        }

        /// <summary>
        /// Each item is quoted once, so items a, b, c give "'a', 'b', 'c'" and an empty sequence
        /// gives "".
        /// </summary>
        public static string ToStringEnumerable<T>(this IEnumerable<T> enumerable, Func<T, string> val)
        {
            return string.Join(", ", enumerable.Select(x => $"'{val(x)}'"));
        }
    }
}
