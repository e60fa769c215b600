/*
 * Exception that only forwards a required message to the base Exception.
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
