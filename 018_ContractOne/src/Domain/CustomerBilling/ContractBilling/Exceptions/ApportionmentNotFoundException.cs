/*
 * Exception for a contract with no apportionment found. The contract-id constructor passes the id
 * to i18n with a template that also asks the user to check the apportionment's validity date.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class ApportionmentNotFoundException : Exception
{
    public ApportionmentNotFoundException(int contractId)
        : base(i18n(DefaultMessage, contractId))
    {
    }

    public ApportionmentNotFoundException(string message) : base(message)
    {
    }

    public ApportionmentNotFoundException(string message, Exception innerException) : base(message, innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não encontrado rateio para contrato [{0}]. Verifique a data de vigência do rateio.";
}
