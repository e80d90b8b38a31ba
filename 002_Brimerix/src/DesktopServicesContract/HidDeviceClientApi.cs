/*
 * String constants for a HID device client: three function names, a Disconnected event, an Error
 * parameter key and the class name.
 */
namespace Brimerix.DesktopServicesContract
{
    public class HidDeviceClientApi
    {
        public struct Func
        {
            public const string Connect = "Connect";
            public const string Disconnect = "Disconnect";
            public const string SendReport = "SendReport";
        }

        public struct Event
        {
            public const string Disconnected = "Disconnected";
        }

        public struct Param
        {
            public const string Error = "Error";
        }

        public struct Class
        {
            /// <summary>
            /// The value, UwpHIDDeviceClient, differs from the member name, so a search for the
            /// string won't find this member.
            /// </summary>
            public const string HidDeviceClient = "UwpHIDDeviceClient";
        }
    }
}
