namespace Brimerix
{
    internal static class Version
    {
        /// <summary>
        /// As a const, this four-part dotted string is copied into the referencing code at compile
        /// time.
        /// </summary>
        public const string FullVersion = "4.1.0.8331";
        public const string ProductName = "Cyberel Mobile Connect";
        public const string ProductShortName = "CyberelMobileConnect";
        public const string Copyright = "Copyright (C) Brimerix Technologies 2020";
        public const string CompanyName = "Brimerix Technologies Ltd.";
        public const string CompanyFolder = "Cyberel";
    }
}
