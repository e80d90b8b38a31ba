/*
 * String constants for the HandsfreeUi class: key names for arguments and for instance and call
 * ids, six function names and seven event names.
 */
namespace Brimerix.DesktopServicesContract
{
    public class HandsfreeUiApi
    {
        public const string ClassValue = "HandsfreeUi";
        /// <summary>
        /// ArgKey and ArgsKey differ only by a trailing s, so mixing them up still compiles but
        /// yields a different key.
        /// </summary>
        public const string ArgKey = "arg";
        public const string ArgsKey = "args";
        /// <summary>
        /// These two values are camelCase, unlike the PascalCase function and event names below, so
        /// take their exact spelling from here.
        /// </summary>
        public const string InstanceIdKey = "instanceId";
        public const string CallIdKey = "callId";

        public struct Func
        {
            public const string NewCall = "NewCall";
            public const string UpdateCall = "UpdateCall";
            public const string ShowConnection = "ShowConnection";
            public const string ShowError = "ShowError";
            public const string PopCallWindow = "PopCallWindow";
            public const string CloseWindow = "CloseWindow";
        }

        public struct Event
        {
            public const string Hangup = "Hangup";
            public const string Hold = "Hold";
            public const string Audio = "Audio";
            public const string Mute = "Mute";
            public const string Keypad = "Keypad";
            public const string Disconnect = "Disconnect";
            public const string Connect = "Connect";
        }
    }

}
