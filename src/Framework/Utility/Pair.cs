/*
 * Immutable pair whose instances are equal when First and Second each match by the static
 * object.Equals, so nulls in matching slots compare equal. The hash comes from HashCodeUtility,
 * which counts a null as 0.
 */
using System;

namespace DRAREREX.Framework.Utility
{
    [Serializable]
    public class Pair<T1, T2>
    {
        public Pair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; }

        public T2 Second { get; }

        public override bool Equals(object obj)
        {
            var other = obj as Pair<T1, T2>;
            return other != null && Equals(First, other.First) && Equals(Second, other.Second);
        }

        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(First, Second);
        }
    }
}
