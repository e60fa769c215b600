/*
 * Encrypts and decrypts strings with AES, using one key held in a static field and a fixed 16-byte
 * IV, and passes the cipher text as Base64. The key string is turned into UTF-8 bytes, so its byte
 * length sets the AES key size and must be 16, 24 or 32. Both methods return an empty string for
 * null or empty input. Any failure while decrypting becomes PasswordIsNotBase64Exception.
 */
using ContractOne.DI.Security.Exeptions;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace ContractOne.DI.Security
{
    public class CryptoHelper
    {
        private static string _secretKey = "CHANGE_ME_32_CHARACTER_SECRETKEY";

        public static string EncryptString(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return string.Empty;
            }

            var iv = new byte[16]; // IV inicial zerado
            byte[] encryptedBytes;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Encoding.UTF8.GetBytes(_secretKey);
                aesAlg.IV = iv;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }
                    // ToArray is read only after the inner using has disposed the writer and the
                    // CryptoStream, which writes the final padded block; read earlier, the last
                    // block would be missing.
                    encryptedBytes = msEncrypt.ToArray();
                }
            }

            return Convert.ToBase64String(encryptedBytes);
        }

        public static string DecryptString(string cipherText)
        {
            try
            {
                if (string.IsNullOrEmpty(cipherText))
                {
                    return string.Empty;
                }

                var iv = new byte[16]; // IV inicial zerado, deve ser o mesmo utilizado na criptografia
                // Invalid Base64 throws here, and the catch below maps it to
                // PasswordIsNotBase64Exception.
                var buffer = Convert.FromBase64String(cipherText);

                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = Encoding.UTF8.GetBytes(_secretKey);
                    aesAlg.IV = iv;

                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    using (var msDecrypt = new MemoryStream(buffer))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A wrong key, bad padding and invalid Base64 all lead to this one exception, and
                // the original exception is dropped.
                throw new PasswordIsNotBase64Exception();
            }
        }

        public static bool IsItBase64(string input)
        {
            // Accepts only whole groups of four characters, with at most two '=' at the end:
            // "QUJD" matches, while "QUJ" and "QU=" do not. DecryptString does not use this check.
            Regex base64Regex = new Regex(@"^([A-Za-z0-9+/]{4})*([A-Za-z0-9+/]{3}=|[A-Za-z0-9+/]{2}==)?$");
            return base64Regex.IsMatch(input);
        }
    }
}
