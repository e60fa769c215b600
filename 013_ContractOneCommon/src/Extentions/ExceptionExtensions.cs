/*
 * Joins the messages of an exception and each inner exception, outermost first, with the separator
 * between them; a null exception gives an empty string.
 */
using System;
using System.Text;

namespace ContractOne.Common.Extentions
{
    public static class ExceptionExtensions
    {
        public static string GetAllMessages(this Exception exception, string separator = "\n")
        {
            if (exception == null) return string.Empty;

            var sb = new StringBuilder();

            for (var current = exception; current != null; current = current.InnerException)
            {
                if (sb.Length > 0)
                    sb.Append(separator);

                sb.Append(current.Message);
            }

            return sb.ToString();
        }
    }
}
