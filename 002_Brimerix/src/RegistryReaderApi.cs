/*
 * String constants for the RegistryReader class: its GetDataFromRegistry function, three response
 * codes and six root key names.
 */
namespace Brimerix
{
    public class RegistryReaderApi
    {
        public const string ClassValue = "RegistryReader";
        public struct Func
        {
            public const string GetDataFromRegistry ="GetDataFromRegistry";
        }

        public struct ResponseCode
        {
            public const string NotFound = "NotFound";
            public const string Success = "Success";
            public const string UnexpectedInput = "UnexpectedInput";
        }

        /// <summary>
        /// There is one string per registry root, six in all, and each value equals its member
        /// name.
        /// </summary>
        public struct RootKey
        {
            public const string CurrentUser = "CurrentUser";
            public const string LocalMachine = "LocalMachine";
            public const string ClassesRoot = "ClassesRoot";
            public const string Users = "Users";
            public const string PerformanceData = "PerformanceData";
            public const string CurrentConfig = "CurrentConfig";
        }
    }
}
