using Windows.Foundation.Collections;
using System.Threading.Tasks;

namespace Brimerix.Ipc
{
    /// <summary>
    /// Combines sending and receiving, and adds request and reply.
    /// </summary>
    public interface IIpcDuplexPipe : IIpcClientPipe, IIpcServerPipe
    {
        /// <summary>
        /// Send a message and wait for return message
        /// </summary>
        Task<ValueSet> SendMessageWithResult(ValueSet message);
    }
}
