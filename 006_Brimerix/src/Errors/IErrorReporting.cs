using System;

namespace Brimerix.Errors
{
    /// <summary>
    /// Backend that ErrorReporter forwards to once reporting is not switched off.
    /// </summary>
    public interface IErrorReporting
    {
        /// <summary>
        /// Reports exception
        /// </summary>
        void ReportException(Exception e);

        /// <summary>
        /// Reports an error notification
        /// </summary>
        void ReportError(string module, string error);

        /// <summary>
        /// Cleanup routine
        /// </summary>
        void Close();
    }
}
