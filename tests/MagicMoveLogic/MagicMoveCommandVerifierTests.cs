/*
 * Checks that MagicMoveCommandVerifier accepts only the pair mm and active, rejecting another
 * plugin name or another action.
 */
using MagicMoveLogic;
using Xunit;

namespace Brimerix.Tests.MagicMoveLogic
{
    public class MagicMoveCommandVerifierTests
    {
        [Fact]
        public void OnlyTheMagicMovePluginWithTheActiveActionPasses()
        {
            var verifier = new MagicMoveCommandVerifier();

            Assert.True(verifier.Verify("mm", "active"));
            Assert.False(verifier.Verify("gallery", "active"));
            Assert.False(verifier.Verify("mm", "inactive"));
        }
    }
}
