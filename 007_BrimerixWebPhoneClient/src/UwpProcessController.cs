using System;
using System.Diagnostics;
using Brimerix.Packaging;
using Brimerix.Os;
using Brimerix.UiCommon;
using WebPhoneUniversalClient.Utils;

namespace Brimerix.WebPhoneClient
{
    public class UwpProcessController
    {
        /// <summary>
        /// return true if specified process is running status
        /// </summary>
        public static bool IsProcessRunning
        {
            // Enumerates processes on every read, so each polling loop that reads this does a full
            // process lookup.
            get
            {
                var processes = Process.GetProcessesByName(CmdLineProtocol.UWP_PROCESS_NAME);
                Logger.Log(string.Format("universal processes ({0}) count={1}", CmdLineProtocol.UWP_PROCESS_NAME, processes.Length));
                return processes.Length > 0;
            }
        }

        /// <summary>
        /// Pass the given command to the running UWP client process
        /// returns whether the UWP process was running
        /// </summary>
        public static bool TerminateProcess(string param)
        {
            // Does not kill anything: it relaunches the client with param, and only if a client
            // process is already running.
            Logger.LogFunction("TerminateProcess");

            if (IsProcessRunning)
            {
                CreateProcess(param);
                return true;
            }
            
            // No client running: nothing is launched.
            return false;
        }
        
        /// <summary>
        /// Run 'UWP' client process that similar to the way we launch win8/10 app in 
        /// desktop shortcut/win10 tools bar or windows start menu app.
        /// </summary>
        public static void CreateProcess(string args = null)
        {
            // Tries the manifest alias first, then falls back to activation by app user model ID.
            Logger.LogFunction("CreateProcess");
            Process uwpProcess = null;
            try
            {
                var pathfilename = ManifestUtils.GetAlias();
                if (pathfilename != null)
                {
                    Logger.Log("starting process: " + pathfilename + ", args = " + args);
                    uwpProcess = Process.Start(pathfilename, args);
                }
            }
            catch (Exception e)
            {
                Logger.Log(level_enum.err, string.Format("LaunchUiApp exception: {0}", e));
            }
            
            // Reached when there is no alias, Process.Start threw, or it started no new process.
            if (uwpProcess == null)
            {
                // Example of the ID format: "<package family name>!App".
                var appUserModelID = Windows.ApplicationModel.Package.Current.Id.FamilyName + "!" + CmdLineProtocol.UWP_APP_ID;
                Logger.Log("using activator to start " + appUserModelID + ", args = " + args);
                OsUtils.LaunchUwpApp(appUserModelID, args);
            }
            Logger.Log("Exiting LaunchUwpProcess");
        }
    }
}
