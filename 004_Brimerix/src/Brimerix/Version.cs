namespace Brimerix
{
    internal static class Version
    {
        /// <summary>
        /// Shared build number; folder and assembly names use the same digits.
        /// </summary>
        public const string FullVersion = "20.34.0.12533";
        public const string ProductName = "Intel® Unison™";
        public const string ProductShortName = "IntelUnison";
        public const string Copyright = "Copyright © Intel Corporation 2025";
        public const string CompanyName = "Intel Corporation";
        public const string CompanyFolder = "Intel";
    }
}
