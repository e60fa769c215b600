/*
 * Exception whose message ends with the product name, e.g. "X" gives "Licença expirada para
 * produto X".
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class LicencaExpiradaException : Exception
    {
        public LicencaExpiradaException(string produto) : base("Licença expirada para produto " + produto)
        {
        }
    }
}
