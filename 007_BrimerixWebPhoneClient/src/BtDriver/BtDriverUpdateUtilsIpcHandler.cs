/*
 * Answers pipe messages whose class value is exactly BtDriverUpdateUtils; any other message, or
 * one with no function key, is ignored and gets no reply.
 */
using Windows.Foundation.Collections;
using Brimerix.UiCommon;
using System;
using System.Linq;

namespace Brimerix.WebPhoneClient.BtDriver
{
    public class BtDriverUpdateUtilsIpcHandler
    {
        public void HandleMessage(ValueSet message, Action<ValueSet> response)
        {
            if (!message.Keys.Contains("class")
                || !(message["class"] is string) || (String)message["class"] != "BtDriverUpdateUtils")
            {
                return;
            }

            // get the function
            object funcProp = "";
            if (!message.TryGetValue("function", out funcProp))
            {
                return;
            }
            var funcName = funcProp as string;

            Logger.Log("func=" + funcName);

            // Only UpdateBtDrivers is handled: the RestartAsElevated outcome is added to the
            // request itself as Result, and the same ValueSet is sent back. Other function names
            // get no response.
            if (funcName == "UpdateBtDrivers")
            {
                var running = BtDriverUpdateUtils.RestartAsElevated();
                message.Add("Result", running);
                if (response != null)
                    response(message);
            }
        }
    }
}
