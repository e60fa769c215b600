/*
 * Exception signalling that a CNPJ is not valid for the ordered product.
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
