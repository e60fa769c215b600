/*
 * Exception raised when an alternative number is already used by another supplier contract. The
 * parameterless form localizes the default text through LanguageExtension.i18n, and the other
 * forms take the caller's text.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Exceptions
{
    public class AlternativeNumberAlreadyUsedException : Exception
    {
        public AlternativeNumberAlreadyUsedException() : base(LanguageExtension.i18n("Número Alternativo já utilizado em outro contrato de fornecedor. Defina um valor único."))
        {
        }

        public AlternativeNumberAlreadyUsedException(string message) : base(message)
        {
        }

        public AlternativeNumberAlreadyUsedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
