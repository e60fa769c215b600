/*
 * Signals an accounting entry whose debit side is out of balance. The parameterless constructor
 * passes a fixed Portuguese message through i18n, and the other constructors use the caller's
 * message as is.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements.Exceptions;

public class AccountingEntryDebitImbalanceException : Exception
{
    private static readonly string DefaultMessage = "Lançamento contábil com desbalanceamento anormal detectado no débito. Revise manualmente.";

    public AccountingEntryDebitImbalanceException() : base(DefaultMessage.i18n()){ }
    public AccountingEntryDebitImbalanceException(string message) : base(message) { }
    public AccountingEntryDebitImbalanceException(string message, Exception innerException)
        : base(message, innerException) { }
}
