/*
 * Exception for a contract item with no apportionment. The item constructor passes the item code,
 * item name and contract id to i18n with the Portuguese template. The other constructors pass a
 * ready message straight to Exception.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class ApportionmentDoesntFoundToContractException : Exception
{
    public ApportionmentDoesntFoundToContractException(string itemCode, string itemName, int contractId)
        : base(i18n(DefaultMessage, itemCode, itemName, contractId))
    {
    }

    public ApportionmentDoesntFoundToContractException(string message) : base(message)
    {
    }

    public ApportionmentDoesntFoundToContractException(string message, Exception innerException) : base(message,
        innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não foi encontrado rateio para o item [{0}]-[{1}] do contrato N° [{2}].";
}
