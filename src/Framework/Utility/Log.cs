/*
 * Static wrappers over System.Diagnostics.Trace: Error writes the message, a space, then the
 * exception's text, and Warn passes its message to TraceWarning as it is.
 */
using System;
using System.Diagnostics;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// Writes to the trace listeners.
    /// </summary>
    public static class Log
    {
        public static void Error(Exception exception, string message)
        {
            Trace.TraceError("{0} {1}", message, exception);
        }

        public static void Warn(string message)
        {
            Trace.TraceWarning(message);
        }
    }
}
