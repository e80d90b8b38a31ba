/*
 * Points the shared Logger at a RecordingLogger for each test. Dispose restores a DebugLogger and
 * re-enables logging, so later tests see the usual state. One test checks that Log and LogPrivate
 * pass on the level, a tag made of the caller's folder and file name, and the calling method's
 * name before the text. The other checks that disabled logging drops every call.
 */
using System;
using Brimerix.UiCommon;
using Xunit;

namespace Brimerix.Tests
{
    public class LoggerTests : IDisposable
    {
        private readonly RecordingLogger _log = new RecordingLogger();

        public LoggerTests()
        {
            Logger.LoggerImpl = _log;
        }

        public void Dispose()
        {
            Logger.Enabled = true;
            Logger.LoggerImpl = new Logging.DebugLogger();
        }

        [Fact]
        public void LinesReachLoggerImplTaggedWithTheCallersFolderAndFile()
        {
            Logger.Log(level_enum.warn, "careful");
            // LogPrivate arrives at debug level in the recorder's LogPrivate, which adds the
            // private prefix.
            Logger.LogPrivate("secret");

            Assert.Equal((level_enum.warn, "Brimerix.LoggerTests", "LinesReachLoggerImplTaggedWithTheCallersFolderAndFile() careful"), _log.Lines[0]);
            Assert.Equal((level_enum.debug, "Brimerix.LoggerTests", "private LinesReachLoggerImplTaggedWithTheCallersFolderAndFile() secret"), _log.Lines[1]);
        }

        [Fact]
        public void NothingIsLoggedWhenDisabled()
        {
            Logger.Enabled = false;

            Logger.Log("dropped");
            Logger.LogFunction();
            Logger.LogWithTag("tag", "dropped");

            Assert.Empty(_log.Lines);
        }
    }
}
