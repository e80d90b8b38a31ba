/*
 * Serves pipe messages whose class is OldProductCleaner. An older installation is detected by
 * checking that a registry key exists under the current user; when the key is absent, every
 * request gets Result true at once and no work is done. Otherwise Stop posts a window message to
 * the old product's singleton window and raises ClosedOldProduct, and DisableStartup runs a helper
 * executable copied out of the package's Resources folder. Each reply is the request ValueSet with
 * a Result boolean added.
 */
using Microsoft.Win32;
using Brimerix.UiCommon;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Windows.Foundation.Collections;

namespace Brimerix.WebPhoneClient.Migration
{
    public class OldProductCleaner
    {
        /// <summary>
        /// Raised from the window callback in StopOldProduct each time a post reports success.
        /// </summary>
        public Action ClosedOldProduct;

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern Int32 GetWindowText(IntPtr hWnd, StringBuilder lpString, Int32 nMaxCount);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// If no old installation is found, any function name, including an unknown one, gets
        /// Result true. Once one is found, unknown names get no response.
        /// </summary>
        public void HandleMessage(ValueSet message, Action<ValueSet> response)
        {
            if (!message.Keys.Contains("class")
                || !(message["class"] is string)
                || (String)message["class"] != "OldProductCleaner")
            {
                return;
            }

            // get the function
            object funcProp = "";
            if (!message.TryGetValue("function", out funcProp))
            {
                return;
            }
            var funcName = funcProp as string;

            Logger.Log("func=" + funcName);

            // no old product installed, just write true in result and early out
            if (!IsOldProductInstalled())
            {
                message.Add("Result", true);
                response?.Invoke(message);
                return;
            }

            if (funcName == "Stop")
            {
                StopOldProduct(message, response);
            }
            else if (funcName == "DisableStartup")
            {
                DisableStartup(message, response);
            }
        }
        /// <summary>
        /// Only the key's existence under HKEY_CURRENT_USER counts; the key is closed right away
        /// and no values are read.
        /// </summary>
        private bool IsOldProductInstalled()
        {
            // this is the exact path of the uninstall string for the  msix uninstall record to detect if the msi azw is installed
            string registryKeyPath = @"SOFTWARE\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\SystemAppData\BrimerixTechnologies.CyberelMobileConnect_0vhbc3ng4wbp0";

            Logger.Log("Key name is " + registryKeyPath);

            var key = Registry.CurrentUser.OpenSubKey(registryKeyPath);
            if (key != null)
            {
                key.Close();
                Logger.Log("Key exists meaning old CyberelMobileConnect is installed");
                return true;
            }
            return false;
        }
        /// <summary>
        /// posted starts as true, so the reply is Result true when no window matches or none has a
        /// caption containing SingletonInstance; only a failed post makes it false. The reply uses
        /// whatever posted holds when InvokeOnAnotherWindow returns, so with several matches the
        /// last post decides.
        /// </summary>
        private void StopOldProduct(ValueSet message, Action<ValueSet> response)
        {
            bool posted = true;
            SingleInstanceIpcWindow.InvokeOnAnotherWindow("CyberelMobileConnectClient", hwnd =>
            {
                // get the window text length and allocate the string buffer
                int length = GetWindowTextLength(hwnd);

                if (length == 0)
                {
                    Logger.Log($"Found window {hwnd:X8} with no caption, or cannot obtain it");
                    return;
                }

                // Capacity is length plus one to leave room for the terminating null that
                // GetWindowText writes; with capacity equal to length, the last character would be
                // cut off.
                StringBuilder sb = new StringBuilder(length + 1);
                int result = GetWindowText(hwnd, sb, sb.Capacity);
                Logger.Log($"Found window {hwnd:X8} with caption {sb}");

                if (result > 0 && sb.ToString().Contains("SingletonInstance"))
                {
                    posted = SingleInstanceIpcWindow.PostMessage(hwnd, 1169u, new IntPtr(1), new IntPtr(0));
                    Logger.Log($"Posted to hwnd {hwnd:X8} = {posted}");
                    if (posted)
                        ClosedOldProduct?.Invoke();
                }
            });
            message.Add("Result", posted);
            response?.Invoke(message);
        }

        /// <summary>
        /// Result is true only when the helper ran and exited with code 0. Any exception, or a null
        /// Process from Process.Start, leaves exitCode null and gives false.
        /// </summary>
        private void DisableStartup(ValueSet message, Action<ValueSet> response)
        {
            int? exitCode = null;
            var startInfo = new ProcessStartInfo();
            try
            {
                var exePath = Assembly.GetExecutingAssembly().Location;
                Logger.Log("exePath=" + exePath);
                // The package directory is the parent of the folder holding the executing
                // assembly, e.g. an assembly at C:\Pkg\App\x.dll gives C:\Pkg, so the helper is
                // read from C:\Pkg\Resources\data.bin.
                var packageDir = Directory.GetParent(Path.GetDirectoryName(exePath)).FullName;
                Logger.Log("packageDir=" + packageDir);
                var path = Path.Combine(packageDir, "Resources", "data.bin");
                // The copy gets a random name ending in .exe in the temp folder, because the
                // shell's open verb chooses how to run a file by its extension.
                var newPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");
                File.Copy(path, newPath);
                Logger.Log($"path={path}, newPath={newPath}");
                startInfo.Verb = "open";
                startInfo.UseShellExecute = true;
                startInfo.FileName = newPath;
                startInfo.CreateNoWindow = true;
                Logger.Log("Running " + startInfo.FileName);
                using var process = Process.Start(startInfo);
                Logger.Log("process=" + process?.ProcessName);
                // Blocks the calling thread until the helper exits.
                process?.WaitForExit();
                exitCode = process?.ExitCode;
                Logger.Log($"process exitCode={process?.ExitCode}");
                File.Delete(newPath);
            }
            catch (Exception e)
            {
                Logger.Log(level_enum.err, "Exception occurred while trying to run " +
                (startInfo.FileName ?? "<null>") + ": " + e.Message);
            }

            message.Add("Result", exitCode.HasValue && exitCode.Value == 0);
            response?.Invoke(message);
        }
    }
}
