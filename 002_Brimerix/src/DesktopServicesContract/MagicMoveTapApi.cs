/*
 * String constants for the MagicMoveTap class: the TapData and On keys, four function names for
 * listening, sending tap data and debug mode, and the TapTriggered and StatusChanged events.
 */
namespace  Brimerix.DesktopServicesContract
{
    public class MagicMoveTapApi
    {
        public const string ClassValue = "MagicMoveTap";
        public const string TapData = "TapData";
        public const string On = "On";

        public struct Func
        {
            public const string StartListening = "StartListening";
            public const string StopListening = "StopListening";
            public const string SendTapData = "SendTapData";
            public const string SetDebugMode = "SetDebugMode";
        }

        public struct Event
        {
            public const string TapTriggered = "TapTriggered";
            public const string StatusChanged = "StatusChanged";
        }
    }
}
