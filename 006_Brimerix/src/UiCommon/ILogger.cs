/*
 * Log severity levels ordered from trace up to off, plus a disposable logger contract that takes a
 * level, a tag and a line.
 */
using System;

namespace Brimerix.UiCommon
{
    public enum level_enum
    {
        trace = 0,
        debug = 1,
        info = 2,
        warn = 3,
        err = 4,
        critical = 5,
        off = 6,
    }

    public interface ILogger : IDisposable
    {
        void Log(level_enum level, string tag, string line);
        void LogPrivate(level_enum level, string tag, string line);
    }
}
