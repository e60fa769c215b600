/*
 * Hashes a string with SHA-1 over its ASCII bytes and returns the 20-byte digest as 40 uppercase
 * hex characters without dashes.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ContractOne.Domain
{
    public static class SHA1Helper
    {
        public static string CryptoGraphic(string value)
        {
            var toEncryptArray = Encoding.ASCII.GetBytes(value);
            SHA1CryptoServiceProvider encoder = new SHA1CryptoServiceProvider();
            var encryptedArray = encoder.ComputeHash(toEncryptArray);

            return BitConverter.ToString(encryptedArray).Replace("-", "");
        }
    }

}
