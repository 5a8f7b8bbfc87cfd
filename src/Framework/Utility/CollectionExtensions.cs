/*
 * Small LINQ-style helpers for sequences, lists and dictionaries: null-tolerant iteration, a
 * binary search for the first position not below a key, dictionary lookups with fallbacks, and
 * ordering that chains onto an existing sort. None of them keeps state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DRAREREX.Framework.Utility
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            // Any() starts enumerating, so a sequence that can be walked only once loses its first
            // element here.
            return (enumerable == null) || !enumerable.Any();
        }

        public static void AddRange<T>(this IList<T> dest, IEnumerable<T> collection)
        {
            // Unlike ForEach, this throws on a null collection.
            foreach (var item in collection)
            {
                dest.Add(item);
            }
        }

        #region ForEach
        /// <summary>
        /// Выполняет для каждого элемента коллекции действие.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    action(item);
                }
            }
        }

        /// <summary>
        /// Выполняет для каждого элемента коллекции действие с передачей соответствующего счётчика.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T, Int32> action)
        {
            if (collection != null)
            {
                Int32 i = 0;
                foreach (T item in collection)
                {
                    action(item, i);
                    i++;
                }
            }
        }

        /// <summary>
        /// Выполняет для каждого элемента коллекции неспецифичное действие.
        /// </summary>
        public static void ForEach(this IEnumerable collection, Action<object> action)
        {
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    action(item);
                }
            }
        }
        #endregion
      
        public static Dictionary<T1, T2> ToDictionary<T1, T2>(this IEnumerable<Tuple<T1, T2>> collection)
        {
            return collection.ToDictionary(t => t.Item1, t => t.Item2);
        }

        public static int LowerBound<T1, T2>(this IList<T1> sorted, T2 value, Func<T1, T2, int> compare)
        {
            return LowerBound(sorted, element => compare(element, value));
        }

        public static int LowerBound<T1>(this IList<T1> sorted, Func<T1, int> compare)
        {
            // Returns the first index whose element compares >= 0, or Count if there is none;
            // compare must be negative on a prefix and non-negative after it. For [1,3,3,5]
            // seeking 3: middle 2 gives 0, so finish is 2; middle 1 gives 0, so finish is 1;
            // middle 0 is negative, so start is 1; the result is 1.
            int start = 0;
            int finish = sorted.Count;

            while (finish > start)
            {
                int middle = (start + finish) / 2;
                if (compare(sorted[middle]) >= 0)
                {
                    finish = middle;
                }
                else
                {
                    start = middle + 1;
                }
            }
            return finish;
        }

        public static int LowerBound<T1, T2>(this IList<T1> sorted, Func<T1, T2> select, T2 value)
            where T2 : IEquatable<T2>, IComparable
        {
            var comparer = Comparer<T2>.Default;
            // The comparison is select(element) against value, so the list must be sorted by the
            // selected key.
            return LowerBound(sorted, element => comparer.Compare(select(element), value));
        }
        /// <summary>
        /// Приводит словарь к строке. 
        /// </summary>       
        public static string ToKeyValueString<TKey, TValue>(this IDictionary<TKey, TValue> dict)
        {            
            // Pairs appear in the dictionary's enumeration order, and a null value makes ToString
            // throw.
            return string.Join("; ", from x in dict
                                     select string.Format("{0}='{1}'", x.Key.ToString(), x.Value.ToString()));
        }

        /// <summary>
        /// Получить значение по ключу, при отсутсвие ключа возвращает defaultValue
        /// </summary>       
        public static bool TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue defaultValue, out TValue value)
        {
            // The bool still reports the real lookup, so a stored value equal to defaultValue can
            // be told apart from a fallback.
            var result = dict.TryGetValue(key, out value);
            if (!result)
            {
                value = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Получить значение по ключу, при отсутсвие ключа возвращает default значение TValue
        /// </summary>        
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key) where TValue : new()
        {
            TValue value;
            if (dict.TryGetValue(key, out value))
            {
                return value;
            }

            // Despite the name, a missing key is inserted with a new TValue, so the dictionary
            // grows and later calls return that same instance.
            var result = new TValue();
            dict.Add(key, result);
            return result;
        }

        #region OrderBy
        public static T GetMinElement<T>(this IEnumerable<T> collection, Func<T, double> selector)
        {
            // Ties keep the first minimum. An empty collection, or one whose selector values are
            // all double.MaxValue or NaN, returns default(T).
            T result = default(T);
            var min = double.MaxValue;
            foreach (T element in collection)
            {
                var current = selector(element);
                if (current < min)
                {
                    min = current;
                    result = element;
                }
            }
            return result;
        }

        public static IOrderedEnumerable<TSource> OrderBy<TSource, TKey>(this IEnumerable<TSource> collection, Func<TSource, TKey> keySelector, bool descending)
        {
            // An already ordered input gets a secondary key through ThenBy instead of being
            // re-sorted, so successive calls build a multi-key sort.
            var orderedCollection = collection as IOrderedEnumerable<TSource>;
            if (orderedCollection != null)
            {
                return descending ? orderedCollection.ThenByDescending(keySelector) : orderedCollection.ThenBy(keySelector);
            }

            return descending ? collection.OrderByDescending(keySelector) : collection.OrderBy(keySelector);
        }
        #endregion

        public static IEnumerable<T> Concat<T>(this IEnumerable<T> collection, T value)
        {
            // Appends one item lazily after the collection.
            return collection.Concat(new[] { value });
        }
    }



}
