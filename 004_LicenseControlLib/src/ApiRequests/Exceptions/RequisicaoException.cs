/*
 * Wraps a failure with the requested path placed in the message, and keeps the original exception
 * as InnerException.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class RequisicaoException : Exception
    {
        public RequisicaoException(string path, Exception innerException) : base($"Ocorreu um erro ao requisitar para {path}.", innerException)
        {
        }
    }
}
