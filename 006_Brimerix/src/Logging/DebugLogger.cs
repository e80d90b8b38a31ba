/*
 * Logger sink that writes each line to the debug output as level, tag and text, for example "debug
 * Tasks.AsyncLock:: Run() x".
 */
using Brimerix.UiCommon;

namespace Brimerix.Logging
{
    public class DebugLogger : ILogger
    {
        public void Log(level_enum level, string tag, string line)
        {
            System.Diagnostics.Debug.WriteLine( level.ToString() + " " +  tag + ":: " + line);
        }

        /// <summary>
        /// Same format, with "[PP]" after the tag to mark private lines.
        /// </summary>
        public void LogPrivate(level_enum level, string tag, string line)
        {
            System.Diagnostics.Debug.WriteLine(level.ToString() + " " + tag + "[PP]:: " + line);
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
