/*
 * Exception for a billing id with no record. The int constructor formats the id into the default
 * message through i18n; the other constructors keep the caller's message unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.Exceptions;

public class BillingNotFoundException : Exception
{
    private static readonly string DefaultMessage = "Fatura com código {0} não encontrada.";

    public BillingNotFoundException(int id) : base(DefaultMessage.i18n(id)) { }
    public BillingNotFoundException(string message) : base(message) { }
    public BillingNotFoundException(string message, Exception innerException) : base(message, innerException) { }
}
