/*
 * Minimal IPC sending contract that sends one ValueSet message asynchronously.
 */
using Windows.Foundation.Collections;
using System.Threading.Tasks;

namespace Brimerix.Ipc
{
    public interface IIpcClientPipe
    {
        Task SendMessage(ValueSet message);
    }
}
