// Stand-in for Unity's engine: Debug writes every message to standard error (warnings, errors
// and exceptions prefixed).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static void Write(string prefix, object message)
        {
            // Nothing is done but the write to standard error; unlike Unity, no
            // Application.logMessageReceived handler is called.
            Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
