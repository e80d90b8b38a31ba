/*
 * Checks MagicMoveTriggerHandler over a real EllipticLabsSensor fed by the fake RPC service.
 * Starting forwards the ready state and taps, and stopping reports false. Data and simulation
 * requests fail without touching the service until the trigger is started.
 */
using System;
using System.Threading.Tasks;
using Brimerix.Tests.MagicTap;
using MagicMoveLogic.Triggers;
using MagicTap;
using Xunit;

namespace Brimerix.Tests.MagicMoveLogic
{
    /// <summary>
    /// The trigger handler over the real sensor, as the host joins them, with a test double of the
    /// sensor service underneath.
    /// </summary>
    public class MagicMoveTriggerHandlerTests
    {
        private readonly FakeEllipticLabsRpcInterop _service = new FakeEllipticLabsRpcInterop();
        private readonly IMagicMoveTrigger _trigger;

        public MagicMoveTriggerHandlerTests()
        {
            _trigger = new MagicMoveTriggerHandler(new EllipticLabsSensor(_service));
        }

        [Fact]
        public async Task StartForwardsTheStateAndTheTaps()
        {
            var status = new TaskCompletionSource<bool>();
            var tapped = new TaskCompletionSource<bool>();
            // Events may arrive on other threads, so each is turned into a task and awaited with a
            // five-second limit rather than checked at once.
            _trigger.TapStatusChanged += ok => status.TrySetResult(ok);
            _trigger.TapTriggered += () => tapped.TrySetResult(true);

            Assert.True(await _trigger.StartTap());
            Assert.True(await status.Task.WaitAsync(TimeSpan.FromSeconds(5)));

            _service.OnTap();
            Assert.True(await tapped.Task.WaitAsync(TimeSpan.FromSeconds(5)));

            status = new TaskCompletionSource<bool>();
            await _trigger.StopTap();
            Assert.False(await status.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            // Start runs the sensor's open sequence and Stop runs its close sequence, in that
            // order.
            Assert.Equal(new[] { "Initialize", "Start", "GetServiceVersion", "Stop", "Close" }, _service.Calls);
        }

        [Fact]
        public async Task SendAndSimulationReachTheServiceOnlyOnceStarted()
        {
            Assert.False(await _trigger.SendData(new byte[2]));
            Assert.False(await _trigger.SetTapSimulationMode(true));
            Assert.Empty(_service.Calls);

            await _trigger.StartTap();
            Assert.True(await _trigger.SendData(new byte[2]));
            Assert.True(await _trigger.SetTapSimulationMode(true));
            _service.SimulationResult = 3;
            Assert.False(await _trigger.SetTapSimulationMode(false));
            // The first three calls come from starting, and the next three are the data and
            // simulation requests. A simulation result of 3 makes the last request fail.
            Assert.Equal(new[] { "PassDataFromDevice 2", "DebugSimulationMode True", "DebugSimulationMode False" }, _service.Calls.GetRange(3, 3));
        }
    }
}
