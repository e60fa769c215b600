/*
 * Marks the remote server as unreachable. It keeps the resource and response data of its base
 * class, so catching ComDadosDaRespostaException also catches it.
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
