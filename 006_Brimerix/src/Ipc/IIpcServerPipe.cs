using Windows.Foundation.Collections;
using System;

namespace Brimerix.Ipc
{
    /// <summary>
    /// Receive side, shared by the server and duplex pipes.
    /// </summary>
    public interface IIpcServerPipe
    {
        /// <summary>
        /// IPC message arrived.
        /// </summary>

        event Action<ValueSet> MessageReceived;
    }
}
