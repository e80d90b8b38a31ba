/*
 * Turns sleep, wakeup, session-end and device-change notifications from a WinMessageSink into
 * "SystemEvent" messages sent over the pipe app service. The constructor maps each sink event to a
 * fixed event name, and Start and Stop only start and stop the sink.
 */
using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.PipeAppService;
using System;
using Windows.Foundation.Collections;


namespace Brimerix.WebPhoneClient.SysEvents
{
    public class SystemEventSender
    {
        private readonly WinMessageSink _messageSink;
        private readonly IPipeAppServiceManager _pipeAppService;

        public SystemEventSender(IPipeAppServiceManager pipeAppService)
        {
            _messageSink = new WinMessageSink();
            // These handlers are attached before _pipeAppService is assigned, which works because
            // the sink raises them only after Start.
            _messageSink.OnDeviceChange += () => { OnSystemEvent("deviceChange"); };
            _messageSink.OnSleep += () => { OnSystemEvent("sleep"); };
            _messageSink.OnWakeup += () => { OnSystemEvent("wakeup"); };
            _messageSink.OnSessionEnd += () => { OnSystemEvent("sessionEnd"); };
            _pipeAppService = pipeAppService;
        }

        public void Start()
        {
            _messageSink.Start();
        }

        public void Stop()
        {
            _messageSink.Stop();
        }

        // Send System Event through app service to service
        private async void OnSystemEvent(string eventName)
        {
            // Because this is async void, the sink's event call returns before the send completes,
            // and a failure is only logged.
            Logger.Log($"Trying to send {eventName} event through app service");
            if (await _pipeAppService.SendEvent(new ValueSet() { { "class", "SystemEvent" }, { "event", eventName } }))
            {
                Logger.Log($"Sent {eventName} event through app service");
            }
            else
            {
                Logger.Log(level_enum.err, $"Failed to send {eventName} event");
            }
        }
    }
}
