/*
 * Stands in for the sensor service interop in tests: each method appends its name to Calls and
 * returns the code held in its matching public field, so a test sets those fields first and checks
 * Calls afterwards.
 */
using System.Collections.Generic;
using System.Text;
using MagicTap;

namespace Brimerix.Tests.MagicTap
{
    /// <summary>
    /// Test double of the tap sensor service: answers each call with the code set for it, records
    /// the calls, and keeps the callbacks so a test can tap.
    /// </summary>
    public class FakeEllipticLabsRpcInterop : IEllipticLabsRpcInterop
    {
        /// <summary>
        /// Entries are kept in call order, and two calls carry their argument, for example
        /// "PassDataFromDevice 16" or "DebugSimulationMode True".
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public int InitializeResult;
        public int StartResult;
        public int PassDataResult;
        public int SimulationResult;
        public string Version = "1000.3.1";
        /// <summary>
        /// Only the tap callback is kept; the state-change callback passed to Initialize is not
        /// stored.
        /// </summary>
        public EllipticLabsRpcInterop.CallbackType_ElabsTapEvent OnTap;

        public int Initialize(EllipticLabsRpcInterop.CallbackType_ElabsTapEvent onTap,
                              EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged onStateChg)
        {
            Calls.Add("Initialize");
            OnTap = onTap;
            return InitializeResult;
        }

        public int Start()
        {
            Calls.Add("Start");
            return StartResult;
        }

        public int Stop()
        {
            Calls.Add("Stop");
            // Stop and Close always return 0 and cannot be set to fail.
            return 0;
        }

        public int Close()
        {
            Calls.Add("Close");
            return 0;
        }

        public int PassDataFromDevice(byte[] data, int len)
        {
            Calls.Add("PassDataFromDevice " + len);
            return PassDataResult;
        }

        public int DebugSimulationMode(bool enable)
        {
            Calls.Add("DebugSimulationMode " + enable);
            return SimulationResult;
        }

        public int GetServiceVersion(StringBuilder versionString, int charsAllocated)
        {
            Calls.Add("GetServiceVersion");
            // Appends the whole of Version without checking charsAllocated.
            versionString.Append(Version);
            return 0;
        }
    }
}
