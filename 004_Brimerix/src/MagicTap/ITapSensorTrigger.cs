using System;
using System.Threading.Tasks;

namespace MagicTap
{
    /// <summary>
    /// A tap sensor as the MagicMove trigger sees it: raises Triggered on a tap and StateChanged
    /// when it becomes ready or stops being ready.
    /// </summary>
    public interface ITapSensorTrigger
    {
        event Action Triggered;
        event Action<bool> StateChanged;

        Task<bool> Start();
        Task Stop();
        Task<bool> DebugSimulationMode(bool enable);
        Task<bool> SendDataFromDevice(byte[] data);
    }
}
