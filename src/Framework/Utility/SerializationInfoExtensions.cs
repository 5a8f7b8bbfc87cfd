/*
 * Typed helpers over SerializationInfo that cast read values to T, or record added values as type
 * T, so a null can still be added with its declared type. Contains walks every entry and compares
 * names exactly, so its cost grows with the entry count. TryGetValue relies on it to return
 * default(T) instead of throwing when the entry is missing.
 */
using System.Runtime.Serialization;

namespace DRAREREX.Framework.Utility
{
    public static class SerializationInfoExtensions
    {
        public static T GetValue<T>(this SerializationInfo info, string name)
        {
            return (T)info.GetValue(name, typeof(T));
        }

        public static void AddValue<T>(this SerializationInfo info, string name, T value)
        {
            info.AddValue(name, value, typeof(T));
        }

        /// <summary>
        /// default(T) where the entry is absent.
        /// </summary>
        public static T TryGetValue<T>(this SerializationInfo info, string name)
        {
            return info.Contains(name) ? info.GetValue<T>(name) : default(T);
        }

        internal static bool Contains(this SerializationInfo info, string name)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
