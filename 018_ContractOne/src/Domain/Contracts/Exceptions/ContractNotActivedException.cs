/*
 * Exception whose localized message says the contract with the given id is not active.
 */
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.Exceptions;

public class ContractNotActivedException : Exception
{
    public ContractNotActivedException(int contractId)
        : base(i18n("O contrato [{0}] não está ativo.", contractId)) { }
}
