using System;
using System.Threading.Tasks;

namespace Brimerix.Ipc
{
    /// <summary>
    /// Server pipe with a lifecycle. Connection failures come through ErrorOccurred, not through
    /// Start or Stop.
    /// </summary>
    public interface IIpcServer : IIpcServerPipe
    {
        /// <summary>
        /// Error related to connection state within the IPC
        /// </summary>
        event Action<Exception> ErrorOccurred;

        Task Start();

        Task Stop();
    }
}
