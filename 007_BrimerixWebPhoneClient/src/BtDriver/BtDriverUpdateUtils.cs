/*
 * Updates BT drivers in two stages. RestartAsElevated relaunches a desktop executable from the
 * user's WindowsApps folder, elevated and with a /update_bt_drivers_admin flag, and
 * UpdateBtDriversAsElevated does the driver work. Driver queries and removals go through the
 * native installDriver export, whose uint return counts as success only when it is zero. In
 * Windows S mode the old HfAudio and ScrHIDDriver2 drivers are removed and the Windows Update
 * settings page is opened instead of running the bundled installer. Otherwise the old drivers are
 * removed only when the HID3 query succeeds, and DriverSetup.exe beside the assembly is then
 * launched elevated with silent-install arguments.
 */
using Brimerix.Os;
using Brimerix.UiCommon;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;

namespace Brimerix.WebPhoneClient.BtDriver
{
    public class BtDriverUpdateUtils
    {
        private const string DRIVER_PACKAGE_EXECUTABLE = @"DriverSetup.exe";
        private const string WEBPHONE_REGISTRY_KEY = @"SOFTWARE\Brimerix\WebPhone";
        private const string SIMULATED_WIN10S_REG_VALUE = @"SimulatedWindows10SDetection";

        /// <summary>
        /// Native entry point that takes one command string: it is called with "q GUID" in
        /// IsHid3DriverInstalled and with "r inf GUID name" in RemoveOldBtDriversAsElevated.
        /// </summary>
        [DllImport("BtInstallDriver.dll", CharSet = CharSet.Unicode)]
        private static extern uint installDriver(string cmdLine);

        /// <summary>
        /// Joins the arguments with single spaces and wraps any argument that contains whitespace
        /// in double quotes, e.g. {"/s", "a b"} gives /s "a b". Null input yields null, which
        /// RunAsElevated turns into no arguments; an empty sequence yields an empty string.
        /// </summary>
        static string MakeCommandLine(IEnumerable<string> arguments)
        {
            if (arguments == null)
                return null;

            var parts = new List<string>();

            foreach (var a in arguments)
                if (a.Any(char.IsWhiteSpace))
                    parts.Add("\"" + a + "\"");
                else
                    parts.Add(a);

            return string.Join(" ", parts);
        }

        const uint ERROR_SUCCESS = 0;

        const string HID3_DRIVER_GUID = "{38B034E0-B760-4587-948F-14691D541E2B}";
        const string HID2_DRIVER_GUID = "{DF8605B4-3746-49EB-9F90-145459266DE2}";
        const string HFAUDIO_DRIVER_GUID = "{A1D3ED72-CEBF-4C80-BCB8-C39236A2BF9A}";

