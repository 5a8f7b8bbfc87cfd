using System;

namespace DRAREREX.Framework.BaseUtils
{
    public static class Guard
    {
        /// <summary>
        /// Returns the value, or throws ArgumentNullException naming it when it is null.
        /// </summary>
        public static T ArgumentNotNull<T>(this T value, string name)
            where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
            return value;
        }

        public static void ThrowValueNotSupported(object value, string name)
        {
            throw new NotSupportedException(string.Format("Value '{0}' of {1} is not supported.", value, name));
        }
    }
}
