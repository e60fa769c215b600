using System;

namespace LicenseControl.DI.Exceptions
{
    /// <summary>
    /// The stored licence belongs to another installation (hardware key, system or install number).
    /// </summary>
    public class DadosSistemaDiferemException : Exception
    {
        public DadosSistemaDiferemException(string message) : base(message) { }
    }
}
