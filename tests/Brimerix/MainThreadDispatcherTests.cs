/*
 * Checks how MainThreadDispatcher.InvokeAsync reports a thrown exception. By default it raises the
 * static ExceptionOccurredEvent, and with handleError false it only logs a warning. The handler is
 * added in the constructor and removed in Dispose because the event is static and would otherwise
 * keep collecting during later tests.
 */
using System;
using System.Collections.Generic;
using Brimerix.Threading;
using Brimerix.UiCommon;
using Xunit;

namespace Brimerix.Tests
{
    public class MainThreadDispatcherTests : IDisposable
    {
        private readonly RecordingLogger _log = new RecordingLogger();
        private readonly List<Exception> _reported = new List<Exception>();

        public MainThreadDispatcherTests()
        {
            Logger.LoggerImpl = _log;
            MainThreadDispatcher.ExceptionOccurredEvent += OnException;
        }

        public void Dispose()
        {
            MainThreadDispatcher.ExceptionOccurredEvent -= OnException;
            Logger.LoggerImpl = new Logging.DebugLogger();
        }

        private void OnException(object sender, UnhandledExceptionEventArgs e)
        {
            _reported.Add((Exception)e.ExceptionObject);
        }

        [Fact]
        public void FailingActionReachesTheEventOrIsOnlyLogged()
        {
            var failure = new InvalidOperationException("boom");

            MainThreadDispatcher.InvokeAsync(() => throw failure);
            // The assertions follow with no wait, so both actions are expected to have run and
            // failed by the time InvokeAsync returns.
            MainThreadDispatcher.InvokeAsync(() => throw new InvalidOperationException("quiet"), handleError: false);

            Assert.Equal(new[] { failure }, _reported);
            Assert.Contains(_log.Lines, l => l.Level == level_enum.warn && l.Line.EndsWith("Exception caught: quiet"));
        }
    }
}
