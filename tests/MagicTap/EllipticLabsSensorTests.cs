/*
 * Tests EllipticLabsSensor's state handling against the fake RPC service. Open reaches Ready only
 * after Initialize, Start and an accepted service version: 1000.4 passes and 10001.0 fails. Any
 * failed step or failed send leaves the sensor Failed, and Close returns it to Uninitialized from
 * every state. The shared Logger points at a RecordingLogger so WaitForLogLine can see when a
 * refused tap has been handled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Brimerix.UiCommon;
using MagicTap;
using Xunit;

namespace Brimerix.Tests.MagicTap
{
    public class EllipticLabsSensorTests : IDisposable
    {
        private readonly FakeEllipticLabsRpcInterop _service = new FakeEllipticLabsRpcInterop();
        private readonly EllipticLabsSensor _sensor;
        private readonly RecordingLogger _log = new RecordingLogger();

        public EllipticLabsSensorTests()
        {
            Logger.LoggerImpl = _log;
            _sensor = new EllipticLabsSensor(_service);
        }

        public void Dispose()
        {
            Logger.LoggerImpl = new Logging.DebugLogger();
        }

        [Fact]
        public async Task OpenReachesReadyOnlyWithAServiceVersion1000()
        {
            var ready = new TaskCompletionSource<bool>();
            _sensor.OnStateChanged += ok => ready.TrySetResult(ok);

            Assert.True(await _sensor.Open());
            Assert.Equal(EllipticLabsSensor.ServiceState.Ready, _sensor.State);
            Assert.True(await ready.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            Assert.Equal(new[] { "Initialize", "Start", "GetServiceVersion" }, _service.Calls);

            // Closes first, so the next Open starts from Uninitialized and the cleared list shows
            // only the failing attempt.
            await _sensor.Close();
            _service.Calls.Clear();
            _service.Version = "10001.0";

            Assert.False(await _sensor.Open());
            Assert.Equal(EllipticLabsSensor.ServiceState.Failed, _sensor.State);

            // The next Open closes the failed service before initializing it again.
            _service.Version = "1000.4";
            _service.Calls.Clear();
            Assert.True(await _sensor.Open());
            Assert.Equal(new[] { "Close", "Initialize", "Start", "GetServiceVersion" }, _service.Calls);
        }

        [Fact]
        public async Task OpenFailsWhenTheServiceRefusesToInitializeOrStart()
        {
            _service.InitializeResult = 5;
            Assert.False(await _sensor.Open());
            // A nonzero Initialize result stops Open at once, so Start and GetServiceVersion are
            // never called.
            Assert.Equal(new[] { "Initialize" }, _service.Calls);
            Assert.Equal(EllipticLabsSensor.ServiceState.Failed, _sensor.State);

            _service.InitializeResult = 0;
            _service.StartResult = 7;
            Assert.False(await _sensor.Open());
            Assert.Equal(EllipticLabsSensor.ServiceState.Failed, _sensor.State);
        }

        [Fact]
        public async Task AFailedSendLeavesReadyAndLaterSendsAreRefused()
        {
            await _sensor.Open();

            // One failed PassDataFromDevice moves the sensor to Failed. From then on, sends and
            // simulation requests return false without reaching the service, so only the 3-byte
            // and 4-byte sends appear.
            Assert.True(await _sensor.SendDataFromDevice(new byte[3]));
            _service.PassDataResult = 1;
            Assert.False(await _sensor.SendDataFromDevice(new byte[4]));
            Assert.Equal(EllipticLabsSensor.ServiceState.Failed, _sensor.State);

            _service.PassDataResult = 0;
            Assert.False(await _sensor.SendDataFromDevice(new byte[5]));
            Assert.False(await _sensor.DebugSetSimulationMode(true));
            Assert.Equal(new[] { "PassDataFromDevice 3", "PassDataFromDevice 4" }, _service.Calls.Where(c => c.StartsWith("Pass") || c.StartsWith("Debug")));
        }

        [Fact]
        public async Task ATapFromTheServiceRaisesTheTapEventOnlyWhileReady()
        {
            var tapped = new TaskCompletionSource<bool>();
            _sensor.OnTapEvent += () => tapped.TrySetResult(true);
            await _sensor.Open();

            _service.OnTap();
            Assert.True(await tapped.Task.WaitAsync(TimeSpan.FromSeconds(5)));

            // After Close, a tap from the service is logged instead of raised. The test waits for
            // that log line, so tapped isn't checked before the tap has been handled.
            await _sensor.Close();
            tapped = new TaskCompletionSource<bool>();
            _service.OnTap();
            await WaitForLogLine("Cannot invoke OnTapEvent");
            Assert.False(tapped.Task.IsCompleted);
        }

        [Fact]
        public async Task CloseFromEachStateEndsUninitialized()
        {
            // Close before any Open succeeds without calling the service.
            Assert.True(await _sensor.Close());
            Assert.Empty(_service.Calls);

            await _sensor.Open();
            _service.Calls.Clear();
            Assert.True(await _sensor.Close());
            Assert.Equal(new[] { "Stop", "Close" }, _service.Calls);
            Assert.Equal(EllipticLabsSensor.ServiceState.Uninitialized, _sensor.State);

            // A failed Start leaves the service initialized but not started, so the following
            // Close calls only Close.
            _service.StartResult = 1;
            await _sensor.Open();
            _service.Calls.Clear();
            Assert.True(await _sensor.Close());
            Assert.Equal(new[] { "Close" }, _service.Calls);
            Assert.Equal(EllipticLabsSensor.ServiceState.Uninitialized, _sensor.State);
        }

        /// <summary>
        /// Polls the recorded lines every 10 ms for up to 500 rounds, about five seconds, locking
        /// the list as RecordingLogger does. It throws a TimeoutException carrying the text if no
        /// line contains it.
        /// </summary>
        private async Task WaitForLogLine(string text)
        {
            for (int i = 0; i < 500; i++)
            {
                lock (_log.Lines)
                {
                    if (_log.Lines.Any(l => l.Line.Contains(text)))
                    {
                        return;
                    }
                }
                await Task.Delay(10);
            }
            throw new TimeoutException(text);
        }
    }
}
