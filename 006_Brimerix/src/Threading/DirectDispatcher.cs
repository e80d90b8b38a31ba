/*
 * IDispatcher that runs the given work immediately on the calling thread, with no switch to
 * another thread. It is the default dispatcher of MainThreadDispatcher.
 */
using System;
using System.Threading.Tasks;

namespace Brimerix.Threading
{
    public class DirectDispatcher : IDispatcher
    {
        /// <summary>
        /// Contains no await, so the action completes before the returned task is handed back. A
        /// null action does nothing.
        /// </summary>
        public async Task InvokeAsync(Action action, bool handleError = true)
        {
            action?.Invoke();
        }

        public Task InvokeAsync(Func<Task> action, bool handleError = true)
        {
            return InvokeAsync(() => { action?.Invoke(); }, handleError);
        }
    }
}
