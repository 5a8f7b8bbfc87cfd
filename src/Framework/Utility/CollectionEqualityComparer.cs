/*
 * Lets sequences be compared by content, either in order or ignoring order, by delegating to
 * CollectionHelper with an optional element comparer.
 */
using System.Collections.Generic;
using System.Linq;

namespace DRAREREX.Framework.Utility
{
    public class CollectionEqualityComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        private readonly bool _withoutOrder;
        private readonly IEqualityComparer<T> _comparer;
          
        /// <summary>
        /// A null comparer is passed unchanged to CollectionHelper, and GetHashCode then passes the
        /// sequence itself to HashCodeUtility.
        /// </summary>
        public CollectionEqualityComparer(bool withoutOrder = false, IEqualityComparer<T> comparer = null)
        {
            _withoutOrder = withoutOrder;
            _comparer = comparer;
        }

        public bool Equals(IEnumerable<T> x, IEnumerable<T> y)
        {
            return _withoutOrder ? CollectionHelper.CollectionEqualsWithoutOrder(x, y, _comparer) : CollectionHelper.CollectionEquals(x, y, _comparer);
        }

        public int GetHashCode(IEnumerable<T> obj)
        {
            // Elements hash through the element comparer, so sequences it calls equal hash alike.
            return HashCodeUtility.GetHashForObjects(new object[] { _comparer == null || obj == null ? obj : obj.Select(item => item == null ? 0 : _comparer.GetHashCode(item)) });
        }
    }
}
