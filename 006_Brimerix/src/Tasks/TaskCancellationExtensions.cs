using Brimerix.Errors;
using Brimerix.UiCommon;
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace Brimerix.Tasks
{
    public static class TaskCancellationExtensions
    {
        /// <summary>
        /// Throws a <see cref="TimeoutException"/> if <paramref name="task"/> takes
        /// longer than <paramref name="timeout"/> to complete.
        /// </summary>
        /// <param name="task">The given task.</param>
        /// <param name="timeout">Throw TimeoutException if task takes longer than.</param>
        public static async Task<T> TimeoutAfter<T>(
           this Task<T> task, TimeSpan timeout)
        {
            // On timeout the original task keeps running; only the wait is abandoned.
            if (await Task.WhenAny(
                 task, Task.Delay(timeout)) == task)
            {
                return ContinueWithTask<T>(task);
            }

            // Attaches a continuation that observes the abandoned task's outcome so a later fault
            // is logged rather than left unobserved.
            task.IgnoreUnawaitedTask(); // prvent unobserved task exception                

            throw new TimeoutException();
        }
        public static Task TimeoutAfter(
           this Task task, TimeSpan timeout)
        {
            // Wraps the non-generic task in a Task<bool> to reuse the generic overload; faults of
            // task flow through the await.
            return new Func<Task<bool>>(async () =>
            {
                // This is done in order to use generic timeoutafter because 
                // CancellationToken doesnt work well with run(action) (for some reason)
                await task;
                return true;
            })().TimeoutAfter(timeout);
        }

        /// <summary>
        /// Throws a <see cref="TaskCanceledException"/> if 
        /// <paramref name="cancellationToken"/> is cancelled or 
        /// <paramref name="task"/> takes longer than 
        /// <paramref name="timeout"/> to complete.
        /// </summary>
        /// <param name="task">The given task.</param>
        /// <param name="cancellationToken">
        ///        The token to monitor for cancellation requests.
        ///    </param>
        public static async Task<T> ThrowIfCancelled<T>(
           this Task<T> task, CancellationToken cancellationToken)
        {
            // The registration from CreateCancellationTask is disposed once task finishes, so it
            // does not stay on a long-lived token.
            var cancellationTokenAsTask = CreateCancellationTask<T>(cancellationToken, task);
            if (await Task.WhenAny(task, cancellationTokenAsTask.Task) == task)
            {
                return ContinueWithTask<T>(task);
            }

            // cancelaltion was invoked first, 
            task.IgnoreUnawaitedTask();

            // Thrown when the token fires first, even if task later completes successfully.
            throw new TaskCanceledException();
        }
        /// <summary>
        /// Returns when <paramref name="cancellationToken"/> is cancelled or
        /// <paramref name="task"/> finishes 
        /// to complete.
        /// </summary>
        /// <param name="task">The given task.</param>
        /// <param name="cancellationToken">
        ///        The token to monitor for cancellation requests.
        ///    </param>
        public static async Task ReturnIfCancelled(
           this Task task, CancellationToken cancellationToken)
        {
            var cancellationTokenAsTask = CreateCancellationTask<bool>(cancellationToken, task);
            // Returns silently on cancellation, and rethrows task's exception only when task
            // finished first.
            if (await Task.WhenAny(
                 task, cancellationTokenAsTask.Task) == task)
            {
                await task;
            }
        }

        public static async Task WaitUntilCancelled(
           this CancellationToken cancellationToken)
        {
            // This source is never completed, so the method returns only when the token is
            // cancelled; with CancellationToken.None it never returns.
            var cancellationTokenAsTask = new TaskCompletionSource<bool>();
            await ReturnIfCancelled(cancellationTokenAsTask.Task, cancellationToken);
        }

        /// <summary>
        /// Requires a finished task; maps its final state to a result or rethrown exception, and
        /// throws ArgumentException otherwise.
        /// </summary>
        private static T ContinueWithTask<T>(Task<T> task)
        {
            if (task.Status == TaskStatus.RanToCompletion)
            {
                return task.Result;
            }
            else if (task.Status == TaskStatus.Faulted)
            {
                // Rethrows the first inner exception with its original stack rather than the
                // AggregateException wrapper.
                RethrowTaskException(task.Exception); // rethrow the task exception - otherwise it will not propagate    
            }
            else if (task.Status == TaskStatus.Canceled)
            {
                throw new TaskCanceledException();
            }

            throw new ArgumentException("Task is not completed");
        }
        
        /// <summary>
        /// call this when you know that you dont need to wait for the function exection to end and you dont 
        /// want to see unobserved task exceptions
        /// </summary>
        public static void IgnoreUnawaitedTask<T>(this Task<T> task)
        {
            // Reading Result or Exception marks the task's outcome as observed so it is not
            // reported as an unobserved task exception.
            task.ContinueWith(antecedent =>
            {
                // this can prevent unobserved task exceptions from the callee 
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    var _ = task.Result; // prevent unobserved value - since we ignore the result 
                    Logger.Log("ignoring task");
                }
                else if (task.Status == TaskStatus.Faulted)
                {
                    AggregateException ex = task.Exception;
                    Logger.Log("ignoring task with ex=" + ExceptionUtils.ToStringNoStack(ex));
                }
            });
        }

        private static TaskCompletionSource<T> CreateCancellationTask<T>(CancellationToken cancellationToken, Task task)
        {
            var cancellationTokenAsTask = new TaskCompletionSource<T>();
            // Canceled without passing the token, so the resulting exception carries no reference
            // to it.
            CancellationTokenRegistration registration = cancellationToken.Register(() =>
            {
                cancellationTokenAsTask.TrySetCanceled();
            });
            task.ContinueWith(_ => registration.Dispose(), TaskScheduler.Default);
            return cancellationTokenAsTask;
        }
        private static void RethrowTaskException(AggregateException ex)
        {
            Logger.Log(level_enum.warn, "ex=" + ExceptionUtils.ToStringNoStack(ex));
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
        }
    }
}
