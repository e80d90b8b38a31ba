/*
 * String constants for the Hotspot class: a VersionData key, seven function names and a NoInternet
 * event.
 */
namespace Brimerix.DesktopServicesContract
{
    public class HotspotICPSApi
    {
        public const string ClassValue = "Hotspot";

        public const string VersionData = "VersionData";

        public struct Func
        {
            public const string StartMonitor = "StartMonitor";
            public const string StopMonitor = "StopMonitor";
            public const string GetVersion = "GetVersion";
            public const string EnableDetection = "EnableDetection";
            public const string ReplayNotification = "ReplayNotification";
            public const string NotifyManualConnect = "NotifyManualConnect";
            /// <summary>
            /// The member is named IsICPSRunning but its value is IsIcpsRunning, so case-sensitive
            /// matching must use the value's casing, not the member name's.
            /// </summary>
            public const string IsICPSRunning = "IsIcpsRunning";
        }
        public struct Event
        {
            public const string NoInternet = "NoInternet";
        }
    }
}
