/*
 * String constants for the SystemSleepController class: the PreventSleep and AllowSleep functions
 * and five result strings.
 */
namespace Brimerix
{
    public class SystemSleepControllerApi
    {
        public const string ClassValue = "SystemSleepController";
        public struct Func
        {
            public const string PreventSleep ="PreventSleep";
            public const string AllowSleep ="AllowSleep";
        }

        /// <summary>
        /// There are five result strings here, and each value equals its member name, so a logged
        /// result matches the constant that produced it.
        /// </summary>
        public struct Result
        {
            public const string SleepAllowed ="SleepAllowed";
            public const string SleepBlocked ="SleepBlocked";
            public const string Failed ="Failed";
            public const string UnknownFunction ="UnknownFunction";
            public const string UnknownResult = "UnknownResult";
        }
    }
}
