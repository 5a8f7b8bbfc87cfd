using System.Collections;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// A null counts as 0. A sequence other than a string counts by its elements, whatever their
    /// order, so that sequences equal with or without order hash alike.
    /// </summary>
    public static class HashCodeUtility
    {
        public static int GetHashForObjects(params object[] objects)
        {
            int hash = 17;
            foreach (var item in objects)
            {
                hash = Hash(hash, item);
            }
            return hash;
        }

        public static int Hash(int hash, object value)
        {
            unchecked
            {
                return hash * 31 + getHash(value);
            }
        }

        private static int getHash(object value)
        {
            if (value == null)
            {
                return 0;
            }

            var sequence = value as IEnumerable;
            if (sequence == null || value is string)
            {
                return value.GetHashCode();
            }

            int hash = 0;
            foreach (var item in sequence)
            {
                unchecked
                {
                    hash += getHash(item);
                }
            }
            return hash;
        }
    }
}
