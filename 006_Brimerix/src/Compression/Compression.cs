/*
 * Converts a string to raw Deflate bytes through UTF-8 and back again; Decompress expects a
 * headerless Deflate stream such as the one Compress produces.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Brimerix.Compression
{
    public class Compression
    {
        public byte[] Compress(string data)
        {
            var output = new MemoryStream();
            // The Deflate stream must be disposed before ToArray is called, since disposal flushes
            // the final compressed block into output; ToArray still works after the wrapped
            // MemoryStream is closed.
            using (DeflateStream dstream = new DeflateStream(output, CompressionMode.Compress))
            {
                MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(data));
                memoryStream.CopyTo(dstream);
            }

            return output.ToArray();
        }

        public string Decompress(byte[] data)
        {
            var output = new MemoryStream();
            using (DeflateStream dstream = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                dstream.CopyTo(output);
            }

            return Encoding.UTF8.GetString(output.ToArray());
        }
    }
}
