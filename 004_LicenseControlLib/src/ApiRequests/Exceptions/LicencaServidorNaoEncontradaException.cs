/*
 * Exception whose message falls back to a fixed Portuguese text only when null is passed; an empty
 * string is kept.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class LicencaServidorNaoEncontradaException : Exception
    {
        public LicencaServidorNaoEncontradaException(string message = null) : base(message ?? "Licença não encontrada no servidor")
        {
        }
    }
}
