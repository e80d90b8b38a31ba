using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Brimerix.Ipc
{
    /// <summary>
    /// Acceptor is used by the IPC server to accept incoming connections
    /// </summary>
    public interface IIpcServerConnectionAcceptor : IDisposable
    {
        /// <summary>
        /// Accepts a connection, creating data stream in the process
        /// </summary>
        /// <param name="ct">cancellation token</param>
        /// <returns>Task with returning the created stream</returns>
        Task<Stream> Accept(CancellationToken ct);
    }
}
