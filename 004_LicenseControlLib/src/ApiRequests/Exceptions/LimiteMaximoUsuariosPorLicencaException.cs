/*
 * Exception that takes a required message and has no default text.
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
