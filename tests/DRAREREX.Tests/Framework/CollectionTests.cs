/*
 * Checks the collection helpers in Framework.Utility: a binary-search lower bound, dictionary
 * lookups with fallbacks, indexed and null-tolerant ForEach, single-item Concat, GetMinElement,
 * chained OrderBy, and CollectionEqualityComparer in ordered, unordered and custom-element modes.
 * Each case uses small literal inputs whose expected results follow directly from the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Framework.Utility;
using Xunit;

namespace DRAREREX.Tests.Framework
{
    public class CollectionTests
    {
        [Fact]
        public void LowerBound_FindsTheFirstIndexNotBefore()
        {
            var sorted = new List<int> { 1, 3, 3, 5 };
            // The comparer returns the sign of element versus value. LowerBound gives the first
            // index whose element does not compare below the value.
            Func<int, int, int> compare = (element, value) => element.CompareTo(value);

            // For {1,3,3,5}: 3 gives 1, the first of the duplicates; 4 gives 3, at the 5; 6 gives
            // 4, which equals Count and means past the end; an empty list gives 0.
            Assert.Equal(1, sorted.LowerBound(3, compare));
            Assert.Equal(3, sorted.LowerBound(4, compare));
            Assert.Equal(4, sorted.LowerBound(6, compare));
            Assert.Equal(0, new List<int>().LowerBound(6, compare));
            // This overload compares the selected key with 5, which first holds at index 3.
            Assert.Equal(3, sorted.LowerBound(x => x, 5));
        }

        [Fact]
        public void DictionaryHelpers_AddMissingKeys_AndFallBack()
        {
            IDictionary<string, List<int>> dict = new Dictionary<string, List<int>>();
            // The second lookup must give the very instance the first one returned.
            var added = dict.GetValueOrDefault("a");
            Assert.Same(added, dict.GetValueOrDefault("a"));

            var numbers = new Dictionary<string, int> { { "a", 1 } };
            // For a missing key the result is false and the out value is the supplied fallback, 9.
            Assert.False(numbers.TryGetValue("b", 9, out var value));
            Assert.Equal(9, value);
            Assert.Equal("a='1'", numbers.ToKeyValueString());
        }

        [Fact]
        public void ForEachAddRangeAndMin_VisitInOrder()
        {
            var seen = new List<string>();
            // The index overload passes each item's zero-based position.
            new[] { "a", "b" }.ForEach((item, index) => seen.Add(item + index));
            // The argument is the single string "d", not a sequence, so this Concat overload
            // appends one element.
            seen.AddRange(new[] { "c" }.Concat("d"));
            ((IEnumerable<string>)null).ForEach(item => seen.Add(item));

            // The null-source ForEach must add nothing and must not throw, or the list would not
            // end at four items.
            Assert.Equal(new[] { "a0", "b1", "c", "d" }, seen);
            // "bb" and "dd" tie on length 2, and the earlier one, "bb", is the expected result.
            Assert.Equal("bb", new[] { "ccc", "bb", "dd" }.GetMinElement(s => s.Length));
        }

        [Fact]
        public void OrderBy_OnOrderedInput_BreaksTiesWithTheNextKey()
        {
            var words = new[] { "bb", "a", "ab", "c" };
            // The first sort is ascending by length when the flag is false. The second OrderBy
            // acts as a tie-break and does not re-sort: within length 1, "c" comes before "a", and
            // within length 2, "bb" comes before "ab". That means true sorts the strings in
            // descending order.
            var sorted = words.OrderBy(w => w.Length, false).OrderBy(w => w, true);
            Assert.Equal(new[] { "c", "a", "bb", "ab" }, sorted);
        }

        [Fact]
        public void Comparer_WithAndWithoutOrder_UsesTheElementComparer()
        {
            // With no arguments the comparer is order-sensitive. Passing true ignores order but
            // still counts repeats, so {a,b,b} and {a,a,b} differ. Two nulls are equal, and a null
            // against a sequence is not.
            var ordered = new CollectionEqualityComparer<string>();
            var unordered = new CollectionEqualityComparer<string>(true);
            var ignoreCase = new CollectionEqualityComparer<string>(false, StringComparer.OrdinalIgnoreCase);
            var ignoreCaseUnordered = new CollectionEqualityComparer<string>(true, StringComparer.OrdinalIgnoreCase);

            Assert.True(ordered.Equals(new[] { "a", "b" }, new[] { "a", "b" }));
            Assert.False(ordered.Equals(new[] { "a", "b" }, new[] { "b", "a" }));
            Assert.True(unordered.Equals(new[] { "a", "b", "a" }, new[] { "a", "a", "b" }));
            Assert.False(unordered.Equals(new[] { "a", "b", "b" }, new[] { "a", "a", "b" }));
            Assert.True(ignoreCase.Equals(new[] { "a", "B" }, new[] { "A", "b" }));
            Assert.True(ignoreCaseUnordered.Equals(new[] { "a", "B" }, new[] { "b", "A" }));
            Assert.True(ordered.Equals(null, null));
            Assert.False(unordered.Equals(new[] { "a" }, null));
        }

        [Fact]
        public void EqualSequences_HashAlike()
        {
            var comparer = new CollectionEqualityComparer<string>(true);
            // The unordered hash ignores element order, and here it tells the two different pairs
            // apart.
            Assert.Equal(comparer.GetHashCode(new[] { "a", "b" }), comparer.GetHashCode(new List<string> { "b", "a" }));
            Assert.NotEqual(comparer.GetHashCode(new[] { "a", "b" }), comparer.GetHashCode(new[] { "a", "c" }));

            // HashSet calls GetHashCode before Equals, so the hash must also use the
            // case-insensitive element comparer, or Contains would miss { "A", "b" }.
            var ignoreCase = new HashSet<IEnumerable<string>>(new CollectionEqualityComparer<string>(false, StringComparer.OrdinalIgnoreCase)) { new[] { "a", "B" } };
            Assert.Contains(new[] { "A", "b" }, ignoreCase);
        }
    }
}
