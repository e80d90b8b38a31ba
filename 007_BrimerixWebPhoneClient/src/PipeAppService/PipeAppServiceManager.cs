using System;
using System.Threading.Tasks;
using Windows.Foundation.Collections;
using Brimerix.UiCommon;
using Brimerix.Tasks;
using Brimerix.Threading;
using Brimerix.Packaging;
using Windows.ApplicationModel.AppService;
using Windows.ApplicationModel;

namespace Brimerix.WebPhoneClient.PipeAppService
{
    public class PipeAppServiceManager : IPipeAppServiceManager
    {
        private PipeAppServiceListener _listener;
        private AsyncLock _mutex = new AsyncLock();

        // event that is propogated when the service client closes the connection
        public event Action ConnectionClosed;
        // event that is propogated when UWP app connects to service
        public event Action ClientConnected;
        // event that is raised when a message is received from the UWP app
        public event Action<ValueSet, Action<ValueSet>> MessageReceived;

        public PipeAppServiceManager()
        {
            _listener = new PipeAppServiceListener();
            _listener.MessageReceived += OnRequestReceived;
            _listener.ClientConnected += OnClientConnected;
            _listener.ConnectionClosed += OnConnectionClosed;
        }
        /// <summary>
        /// Clients only see that the connection closed; the close status is logged but not
        /// forwarded.
        /// </summary>
        private void OnConnectionClosed(AppServiceClosedStatus status)
        {
            Logger.Log($"status={status}");
            ConnectionClosed?.Invoke();
        }
        private void OnClientConnected()
        {
            Logger.LogFunction();
            ClientConnected?.Invoke();
        }
        /// <summary>
        /// Called when the UWP app sends a request to us
        /// Notifies relevant objects
        /// </summary>
        /// <param name="message">request from UWP app</param>
        private void OnRequestReceived(ValueSet message)
        {
            Logger.LogFunction();
            if (message.ContainsKey("id"))
            {
                Logger.Log($"received request id={message["id"]}");
            }

            // Handlers may reply from any thread; the reply is marshalled to the main thread
            // before it is sent.
            MessageReceived?.Invoke(message, (ValueSet response) =>
            {
                MainThreadDispatcher.InvokeAsync(() => SendResponse(response), true);
            });
        }

        /// <summary>
        /// The mutex serialises connect, disconnect and sends so that no message goes out on a
        /// half-open connection.
        /// </summary>
        public async Task<bool> Start()
        {
            Logger.LogFunction();
            return await _mutex.InvokeTaskWithResultLocked(async () =>
            {
                // Connect to the App Service using the package family name that hosts
                // the App Service and the name of the App Service.
                string serviceName = ManifestUtils.GetAppServiceName();
                Logger.Log("AppService name is " + serviceName);
                var status = await _listener.ConnectToAppServiceAsync(serviceName, Package.Current.Id.FamilyName);
                Logger.Log($"status={status}");
                return status == AppServiceConnectionStatus.Success;
            }, false);
        }
        public async Task Stop()
        {
            await _mutex.InvokeTaskLocked(async () =>
            {
                var status = await _listener.DisconnectFromAppService();
                Logger.Log($"status={status}");
            });
        }
        /// <summary>
        /// async void, so failures in sending are not seen by callers. Replies are wrapped under
        /// "Response" and events under "Event" so the client can tell them apart.
        /// </summary>
        private async void SendResponse(ValueSet message)
        {
            await _mutex.InvokeTaskLocked(async () =>
            {
                if (message.ContainsKey("id"))
                {
                    Logger.Log($"sending response id={message["id"]}");
                }

                var container = new ValueSet();
                container.Add("Response", message);

                var success = await _listener.SendClientMessage(container);
                Logger.Log($"status={success}");
            });
        }
        public async Task<bool> SendEvent(ValueSet evt)
        {
            return await _mutex.InvokeTaskWithResultLocked(async () =>
            {
                var container = new ValueSet();
                container.Add("Event", evt);

                var result = await _listener.SendClientMessage(container);
                Logger.Log($"status={result}");
                return result;
            }, false);
        }

        public bool IsConnected()
        {
            return _listener.ConnectedToClient;
        }
    }
}
