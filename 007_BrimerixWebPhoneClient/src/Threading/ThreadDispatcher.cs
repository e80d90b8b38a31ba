using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Brimerix.Threading
{
    /// <summary>
    /// Queues actions on the thread of a WPF dispatcher; handleError is left to the caller, as
    /// MainThreadDispatcher already wraps each action in its own error handling.
    /// </summary>
    public class ThreadDispatcher : IDispatcher
    {
        private readonly Dispatcher _dispatcher;

        public ThreadDispatcher(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public Task InvokeAsync(Action action, bool handleError = true)
        {
            return _dispatcher.InvokeAsync(action).Task;
        }

        /// <summary>
        /// The returned task completes when the task the action returns completes.
        /// </summary>
        public Task InvokeAsync(Func<Task> action, bool handleError = true)
        {
            return _dispatcher.InvokeAsync(action).Task.Unwrap();
        }
    }
}
