/*
 * Holds the command-line arguments and app id used to launch and command the UWP client. It also
 * picks the client process name by whether this assembly runs from under Program
 * Files\WindowsApps.
 */
using System;

namespace WebPhoneUniversalClient.Utils
{
    /// <summary>
    /// Command line arguments shared with the 'UWP' process.
    /// </summary>
    public class CmdLineProtocol
    {
        public const string UWP_APP_ID = "App";
        /// <summary>
        /// Computed once when the type initializes, from the base directory at that moment.
        /// </summary>
        public static readonly string UWP_PROCESS_NAME = DeployedToWindowsApp ? "CyberelMobileConnect" : "WebPhoneUniversalClient";
        public const string COMMAND_QUIT = "/quit";
        public const string COMMAND_LAUNCHERROR = "/launch_error";
        public const string COMMAND_PREINSTALL = "/preinstall";

        public static bool DeployedToWindowsApp
        {
            get
            {
                // For example, "C:\Program Files\WindowsApps\Pkg\" starts with "C:\Program
                // Files\WindowsApps", giving true; the check is case-sensitive.
                return BaseDirectory.StartsWith(WindowsAppsPath);
            }
        }

        private static string BaseDirectory
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory.Trim('"');
            }
        }

        private static string WindowsAppsPath
        {
            get
            {
                // TrimEnd keeps a trailing backslash from doubling before "\WindowsApps".
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).TrimEnd('\\') + "\\WindowsApps";
            }
        }
    }
}
