/*
 * String constants for the WindowToForeground class: its BringWindowToForeground function and four
 * key names for a window title, a timeout in seconds, a parent title and an owner change.
 */
namespace Brimerix.DesktopServicesContract
{
    public class WindowToForegroundApi
    {
        public const string ClassValue = "WindowToForeground";
        public const string WindowTitle = "WindowTitle";
        public const string TimeoutSeconds = "TimeoutSeconds";
        public const string ParentTitle = "ParentTitle";
        public const string ChangeOwner = "ChangeOwner";

        public struct Func
        {
            public const string BringWindowToForeground = "BringWindowToForeground";
        }
    }
}
