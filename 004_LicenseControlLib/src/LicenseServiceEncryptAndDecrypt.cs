using System;

namespace LicenseControlLib
{
    /// <summary>
    /// Cipher of the licence keys. The key material (LicenseInfoService.KeyHash) is not part of this
    /// code, so no key can be read or made here: both ways refuse, and every licence key is rejected.
    /// </summary>
    public static class LicenseServiceEncryptAndDecrypt
    {
        public static string Encrypt(string text, string keyHash)
            => throw new InvalidOperationException("Não é possível gerar chaves de licença nesta instalação.");

        public static string Decrypt(string text, string keyHash)
            => throw new InvalidOperationException("Chave de licença inválida.");
    }
}
