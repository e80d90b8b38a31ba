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
        /// Throws InvalidOperationException for an empty sequence. Quoting is applied around the
        /// accumulated string each time, so items a, b, c give "''a', 'b'', 'c'".
        /// </summary>
        public static string ToStringEnumerable<T>(this IEnumerable<T> enumerable, Func<T, string> val)
        {
            return enumerable.Select(x => val(x)).Aggregate((cur, next) => $"'{cur}', '{next}'");
        }
    }
}
