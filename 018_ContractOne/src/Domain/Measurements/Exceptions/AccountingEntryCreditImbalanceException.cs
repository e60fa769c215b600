/*
 * Signals an accounting entry whose credit side is out of balance. The parameterless constructor
 * passes a fixed Portuguese message through i18n, and the other constructors use the caller's
 * message as is.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements.Exceptions;

public class AccountingEntryCreditImbalanceException : Exception
{
    private static readonly string DefaultMessage = "Lançamento contábil com desbalanceamento anormal detectado no crédito. Revise manualmente.";

    public AccountingEntryCreditImbalanceException() : base(DefaultMessage.i18n()){ }
    public AccountingEntryCreditImbalanceException(string message) : base(message) { }
    public AccountingEntryCreditImbalanceException(string message, Exception innerException)
        : base(message, innerException) { }
}
