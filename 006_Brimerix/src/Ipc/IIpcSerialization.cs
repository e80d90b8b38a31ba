/*
 * Converts IPC ValueSet messages to strings and back for transport.
 */
using Windows.Foundation.Collections;

namespace Brimerix.Ipc
{
    public interface IIpcSerialization
    {
        string Serialize(ValueSet clear);
        ValueSet Deserialize(string encrypted);
    }
}
