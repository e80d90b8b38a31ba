/*
 * An asynchronous mutual-exclusion lock. Callers await LockAsync and dispose the returned Releaser
 * to release. If the lock is free, the request completes at once. Otherwise it joins a first-in,
 * first-out queue of TaskCompletionSources, and ReleaseLock passes ownership straight to the
 * oldest waiter. All reads and writes of _taken and the queue happen under _sync. A queued wait
 * ends when ownership is handed over, when CancelAll runs, or when the caller's token fires. The
 * Invoke helpers wrap acquire, run and release, and turn a cancelled wait into a default result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Brimerix.Logging;
using Brimerix.UiCommon;

namespace Brimerix.Tasks
{
    /// <summary>
    ///     Implementation of async lock
    /// </summary>
    public sealed class AsyncLock
    {
        /// <summary>
        /// Waiters in arrival order. Each entry is completed with a new Releaser once it is granted
        /// the lock.
        /// </summary>
        private readonly AsyncWaitQueue<Releaser> _queue;

        /// <summary>
        /// Tag derived from the declaring file, used as a prefix in every log line for this lock.
        /// </summary>
        private readonly string _lockName;

        /// <summary>
        /// Guards _taken and _queue, since callers request and release the lock from any thread.
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// True from the first grant until a release finds the queue empty. It stays true while
        /// ownership passes from one waiter to the next, so a newcomer can't jump the queue.
        /// </summary>
        private bool _taken;

        /// <summary>
        /// When no name is given, lockName is the caller's file path. For example,
        /// C:\src\Net\Client.cs gives the tag "Net.Client".
        /// </summary>
        public AsyncLock([CallerFilePath] string lockName = "")
        {
            _lockName = LoggingUtils.FileToTag(lockName);
            _queue = new AsyncWaitQueue<Releaser>(this._lockName);
        }

        /// <summary>
        /// A queued wait ends through a release, CancelAll, or the cancellation token.
        /// </summary>
        private Task<Releaser> RequestLockAsync(CancellationToken cancellationToken, string holder)
        {
            Logger.Log(_lockName + " by " + holder);
            lock (_sync)
            {
                // Fast path: the lock is free, so mark it taken and return an already completed
                // task holding the Releaser.
                if (_taken == false)
                {
                    _taken = true;
                    Releaser result = new Releaser(this);
                    result.SetContext(_lockName + " by " + holder);
                    return Task.FromResult(result);
                }

                Task<Releaser> waiter = _queue.Enqueue(holder);
                // If the token is already cancelled, Register runs the callback at once on this
                // thread. This thread already holds _sync, and C# lock is reentrant, so the waiter
                // is cancelled and removed before it is returned.
                CancellationTokenRegistration registration = cancellationToken.Register(() => { lock (_sync) { _queue.TryCancel(waiter, cancellationToken); } });
                // Disposes the token registration once the waiter finishes, whether it was
                // granted, cancelled or cleared by CancelAll.
                waiter.ContinueWith(_ => registration.Dispose(), TaskScheduler.Default);
                return waiter;
            }
        }

        /// <summary>
        /// The holder name combines the caller's file tag and member name. For example, Send in
        /// ...\Net\Client.cs gives "Net.Client.Send()", which shows up in the lock's log lines.
        /// </summary>
        public AwaitableDisposable<Releaser> LockAsync(CancellationToken cancellationToken, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            string holder = LoggingUtils.FileToTag(file) + "." + member + "()";
            return new AwaitableDisposable<Releaser>(this.RequestLockAsync(cancellationToken, holder));
        }

        public AwaitableDisposable<Releaser> LockAsync([CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            string holder = LoggingUtils.FileToTag(file) + "." + member + "()";
            return new AwaitableDisposable<Releaser>(this.RequestLockAsync(CancellationToken.None, holder));
        }

        /// <summary>
        /// Cancels only the queued waiters, which then get TaskCanceledException. The current
        /// holder keeps the lock, and _taken is left unchanged.
        /// </summary>
        public void CancelAll(CancellationToken cancellationToken)
        {
            Logger.Log(_lockName);
            lock (_sync)
            {
                _queue.CancelAll(cancellationToken);
            }
        }

        public void CancelAll()
        {
            CancelAll(CancellationToken.None);
        }

        /// <summary>
        /// Called from Releaser.Dispose. When there are waiters, ownership moves to the oldest one
        /// and _taken stays true. Only with an empty queue does the lock become free.
        /// </summary>
        internal void ReleaseLock()
        {
            lock (_sync)
            {
                if (_queue.Count > 0)
                {
                    _queue.Dequeue(new Releaser(this));
                    return;
                }

                Logger.Log(_lockName + " released");
                _taken = false;
            }
        }

        /// <summary>
        /// Lets the queue attach the waiting holder's name to the result it hands over.
        /// </summary>
        public interface ISetContext
        {
            void SetContext(object context);
        }        
        
        /// <summary>
        /// wait until lock is acquired and invoke the given function. 
        /// Returns 'cancelledValue' if the wait is cancelled. 
        /// Lock is release after function execution ends
        /// </summary>
        public async Task<TResult> InvokeTaskWithResultLocked<TResult>(Func<Task<TResult>> func, TResult cancelledValue,
            [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            // Only a TaskCanceledException of the wait is caught, so cancelling the wait via CancelAll
            // returns cancelledValue; exceptions from func, cancellations included, still propagate.
            bool locked = false;
            try
            {
                using (await LockAsync(member, file))
                {
                    locked = true;
                    return await func();
                }
            }
            catch (TaskCanceledException) when (!locked)
            {
                string holder = LoggingUtils.FileToTag(file) + "." + member + "()";
                Logger.Log("cancelled wait for " + _lockName + " by " + holder);
                return cancelledValue;
            }
        }

        /// <summary>
        /// Same as InvokeTaskWithResultLocked without a result. A cancelled wait is only logged,
        /// and the method returns normally.
        /// </summary>
        public async Task InvokeTaskLocked(Func<Task> func,
            [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            bool locked = false;
            try
            {
                using (await LockAsync(member, file))
                {
                    locked = true;
                    await func();
                }
            }
            catch (TaskCanceledException) when (!locked)
            {
                string holder = LoggingUtils.FileToTag(file) + "." + member + "()";
                Logger.Log("cancelled wait for " + _lockName + " by " + holder);
            }
        }       
        
        /// <summary>
        /// wait until lock is acquired and invoke the given function. 
        /// Returns 'cancelledValue' if the wait is cancelled. 
        /// Lock is release after function execution ends
        /// </summary>
        public async Task<TResult> InvokeWithResultLocked<TResult>(Func<TResult> func, TResult cancelledValue,
            [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            // Set once the lock is held, so the filter below catches only a cancelled wait, never
            // a TaskCanceledException thrown by func.
            bool locked = false;
            try
            {
                using (await LockAsync(member, file))
                {
                    locked = true;
                    return func();
                }
            }
            catch (TaskCanceledException) when (!locked)
            {
                string holder = LoggingUtils.FileToTag(file) + "." + member + "()";
                Logger.Log("cancelled wait for " + _lockName + " by " + holder);
                return cancelledValue;
            }
        }

        /// <summary>
        /// Runs a synchronous action under the lock. The lock is released when the using block
        /// ends, even if the action throws.
        /// </summary>
        public async Task InvokeLocked(Action action,
            [CallerMemberName] string member = "", [CallerFilePath] string file = "")
        {
            bool locked = false;
            try
            {
                using (await LockAsync(member, file))
                {
                    locked = true;
                    action();
                }
            }
            catch (TaskCanceledException) when (!locked)
            {
                string holder = LoggingUtils.FileToTag(file) + "." + member + "()";
                Logger.Log("cancelled wait for " + _lockName + " by " + holder);
            }
        }

        /// <summary>
        /// Holds the waiting requests. It has no locking of its own, so AsyncLock calls it only
        /// while holding _sync.
        /// </summary>
        private sealed class AsyncWaitQueue<T> where T : ISetContext
        {
            /// <summary>
            /// Each entry pairs a waiter's TaskCompletionSource with its context, which is the
            /// holder string from Enqueue.
            /// </summary>
            private readonly List<KeyValuePair<TaskCompletionSource<T>, object>> _queue = new List<KeyValuePair<TaskCompletionSource<T>, object>>();
            private readonly string _lockName;

            public AsyncWaitQueue(string lockName)
            {
                _lockName = lockName;
            }
            
            public int Count => _queue.Count;

            public Task<T> Enqueue(object context)
            {
                Logger.Log(_lockName);
                // RunContinuationsAsynchronously keeps the awaiting caller's code from running
                // inline inside TrySetResult, which is called while _sync is held in ReleaseLock.
                var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
                _queue.Add(new KeyValuePair<TaskCompletionSource<T>, object>(tcs, context));
                Logger.Log($"{_lockName} enqueued, queue size={_queue.Count}");
                return tcs.Task;
            }

            /// <summary>
            /// Sets the next holder's name on the Releaser before completing the task, so the
            /// Releaser logs the correct holder when it is later disposed.
            /// </summary>
            public void Dequeue(T result)
            {
                Logger.Log(_lockName);
                if (_queue.Count > 0)
                {
                    KeyValuePair<TaskCompletionSource<T>, object> first = _queue.First();
                    _queue.RemoveAt(0);
                    result.SetContext(first.Value);
                    first.Key.TrySetResult(result);
                    Logger.Log($"{_lockName} dequeued, queue size={_queue.Count}");
                }
            }

            public void DequeueAll(T result)
            {
                Logger.Log(_lockName);
                foreach (KeyValuePair<TaskCompletionSource<T>, object> item in _queue)
                {
                    item.Key.TrySetResult(result);
                }

                _queue.Clear();
            }

            /// <summary>
            /// Returns false when the task is no longer queued, for example because a release
            /// already granted it. The cancellation then has no effect.
            /// </summary>
            public bool TryCancel(Task task, CancellationToken cancellationToken)
            {
                Logger.Log(_lockName);
                for (int i = 0; i != _queue.Count; ++i)
                {
                    if (_queue[i].Key.Task == task)
                    {
                        _queue[i].Key.TrySetCanceled(cancellationToken);
                        _queue.RemoveAt(i);
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Completes every queued waiter as cancelled and then empties the queue.
            /// </summary>
            public void CancelAll(CancellationToken cancellationToken)
            {
                Logger.Log(_lockName);
                foreach (KeyValuePair<TaskCompletionSource<T>, object> entry in _queue)
                {
                    entry.Key.TrySetCanceled(cancellationToken);
                }

                _queue.Clear();
            }
        }

        /// <summary>
        /// helper class for making the lock awaitable
        /// </summary>
        public struct AwaitableDisposable<T> where T : IDisposable
        {
            /// <summary>
            /// Wraps the lock request so that "using (await lock.LockAsync())" yields the Releaser
            /// directly.
            /// </summary>
            private readonly Task<T> _task;

            public AwaitableDisposable(Task<T> task)
            {
                if (task == null)
                {
                    throw new ArgumentNullException("task");
                }
                _task = task;
            }

            public Task<T> AsTask()
            {
                return _task;
            }

            /// <summary>
            /// Lets the wrapper be passed wherever a Task&lt;T&gt; is expected, for example to
            /// Task.WhenAny.
            /// </summary>
            public static implicit operator Task<T>(AwaitableDisposable<T> source)
            {
                return source.AsTask();
            }

            /// <summary>
            /// Makes the struct awaitable by returning the awaiter of the wrapped task.
            /// </summary>
            public TaskAwaiter<T> GetAwaiter()
            {
                return _task.GetAwaiter();
            }
        }

        /// <summary>
        /// releaser for initial lock, used only to hold a valid object reference for the API
        /// </summary>
        public sealed class Releaser : IDisposable, ISetContext
        {
            private AsyncLock _asyncLock;
            /// <summary>
            /// Holder name set through SetContext. Used only in the Dispose log line.
            /// </summary>
            private string _holder;

            public Releaser(AsyncLock asyncLock)
            {
                _asyncLock = asyncLock;
            }

            /// <summary>
            /// Releasing the lock, so each Releaser should be disposed once per acquisition.
            /// </summary>
            public void Dispose()
            {
                Logger.Log(_holder);
                _asyncLock.ReleaseLock();
            }

            public void SetContext(object context)
            {
                this._holder = context as string;
            }
        }
    }
}
