/*
 * Subtype of ComDadosDaRespostaException with the same fallback message, so a handler that catches
 * the base type also catches it. The resource, response content and inner exception are passed
 * through unchanged.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class ServidorIndisponivelException : ComDadosDaRespostaException
    {
        public ServidorIndisponivelException(string message = null, string resource = null, string responseContent = null, Exception innerException = null) : base(message ?? "Não foi possivel conectar ao servidor remoto", resource, responseContent, innerException)
        {
            
        }
    }
}
