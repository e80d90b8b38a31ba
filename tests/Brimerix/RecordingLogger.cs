/*
 * Keeps every logged line as a level, tag and text tuple, so tests can assert on exact output.
 */
using System.Collections.Generic;
using Brimerix.UiCommon;

namespace Brimerix.Tests
{
    /// <summary>
    /// Test double for Logger.LoggerImpl: keeps every line it is given.
    /// </summary>
    public class RecordingLogger : ILogger
    {
        /// <summary>
        /// Both Log methods add under a lock on this list, and readers such as WaitForLogLine lock
        /// it the same way, because lines can arrive from other threads.
        /// </summary>
        public readonly List<(level_enum Level, string Tag, string Line)> Lines = new List<(level_enum, string, string)>();

        public void Log(level_enum level, string tag, string line)
        {
            lock (Lines) Lines.Add((level, tag, line));
        }

        public void LogPrivate(level_enum level, string tag, string line)
        {
            lock (Lines) Lines.Add((level, tag, "private " + line));
        }

        public void Dispose()
        {
        }
    }
}
