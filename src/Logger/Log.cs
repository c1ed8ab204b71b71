using System;
using System.Diagnostics;

namespace Encore.Logger
{
    /// <summary>
    /// Writes diagnostic messages to the trace listeners, each with the type that wrote it.
    /// </summary>
    public static class Log
    {
        public static void LogDebug(string message, Type source)
        {
            Trace.WriteLine(source + ": " + message);
        }

        public static void LogDebug(string message, System.Exception exception, Type source)
        {
            Trace.WriteLine(source + ": " + message + " " + exception);
        }
    }
}
