/*
 * Exception that carries the requested resource and the raw response body along with the message,
 * and prints them in ToString. A null message falls back to a fixed Portuguese text, while an
 * empty string is kept as given.
 */
using System;
using System.Collections.Generic;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class ComDadosDaRespostaException : Exception
    {
        public ComDadosDaRespostaException(string message = null, string resource = null, string responseContent = null, Exception innerException = null) : base(message ?? "Não foi possivel conectar ao servidor remoto", innerException)
        {
            Resource = resource;
            ResponseContent = responseContent;
        }
        public string Resource { get; }

        public string ResponseContent { get; }

        public override string ToString()
        {
            var list = new List<string> { $"{GetType().Name}: {Message}" };
            // Resource is always listed and prints an empty value when null, while Response
            // Content is skipped when null or empty.
            list.Add($"Resource: {Resource}");
            if (!string.IsNullOrEmpty(ResponseContent))
            {
                list.Add($"Response Content: {ResponseContent}");
            }
            list.Add($"StackTrace: {StackTrace}");
            if (InnerException != null)
            {
                list.Add($"InnerException: {InnerException}");
            }
            // Lines are joined with CRLF, and the inner exception is printed with its own
            // ToString.
            return string.Join("\r\n", list);
        }
    }
}
