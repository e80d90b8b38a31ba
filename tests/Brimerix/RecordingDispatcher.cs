using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brimerix.Threading;

namespace Brimerix.Tests
{
    /// <summary>
    /// Test double for MainThreadDispatcher.Dispatcher: keeps the UI thread's work without running
    /// it, for the test to run when it chooses.
    /// </summary>
    public class RecordingDispatcher : IDispatcher
    {
        public readonly List<Func<Task>> Queued = new List<Func<Task>>();

        public Task InvokeAsync(Action action, bool handleError = true)
        {
            return InvokeAsync(() => { action(); return Task.CompletedTask; }, handleError);
        }

        public Task InvokeAsync(Func<Task> action, bool handleError = true)
        {
            Queued.Add(action);
            return Task.CompletedTask;
        }
    }
}
