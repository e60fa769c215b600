/*
 * String helpers for truncation, MD5 hashing, XML escaping, brace-placeholder templating, "U_"
 * alias prefixing, substring slicing and CNPJ, CPF and phone formatting. The three formatters all
 * pass the input through SafeTrim and RemoverCaracteresCnpj, then parse it as an unsigned number
 * before applying a mask. ReplaceTags and GetTags use the same brace pattern.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace ContractOne.Domain.Extensions;

public static class StringExtentions
{
    /// <summary>
    /// Null or empty text becomes an empty string. Longer text is cut to its first pMax characters.
    /// </summary>
    public static string MaxLength(this string texto, int pMax)
    {
        if (string.IsNullOrEmpty(texto))
            return string.Empty;

        if (texto.Length <= pMax)
            return texto;

        return texto.Substring(0, pMax);
    }

    public static byte[] GetHash(string inputString)
    {
        using (MD5 md5 = MD5.Create())
            return md5.ComputeHash(Encoding.UTF8.GetBytes(inputString));
    }

    /// <summary>
    /// The "&amp;" is replaced first so that the ampersands added by the later entities are not
    /// escaped twice. A null value throws.
    /// </summary>
    public static string EncodeXml(this string value)
    {
        return value
        .Replace("&", "&amp;")
        .Replace("<", "&lt;")
        .Replace(">", "&gt;");
    }

    /// <summary>
    /// Upper-case hex of the 16-byte MD5 digest, giving 32 characters. For example, the byte 0x0A
    /// becomes "0A".
    /// </summary>
    public static string GetHashString(this string inputString)
    {
        StringBuilder sb = new StringBuilder();
        foreach (byte b in GetHash(inputString))
            sb.Append(b.ToString("X2"));

        return sb.ToString();
    }

    /// <summary>
    /// Only the first character is lowered, so "UserName" becomes "userName" and "URL" becomes
    /// "uRL".
    /// </summary>
    public static string ToCamelCase(this string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return string.Empty;
        }
        return char.ToLowerInvariant(input[0]) + (input.Length > 1 ? input.Substring(1) : string.Empty);
    }

    public static string Fmt(this string input, params object[] values)
    {
        return string.Format(input, values);
    }

    public static bool EhEmail(this string email)
    {
        try
        {
            MailAddress m = new MailAddress(email);

            return m.Address == email;
        }
        catch
        {
            return false;
        }
    }

    public static string ReplaceTags(this string query, Dictionary<string, string> parameters)
    {
        // The lazy match takes the shortest text between braces, newlines included, so "{a} and
        // {b}" yields two tags and not one.
        var regex = new Regex(@"{(.|\n)+?}");
        foreach (var item in regex.Matches(query))
        {
            string tag = item.ToString().Replace("}", string.Empty).Replace("{", string.Empty);
            if (parameters.ContainsKey(tag))
            {
                // Replaces every occurrence of that tag in the query. Tags missing from the
                // dictionary stay in place, and null values become empty.
                query = query.Replace(item.ToString(), parameters[tag] ?? string.Empty);
            }
        }

        return query;
    }

    public static List<string> GetTags(this string query)
    {
        var regex = new Regex(@"{(.|\n)+?}");
        var args = new List<string>();

        foreach (var item in regex.Matches(query))
        {
            string tag = item.ToString().Replace("}", string.Empty).Replace("{", string.Empty);
            args.Add(tag);
        }

        return args;
    }

    /// <summary>
    /// Adds "U_" unless it is already there, so "Status" becomes "U_Status". Null or whitespace is
    /// returned unchanged.
    /// </summary>
    public static string ParaCampoDeUsuario(this string aliasId)
    {
        if (string.IsNullOrWhiteSpace(aliasId))
            return aliasId;

        return aliasId.StartsWith("U_") ? aliasId : "U_" + aliasId;
    }

    /// <summary>
    /// Removes every "U_" in the string, not only a leading one, so "U_A_U_B" becomes "A_B".
    /// </summary>
    public static string ParaSemPrefixoDoCampoDeUsuario(this string aliasId)
    {
        return aliasId.Replace("U_", string.Empty);
    }

    /// <summary>
    /// Returns the trimmed text before the first match, so "abc - def" with "-" gives "abc". When
    /// there is no match, or valor is null, valor is returned as is.
    /// </summary>
    public static string SubStringInicioAte(this string valor, string textoDoIndice)
    {
        if ((valor?.IndexOf(textoDoIndice) ?? -1) != -1)
        {
            return valor.SubStringInicioAte(valor.IndexOf(textoDoIndice));
        }

        return valor;
    }

    public static string SubStringInicioAte(this string valor, int indiceFinal)
    {
        if (string.IsNullOrWhiteSpace(valor))
        {
            return string.Empty;
        }

        if (indiceFinal == -1)
            return valor;

        return valor.Substring(0, indiceFinal).Trim();
    }

    /// <summary>
    /// The result starts at the match itself, so "abc - def" with "-" gives "- def".
    /// </summary>
    public static string SubStringAteFinal(this string valor, string textoDoIndice)
    {
        if ((valor?.IndexOf(textoDoIndice) ?? -1) != -1)
        {
            return valor.SubStringAteFinal(valor.IndexOf(textoDoIndice));
        }

        return valor;
    }


    public static string SubStringAteFinal(this string valor, int indexOfDia)
    {
        if (string.IsNullOrWhiteSpace(valor))
        {
            return string.Empty;
        }

        return valor.Substring(indexOfDia, valor.Length - indexOfDia).Trim();
    }

    /// <summary>
    /// Strips only dots, spaces, hyphens, parentheses and slashes. Any other character stays, and
    /// null becomes empty.
    /// </summary>
    public static string RemoverCaracteresCnpj(this string valor)
    {
        if (valor == null)
        {
            return string.Empty;
        }

        return valor.Replace(".", "").Replace(" ", "").Replace("-", "").Replace(")", "").Replace("(", "").Replace("/", "");
    }

    public static string SafeTrim(this string valor)
    {
        return string.IsNullOrWhiteSpace(valor) ? string.Empty : valor.Trim();
    }

    /// <summary>
    /// Parsing drops leading zeros and the mask pads back to 14 digits, so "12345678000199" becomes
    /// "12.345.678/0001-99". Empty input or leftover non-digits make Convert throw.
    /// </summary>
    public static string FormatCnpj(this string CNPJ)
    {
        return Convert.ToUInt64(RemoverCaracteresCnpj(SafeTrim(CNPJ))).ToString(@"00\.000\.000\/0000\-00");
    }

    /// <summary>
    /// The 11-digit mask restores a leading zero lost in parsing, so "1234567890" becomes
    /// "012.345.678-90".
    /// </summary>
    public static string FormatCpf(this string CPF)
    {
        return Convert.ToUInt64(RemoverCaracteresCnpj(SafeTrim(CPF))).ToString(@"000\.000\.000\-00");
    }

    public static string FormatPhoneNumber(this string number)
    {
        if (string.IsNullOrWhiteSpace(number))
        {
            return number;
        }

        // The switch sees the digit count after parsing has removed leading zeros. For example,
        // "(11) 98765-4321" gives 11 digits and is rebuilt as "(11) 98765-4321".
        var numberNormalize = Convert.ToUInt64(RemoverCaracteresCnpj(SafeTrim(number))).ToString();
        switch (numberNormalize.Length)
        {
            case 11:
                return Convert.ToUInt64(numberNormalize).ToString(@"(00) 00000-0000");
            case 10:
                return Convert.ToUInt64(numberNormalize).ToString(@"(00) 0000-0000");
            case 8:
                return Convert.ToUInt64(numberNormalize).ToString(@"0000-0000");
            case 9:
                return Convert.ToUInt64(numberNormalize).ToString("0 0000-0000");
        }

        // One to three digits are zero-padded, so "7" gives "007". Any other length returns the
        // input unchanged.
        if (numberNormalize.Length <= 3)
            return Convert.ToUInt64(numberNormalize).ToString("000");

        return number;
    }

    /// <summary>
    /// Same escaping as EncodeXml, except that null or whitespace is returned unchanged instead of
    /// throwing.
    /// </summary>
    public static string MeXmlEncode(this string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return value;
        }

        return value
            .Replace("&", "&amp;")
            .Replace("<", "&lt;")
            .Replace(">", "&gt;");
    }

    /// <summary>
    /// Keeps only the part after the last comma, so a data URL prefix such as
    /// "data:application/pdf;base64," is dropped. A blank payload throws, and so does invalid
    /// Base64.
    /// </summary>
    public static MemoryStream Base64ToMemory(this string arquivoEmBase64)
    {
        var stringOnly = (arquivoEmBase64 ?? string.Empty).Split(",").LastOrDefault();

        if (string.IsNullOrWhiteSpace(stringOnly))
        {
            throw new Exception("Arquivo não preenchido.");
        }

        return new MemoryStream(Convert.FromBase64String(stringOnly));
    }

    /// <summary>
    /// The invariant culture always prints "." as the decimal separator, so 1.5 gives "1.5" even
    /// where the current culture would print "1,5".
    /// </summary>
    public static string ConvertToDecimalXml(this double num)
    {
        return num.ToString(CultureInfo.InvariantCulture);
    }

    public static string ConvertToDecimalXml(this decimal num)
    {
        return num.ToString(CultureInfo.InvariantCulture);
    }

    public static string ConvertToIntXml(this int num)
    {
        return num.ToString(CultureInfo.InvariantCulture);
    }
}
