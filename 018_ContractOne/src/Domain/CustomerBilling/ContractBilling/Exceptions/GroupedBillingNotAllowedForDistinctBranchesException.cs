/*
 * Exception whose default message refuses grouped billing for an apportionment with distinct
 * branches. The int constructor sends the contract id and template through i18n. The string
 * constructors pass their message straight to Exception.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class GroupedBillingNotAllowedForDistinctBranchesException : Exception
{
    public GroupedBillingNotAllowedForDistinctBranchesException(int contractId)
        : base(i18n(DefaultMessage, contractId))
    {
    }

    public GroupedBillingNotAllowedForDistinctBranchesException(string message) : base(message)
    {
    }

    public GroupedBillingNotAllowedForDistinctBranchesException(string message, Exception innerException) : base(
        message, innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não é permitido faturamento agrupado para rateio com filiais distintas. Contrato: [{0}].";
}
