/*
 * String constants for the DriverVerifier class: four function names, one Disconnected event, and
 * the class name itself, kept in a nested Class struct rather than in a ClassValue field.
 */
namespace Brimerix.DesktopServicesContract
{
    public class DriverVerifierApi
    {
        public struct Func
        {
            public const string VerifyDriver = "VerifyDriver";
            public const string Disconnect = "Disconnect";
            public const string SendReport = "SendReport";
            public const string GetBuildVersion = "GetBuildVersion";
        }

        public struct Event
        {
            public const string Disconnected = "Disconnected";
        }

        public struct Class
        {
            public const string DriverVerifier = "DriverVerifier";
        }
    }
}
