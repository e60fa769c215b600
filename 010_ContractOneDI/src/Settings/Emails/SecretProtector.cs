/*
 * Decrypts a stored value with CryptoHelper, returning an empty string for empty input and
 * whenever decryption throws, so callers never see the exception.
 */
using ContractOne.DI.Security;
using System;

namespace ContractOne.DI.Settings.Emails
{
    public static class SecretProtector
    {
        public static string Decrypt(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            try
            {
                return CryptoHelper.DecryptString(value);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
