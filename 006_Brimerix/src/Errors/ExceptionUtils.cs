/*
 * Extension helpers for exceptions: one tests whether a flattened AggregateException holds an
 * inner exception of an exact type, and the other builds a stack-free text summary, one line for
 * the exception and one for each flattened inner exception.
 */
using System;
using System.Text;

namespace Brimerix.Errors
{
    public static class ExceptionUtils
    {
        public static bool HasInnerException(this AggregateException ex, Type type)
        {
            foreach (Exception innerException in ex.Flatten().InnerExceptions)
            {
                // This is an exact type match, so subclasses of the requested type do not count.
                if (innerException.GetType().Equals(type))
                {
                    return true;
                }
            }

            return false;
        }

        public static string ToStringNoStack(this Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(FormatException(ex));

            // Only aggregate exceptions expand their inner exceptions; the InnerException of any
            // other exception is not listed.
            if (ex is AggregateException aggEx)
            {
                foreach (Exception innerException in aggEx.Flatten().InnerExceptions)
                {
                    sb.AppendLine(FormatException(innerException));
                }
            }

            return sb.ToString();
        }

        private static string FormatException(Exception ex)
        {
            return $"{ex.GetType()} - {ex.Message} HResult={ex.HResult}";
        }
    }
}
