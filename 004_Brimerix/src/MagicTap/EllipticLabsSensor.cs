/*
 * Drives a native tap-sensor service from managed code through an init, start, stop and close
 * lifecycle. Static P/Invoke declarations are wrapped one-to-one by an interface implementation,
 * and the sensor class makes its native calls only through that injected interface. The sensor's
 * async methods run their native calls inside one AsyncLock and track a ServiceState that moves
 * between Uninitialized, Initialized, Ready and Failed. Open initializes and starts the service,
 * then reads its version and marks the state Failed if the version is empty or has the wrong major
 * part. Native tap callbacks reach OnTapEvent on the thread pool only while Ready, and each move
 * into or out of Ready raises OnStateChanged.
 */
using System;
using System.Threading.Tasks;
using System.Text;
using Brimerix.Tasks;
using Brimerix.UiCommon;

using static Brimerix.UiCommon.Logger;

namespace MagicTap
{
    /// <summary>
    /// Each native entry point returns an int status; the sensor treats zero as success and logs
    /// any other value as eight hex digits.
    /// </summary>
    public class EllipticLabsRpcInterop
    {
        /// <summary>
        /// Assigned nowhere; the native callbacks reach the sensor through the
        /// delegates it passes to Initialize, not through this field.
        /// </summary>
        internal static EllipticLabsSensor _context = null;
        /// <summary>
        /// Signatures of the callbacks that Initialize hands to native code as function pointers.
        /// </summary>
        public delegate void CallbackType_ElabsTapEvent();
        public delegate void CallbackType_ElabsSensorStateChanged(ELABS_SENSOR_STATE state);

