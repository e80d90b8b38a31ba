/*
 * Implements the error-reporting contract with explicit interface methods that do nothing, so
 * every report and close call is discarded.
 */
using System;

namespace Brimerix.Errors
{
    public class ErrorReportingDummy : IErrorReporting
    {
        void IErrorReporting.Close()
        {
        }

        void IErrorReporting.ReportError(string module, string error)
        {
        }

        void IErrorReporting.ReportException(Exception e)
        {
        }
    }
}
