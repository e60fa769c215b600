/*
 * Exception for refusing to change a billing's invoice. The parameterless constructor passes a
 * fixed default message through i18n, while the other constructors use the caller's message as
 * given.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.Exceptions;

public class BillingCannotChangeDocEntryException : Exception
{
    private static readonly string DefaultMessage = "Não é possível alterar nota fiscal. Documento não está com status provisionado.";

    public BillingCannotChangeDocEntryException() : base(DefaultMessage.i18n()) { }
    public BillingCannotChangeDocEntryException(string message) : base(message) { }
    public BillingCannotChangeDocEntryException(string message, Exception innerException) : base(message, innerException) { }
}
