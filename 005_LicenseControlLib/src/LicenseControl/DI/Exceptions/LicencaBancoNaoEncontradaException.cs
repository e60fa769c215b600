using System;

namespace LicenseControl.DI.Exceptions
{
    /// <summary>
    /// No licence of the product is stored in the database.
    /// </summary>
    public class LicencaBancoNaoEncontradaException : Exception
    {
        public LicencaBancoNaoEncontradaException(string message) : base(message) { }
    }
}
