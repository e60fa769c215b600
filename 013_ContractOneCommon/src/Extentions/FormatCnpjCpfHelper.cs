using System;
using System.Linq;

namespace ContractOne.Common.Extentions
{
    /// <summary>
    /// Masks and unmasks the Brazilian tax ids: CPF (11 digits) and CNPJ (14 characters, digits or,
    /// in the alphanumeric form, upper-case letters and digits).
    /// </summary>
    public static class FormatCnpjCpfHelper
    {
        /// <summary>
        /// Numeric CNPJ only: letters throw FormatException.
        /// </summary>
        public static string FormatCNPJ(this string cnpj)
        {
            return Convert.ToUInt64(NoFormatting(cnpj).Trim()).ToString(@"00\.000\.000\/0000\-00");
        }

        public static string FormatCPF(this string cpf)
        {
            return Convert.ToUInt64(NoFormatting(cpf).Trim()).ToString(@"000\.000\.000\-00");
        }

        /// <summary>
        /// The id without its mask characters.
        /// </summary>
        public static string NoFormatting(this string value)
        {
            return value?.Replace(".", "").Replace("/", "").Replace("-", "");
        }

        /// <summary>
        /// Masks a 14-character CNPJ of letters and digits as 2.3.3/4-2, in upper case. Null, empty
        /// and blank text come back as given; masked input is taken only when allowFormattedInput.
        /// </summary>
        public static string FormatCNPJAlfanumerico(this string cnpj, bool allowFormattedInput = false)
        {
            if (string.IsNullOrWhiteSpace(cnpj)) return cnpj;

            var value = (allowFormattedInput ? NoFormatting(cnpj) : cnpj).ToUpperInvariant();
            if (value.Length != 14 || !value.All(c => (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z')))
                throw new Exception($"CNPJ inválido [{cnpj}]: são esperados 14 caracteres, letras ou números.");

            return $"{value.Substring(0, 2)}.{value.Substring(2, 3)}.{value.Substring(5, 3)}/{value.Substring(8, 4)}-{value.Substring(12, 2)}";
        }
    }
}
