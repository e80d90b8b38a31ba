/*
 * Round-trips a 2400-character repeated text with non-ASCII letters through Compression. It
 * expects fewer bytes than characters and the exact text back.
 */
using Xunit;

namespace Brimerix.Tests
{
    public class CompressionTests
    {
        [Fact]
        public void DecompressGivesBackWhatCompressMade()
        {
            var compression = new Compression.Compression();
            string text = string.Concat(System.Linq.Enumerable.Repeat("héllo wörld ", 200));

            byte[] packed = compression.Compress(text);

            Assert.True(packed.Length < text.Length);
            Assert.Equal(text, compression.Decompress(packed));
        }
    }
}