        /// <summary>
        /// The middle argument contains spaces, so MakeCommandLine quotes it as one token, keeping
        /// the /v string, its log path and REBOOT setting together. The Windows folder path is read
        /// once, when the type is initialized.
        /// </summary>
        static readonly string[] DRIVER_PACKAGE_COMMAND_LINE_ARGUMENTS = new string[]
        {
            "/s", // Run silently (no UAC prompt, no UI in server side)
            @"/v/qn /Lvoicewarmupx " + System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows) + @"\temp\DMCMsi.log /norestart REBOOT=ReallySuppress LOGFOLDER=" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows) + @"\temp", // Extra arguments for installer
            "/log", // Log everything to file
        };

        /// <summary>
        /// Resolves DriverSetup.exe against the folder of the executing assembly's file, not the
        /// working directory.
        /// </summary>
        static string GetDriverInstallerPath()
        {
            var currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(currentFolder, DRIVER_PACKAGE_EXECUTABLE);
        }
        /// <summary>
        /// The runas verb together with UseShellExecute asks the shell to start the file elevated,
        /// which can show a UAC prompt. Returns true as soon as Process.Start returns without
        /// throwing, without waiting for the process or checking its exit code; a refused prompt or
        /// a missing file surfaces as an exception that is logged and turned into false.
        /// </summary>
        private static bool RunAsElevated(string execPath, string cmdLine)
        {
            var startInfo = new ProcessStartInfo();
            // Rerun the application as elevated
            startInfo.Verb = "runas";
            startInfo.UseShellExecute = true;
            startInfo.FileName = execPath;
            // Rerun the application with a flag so that it knows the work it needs to do
            startInfo.Arguments = string.IsNullOrEmpty(cmdLine) ? null : cmdLine;

            try
            {
                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Logger.Log(level_enum.err, "Exception occurred while trying to run " +
                    (startInfo.FileName ?? "<null>") + " " + (startInfo.Arguments ?? "<null>") + " with elevation: " + e.Message);
                return false;
            }

            // Successfully restarted
            return true;
        }

        private static bool IsHid3DriverInstalled()
        {
            // ERROR_SUCCESS is zero, so any nonzero return from the native query counts as not
            // installed.
            return installDriver($"q {HID3_DRIVER_GUID}") == ERROR_SUCCESS;
        }

        /// <summary>
        /// Builds %LOCALAPPDATA%\microsoft\windowsapps\ plus the current process name with
        /// Desktop.exe appended; for a process named Foo that is ...\windowsapps\FooDesktop.exe.
        /// The result only reports whether the elevated launch started.
        /// </summary>
        public static bool RestartAsElevated()
        {
            var processName = Process.GetCurrentProcess().ProcessName;
            var execName = processName + "Desktop.exe";
            string execPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\microsoft\windowsapps\" + execName;
            return RunAsElevated(execPath, "/update_bt_drivers_admin");
        }

        /// <summary>
        /// Return codes are ignored, so a failed removal does not stop the caller from going on to
        /// the installer.
        /// </summary>
        private static void RemoveOldBtDriversAsElevated()
        {
            installDriver($"r HfAudio.inf {HFAUDIO_DRIVER_GUID} HfAudio");
            installDriver($"r ScrHIDDriver2.inf {HID2_DRIVER_GUID} ScrHIDDriver2");
        }

        /// <summary>
        /// UpdateBtDriversAsElevated discards the bool this returns.
        /// </summary>
        private static bool RunDriverInstallerAsElevated()
        {
            var execPath = GetDriverInstallerPath();
            string cmdLine = MakeCommandLine(DRIVER_PACKAGE_COMMAND_LINE_ARGUMENTS);
            return RunAsElevated(execPath, cmdLine);
        }

        private static bool IsWindowsS()
        {
            Logger.Log("SIMULATED Windows 10S Detection DISABLED at compile time");
            Logger.Log("Performing NON-SIMULATED Windows 10S Detection");
            return OsUtils.IsWindowsS();
        }

        /// <summary>
        /// The S-mode check comes first and returns early, so the bundled installer is never run in
        /// S mode. Outside S mode, removal of the old drivers happens before the installer starts.
        /// Exceptions from detection or from installDriver propagate after the finally logs the
        /// exit; only the Windows Update launch has its own catch.
        /// </summary>
        public static void UpdateBtDriversAsElevated()
        {
            try
            {
                Logger.LogFunction();

                if (IsWindowsS())
                {
                    Logger.Log("Windows 10 is in S-mode, removing old BT Drivers WITHOUT running the Driver installler");
                    RemoveOldBtDriversAsElevated();
                    try
                    {
                        Logger.Log("Opening Windows Update to update the driver hoping it is available");
                        // If opening the settings page fails, the error is logged and swallowed;
                        // the old drivers are already removed at this point.
                        OsUtils.CreateProcessWithProtocol("ms-settings:windowsupdate-action");
                    }
                    catch (Exception e)
                    {
                        Logger.Log(level_enum.err, "Exception occurred while trying to check for Windows updates: " + e.Message);
                    }
                    return;
                }

                Logger.Log("Windows 10 is NOT in S-mode");

                if (IsHid3DriverInstalled()) // Migrating to non-S mode
                {
                    Logger.Log("HID3 Driver Installed, assuming migration from S-mode to non S-mode. Removing old BT Drivers and running the Driver installer");
                    RemoveOldBtDriversAsElevated();
                }
                else
                {
                    Logger.Log("HID3 Driver NOT Installed, assuming NO migration from S-mode to non S-mode. Only running Driver installer");
                }
                RunDriverInstallerAsElevated();
            }
            finally
            {
                Logger.Log("Leaving Function");
            }
        }
    }
}
