using System;

namespace DRAREREX.Framework.BaseUtils
{
    public static class Guard
    {
        public static void ThrowValueNotSupported(object value, string name)
        {
            throw new NotSupportedException(string.Format("Value '{0}' of {1} is not supported.", value, name));
        }
    }
}
