/*
 * Exception carrying one fixed message: the SLD licence server was not found.
 */
using System;

namespace LicenseControlLib.Exceptions
{
    public class ErroSLDServerNaoEncontradoException : Exception
    {
        public ErroSLDServerNaoEncontradoException() : base("Servidor de licenças do SAP (SLD) não encontrado.") { }
    }
}
