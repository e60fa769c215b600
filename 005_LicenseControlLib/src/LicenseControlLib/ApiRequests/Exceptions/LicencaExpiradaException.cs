/*
 * Exception for an expired licence, with the product name placed in the message.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class LicencaExpiradaException : Exception
    {
        public LicencaExpiradaException(string produto) : base($"Licença expirada para produto {produto}")
        {
            
        }
    }
}
