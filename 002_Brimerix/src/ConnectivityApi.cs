/*
 * String constants naming the Connectivity class, its InternetConnectivity function and the
 * Connected parameter key, each in a nested struct.
 */
namespace Brimerix
{
    public class ConnectivityApi
    {
        public const string ClassValue = "Connectivity";
        public struct Func
        {
            public const string InternetConnectivity ="InternetConnectivity";
        }

        public struct Param
        {
            public const string Connected = "Connected";
        }

    }
}
