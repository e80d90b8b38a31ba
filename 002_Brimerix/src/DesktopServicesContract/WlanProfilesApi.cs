/*
 * String constants for the WlanProfiles class: the GetSavedProfile function and the Ssid, Exists
 * and AutoConnect key names.
 */
namespace Brimerix.DesktopServicesContract
{
    public class WlanProfilesApi
    {
        public const string ClassValue = "WlanProfiles";
        public const string Ssid = "Ssid";
        public const string Exists = "Exists";
        public const string AutoConnect = "AutoConnect";

        public struct Func
        {
            public const string GetSavedProfile = "GetSavedProfile";
        }
    }
}
