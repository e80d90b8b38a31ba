/*
 * Asynchronous encrypt and decrypt contract for both strings and byte arrays.
 */
using System.Threading.Tasks;

namespace Brimerix.Cipher
{
    public interface ICipher
    {
        Task<string> Encrypt(string clear);
        Task<string> Decrypt(string encrypted);

        Task<byte[]> Encrypt(byte[] clear);
        Task<byte[]> Decrypt(byte[] encrypted);
    }
}
