/*
 * Adapts an ITapSensorTrigger to IMagicMoveTrigger. The constructor relays the sensor's two events
 * through its own, and each async method logs and then awaits the matching sensor call, passing
 * its result back.
 */
using System;
using System.Threading.Tasks;
using MagicMove;
using MagicTap;
using Brimerix.Threading;
using Brimerix.UiCommon;

namespace MagicMoveLogic.Triggers
{
    public class MagicMoveTriggerHandler : IMagicMoveTrigger
    {
        public event Action TapTriggered;
        public event Action<bool> TapStatusChanged;

        private ITapSensorTrigger _tapSensorTrigger;

        public MagicMoveTriggerHandler(ITapSensorTrigger trigger)
        {
            _tapSensorTrigger = trigger;
            // The lambdas read the event at each firing, so subscribers added after construction
            // are still notified. With no subscribers, the ?. call does nothing.
            _tapSensorTrigger.Triggered += () => { TapTriggered?.Invoke(); };
            _tapSensorTrigger.StateChanged += (ok) =>
            {
                Logger.Log($"StateChanged: {ok}");
                TapStatusChanged?.Invoke(ok);
            };
        }

        public async Task<bool> StartTap()
        {
            Logger.LogFunction();

            return await _tapSensorTrigger.Start();
        }

        public async Task StopTap()
        {
            Logger.LogFunction();
            await _tapSensorTrigger.Stop();
        }

        public async Task<bool> SetTapSimulationMode(bool on)
        {
            Logger.Log($"On: {on}");
            return await _tapSensorTrigger.DebugSimulationMode(on);
        }

        public async Task<bool> SendData(byte[] data)
        {
            // data.Length is read before the sensor call, so a null array throws here.
            Logger.Log($"SendData: {data.Length} bytes");
            return await _tapSensorTrigger.SendDataFromDevice(data);
        }
    }
}
