/*
 * Client pipe that can also await server availability and report it as a boolean.
 */
using System.Threading.Tasks;

namespace Brimerix.Ipc
{
    public interface IIpcClient : IIpcClientPipe
    {
        Task<bool> WaitAvailable();
    }
}
