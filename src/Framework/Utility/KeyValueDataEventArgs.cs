/*
 * EventArgs carrying a key and a value, both of caller-chosen types and fixed at construction.
 */
using System;

namespace DRAREREX.Framework.Utility
{
    public class KeyValueDataEventArgs<TKey, TValue> : EventArgs
    {
        public KeyValueDataEventArgs(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }

        public TValue Value { get; }
    }
}
