using Windows.Foundation.Collections;
using Brimerix.UiCommon;

namespace Brimerix.WebPhoneClient
{
    /// <summary>
    /// Wait for uwp client's app service to disconnect,
    /// then locate uwp client manually and relaunch it
    /// </summary>
    internal class FeatureMonitorIpcHandler
    {
        /// <summary>
        /// callback of handling app service message of external class
        /// </summary>
        public event System.Action OnWaitForUwpToCloseThenLaunch;
        /// <summary>
        /// Ignores everything except class "FeatureMonitor" with function
        /// "OnRegistryChangedInternal".
        /// </summary>
        public void HandleMessage(ValueSet message, System.Action<ValueSet> response)
        {
            // determine if this event target the one we wanted to handle
            if (!message.Keys.Contains("class") || (message["class"] as string) != "FeatureMonitor")
            {
                return;
            }

            object funcObj = "";
            if (!message.TryGetValue("function", out funcObj))
                return;

            var func = funcObj as string;
            Logger.Log("func=" + func);

            if (func != "OnRegistryChangedInternal")
                return;
            // Subscribers run before the reply, which is the request set with Result 0 added.
            OnWaitForUwpToCloseThenLaunch?.Invoke();
            message.Add("Result", 0);
            // construct response
            response?.Invoke(message);
        }
    }
}
