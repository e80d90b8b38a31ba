/*
 * String constants naming the Win32HwInfoProvider class and its single GetSystemInformation
 * function, each in its own nested struct.
 */
namespace Brimerix.DesktopServicesContract
{
    public class Win32HwInfoProviderApi
    {
        public struct Func
        {
            public const string GetSystemInformation = "GetSystemInformation";
        }

        public struct Class
        {
            public const string Win32HwInfoProvider = "Win32HwInfoProvider";
        }
    }
}
