/*
 * Exception wrapping a failed request; the message names the requested path.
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
