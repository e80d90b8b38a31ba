using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brimerix.Swig.audio;
using Brimerix.Threading;
using Xunit;

namespace Brimerix.Tests.BrimerixSwig
{
    /// <summary>
    /// The audio devices' start, as the tray program's audio sender runs it: the result reaches its
    /// callback on the UI thread.
    /// </summary>
    public class AudioDevicesStateTests : IDisposable
    {
        private readonly IDispatcher _oldDispatcher = MainThreadDispatcher.Dispatcher;
        private readonly RecordingDispatcher _dispatcher = new RecordingDispatcher();

        public AudioDevicesStateTests()
        {
            MainThreadDispatcher.Dispatcher = _dispatcher;
        }

        public void Dispose()
        {
            MainThreadDispatcher.Dispatcher = _oldDispatcher;
        }

        [Fact]
        public async Task TheStartResultReachesTheCallbackAfterTheNativeSideFreedIt()
        {
            var results = new List<int>();
            var audio = new AudioDevicesState();

            audio.start(ec => results.Add(ec.value()));
            audio.Dispose();
            await _dispatcher.Queued[0]();

            Assert.Equal(new[] { 0 }, results);
        }
    }
}
