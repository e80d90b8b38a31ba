/*
 * Answers IPC requests whose class is "DriverVerifier" and whose function is "VerifyDriver". The
 * driver name in the "value" entry of the "param1" set picks one of the peer manager's two version
 * checks. The resulting error code value is written back into the request as "Result". That same
 * message object is then passed to the response callback, so the caller gets its own request back
 * with the result attached. Requests of any other class or function are ignored without a reply.
 */
using System;
using Brimerix.Swig.bluetooth;
using Brimerix.Swig.common;
using Brimerix.Swig.input;
using Windows.Foundation.Collections;
using Logger = Brimerix.UiCommon.Logger;

namespace Brimerix.WebPhoneClient.Input
{
    /// <summary>
    /// Handles IPC requests to verify the versions of the Bluetooth drivers.
    /// </summary>
    public class DriverIpcHandler
    {
        private const string HID_DRIVER_NAME = "Hid";
        private const string HANDSFREE_DRIVER_NAME = "Handsfree";

        private readonly BluetoothPeerManager _btPeerManager;

        public DriverIpcHandler(BluetoothPeerManager btPeerManager)
        {
            _btPeerManager = btPeerManager;
        }

        public void HandleMessage(ValueSet message, Action<ValueSet> response)
        {
            if (!message.Keys.Contains("class") || (message["class"] as string != "DriverVerifier"))
                return;
            
            object funcObj = "";
            if (!message.TryGetValue("function", out funcObj))
                return;

            var func = funcObj as string;
            Logger.Log("func=" + func);

            if (func == "VerifyDriver")
            {
                var value = message["param1"] as ValueSet;
                var driverName = value["value"] as string;
                error_code code = null;
                // Only the exact strings "Hid" and "Handsfree" select a check; any other name,
                // including null, leaves code null and runs no check.
                switch (driverName)
                {
                    case HID_DRIVER_NAME:
                        code = _btPeerManager.verifyHidDriverVersion();
                        break;
                    case HANDSFREE_DRIVER_NAME:
                        code = _btPeerManager.verifyHandsfreeDriverVersion();
                        break;
                    default:
                        break;
                }
                Logger.Log($"verify {driverName} driver, result={code?.value()}");

                // A null code becomes -1, so an unknown driver name such as "Foo" replies with
                // Result -1.
                message.Add("Result", code?.value() ?? -1);

                response?.Invoke(message);
            }
        }
    }
}
