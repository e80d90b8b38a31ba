/*
 * Abstracts the app service link to the UWP app: connect, disconnect, push events, check
 * connection, and receive requests together with a reply callback.
 */
using System;
using System.Threading.Tasks;
using Windows.Foundation.Collections;

namespace Brimerix.WebPhoneClient.PipeAppService
{
    public interface IPipeAppServiceManager
    {
        Task<bool> Start();
        Task Stop();
        Task<bool> SendEvent(ValueSet evt);
        bool IsConnected();

        event Action ConnectionClosed;
        event Action ClientConnected;
        event Action<ValueSet, Action<ValueSet>> MessageReceived;
    }
}
