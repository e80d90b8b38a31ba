// Stand-in for the tap sensor service behind IEllipticLabsRpcInterop (GalleryELApi.dll, a device
// service that can't be had here): it accepts every call, reports itself ready once started and
// answers a supported version. It senses no tap.
using System.Text;
using MagicTap;

namespace MagicMoveHost
{
    public class TapSensorServiceStandIn : IEllipticLabsRpcInterop
    {
        private EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged _onStateChg;

        public int Initialize(EllipticLabsRpcInterop.CallbackType_ElabsTapEvent onTap,
                              EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged onStateChg)
        {
            _onStateChg = onStateChg;
            return 0;
        }

        public int Start()
        {
            _onStateChg?.Invoke(EllipticLabsRpcInterop.ELABS_SENSOR_STATE.SENSOR_STATE_READY);
            return 0;
        }

        public int Stop()
        {
            return 0;
        }

        public int Close()
        {
            return 0;
        }

        public int PassDataFromDevice(byte[] data, int len)
        {
            return 0;
        }

        public int DebugSimulationMode(bool enable)
        {
            return 0;
        }

        public int GetServiceVersion(StringBuilder versionString, int charsAllocated)
        {
            versionString.Append("1000.0");
            return 0;
        }
    }
}
