/*
 * Holds a range of comparable values that validates every change and reports it through
 * ValueChanged. The constructor stores the bounds before calling check, because check compares
 * against them. Each setter ignores a value that compares equal, so no event fires; otherwise it
 * checks the new pair, stores it and raises the event. The event's backing field is not
 * serialized, so a copy or a loaded range starts with no handlers.
 */
using System;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// A range from Begin to End that lies within the allowed bounds. Any value that would put
    /// Begin past End, or either outside the bounds, throws.
    /// </summary>
    [Serializable]
    public class ValueRange<T> where T : IComparable<T>
    {
        private T _begin;
        private T _end;

        public ValueRange(T begin, T end, T minAllowedValue, T maxAllowedValue)
        {
            MinAllowedValue = minAllowedValue;
            MaxAllowedValue = maxAllowedValue;
            check(begin, end);
            _begin = begin;
            _end = end;
        }

        [field: NonSerialized]
        public event EventHandler ValueChanged;

        public T MinAllowedValue { get; }

        public T MaxAllowedValue { get; }

        public T Begin
        {
            get { return _begin; }
            set
            {
                // Example: with bounds 0..10 and End 5, setting Begin to 7 fails the begin <= end
                // test and throws, leaving Begin at its old value.
                if (_begin.CompareTo(value) != 0)
                {
                    check(value, _end);
                    _begin = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public T End
        {
            get { return _end; }
            set
            {
                if (_end.CompareTo(value) != 0)
                {
                    check(_begin, value);
                    _end = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public static bool operator ==(ValueRange<T> first, ValueRange<T> second)
        {
            return Equals(first, second);
        }

        public static bool operator !=(ValueRange<T> first, ValueRange<T> second)
        {
            return !Equals(first, second);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ValueRange<T>;
            // The cast to object makes this a plain reference test, bypassing the overloaded !=
            // operator.
            return (object)other != null
                && _begin.CompareTo(other._begin) == 0
                && _end.CompareTo(other._end) == 0
                && MinAllowedValue.CompareTo(other.MinAllowedValue) == 0
                && MaxAllowedValue.CompareTo(other.MaxAllowedValue) == 0;
        }

        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(_begin, _end, MinAllowedValue, MaxAllowedValue);
        }

        private void check(T begin, T end)
        {
            // Only begin is compared with the minimum and only end with the maximum; with begin <=
            // end that keeps both inside the bounds. Example: bounds 0..10 and range 3..12 throw
            // because 12 exceeds 10.
            if (begin.CompareTo(end) > 0 || begin.CompareTo(MinAllowedValue) < 0 || end.CompareTo(MaxAllowedValue) > 0)
            {
                throw new ArgumentOutOfRangeException(nameof(begin), string.Format(
                    "The range {0}..{1} does not lie within {2}..{3}.", begin, end, MinAllowedValue, MaxAllowedValue));
            }
        }
    }
}
