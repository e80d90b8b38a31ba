/*
 * String constants for the Clipboard class: its one function, CopyText, the Text key for the
 * content to copy, and the response codes a CopyText call can report.
 */
namespace Brimerix.DesktopServicesContract
{
    public class ClipboardControllerApi
    {
        public const string ClassValue = "Clipboard";

        public const string TextContentKey = "Text";
        
        public struct Func
        {
            public const string CopyText ="CopyText";
        }
        
        /// <summary>
        /// Each of these seven values equals its member name, so logged codes read the same as the
        /// code that sets them.
        /// </summary>
        public struct CopyTextResponseCode
        {
            public const string Success = "Success";
            public const string MissingFunction = "MissingFunction";
            public const string UnknownFunction = "UnknownFunction";
            public const string MissingTextToCopy = "MissingTextToCopy";
            public const string CopyFailed = "CopyFailed";
            public const string UnknownError = "UnknownError";
            public const string PipeNotSet = "PipeNotSet";
        }
    }
}
