/*
 * Exception with a fixed localized message saying no contract type was defined.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.Exceptions;

public class NotContractTypeException : Exception
{
    public NotContractTypeException() : base(i18n("Não definido tipo de contrato.")) { }
}
