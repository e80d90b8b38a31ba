using System;
using System.IO;
using System.Threading.Tasks;

namespace Brimerix.Ipc
{
    /// <summary>
    /// Connector is used by the IPC client to try and connect to the IPC server
    /// </summary>
    public interface IIpcClientConnector : IDisposable
    {
        /// <summary>
        /// tries to creeat a data stream used by the underlying IPC client
        /// </summary>
        /// <returns>Task with returning the created stream</returns>
        Task<Stream> Connect();

        /// <summary>
        /// waits for connection with the server to be available
        /// </summary>
        /// <returns>task awaiting server to be available</returns>
        Task<bool> WaitServerAvailable();
    }
}
