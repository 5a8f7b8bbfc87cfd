using System.Collections.Generic;
using System.Linq;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// Two null sequences are equal, one null is not; a null comparer means default equality.
    /// </summary>
    public static class CollectionHelper
    {
        public static bool CollectionEquals<T>(IEnumerable<T> x, IEnumerable<T> y, IEqualityComparer<T> comparer = null)
        {
            if (x == null || y == null)
            {
                return x == null && y == null;
            }
            return x.SequenceEqual(y, comparer);
        }

        /// <summary>
        /// Equal when both hold the same elements the same number of times, in any order.
        /// </summary>
        public static bool CollectionEqualsWithoutOrder<T>(IEnumerable<T> x, IEnumerable<T> y, IEqualityComparer<T> comparer)
        {
            if (x == null || y == null)
            {
                return x == null && y == null;
            }

            comparer = comparer ?? EqualityComparer<T>.Default;
            var rest = y.ToList();
            foreach (var item in x)
            {
                var index = rest.FindIndex(other => comparer.Equals(item, other));
                if (index < 0)
                {
                    return false;
                }
                rest.RemoveAt(index);
            }
            return rest.Count == 0;
        }
    }
}
