/*
 * Watches Windows power, lid, monitor, device and session notifications and reduces them to four
 * events: sleep, wakeup, session end and device change. Start subscribes to SystemEvents, creates
 * a hidden WPF window, registers it for lid-switch and monitor power-setting notifications, and
 * hooks its message loop. Stop undoes these steps and closes the window. OnWin32MessageHandler
 * splits power broadcasts into setting changes and plain codes, and passes the other messages to
 * HandlePowerModeEvent. A monitor-off and a pseudo-sleep message that arrive within
 * SLEEP_INDICATION ticks of each other, in either order, count as sleep through two shared
 * timestamps.
 */
using Brimerix.Threading;
using Brimerix.UiCommon;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Microsoft.Win32;


namespace Brimerix.WebPhoneClient.SysEvents
{
    public class WinMessageSink
    {
        /// <summary>
        /// Flag for RegisterPowerSettingNotification telling it that the recipient handle is a
        /// window.
        /// </summary>
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;

        // The WM_ACTIVATEAPP message is sent before this message 
        // and can be used to distinguish between messages sent because 
        // an application task has been activated or because an application is closing.
        private const int WM_ACTIVATEAPP = 0x001c;

        // The WM_POWERBROADCAST message is sent to an application to notify it of power-management events
        private const int WM_POWERBROADCAST = 0x0218;
        private const int PBT_POWERSETTINGCHANGE = 0x8013;
        private const int PBT_APMPOWERSTATUSCHANGE = 0x000A;
        private const int PBT_APMRESUMEAUTOMATIC = 0x0012;
        private const int PBT_APMRESUMESUSPEND = 0x0007;
        private const int PBT_APMSUSPEND = 0x0004;

        // The WM_DEVICECHANGE message is also sent when a device or piece of media 
        // has been inserted into or removed from the system.
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVNODES_CHANGED = 0x0007;

        private const int WDF_DEVICE_POWER_STATE_DxNP = 0x320;

        /// <summary>
        /// Compared with PowerSetting in HandlePowerBroadcastSetting to tell the two registered
        /// notifications apart, and passed by ref to the native call, which needs a variable.
        /// </summary>
        private Guid GUID_MONITOR_POWER_ON = new Guid("02731015-4510-4526-99e6-e5a17ebd1aea");
        private Guid GUID_LIDSWITCH_STATE_CHANGE = new Guid(0xBA3E0F4D, 0xB817, 0x4094, 0xA2, 0xD1, 0xD5, 0x63, 0x79, 0xE6, 0xA0, 0xF3);

        public event Action OnSleep;
        public event Action OnSessionEnd;
        public event Action OnWakeup;
        public event Action OnDeviceChange;

        private bool? _previousLidState;
        /// <summary>
        /// Registration handles returned by RegisterPowerSettingNotification, which Stop passes
        /// back to UnregisterPowerSettingNotification.
        /// </summary>
        private IntPtr _lidEventHandle;
        private IntPtr _ScreenEventHandle;
        /// <summary>
        /// Its null state serves as the started flag for both Start and Stop.
        /// </summary>
        private Window _hiddenWindow;
        /// <summary>
        /// Kept so that Stop can remove the same delegate instance from the HwndSource.
        /// </summary>
        private HwndSourceHook _lidHook;
        /// <summary>
        /// Tick timestamps of the last monitor-off and the last pseudo-sleep message, both set at
        /// construction. A matching message within one second of construction therefore also counts
        /// as sleep.
        /// </summary>
        private long prevScreenOff = DateTime.Now.Ticks;
        private long prevLidPseudoSleepMsg = DateTime.Now.Ticks;

        /// <summary>
        /// Field order and Pack=4 decide the offsets PtrToStructure reads; Data holds only the
        /// first payload byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        internal struct POWERBROADCAST_SETTING
        {
            public Guid PowerSetting;
            public uint DataLength;
            public byte Data;
        }

