/*
 * Exception that carries only a caller-supplied message and adds no data beyond the base
 * Exception.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class CNPJNaoValidoParaProdutoPedidoException : Exception
    {
        public CNPJNaoValidoParaProdutoPedidoException(string message) : base(message)
        {
        }
    }
}
