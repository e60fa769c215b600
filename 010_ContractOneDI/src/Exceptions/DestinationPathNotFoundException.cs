/*
 * Exception raised when a destination path cannot be found, with a fixed message localized through
 * LanguageExtension.i18n.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class DestinationPathNotFoundException : Exception
    {
        
        public DestinationPathNotFoundException() :base(LanguageExtension.i18n("Caminho de destino não encontrado"))
        {
        }
        
    }
}
