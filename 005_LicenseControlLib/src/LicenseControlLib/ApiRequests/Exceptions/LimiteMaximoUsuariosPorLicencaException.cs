/*
 * Exception raised when a licence reaches its maximum number of users.
 */
using System;

namespace LicenseControlLib.ApiRequests.Exceptions
{
    public class LimiteMaximoUsuariosPorLicencaException : Exception
    {
        public LimiteMaximoUsuariosPorLicencaException(string message) : base(message)
        {
        }
    }
}
