/*
 * Runs a synchronous or asynchronous action through a dispatcher; handleError defaults to true.
 */
using System;
using System.Threading.Tasks;

namespace Brimerix.Threading
{
    public interface IDispatcher
    {
        Task InvokeAsync(Action action, bool handleError = true);

        Task InvokeAsync(Func<Task> action, bool handleError = true);
    }
}
