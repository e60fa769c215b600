/*
 * An exception that carries the requested resource and the raw response body alongside the usual
 * message and inner exception. ToString turns these into a multi-line diagnostic report.
 */
using System;
using System.Collections.Generic;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class ComDadosDaRespostaException : Exception
    {
        /// <summary>
        /// A null message falls back to the default connection-failure text, so Message is never
        /// null from this constructor.
        /// </summary>
        public ComDadosDaRespostaException(string message = null, string resource = null, string responseContent = null, Exception innerException = null) : base(message ?? "Não foi possivel conectar ao servidor remoto", innerException)
        {
            Resource = resource;
            ResponseContent = responseContent;
        }
        public string Resource { get; }
        public string ResponseContent { get; }
        public override string ToString()
        {
            var message = new List<string>
            {
                GetType().Name + ": " + this.Message
            };
            // The Resource line is always written, even when Resource is null, which yields
            // "Resource: " with nothing after it.
            message.Add("Resource: " + this.Resource);

            if (!string.IsNullOrEmpty(this.ResponseContent))
            {
                message.Add("Response Content: " + this.ResponseContent);
            }

            message.Add("StackTrace: " + this.StackTrace);

            if(this.InnerException != null)
            {
                message.Add(string.Format("InnerException: {0}", this.InnerException));
            }
            // Parts are joined with CRLF in a fixed order: type and message, resource, optional
            // response, stack trace, optional inner exception.
            return string.Join("\r\n", message);
        }
    }
}
