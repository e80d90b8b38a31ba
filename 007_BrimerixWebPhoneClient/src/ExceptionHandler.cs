/*
 * Routes unhandled exceptions from the WPF dispatcher, WinForms threads, the AppDomain, unobserved
 * tasks and MainThreadDispatcher into one critical log entry that names the handler that caught
 * it. Only the MainThreadDispatcher path also calls QuitApp.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Brimerix.Patterns;
using Brimerix.Swig.common;
using Brimerix.Threading;
using Brimerix.UiCommon;
using level_enum = Brimerix.UiCommon.level_enum;
using WinFormsApp = System.Windows.Forms.Application;

namespace Brimerix.WebPhoneClient
{
    public class ExceptionHandler : Singleton<ExceptionHandler>
    {
        private CExceptionHandler _exceptionHandler;

        /// <summary>
        /// Invoked without a null check in OnDispatcherExceptionOccurred, so it must be assigned
        /// before MainThreadDispatcher reports an exception.
        /// </summary>
        public Action QuitApp;

        public ExceptionHandler()
        {
            MainThreadDispatcher.ExceptionOccurredEvent += OnDispatcherExceptionOccurred;
            
            _exceptionHandler = new CExceptionHandler(false, false);
            _exceptionHandler.SetHandler();

            // Needs a running WPF Application, so the singleton can only be created after startup
            // has begun.
            Application.Current.DispatcherUnhandledException += AppOnDispatcherUnhandledException;
            WinFormsApp.ThreadException += ApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;
        }

        private void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            OnAnyUnhandledException(MethodBase.GetCurrentMethod().Name, e.Exception);
        }

        private void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            OnAnyUnhandledException(MethodBase.GetCurrentMethod().Name, e.Exception);
        }

        private void OnDispatcherExceptionOccurred(object sender, UnhandledExceptionEventArgs args)
        {
            OnAnyUnhandledException(MethodBase.GetCurrentMethod().Name, (Exception)args.ExceptionObject);

            QuitApp();
        }

        private void AppOnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            OnAnyUnhandledException(MethodBase.GetCurrentMethod().Name, e.Exception);

            // Leaving Handled false lets WPF's default handling continue, so the exception is
            // logged here but not swallowed.
            e.Handled = false;
        }

        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            OnAnyUnhandledException(MethodBase.GetCurrentMethod().Name, (Exception)e.ExceptionObject);
        }

        private void OnAnyUnhandledException(string method, Exception e)
        {
            // e?.Message copes with a null exception object; the full ToString follows for the
            // stack trace.
            Logger.Log(level_enum.critical, $"Capturing method: {method}, message: {e?.Message}\r\nException: {e}");
        }
    }
}
