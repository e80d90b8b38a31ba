using System.Collections.Generic;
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

            Task<int> first = asyncLock.InvokeTaskWithResultLocked(async () => { await gate.Task; order.Add(1); return 1; }, -1);
            Task<int> second = asyncLock.InvokeTaskWithResultLocked(async () => { order.Add(2); return 2; }, -1);
            Task<int> third = asyncLock.InvokeWithResultLocked(() => { order.Add(3); return 3; }, -1);
            gate.SetResult(true);

            Assert.Equal(new[] { 1, 2, 3 }, await Task.WhenAll(first, second, third));
            Assert.Equal(new[] { 1, 2, 3 }, order);

            gate = new TaskCompletionSource<bool>();
            Task<int> holder = asyncLock.InvokeTaskWithResultLocked(async () => { await gate.Task; return 4; }, -1);
            Task<int> waiter = asyncLock.InvokeWithResultLocked(() => 5, -1);
            asyncLock.CancelAll();
            gate.SetResult(true);

            Assert.Equal(-1, await waiter);
            Assert.Equal(4, await holder);
            Assert.Equal(6, await asyncLock.InvokeWithResultLocked(() => 6, -1));
        }
    }
}
