/*
 * String constants for the SystemEvent class: seven event names covering sleep and wakeup, session
 * end, session lock and unlock, and display settings and user preference changes.
 */
namespace Brimerix
{
    public class SystemEventApi
    {
        public const string ClassValue = "SystemEvent";
        public struct Event
        {
            public const string Sleep ="Sleep";
            public const string Wakeup ="Wakeup";
            public const string SessionEnd ="SessionEnd";
            public const string SessionLock ="SessionLock";
            public const string SessionUnlock ="SessionUnlock";
            public const string DisplaySettingsChanged ="DisplaySettingsChanged";
            public const string UserPreferenceChanged ="UserPreferenceChanged";
        }
    }
}
