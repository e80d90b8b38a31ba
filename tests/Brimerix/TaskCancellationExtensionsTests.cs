/*
 * Tests the task extensions in Brimerix.Tasks. It covers TimeoutAfter on generic and plain tasks.
 * It also checks that ThrowIfCancelled and ReturnIfCancelled leave nothing attached to a token
 * once their task is done. The second test detects a leak through an AsyncLocal value whose only
 * possible remaining reference would be a registration on the long-lived token.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Brimerix.Tasks;
using Xunit;

namespace Brimerix.Tests
{
    public class TaskCancellationExtensionsTests
    {
        [Fact]
        public async Task SlowTaskTimesOutAndQuickTaskGivesItsResult()
        {
            var never = new TaskCompletionSource<int>();

            await Assert.ThrowsAsync<TimeoutException>(() => never.Task.TimeoutAfter(TimeSpan.FromMilliseconds(20)));
            await Assert.ThrowsAsync<TimeoutException>(() => ((Task)never.Task).TimeoutAfter(TimeSpan.FromMilliseconds(20)));
            Assert.Equal(7, await Task.FromResult(7).TimeoutAfter(TimeSpan.FromSeconds(5)));
        }

        private static readonly AsyncLocal<object> FlowingValue = new AsyncLocal<object>();

        [Fact]
        public async Task AFinishedTaskLeavesNothingOnALongLivedToken()
        {
            var longLived = new CancellationTokenSource();
            // The value is created in a separate non-inlined method, so no local here keeps it
            // reachable and only a leftover token registration could.
            WeakReference flowed = await CallWithFlowingValue(longLived.Token);

            // Collects repeatedly for up to 500 rounds of 10 ms, about five seconds, and stops as
            // soon as the value is gone.
            for (int i = 0; i < 500 && flowed.IsAlive; ++i)
            {
                await Task.Delay(10);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            Assert.False(flowed.IsAlive);
            // Keeps the token source alive to the end. A collected value then shows the
            // registration was removed, not that the whole source was collected.
            GC.KeepAlive(longLived);
        }

        /// <summary>
        /// A registration on the token captures the caller's execution context, and with it this
        /// flowing value, for as long as the registration stays on the token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static async Task<WeakReference> CallWithFlowingValue(CancellationToken token)
        {
            var value = new object();
            FlowingValue.Value = value;
            Assert.Equal(7, await Task.FromResult(7).ThrowIfCancelled(token));
            await Task.FromResult(0).ReturnIfCancelled(token);
            return new WeakReference(value);
        }
    }
}
