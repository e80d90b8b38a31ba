/*
 * Answers "GetState" requests for the "FocusAssist" class that arrive over the app-service pipe.
 * It adds the current Focus Assist state, by name and as an integer, to the request and sends that
 * back as the response.
 */
using System.Linq;
using Brimerix.Swig.common;
using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.PipeAppService;
using Windows.Foundation.Collections;

namespace Brimerix.WebPhoneClient
{
    public class FocusAssist
    {
        public FocusAssist(IPipeAppServiceManager pipeAppService)
        {
            // Subscribing in the constructor means the instance handles messages as soon as it is
            // created; App keeps it in a field.
            pipeAppService.MessageReceived += MessageReceived;
        }

        private void MessageReceived(ValueSet message, System.Action<ValueSet> response)
        {
            if (!message.Keys.Contains("class"))
            {
                return;
            }

            if ((message["class"] as string) != "FocusAssist")
            {
                return;
            }

            if (!message.Keys.Contains("function"))
            {
                return;
            }

            if ((message["function"] as string) != "GetState")
            {
                return;
            }

            FocusAssistState state = Common.getFocusAssistState();
            Logger.Log($"state is {state}");

            // The reply reuses the request ValueSet, so it also carries the original "class" and
            // "function" keys.
            message.Add("State", state.ToString());
            message.Add("StateCode", (int) state);

            response?.Invoke(message);
        }
    }
}
