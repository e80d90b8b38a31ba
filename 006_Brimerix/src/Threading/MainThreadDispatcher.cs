/*
 * Sends work through a replaceable IDispatcher, DirectDispatcher by default, and catches any
 * exception the work throws. Depending on handleError, the exception is either logged as a warning
 * or raised through ExceptionOccurredEvent. Callers are not given a task to wait on.
 */
using System;
using System.Threading.Tasks;
using Brimerix.UiCommon;

namespace Brimerix.Threading
{
    public static class MainThreadDispatcher
    {
        /// <summary>
        /// Bind to this event to get exceptions occurred on the UI thread
        /// </summary>
        public static event EventHandler<UnhandledExceptionEventArgs> ExceptionOccurredEvent;

        public static IDispatcher Dispatcher { get; set; } = new DirectDispatcher();

        public static void InvokeAsync(Action func, bool handleError = true)
        {
            // Wraps the action in an async lambda, so its exceptions go through the same catch as
            // the Func overload.
            InvokeAsync(async () => { func(); }, handleError);
        }

        /// <summary>
        /// async void, so callers can't await it. Errors are reported only through the catch below.
        /// </summary>
        public static async void InvokeAsync(Func<Task> func, bool handleError = true)
        {
            // A null dispatcher means the work is dropped, with a warning logged.
            if (Dispatcher == null)
            {
                Logger.Log(level_enum.warn, "Ignoring action, dispatcher is null");
                return;
            }

            await Dispatcher.InvokeAsync(async () =>
            {
                try
                {
                    await func();
                }
                catch (Exception x)
                {
                    if (handleError == false)
                    {
                        Logger.Log(level_enum.warn, "Exception caught: " + x.Message);
                        return;
                    }

                    // Raises the event with isTerminating set to true and a null sender. It does
                    // nothing when no handler is attached.
                    ExceptionOccurredEvent?.Invoke(null, new UnhandledExceptionEventArgs(x, true));
                }
            });
        }
    }
}
