/*
 * Wraps Windows DPAPI with machine scope. EncryptForMachine turns a string into UTF-8 bytes,
 * protects them and returns Base64, and DecryptForMachine reverses each step. Null or empty input
 * comes back unchanged. The same entropy must be passed to both calls, or Unprotect throws
 * CryptographicException.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ContractOne.Services.Configuration;
public static class Dpapi
{
    // Unificado para machine-wide; troque para CurrentUser quando trocar a conta do serviço/IIS.
    private const DataProtectionScope Scope = DataProtectionScope.LocalMachine;

    public static string EncryptForMachine(string plain, byte[] entropy = null)
    {
        if (string.IsNullOrEmpty(plain)) return plain;
        var data = Encoding.UTF8.GetBytes(plain);
        var cipher = ProtectedData.Protect(data, entropy, Scope);
        return Convert.ToBase64String(cipher);
    }

    public static string DecryptForMachine(string base64, byte[] entropy = null)
    {
        if (string.IsNullOrEmpty(base64)) return base64;
        var cipher = Convert.FromBase64String(base64);
        var plain = ProtectedData.Unprotect(cipher, entropy, Scope);

        return Encoding.UTF8.GetString(plain);
    }

}
