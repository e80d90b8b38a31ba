/*
 * Hashes a string's UTF-8 bytes with SHA-512 through the Windows runtime crypto API and returns
 * the digest as Base64, so a 64-byte digest becomes an 88-character string.
 */
using System;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage.Streams;

namespace Brimerix.Cipher
{
    public class HashUtils
    {
        public static string Hash(string strMsg)
        {
            IBuffer buffMsg = CryptographicBuffer.ConvertStringToBinary(strMsg, BinaryStringEncoding.Utf8);
            HashAlgorithmProvider hashAlgProv = HashAlgorithmProvider.OpenAlgorithm(HashAlgorithmNames.Sha512);
            IBuffer buffHash = hashAlgProv.HashData(buffMsg);
            // Throws if the returned buffer length differs from the algorithm's declared digest
            // length.
            if (buffHash.Length != hashAlgProv.HashLength)
            {
                throw new Exception("There was an error creating the hash");
            }

            return CryptographicBuffer.EncodeToBase64String(buffHash);
        }
    }
}
