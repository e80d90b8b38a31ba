using System;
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
    }
}