        [DllImport("User32", SetLastError = true, EntryPoint = "RegisterPowerSettingNotification", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr RegisterPowerSettingNotification(IntPtr hRecipient, ref Guid PowerSettingGuid, Int32 Flags);

        [DllImport("User32", SetLastError = true, EntryPoint = "UnregisterPowerSettingNotification", CallingConvention = CallingConvention.StdCall)]
        private static extern bool UnregisterPowerSettingNotification(IntPtr handle);

        /// <summary>
        /// Measured in DateTime ticks of 100 ns, so 10,000,000 ticks is one second; the log lines
        /// divide by 10,000 to show milliseconds.
        /// </summary>
        private const int SLEEP_INDICATION = 10000000;

        public void Start()
        {
            Logger.LogFunction();
            if (_hiddenWindow != null)
            {
                Logger.Log("Already started");
                return;
            }

            // Stop removes these same four handlers. SessionEnded and SessionSwitch share one
            // handler, which tells them apart by argument type.
            SystemEvents.PowerModeChanged += onPowerModeChanged;
            SystemEvents.SessionEnding += onSessionEnding;
            SystemEvents.SessionEnded += onSessionSwitchOrEnd;
            SystemEvents.SessionSwitch += onSessionSwitchOrEnd;

            try
            {
                // Zero-size, borderless, kept out of the taskbar and never activated, so the
                // window only serves as a message target.
                _hiddenWindow = new Window
                {
                    Title = "PowerListenerWindow",
                    Width = 0,
                    Height = 0,
                    WindowStyle = WindowStyle.None,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    Visibility = Visibility.Hidden
                };
            }
            catch (Exception e)
            {
                Logger.Log(level_enum.err, $"couldn't create hidden window. Exception={e}");
                return;
            }

            // Showing creates the native window so that WindowInteropHelper.Handle is non-zero,
            // and hiding it right after keeps it invisible.
            _hiddenWindow.Show();
            _hiddenWindow.Hide();

            IntPtr hwnd = new WindowInteropHelper(_hiddenWindow).Handle;
            // A failed lid registration ends Start before the hook is added, while a failed screen
            // registration below is only logged.
            _lidEventHandle = RegisterPowerSettingNotification(hwnd, ref GUID_LIDSWITCH_STATE_CHANGE, DEVICE_NOTIFY_WINDOW_HANDLE);
            if (_lidEventHandle == IntPtr.Zero)
            {
                Logger.Log(level_enum.err, "couldn't register power settings notification");
                return;
            }

            _ScreenEventHandle = RegisterPowerSettingNotification(hwnd, ref GUID_MONITOR_POWER_ON, DEVICE_NOTIFY_WINDOW_HANDLE);
            if (_ScreenEventHandle == IntPtr.Zero)
            {
                Logger.Log(level_enum.err, "couldn't register power settings notification for screen events");
            }

            // to receive window message we need to register the window in the Win32-window-hook-message-list of HwndSource
            // The HwndSource can be retreived by HwndSource.FromHwnd(HwndInteropHelper.Handle).

            IntPtr windowHandle = new WindowInteropHelper(_hiddenWindow).Handle;
            if (windowHandle == IntPtr.Zero)
            {
                Logger.Log(level_enum.err, "couldn't create WindowInteropHelper");
                return;
            }

            _lidHook = new HwndSourceHook(OnWin32MessageHandler);
            // From here on, every message sent to the hidden window passes through
            // OnWin32MessageHandler.
            HwndSource.FromHwnd(windowHandle).AddHook(_lidHook);

            Logger.Log("hidden window created successfully");
        }

        public void Stop()
        {
            Logger.LogFunction();
            if (_hiddenWindow == null)
            {
                Logger.Log("Already stopped");
                return;
            }

            SystemEvents.PowerModeChanged -= onPowerModeChanged;
            SystemEvents.SessionEnding -= onSessionEnding;
            SystemEvents.SessionEnded -= onSessionSwitchOrEnd;
            SystemEvents.SessionSwitch -= onSessionSwitchOrEnd;

            UnregisterPowerSettingNotification(_lidEventHandle);
            UnregisterPowerSettingNotification(_ScreenEventHandle);

            IntPtr hwnd = new WindowInteropHelper(_hiddenWindow).Handle;
            // The hook is removed only while the window still has a handle. The window is then
            // closed and the field cleared so that Start can run again.
            if (hwnd != IntPtr.Zero)
            {
                HwndSource.FromHwnd(hwnd).RemoveHook(_lidHook);
            }

            _hiddenWindow.Close();
            _hiddenWindow = null;
        }

        /// <summary> HwndSourceHook callback handler </summary>
        /// <param name="hwnd">handle to the Window</param>
        /// <param name="msg">The message</param>
        /// <param name="wParam">See Win32 reference</param>
        /// <param name="lParam">See Win32 reference</param>
        /// <param name="handled">Set to true to indicate handling the message</param>
        /// <returns>See Win32 documentation</returns>
        private IntPtr OnWin32MessageHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Logs every message that reaches the window, not only the ones that are acted on.
            Logger.Log($"starting to process - msg={msg}, wparam={wParam}");
            long wpValue = wParam.ToInt64();

            if (msg == WM_POWERBROADCAST)
            {
                if (wpValue == PBT_POWERSETTINGCHANGE)
                {
                    // For a setting change, lParam points to the native payload, which is copied
                    // into the managed struct here.
                    POWERBROADCAST_SETTING ps = (POWERBROADCAST_SETTING)Marshal.PtrToStructure(lParam, typeof(POWERBROADCAST_SETTING));
                    HandlePowerBroadcastSetting(ps);
                }
                else
                {
                    HandlePowerBroadcastNonSetting(wpValue);
                }
            }
            else if (msg == 0x18) // WM_SHOW
            {
                Logger.Log("got WM_SHOW wparam:" + wParam.ToInt64());
                if (wParam != IntPtr.Zero) // Is it a show or hide request?
                {
                    // A non-zero wParam means the window is being shown, so a hide is queued
                    // through the main thread dispatcher to keep it hidden.
                    MainThreadDispatcher.InvokeAsync(() => { NativeUser32Util.ShowWindow(hwnd, NativeConsts.SW_HIDE); }, true);
                }
            }
            else
            {
                // Every other message, including device-change and activation messages, is tested
                // in HandlePowerModeEvent.
                HandlePowerModeEvent(msg, wpValue);
            }

            // handled is never set and zero is returned, so each message still goes on to the
            // window's default processing.
            return IntPtr.Zero;
        }

        private void HandlePowerBroadcastSetting(POWERBROADCAST_SETTING ps)
        {
            Logger.Log($"PowerSetting = {ps.PowerSetting}");

            if (ps.PowerSetting == GUID_LIDSWITCH_STATE_CHANGE)
            {
                // Only the first payload byte is read, and any non-zero value means the lid is
                // open.
                bool isLidOpen = (ps.Data != 0);
                if (isLidOpen)
                {
                    Logger.Log("lid state changed to open, simulating wake-up/resume event");
                    OnWakeup?.Invoke();
                }
                else if (Screen.AllScreens.Length == 1) // Don't treat lid set to closed as a suspend event if another screen is plugged in.
                {
                    Logger.Log("lid state changed to closed, simulating suspend/sleep event");
                    // With one screen, a closed lid is reported as sleep. A laptop with one
                    // external monitor gives AllScreens.Length 2, so only a log line is written
                    // and OnSleep is not raised.
                    OnSleep?.Invoke();
                }
                else
                {
                    Logger.Log("lid state changed to closed - but detected more than one screen connected");
                }
                // Recorded for open and closed lids alike, including the multi-screen case.
                _previousLidState = isLidOpen;
            }
            else if (ps.PowerSetting == GUID_MONITOR_POWER_ON)
            {
                if (ps.Data != 0)
                {
                    Logger.Log("primary monitor state changed to turned-on, simulating wake-up/resume event");
                    // Resetting to zero makes prevLidPseudoSleepMsg - prevScreenOff very large, so
                    // a later pseudo-sleep message cannot raise OnSleep until the monitor turns
                    // off again.
                    prevScreenOff = 0;
                    OnWakeup?.Invoke();
                }
                else
                {
                    Logger.Log("primary monitor state changed to turned-off");
                    prevScreenOff = DateTime.Now.Ticks;
                    // Example: a pseudo-sleep message at tick T followed by monitor-off at T +
                    // 4,000,000 gives 0.4 s, which is under one second, so OnSleep fires.
                    // HandlePowerModeEvent checks the same pair in the opposite order.
                    if (prevScreenOff - prevLidPseudoSleepMsg < SLEEP_INDICATION)
                    {
                        Logger.Log($"Monitor off right after pseudo-sleep message ({(prevScreenOff - prevLidPseudoSleepMsg)/10000} ms)");
                        //Capture the event as real Sleep event that can be use to disconnect the session gracefully
                        OnSleep?.Invoke();
                    }
                }
            }
            else
            {
                Logger.Log($"got power settings change broadcast (PBT_POWERSETTINGCHANGE), with unknown PowerSetting: '{ps.PowerSetting}' (data length {ps.DataLength})");
            }
        }

        private void HandlePowerBroadcastNonSetting(long wParam)
        {
            // Both resume codes map to wakeup, and which of the two arrived is not distinguished.
            if (wParam == PBT_APMRESUMEAUTOMATIC ||
                wParam == PBT_APMRESUMESUSPEND)
            {
                Logger.Log($"got PBT_APMRESUMEAUTOMATIC or PBT_APMRESUMESUSPEND, activating reconnect");
                // Computer is resuming operation - we should reconnect the WebPhone client if it is required
                OnWakeup?.Invoke();
            }
            else if (wParam == PBT_APMSUSPEND)
            {
                Logger.Log($"got PBT_APMSUSPEND, activating disconnect");
                // PBT_APMSUSPEND message is sent to applications to 
                // notify them that the system is suspending operation
                // We need to terminate the WebPhone client
                OnSleep?.Invoke();
            }
            else if (wParam == PBT_APMPOWERSTATUSCHANGE)
            {
                Logger.Log($"got PBT_APMPOWERSTATUSCHANGE, so IGNORING it");
                // Power status has changed.
            }
            else
            {
                Logger.Log($"got unexpected value for wParam: {wParam}");
                // Unknown power event
            }
        }

        private void HandlePowerModeEvent(int msg, long wParam)
        {
            // Stamps the pseudo-sleep time, and raises OnSleep only if the monitor went off less
            // than one second earlier.
            if (msg == WDF_DEVICE_POWER_STATE_DxNP)
            {
                Logger.Log($"winhook for message that might indicate going into low-power suspension");
                prevLidPseudoSleepMsg = DateTime.Now.Ticks;
                if (prevLidPseudoSleepMsg - prevScreenOff < SLEEP_INDICATION)
                {
                    Logger.Log($"Pseudo-sleep message right after monitor off ({(prevLidPseudoSleepMsg - prevScreenOff)/10000} ms)");
                    //Capture the event as real Sleep event that can be use to disconnect the session gracefully
                    OnSleep?.Invoke();
                }
            }
            else if (msg == WM_DEVICECHANGE  && wParam == DBT_DEVNODES_CHANGED)
            {
                Logger.Log("WM_DEVICECHANGE: Device nodes changed");
                OnDeviceChange?.Invoke();
            }
            else if (msg == WM_ACTIVATEAPP  && wParam == 1)
            {
                // Reached only when wParam is 1. A WM_ACTIVATEAPP with any other wParam matches no
                // branch and is ignored without logging.
                Logger.Log($"winhook for app got focus, simulating waking up from low-power state");
                OnWakeup?.Invoke();
            }
            else if (msg != WM_ACTIVATEAPP)
            {
                Logger.Log($"changed to unknown state: msg={msg}, wparam={wParam}");
            }
        }

        private void onPowerModeChanged(object s, PowerModeChangedEventArgs e)
        {
            Logger.Log($"Power mode change to: {Enum.GetName(typeof(PowerModes), e.Mode)}");
            // Only Suspend and Resume raise events, and any other mode is just logged.
            if (PowerModes.Suspend == e.Mode)
            {
                OnSleep?.Invoke();
            }
            else if (PowerModes.Resume == e.Mode)
            {
                OnWakeup?.Invoke();
            }
        }

        /// <summary>
        /// Shared by SessionEnded and SessionSwitch, so e is typed object and its type is checked
        /// at runtime.
        /// </summary>
        private void onSessionSwitchOrEnd(object sender, object e)
        {
            string reason = "";
            if (e is SessionSwitchEventArgs)
            {
                reason = Enum.GetName(typeof(SessionSwitchReason), ((SessionSwitchEventArgs)e).Reason);
            }
            else if (e is SessionEndedEventArgs)
            {
                reason = Enum.GetName(typeof(SessionEndReasons), ((SessionEndedEventArgs)e).Reason);
            }
            Logger.Log($"Session state change ({e.GetType()}) - reason={reason}");
            // A SessionEndedEventArgs short-circuits before the cast. For a switch,
            // ConsoleDisconnect raises session end and ConsoleConnect counts as wakeup, while any
            // other reason, such as lock or unlock, raises nothing.
            if (e is SessionEndedEventArgs || ((SessionSwitchEventArgs)e).Reason == SessionSwitchReason.ConsoleDisconnect) // switching to another session is treated as session ending to one client
            {
                Logger.Log("Session state change - invoking OnSessionEnd");
                OnSessionEnd?.Invoke();
            }
            else if (e is SessionSwitchEventArgs && ((SessionSwitchEventArgs)e).Reason == SessionSwitchReason.ConsoleConnect)
            {
                Logger.Log("Session state change - simulating wakeup due to session switch");
                OnWakeup?.Invoke();
            }
        }

        /// <summary>
        /// OnSessionEnd is also raised from SessionEnded, so one logoff can produce it twice: once
        /// here and once there.
        /// </summary>
        private void onSessionEnding(object sender, SessionEndingEventArgs e)
        {
            Logger.Log($"invoking OnSessionEnd. reason={e.Reason}");
            OnSessionEnd?.Invoke();
        }
    }
}
