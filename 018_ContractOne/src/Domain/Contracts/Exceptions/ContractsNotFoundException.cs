/*
 * Takes contract ids already joined into one string and places them into the {0} slot of a
 * localized not-found message. The second constructor uses the given message as it is.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Contracts.Exceptions;

public class ContractsNotFoundException : Exception
{
    private static readonly string DefaultMessage = "Os seguintes contratos não foram encontrados: {0}";

    public ContractsNotFoundException(string contractIds)
        : base(LanguageExtension.i18n(DefaultMessage, contractIds))
    {
    }
        
    public ContractsNotFoundException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
