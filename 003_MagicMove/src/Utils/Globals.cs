using System.Reflection;

namespace MagicMove.Utils
{
    public static class Globals
    {
        /// <summary>
        /// The version of this assembly, as logged when the window loads.
        /// </summary>
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
