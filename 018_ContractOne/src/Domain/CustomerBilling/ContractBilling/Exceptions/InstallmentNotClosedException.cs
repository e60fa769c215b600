/*
 * Exception for an installment that is not closed; its default text says partial release is only
 * available for closed installments. The id constructor passes the installment id and the template
 * to i18n.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class InstallmentNotClosedException : Exception
{
    public InstallmentNotClosedException(int installmentId)
        : base(i18n(DefaultMessage, installmentId))
    {
    }
    
    public InstallmentNotClosedException(string message) : base(message)
    {
    }

    public InstallmentNotClosedException(string message, Exception innerException) : base(message, innerException)
    {
    }

    private static readonly string DefaultMessage =
        "A parcela [{0}] não está fechada. Liberação parcial disponível apenas para parcelas fechadas.";
}
