using Brimerix.Swig.common;

namespace Brimerix.UiCommon
{
    /// <summary>
    /// Hands each log line to the native logger, whose settings in Common decide what reaches its
    /// log file; level_enum and level_enum_spdlog share their values.
    /// </summary>
    public class SwigLogger : ILogger
    {
        public void Log(level_enum level, string tag, string line)
        {
            Common.log((level_enum_spdlog)level, tag, line);
        }

        public void LogPrivate(level_enum level, string tag, string line)
        {
            Common.logPrivate((level_enum_spdlog)level, tag, line);
        }

        public void Dispose()
        {
        }
    }
}
