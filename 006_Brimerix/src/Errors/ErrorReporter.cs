using Brimerix.UiCommon;
using System;
using Windows.Foundation.Collections;
using Windows.Storage;

namespace Brimerix.Errors
{
    /// <summary>
    /// Static gate in front of an IErrorReporting backend. Its two switches live in the
    /// "ReportingSettings" local settings container, so they persist across app runs.
    /// </summary>
    public class ErrorReporter
    {
        /// <summary>
        /// Created on first use of the class with disposition Always, so the container exists
        /// before any read or write.
        /// </summary>
        private static readonly IPropertySet _settings = ApplicationData.Current.LocalSettings.CreateContainer("ReportingSettings", ApplicationDataCreateDisposition.Always).Values;
        private static readonly string KEY_REPORTING = "ReportingEnabled";
        private static readonly string KEY_ERROR_REPORTING = "ErrorReportingEnabled";

        private static IErrorReporting _errorReporting;

        /// <summary>
        /// Init the error-report class by object implementing IErrorReporting
        /// </summary>
        /// <param name="errorReporting">object implementing the reporting itself</param>
        public static void Init(IErrorReporting errorReporting)
        {
            _errorReporting = errorReporting;
        }

        /// <summary>
        /// Report an error proactively, to be added as error diagnostics
        /// </summary>
        /// <param name="module">which module the error occurred in</param>
        /// <param name="error">string describing the error</param>
        public static void ReportError(string module, string error)
        {
            // Only an explicit false returns here. A null state (never set) still goes on to the
            // log and the backend.
            if (Equals(IsErrorReportingEnabled(), false))
            {
                return;
            }

            string log = $"{module}: {error}";
            Logger.Log(level_enum.err, log);

            // Init must have been called first. Without it this dereferences a null backend.
            _errorReporting.ReportError(module, error);
        }

        /// <summary>
        /// Report an exception, to be reported as an error
        /// </summary>
        /// <param name="e">The exception object</param>
        public static void ReportException(Exception e)
        {
            if (Equals(IsErrorReportingEnabled(), false))
            {
                return;
            }

            // Only the stack trace is logged here. The message and type go to the backend alone.
            Logger.Log(level_enum.err, e.StackTrace);

            _errorReporting.ReportException(e);
        }

        /// <summary>
        /// Forwards cleanup to the backend, so Init must have run before this too.
        /// </summary>
        public static void Close()
        {
            _errorReporting.Close();
        }

        public static void SetReportingEnabled(bool? enabled)
        {
            _settings[KEY_REPORTING] = enabled;
        }

        public static bool? IsReportingEnabled()
        {
            // Returns null when the key was never set or holds a non-bool value.
            return _settings[KEY_REPORTING] as bool?;
        }

        public static void SetErrorReportingEnabled(bool? enabled)
        {
            _settings[KEY_ERROR_REPORTING] = enabled;
        }

        /// <summary>
        /// An explicit false on the error switch wins. Otherwise the general switch decides, which
        /// may be true, false or null.
        /// </summary>
        public static bool? IsErrorReportingEnabled()
        {
            bool? er = _settings[KEY_ERROR_REPORTING] as bool?;
            if (Equals(er, false))
            {
                return false;
            }

            return IsReportingEnabled();
        }
    }
}
