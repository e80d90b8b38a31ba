/*
 * Checks AsyncLock in two ways. The first test queues delegate callers behind a gate and then
 * cancels the waiters. The second drives four long-running threads through LockAsync and counts
 * any overlaps. Both depend on the lock serving queued work one caller at a time. The second test
 * also turns off the shared Logger for its run and turns it back on in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brimerix.Tasks;
using Xunit;

namespace Brimerix.Tests
{
    public class AsyncLockTests
    {
        [Fact]
        public async Task CallersAreServedInOrderAndCancelledWaitsGetTheCancelledValue()
        {
            var asyncLock = new AsyncLock();
            var order = new List<int>();
            var gate = new TaskCompletionSource<bool>();

            // first holds the lock until gate is set, so second and third queue behind it. The
            // order list then shows they ran in call order. The trailing -1 is the value a call
            // returns if it is cancelled.
            Task<int> first = asyncLock.InvokeTaskWithResultLocked(async () => { await gate.Task; order.Add(1); return 1; }, -1);
            Task<int> second = asyncLock.InvokeTaskWithResultLocked(async () => { order.Add(2); return 2; }, -1);
            Task<int> third = asyncLock.InvokeWithResultLocked(() => { order.Add(3); return 3; }, -1);
            gate.SetResult(true);

            Assert.Equal(new[] { 1, 2, 3 }, await Task.WhenAll(first, second, third));
            Assert.Equal(new[] { 1, 2, 3 }, order);

            gate = new TaskCompletionSource<bool>();
            Task<int> holder = asyncLock.InvokeTaskWithResultLocked(async () => { await gate.Task; return 4; }, -1);
            Task<int> waiter = asyncLock.InvokeWithResultLocked(() => 5, -1);
            // CancelAll runs while holder still owns the lock. The queued waiter ends with the
            // cancelled value -1 and never runs its delegate. holder still finishes with 4, and
            // the call returning 6 shows the lock works again afterwards.
            asyncLock.CancelAll();
            gate.SetResult(true);

            Assert.Equal(-1, await waiter);
            Assert.Equal(4, await holder);
            Assert.Equal(6, await asyncLock.InvokeWithResultLocked(() => 6, -1));
        }

        [Fact]
        public async Task CallersOnManyThreadsHoldTheLockOneAtATime()
        {
            var asyncLock = new AsyncLock();
            int inside = 0;
            int overlaps = 0;
            int entries = 0;

            // The barrier releases all four callers at once, so their loops contend for the lock
            // from the first iteration.
            var start = new Barrier(4);
            // Without logging the callers really run side by side.
            Brimerix.UiCommon.Logger.Enabled = false;

            Task[] callers = Enumerable.Range(0, 4).Select(_ => Task.Factory.StartNew(async () =>
            {
                start.SignalAndWait();
                for (int i = 0; i < 50000; ++i)
                {
                    using (await asyncLock.LockAsync())
                    {
                        // inside counts the callers between acquire and release. Any value other
                        // than 1 after the increment means two callers held the lock together.
                        if (Interlocked.Increment(ref inside) != 1)
                        {
                            Interlocked.Increment(ref overlaps);
                        }
                        // entries uses a plain increment, so it reaches 4 × 50000 = 200000 only if
                        // every increment ran under the lock.
                        entries++;
                        Interlocked.Decrement(ref inside);
                    }
                }
            }, TaskCreationOptions.LongRunning).Unwrap()).ToArray();

            try
            {
                // The ten-second limit turns a deadlock into a TimeoutException rather than a hung
                // run. The finally block re-enables logging either way.
                await Task.WhenAll(callers).TimeoutAfter(TimeSpan.FromSeconds(10));
            }
            finally
            {
                Brimerix.UiCommon.Logger.Enabled = true;
            }
            Assert.Equal(0, overlaps);
            Assert.Equal(200000, entries);
        }
    }
}
