/*
 * Marks DPAPI ciphertext with a "dpapi:" prefix, matched case-insensitively, so stored values can
 * be told from plain text; Unwrap strips that many characters.
 */
using System;

namespace ContractOne.Services.Configuration;

public static class DpapiMarker
{
    public const string Prefix = "dpapi:";

    public static bool IsCipher(string value) =>
      !string.IsNullOrEmpty(value) &&
      value.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase);

    public static string Wrap(string base64) => Prefix + base64;

    public static string Unwrap(string marked) => marked?.Substring(Prefix.Length);
}
