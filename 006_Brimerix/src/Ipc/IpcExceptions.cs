/*
 * Exception types for IPC failures. Each one carries only a message, and all of them derive from
 * IpcException, so a single catch of IpcException also handles deserialization, decryption and
 * communication errors.
 */
using System;

namespace Brimerix.Ipc
{
    public class IpcException : Exception
    {
        public IpcException(string msg)
        : base(msg)
        {
        }
    }

    public class DeserializationException : IpcException
    {
        public DeserializationException(string msg)
        : base(msg)
        {
        }
    }

    public class DecryptionException : IpcException
    {
        public DecryptionException(string msg)
        : base(msg)
        {
        }
    }

    public class CommunicationException : IpcException
    {
        public CommunicationException(string msg)
        : base(msg)
        {
        }
    }
}
