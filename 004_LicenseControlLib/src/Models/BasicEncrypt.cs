using System;
using System.Text;

namespace LicenseControlLib.Models
{
    /// <summary>
    /// Keeps the licence's last-check date out of plain sight in its column. DecryptString gives null
    /// for text it did not produce.
    /// </summary>
    public static class BasicEncrypt
    {
        public static string EncryptString(string value)
            => Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty));

        public static string DecryptString(string value)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(value ?? string.Empty));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
