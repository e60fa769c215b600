/*
 * Exception signalling that the system was not found on the server.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class SistemaServidorNaoEncontradoException : Exception
    {
        public SistemaServidorNaoEncontradoException(string message) : base(message)
        {
        }
    }
}
