using System.Text;

namespace MagicTap
{
    /// <summary>
    /// Calls into the tap sensor service; every method returns the service's status code, 0 on
    /// success.
    /// </summary>
    public interface IEllipticLabsRpcInterop
    {
        int Initialize(EllipticLabsRpcInterop.CallbackType_ElabsTapEvent onTap,
                       EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged onStateChg);
        int Start();
        int Stop();
        int Close();
        int PassDataFromDevice(byte[] data, int len);
        int DebugSimulationMode(bool enable);
        int GetServiceVersion(StringBuilder versionString, int charsAllocated);
    }
}
