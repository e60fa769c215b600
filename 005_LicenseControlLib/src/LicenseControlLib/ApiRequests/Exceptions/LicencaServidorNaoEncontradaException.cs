/*
 * Exception for a licence missing on the server; a null message uses the default text.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class LicencaServidorNaoEncontradaException : Exception
    {
        public LicencaServidorNaoEncontradaException(string message = null): base(message ?? "Licença não encontrada no servidor")
        {
        }
    }
}
