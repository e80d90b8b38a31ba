/*
 * Static logging front end. Each method returns at once when Enabled is false; otherwise it passes
 * the call to the replaceable LoggerImpl. Tags come either from the caller's file path through
 * FileToTag or from an explicit tag argument, and the text is prefixed with the calling member's
 * name. For example, Log("x") called from Run in ...\Net\Client.cs writes tag "Net.Client" with
 * text "Run() x".
 */
using System.Runtime.CompilerServices;
using Brimerix.Logging;

namespace Brimerix.UiCommon
{
    public class Logger
    {
        /// <summary>
        /// Any ILogger can be swapped in. The default writes to the debug output.
        /// </summary>
        public static ILogger LoggerImpl { get; set; } = new DebugLogger();

        /// <summary>
        /// Public static field, checked first by every method.
        /// </summary>
        public static bool Enabled = true;


        /// <summary>
        /// Logs only the calling member's name, such as "Run()", at debug level.
        /// </summary>
        public static void LogFunction([CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level_enum.debug, LoggingUtils.FileToTag(file), mtd + "()");
        }
        /// <summary>
        /// Same as LogFunction, but with a tag chosen by the caller instead of one built from the
        /// file path.
        /// </summary>
        public static void LogFunctionWithTag(string tag, [CallerMemberName] string mtd = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level_enum.debug, tag, mtd + "()");
        }

        /// <summary>
        /// The mtd and file arguments are filled in by the compiler, so callers pass only level and
        /// text.
        /// </summary>
        public static void Log(level_enum level, string text, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level, LoggingUtils.FileToTag(file), mtd + "() " + text);
        }
        public static void Log(string text, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level_enum.debug, LoggingUtils.FileToTag(file), mtd + "() " + text);
        }

        /// <summary>
        /// Marks a milestone (KPI) line; logged at info level so it stands out from debug lines.
        /// </summary>
        public static void LogKpi(string text, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level_enum.info, LoggingUtils.FileToTag(file), mtd + "() KPI " + text);
        }

        public static void LogWithTag(level_enum level, string tag, string text, [CallerMemberName] string mtd = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level, tag, mtd + "() " + text);
        }       
        
        public static void LogWithTag(string tag, string text, [CallerMemberName] string mtd = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.Log(level_enum.debug, tag, mtd + "() " + text);
        }
        
        /// <summary>
        /// Goes to LoggerImpl.LogPrivate, which the debug logger marks with "[PP]" after the tag.
        /// </summary>
        public static void LogPrivate(level_enum level, string text, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.LogPrivate(level, LoggingUtils.FileToTag(file), mtd + "() " + text);
        }
        
        public static void LogPrivate(string text, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.LogPrivate(level_enum.debug, LoggingUtils.FileToTag(file), mtd + "() " + text);
        }

        /// <summary>
        /// Private variant that takes an explicit tag instead of deriving it from the caller's
        /// file.
        /// </summary>
        public static void LogPrivateWithTag(level_enum level, string tag, string text, [CallerMemberName] string mtd = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.LogPrivate(level, tag, mtd + "() " + text);
        }

        public static void LogPrivateWithTag(string tag, string text, [CallerMemberName] string mtd = "")
        {
            if (Enabled == false)
            {
                return;
            }

            LoggerImpl.LogPrivate(level_enum.debug, tag, mtd + "() " + text);
        }
    }
}