        #region API
        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "GetLastRpcStatus")]
        public static extern int GetLastRpcStatus();

        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "Initialize")]
        public static extern int Initialize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] CallbackType_ElabsTapEvent onTap,
                                            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] CallbackType_ElabsSensorStateChanged onStateChg);

        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "Close")]
        public static extern int Close();

        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "Start")]
        public static extern int Start();

        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "Stop")]
        public static extern int Stop();

        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "PassDataFromDevice")]
        public static extern int PassDataFromDevice(Byte[] data, int len);

        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", EntryPoint = "DebugSimulationMode")]
        public static extern int DebugSimulationMode(bool enable);

        /// <summary>
        /// The native side writes an ANSI string into the caller's StringBuilder; charsAllocated
        /// tells it how many characters fit.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("GalleryELApi.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "GetServiceVersion")]
        public static extern int GetServiceVersion([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder versionString, int charsAllocated);
        #endregion

        private static void Callback_ElabsTapEvent()
        {
        }

        private static void Callback_ElabsSensorStateChanged(ELABS_SENSOR_STATE state)
        {
        }

        /// <summary>
        /// Values mirror the native integers, so they must stay in step with them. The default
        /// value of this type is SENSOR_STATE_READY (0).
        /// </summary>
        public enum ELABS_SENSOR_STATE : int
        {
            SENSOR_STATE_READY = 0,
            SENSOR_STATE_NOT_AVAILABLE = 1,
            SENSOR_STATE_NO_DATA = 2,
            SENSOR_STATE_INITIALIZING = 3,
            SENSOR_STATE_ACCESS_DENIED = 4,
            SENSOR_STATE_ERROR = 5
        }
    }

    /// <summary>
    /// Forwards each call unchanged to the static P/Invoke method, so the sensor depends only on
    /// IEllipticLabsRpcInterop and can be given another implementation.
    /// </summary>
    public class EllipticLabsRpcInteropWrapper : IEllipticLabsRpcInterop
    {
        public int Close()
        {
            return EllipticLabsRpcInterop.Close();
        }

        public int DebugSimulationMode(bool enable)
        {
            return EllipticLabsRpcInterop.DebugSimulationMode(enable);
        }

        public int GetServiceVersion(StringBuilder versionString, int charsAllocated)
        {
            return EllipticLabsRpcInterop.GetServiceVersion(versionString, charsAllocated);
        }

        public int Initialize(EllipticLabsRpcInterop.CallbackType_ElabsTapEvent onTap,
                              EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged onStateChg)
        {
            return EllipticLabsRpcInterop.Initialize(onTap, onStateChg);
        }

        public int PassDataFromDevice(byte[] data, int len)
        {
            return EllipticLabsRpcInterop.PassDataFromDevice(data, len);
        }

        public int Start()
        {
            return EllipticLabsRpcInterop.Start();
        }

        public int Stop()
        {
            return EllipticLabsRpcInterop.Stop();
        }
    }


    /// <summary>
    /// The explicit ITapSensorTrigger members map Start to Open, Stop to Close and
    /// DebugSimulationMode to DebugSetSimulationMode, and forward the two events to the public
    /// ones.
    /// </summary>
    public class EllipticLabsSensor : IDisposable, ITapSensorTrigger
    {
        /// <summary>
        /// Uninitialized is 0, the default, and State is not set in the constructor, so a new
        /// instance starts Uninitialized.
        /// </summary>
        public enum ServiceState
        {
            Failed = -1,
            Uninitialized,
            Initialized,
            Ready
        }
        public const string EllipticLabsWinSvcName = "Elabs AI Virtual Tap-to-connect API Service";
        /// <summary>
        /// GetVersion checks for this value followed by a dot: "1000.4.2" passes, while "10001.0"
        /// and a bare "1000" fail.
        /// </summary>
        public const string SVC_VERSION_MJR = "1000";
        /// <summary>
        /// Serializes the native calls and the state changes made inside them. HandleTap and
        /// HandleStateChange run outside it, as do the early state checks in Close, GetVersion and
        /// SendDataFromDevice.
        /// </summary>
        private AsyncLock _mutex = new AsyncLock();

        public event Action OnTapEvent;
        public event Action<bool> OnStateChanged;

        /// <summary>
        /// Subscribing through the interface or through the public event adds to the same
        /// invocation list.
        /// </summary>
        event Action ITapSensorTrigger.Triggered
        {
            add { OnTapEvent += value; }
            remove { OnTapEvent -= value; }
        }

        event Action<bool> ITapSensorTrigger.StateChanged
        {
            add { OnStateChanged += value; }
            remove { OnStateChanged -= value; }
        }

        /// <summary>
        /// Changed only through UpdateComponentState, which also raises OnStateChanged.
        /// </summary>
        public ServiceState State { get; private set; }
        /// <summary>
        /// Holds the last value from the native state callback, set without the lock. It reads
        /// SENSOR_STATE_READY until the first callback arrives.
        /// </summary>
        public EllipticLabsRpcInterop.ELABS_SENSOR_STATE SensorState { get; private set; }

        /// <summary>
        /// Set only after a successful version read. Open checks it right after calling GetVersion.
        /// </summary>
        private bool _incompatibleServiceVersion = false;

        /// <summary>
        /// Created once in the constructor, so every Initialize call passes the same delegate
        /// instances.
        /// </summary>
        private EllipticLabsRpcInterop.CallbackType_ElabsTapEvent _onTap;
        private EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged _onStateChg;
        private readonly IEllipticLabsRpcInterop _api;

        public EllipticLabsSensor(IEllipticLabsRpcInterop api)
        {
            LogFunction();
            _onTap = new EllipticLabsRpcInterop.CallbackType_ElabsTapEvent(HandleTap);
            _onStateChg = new EllipticLabsRpcInterop.CallbackType_ElabsSensorStateChanged(HandleStateChange);
            _api = api;
        }

        public void Dispose()
        {
            LogFunction();
            // Close runs on the thread pool and is waited for, so Dispose returns once the service
            // is closed.
            Task.Run(() => Close()).Wait();
            Log("done");
        }

        public async Task<bool> Open()
        {
            LogFunction();
            // A Failed service is closed first, which resets State to Uninitialized so that
            // InitLocked calls the native Initialize again. Because of &&, Start runs only if init
            // succeeded. From Ready, InitLocked returns true and Start is called again.
            var result = await _mutex.InvokeWithResultLocked(() =>
            {
                if (State == ServiceState.Failed)
                {
                    Log("Closing sensor after failure");
                    CloseLocked();
                }
                return InitLocked() && StartLocked();
            }, false);
            if (result)
            {
                // GetVersion takes the lock separately and returns "" unless State is Ready, so a
                // state change in between also makes Open fail.
                var version = await GetVersion();
                result = (!String.IsNullOrEmpty(version) && !_incompatibleServiceVersion);
                if (!result)
                {
                    // Only the state is marked Failed; the native service stays open until the
                    // next Open closes it at the top of the lock.
                    await _mutex.InvokeLocked(() => UpdateComponentState(ServiceState.Failed));
                }
            }
            return result;
        }

        Task<bool> ITapSensorTrigger.Start()
        {
            return Open();
        }

        Task ITapSensorTrigger.Stop()
        {
            return Close();
        }

        Task<bool> ITapSensorTrigger.DebugSimulationMode(bool enable)
        {
            return DebugSetSimulationMode(enable);
        }

        public async Task<bool> Close()
        {
            LogFunction();
            // Checked outside the lock. From Initialized or Failed, CloseLocked still calls the
            // native Close.
            if (State == ServiceState.Uninitialized)
            {
                Log(level_enum.warn, "No need to close a service that is not initialized");
                return true;
            }
            return await _mutex.InvokeWithResultLocked(() =>
            {
                return CloseLocked();
            }, false);
        }

        public async Task<string> GetVersion()
        {
            LogFunction();
            if (State != ServiceState.Ready)
            {
                Log(level_enum.err, "Cannot get Tap service version if not ready");
                return "";
            }
            return await _mutex.InvokeWithResultLocked(() =>
            {
                try
                {
                    // The capacity of 128 is passed as the buffer size, so the native side knows
                    // how many characters it may write.
                    StringBuilder sb = new StringBuilder(128);
                    var result = _api.GetServiceVersion(sb, sb.Capacity);
                    if (result == 0)
                    {
                        Log($"Tap service version is: '{sb}'");
                        // The version string is still returned when incompatible; the caller must
                        // read _incompatibleServiceVersion to reject it.
                        _incompatibleServiceVersion = !sb.ToString().StartsWith(SVC_VERSION_MJR + ".");
                        if (_incompatibleServiceVersion)
                        {
                            Log(level_enum.err, $"Tap service version is not supported. Version is: {sb}, expected to start with major number {SVC_VERSION_MJR}");
                        }
                        return sb.ToString();
                    }
                    else
                    {
                        // On failure the flag keeps its previous value and "" is returned.
                        Log(level_enum.err, $"Failed to get Tap service version: 0x{result:X8}");
                    }
                }
                catch (Exception ex)
                {
                    Log(level_enum.err, $"Exception while getting Tap service version: '{ex.Message}'");
                }
                return "";
            }, "");
        }

        public async Task<bool> SendDataFromDevice(byte[] data)
        {
            LogFunction();
            // With null data, data.Length throws inside the try, which is caught and returns
            // false.
            if (State != ServiceState.Ready)
            {
                Log(level_enum.err, "Cannot handle mobile tap if not ready");
                return false;
            }
            return await _mutex.InvokeWithResultLocked(() =>
            {
                try
                {
                    int result = _api.PassDataFromDevice(data, data.Length);
                    if (result == 0)
                    {
                        LogKpi("Tap sent to service successfully");
                    }
                    else
                    {
                        Log(level_enum.err, $"Failed to send tap to service: 0x{result:X8}'");
                        // A native error moves a Ready service to Failed and raises
                        // OnStateChanged(false). An exception below leaves State unchanged.
                        UpdateComponentState(ServiceState.Failed);
                    }
                    return (result == 0);
                }
                catch (Exception ex)
                {
                    Log(level_enum.err, $"Exception while handling mobile tap: '{ex.Message}'");
                    return false;
                }
            }, false);
        }

        public async Task<bool> DebugSetSimulationMode(bool enable)
        {
            LogFunction();
            return await _mutex.InvokeWithResultLocked(() =>
            {
                // Unlike the other ready checks, this one runs under the lock. A failed call does
                // not change State.
                if (State != ServiceState.Ready)
                {
                    Log(level_enum.err, "Not expected to set tap service to debug mode if not started");
                    return false;
                }
                try
                {
                    int result = _api.DebugSimulationMode(enable);
                    if (result == 0)
                    {
                        Log((enable ? "Enabled" : "Disabled") + " debug mode for Tap service successfully");
                    }
                    else
                    {
                        Log($"Failed to {(enable ? "enable" : "disable")} debug mode for Tap service: 0x{result:X8}'");
                    }
                    return (result == 0);
                }
                catch (Exception ex)
                {
                    Log(level_enum.err, "Exception while " + (enable ? "enabling" : "disabling") + $" debug mode for Tap service: '{ex.Message}'");
                    return false;
                }
            }, false);
        }


        private bool InitLocked()
        {
            // From Initialized (or Failed), neither branch runs and true is returned without a
            // native call. Open closes a Failed service before reaching here.
            if (State == ServiceState.Ready)
            {
                Log(level_enum.warn, "Tap service is already started");
                return true;
            }
            else if (State == ServiceState.Uninitialized)
            {
                int result;
                // In order for callback functions to be marshal it is required that we keep some delegate type variables in this class
                // This also prevents some garbage collector actions
                try
                {
                    result = _api.Initialize(_onTap, _onStateChg);
                }
                catch (Exception ex)
                {
                    Log(level_enum.err, $"Exception during initialization: '{ex.Message}'");
                    // An exception resets to Uninitialized rather than Failed, so the next Open
                    // retries Initialize without calling Close first. A nonzero result sets
                    // Failed, so the next Open closes the service first.
                    UpdateComponentState(ServiceState.Uninitialized);
                    return false;
                }
                if (result != 0)
                {
                    Log(level_enum.err, $"Failed to initialize: 0x{result:X8}");
                    UpdateComponentState(ServiceState.Failed);
                    return false;
                }
                Log("Initialized successfully");
                UpdateComponentState(ServiceState.Initialized);
            }
            return true;
        }

        /// <summary>
        /// Any failure, by error code or by exception, sets Failed. Success sets Ready, which
        /// raises OnStateChanged(true).
        /// </summary>
        private bool StartLocked()
        {
            LogFunction();
            try
            {
                Log("Starting");
                int result = _api.Start();
                if (result == 0)
                {
                    Log("Started successfully");
                    UpdateComponentState(ServiceState.Ready);
                    return true;
                }
                else
                {
                    Log(level_enum.err, $"Failed to start tap service: 0x{result:X8}");
                }
            }
            catch (Exception ex)
            {
                Log(level_enum.err, $"Start tap service failed: '{ex.Message}'");
            }
            UpdateComponentState(ServiceState.Failed);
            return false;
        }

        /// <summary>
        /// Success returns to Initialized, raising OnStateChanged(false). A failure leaves State as
        /// it was, and CloseLocked ignores the returned value.
        /// </summary>
        private bool StopLocked()
        {
            LogFunction();
            try
            {
                Log("Stopping");
                int result = _api.Stop();
                if (result == 0)
                {
                    Log("Stopped successfully");
                    UpdateComponentState(ServiceState.Initialized);
                    return true;
                }
                else
                {
                    Log(level_enum.err, $"Failed to stop: 0x{result:X8}");
                }
            }
            catch (Exception ex)
            {
                Log(level_enum.err, $"Stop tap service failed: '{ex.Message}'");
            }
            return false;
        }

        /// <summary>
        /// Callers in this class hold _mutex when calling it. The int returned by _api.Close is not
        /// checked; only an exception makes this return false.
        /// </summary>
        public bool CloseLocked()
        {
            LogFunction();
            try
            {
                if (State == ServiceState.Ready)
                {
                    StopLocked();
                }
                _api.Close();
                Log("Closed successfully");
                return true;
            }
            catch (Exception ex)
            {
                Log(level_enum.err, $"Exception during close: '{ex.Message}'");
                return false;
            }
            finally
            {
                // Runs whatever happened above. After a successful stop, Initialized becomes
                // Uninitialized and no event is raised. If the stop failed, Ready becomes
                // Uninitialized and OnStateChanged(false) is raised, so each close from Ready
                // reports exactly once.
                UpdateComponentState(ServiceState.Uninitialized);
            }
        }

        /// <summary>
        /// Invoked by native code on its own thread. Subscribers run on the thread pool instead,
        /// and their exceptions are logged, not thrown back into the native caller.
        /// </summary>
        private void HandleTap()
        {
            LogKpi("OnTap");
            Task.Run(() =>
            {
                try
                {
                    // State is read without the lock, so a tap that arrives during a transition is
                    // dropped when State is not Ready at that moment.
                    if (State == ServiceState.Ready)
                    {
                        Log(level_enum.debug, "Invoking OnTapEvent");
                        OnTapEvent?.Invoke();
                        Log(level_enum.debug, "OnTapEvent invoked");
                    }
                    else
                    {
                        Log(level_enum.warn, $"Cannot invoke OnTapEvent: state= {State}");
                    }
                }
                catch (Exception ex)
                {
                    Log(level_enum.err, $"Exception in invocation: '{ex.Message}'");
                }
            });
        }

        /// <summary>
        /// Only records the value; it does not change State or raise any event.
        /// </summary>
        private void HandleStateChange(EllipticLabsRpcInterop.ELABS_SENSOR_STATE sensorState)
        {
            Log($"New sensor state={sensorState}");
            SensorState = sensorState;
        }

        /// <summary>
        /// Raises the event only when Ready is entered or left. For example, Initialized to Ready
        /// raises true, Ready to Failed raises false, and Failed to Uninitialized raises nothing.
        /// </summary>
        private void UpdateComponentState(ServiceState state)
        {
            var previousState = State;
            State = state;
            if ((previousState == ServiceState.Ready && state != ServiceState.Ready) ||
                (previousState != ServiceState.Ready && state == ServiceState.Ready))
            {
                // Reports this transition, even if State changes again before the task runs.
                Task.Run(() => { OnStateChanged?.Invoke(state == ServiceState.Ready); });
            }
        }
    }
}
