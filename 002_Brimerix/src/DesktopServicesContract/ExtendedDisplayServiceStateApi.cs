/*
 * String constants for the class named IddServiceState: a GetState function, the response keys
 * Installed, CurrentState and StartType, and the Failed and Success codes.
 */
namespace Brimerix.DesktopServicesContract
{
    public class ExtendedDisplayServiceStateApi
    {
        public const string ClassValue = "IddServiceState";

        public struct Response
        {
            public const string Installed = "Installed";
            public const string CurrentState = "CurrentState";
            public const string StartType = "StartType";
            /// <summary>
            /// This field is static, not const, so it is a writable field read at run time and
            /// can't be used as a switch case label.
            /// </summary>
            public static string UnknownError = "UnknownError";
        }

        public struct Func
        {
            public const string GetState = "GetState";
        }

        public struct ResponseCode
        {
            public const string Failed = "Failed";
            public const string Success = "Success";
        }
    }
}
