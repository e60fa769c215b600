/*
 * Signals an accounting entry out of balance, without naming a side. The parameterless constructor
 * uses a fixed message passed through i18n, and the others take the caller's message unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements.Exceptions;

public class AccountingEntryImbalanceException : Exception
{
    private static readonly string DefaultMessage = "Lançamento contábil com desbalanceamento anormal detectado. Revise manualmente.";

    public AccountingEntryImbalanceException() : base(DefaultMessage.i18n()){ }
    public AccountingEntryImbalanceException(string message) : base(message) { }
    public AccountingEntryImbalanceException(string message, Exception innerException)
        : base(message, innerException) { }
}
