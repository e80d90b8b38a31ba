/*
 * Checks that Analytics.Instance sends each event to the plugin under its name, with its details
 * as string pairs or with null details. It also checks the log line written for each event, which
 * lists the pairs one per line or shows [none].
 */
using System.Collections.Generic;
using MagicMove.Services;
using Xunit;

namespace MagicMove.Tests
{
    public class AnalyticsTests
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();

        [Fact]
        public void EventsReachThePluginByNameWithTheirDetailsAndAreLogged()
        {
            Analytics.Instance.WindowOpened("magicKey", true);
            Analytics.Instance.WindowClosed();

            Assert.Equal("WindowOpened", _plugin.Analytics[0].Name);
            Assert.Equal(new Dictionary<string, string> { { "origin", "magicKey" }, { "isFtuVisible", "True" } }, _plugin.Analytics[0].Param);
            Assert.Equal(("WindowClosed", null), _plugin.Analytics[1]);
            Assert.Equal(new[] { "Analytics - WindowOpened, [origin, magicKey]" + System.Environment.NewLine + "[isFtuVisible, True]", "Analytics - WindowClosed, [none]" },
                _plugin.Logs);
        }
    }
}
