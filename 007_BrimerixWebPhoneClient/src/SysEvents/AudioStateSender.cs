/*
 * Relays audio device state from an AudioDevicesState instance to the other side of the pipe app
 * service. Each value goes out as a ValueSet holding class "AudioState", an event name and a
 * value. Start connects handlers to the headset and state signals so that each change is pushed,
 * and Stop disconnects them and stops the source. SendUpdate pushes the current headset flag and
 * state on demand, and runs when a "refresh" command arrives. The message handler is subscribed in
 * the constructor, so a refresh that arrives before Start only logs "Not started".
 */
using Brimerix.Swig.audio;
using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.PipeAppService;
using System;
using System.Linq;
using Windows.Foundation.Collections;

namespace Brimerix.WebPhoneClient.SysEvents
{
    public class AudioStateSender
    {
        /// <summary>
        /// Created once in the constructor and reused across Start/Stop cycles.
        /// </summary>
        private readonly AudioDevicesState _audioDevicesState;
        private readonly IPipeAppServiceManager _pipeAppService;
        /// <summary>
        /// Guards Start, Stop and SendUpdate, so the signal handlers are connected at most once per
        /// start.
        /// </summary>
        private bool _started;

        public AudioStateSender(IPipeAppServiceManager pipeAppService)
        {
            _audioDevicesState = new AudioDevicesState();
            _pipeAppService = pipeAppService;
            _pipeAppService.MessageReceived += PipeAppService_MessageReceived;
        }

        public void Start()
        {
            Logger.LogFunction();
            if (_started)
            {
                Logger.Log("Already started");
                return;
            }

            //notifications
            _audioDevicesState.onBtHeadsetPluggedIn.connect((bool plugged) => 
            {
                Logger.Log($"onBtHeadsetPluggedIn: plugged={plugged}");
                var m = new ValueSet();
                m.Add("class", "AudioState");
                m.Add("event", "BtHeadsetPlugged");
                m.Add("value", plugged);
                SendMessage(m);
            });

            _audioDevicesState.onStateChanged.connect((AudioState state) => 
            {
                Logger.Log("onStateChanged: state=" + (int)state);
                var m = new ValueSet();
                m.Add("class", "AudioState");
                m.Add("event", "AudioDevices");
                // The state enum is sent as its int value, so the receiver must map the number
                // back.
                m.Add("value", (int)state);
                SendMessage(m);
            });

            // The start result is only logged, and _started becomes true even when ec reports an
            // error.
            _audioDevicesState.start((Swig.common.error_code ec) =>
            {
                Logger.Log($"AudioDevicesState.start returned {ec.value()}");
            });

            _started = true;
        }

        public void Stop()
        {
            Logger.LogFunction();
            if (!_started)
            {
                Logger.Log("Already stopped");
                return;
            }

            //disconnect notifications
            _audioDevicesState.onBtHeadsetPluggedIn.disconnect_all_slots();
            _audioDevicesState.onStateChanged.disconnect_all_slots();

            _audioDevicesState.stop();

            _started = false;
        }

        public void SendUpdate()
        {
            if (!_started)
            {
                Logger.Log("Not started");
                return;
            }

            //BtHeadsetPlugged
            bool plugged = _audioDevicesState.isBtHeadsetPluggedIn();
            Logger.Log($"onBtHeadsetPluggedIn: plugged={plugged}");
            var pluggedMessage = new ValueSet();
            pluggedMessage.Add("class", "AudioState");
            pluggedMessage.Add("event", "BtHeadsetPlugged");
            pluggedMessage.Add("value", plugged);
            SendMessage(pluggedMessage);

            //State
            AudioState state = _audioDevicesState.getAudioState();
            Logger.Log($"onStateChanged: state={(int)state}");
            var stateMessage = new ValueSet();
            stateMessage.Add("class", "AudioState");
            stateMessage.Add("event", "AudioDevices");
            stateMessage.Add("value", (int)state);
            SendMessage(stateMessage);
        }

        /// <summary>
        /// Because this is async void, callers return before the send finishes, and a failed send
        /// only reaches the log.
        /// </summary>
        private async void SendMessage(ValueSet message)
        {
            Logger.Log("Trying to send event through app service");
            if (await _pipeAppService.SendEvent(message))
            {
                Logger.Log("Sent event through app service");
            }
            else
            {
                Logger.Log(level_enum.err, "Failed to send event");
            }
        }

        private void PipeAppService_MessageReceived(ValueSet message, Action<ValueSet> response)
        {
            // Messages for other classes are ignored, and a non-string class value becomes null
            // through `as string`, which also fails the match.
            if (!message.Keys.Contains("class") || message["class"] as string != "AudioState")
            {
                return;
            }

            // Messages in this class that have no command key are dropped without logging.
            if (message.Keys.Contains("command"))
            {
                string command = (string)message["command"];
                Logger.Log("command=" + command);
                if (command == "refresh")
                {
                    SendUpdate();
                }
                else
                {
                    Logger.Log(level_enum.err, $"unknown command");
                }
            }
        }
    }
}
