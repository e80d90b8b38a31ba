using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Brimerix.UiCommon;
using Windows.System.Profile;

namespace Brimerix.Os
{
    /// <summary>
    /// Helpers for facts of the operating system and for starting other apps.
    /// </summary>
    public static class OsUtils
    {
        /// <summary>
        /// True when Windows runs in S mode, where only store apps and drivers may be installed.
        /// </summary>
        public static bool IsWindowsS()
        {
            return WindowsIntegrityPolicy.IsEnabled;
        }

        /// <summary>
        /// When the machine last started, from the time it has been running.
        /// </summary>
        public static DateTime GetBootTime()
        {
            return DateTime.Now - TimeSpan.FromMilliseconds(Environment.TickCount64);
        }

        /// <summary>
        /// Activates the packaged app with the given app user model ID, passing args; returns false
        /// and logs when the activation fails.
        /// </summary>
        public static bool LaunchUwpApp(string aumid, string args)
        {
            try
            {
                var activationManager = (IApplicationActivationManager)new ApplicationActivationManager();
                activationManager.ActivateApplication(aumid, args, 0, out uint processId);
                Logger.Log($"activated {aumid}, process id={processId}");
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(level_enum.err, $"failed to activate {aumid}: {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// Opens a URI through the shell, which starts the app registered for its scheme; returns
        /// false and logs when nothing could be started.
        /// </summary>
        public static bool CreateProcessWithProtocol(string uri)
        {
            try
            {
                Logger.Log("uri=" + uri);
                Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(level_enum.err, $"failed to open {uri}: {e.Message}");
                return false;
            }
        }

        [ComImport, Guid("2e941141-7f97-4756-ba1d-9decde894a3d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IApplicationActivationManager
        {
            void ActivateApplication([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, [MarshalAs(UnmanagedType.LPWStr)] string arguments, int options, out uint processId);
        }

        [ComImport, Guid("45BA127D-10A8-46EA-8AB7-56EA9078943C")]
        private class ApplicationActivationManager
        {
        }
    }
}
