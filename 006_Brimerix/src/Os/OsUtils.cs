using System.Diagnostics;
using Brimerix.UiCommon;

namespace Brimerix.Os
{
    public static class OsUtils
    {
        /// <summary>
        /// Starts the app registered for the URI's scheme, as the shell does for a link.
        /// </summary>
        public static void CreateProcessWithProtocol(string uri)
        {
            Logger.Log(uri);
            Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
        }
    }
}
