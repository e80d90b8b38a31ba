/*
 * String constants for the UwpProcessRestarter class: one function name and three response
 * strings.
 */
namespace Brimerix.DesktopServicesContract
{
    public class UwpProcessRestarterApi
    {
        public const string ClassValue = "UwpProcessRestarter";

        public struct Response
        {
            public const string RestartInvoked = "RestartInvoked";
            public const string FailedAfterTimeout = "FailedAfterTimeout";
            /// <summary>
            /// This field is static, not const, so it is a writable field read at run time.
            /// </summary>
            public static string UnknownFunc = "UnknownFunc";
        }

        public struct Func
        {
            /// <summary>
            /// The value RestartUwpProcess differs from the member name Restart.
            /// </summary>
            public const string Restart = "RestartUwpProcess";
        }
    }
}
