/*
 * Implements the cipher contract as an identity transform: each method returns its input
 * unchanged, as the same reference, wrapped in an already completed task.
 */
using System.Threading.Tasks;

namespace Brimerix.Cipher
{
    public class PassthroughCipher : ICipher
    {
        public async Task<string> Decrypt(string encrypted)
        {
            return encrypted;
        }

        public async Task<byte[]> Decrypt(byte[] encrypted)
        {
            return encrypted;
        }

        public async Task<string> Encrypt(string clear)
        {
            return clear;
        }

        public async Task<byte[]> Encrypt(byte[] clear)
        {
            return clear;
        }
    }
}
