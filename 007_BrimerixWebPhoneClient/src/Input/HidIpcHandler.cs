/*
 * Bridges IPC messages of class "UwpHIDDeviceClient" to a HID device client. "Connect" passes an
 * address through to the client and replies with its error code, while "Disconnect" and
 * "SendReport" act without replying. In the other direction, the constructor subscribes to the
 * client's disconnect signal. Each disconnect is posted through the main thread dispatcher before
 * an event ValueSet is raised through EventOccurred. Callers get replies through the per-call
 * response delegate and unsolicited notifications only through the event.
 */
using System;
using Brimerix.Swig.common;
using Brimerix.Swig.input;
using Brimerix.Threading;
using Windows.Foundation.Collections;
using Logger = Brimerix.UiCommon.Logger;

namespace Brimerix.WebPhoneClient.Input
{
    /// <summary>
    /// Provides IPC functions for wrapper of AOAP/BTHID proxies.
    /// 
    /// These functions are invoked from WebRTCPeer in Art layer, to send/receive HID messages.
    /// </summary>
    public class HidIpcHandler
    {
        private readonly HIDDeviceClient _hidDeviceClient;

        public event Action<ValueSet> EventOccurred;

        public HidIpcHandler(HIDDeviceClient hidDeviceClient)
        {
            _hidDeviceClient = hidDeviceClient;

            // Logging and raising EventOccurred are posted through MainThreadDispatcher rather
            // than run on the thread that fires the signal.
            _hidDeviceClient.onDisconnected.connect(ec =>
            {
                MainThreadDispatcher.InvokeAsync(delegate
                {
                    Logger.Log($"disconnected ec={ec.value()} ({ec.message()}");
                    InvokeDisconnected();
                }, true);
            });
        }

        public void HandleMessage(ValueSet message, Action<ValueSet> response)
        {
            if (!message.Keys.Contains("class") || (message["class"] as string != "UwpHIDDeviceClient"))
                return;
            
            object funcObj = "";
            if (!message.TryGetValue("function", out funcObj))
                return;

            // A function value that is not a string becomes null here and matches no branch, so
            // the message is dropped.
            var func = funcObj as string;
            Logger.Log("func=" + func);

            if (func == "Connect")
            {
                var value = message["param1"] as ValueSet;
                var address = value["value"] as string;
                var code = Connect(address);

                // The result is added to the incoming message itself, which is then echoed back; a
                // null code maps to -1.
                message.Add("Result", code?.value() ?? -1);

                response?.Invoke(message);
            }
            else if (func == "Disconnect")
            {
                // Neither Disconnect nor SendReport calls response, so the sender gets no reply
                // for them.
                Disconnect();
            }
            else if (func == "SendReport")
            {
                var value = message["param1"] as ValueSet;
                var bytes = value["value"] as byte[];
                SendReport(bytes);
            }
        }

        private error_code Connect(string address)
        {
            Logger.Log("address=" + address);

            var code = _hidDeviceClient.connect(address);

            Logger.Log($"ec={code.value()} ({code.message()})");

            return code;
        }
        
        public void Disconnect()
        {
            Logger.LogFunction();

            _hidDeviceClient.disconnect();
        }

        private void SendReport(byte[] data)
        {
            var hexReport = new System.Text.StringBuilder();
            // Each byte is written as two lowercase hex digits, e.g. {0x01, 0xA0} logs as
            // "report=01a0".
            for (int i = 0; i < data.Length; i++)
            {
                hexReport.Append(data[i].ToString("x2"));
            }
            Logger.Log("report=" + hexReport.ToString());

            _hidDeviceClient.sendReport(data, (uint) data.Length);
        }

        private void InvokeDisconnected()
        {
            Logger.LogFunction();

            // The event carries the same "class" value as incoming requests and an "event" key in
            // place of "function".
            var msg = new ValueSet();
            msg.Add("class", "UwpHIDDeviceClient");
            msg.Add("event", "Disconnected");
            EventOccurred?.Invoke(msg);
        }
    }
}
