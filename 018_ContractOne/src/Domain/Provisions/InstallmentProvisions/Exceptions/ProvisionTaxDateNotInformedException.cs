/*
 * Defines the exception for a missing provision tax date; the parameterless constructor localizes
 * a fixed default message through i18n, while the other constructors pass the caller's message and
 * inner exception straight to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;

public class ProvisionTaxDateNotInformedException : Exception
{
    private static readonly string DefaultMessage = "Data do documento não informada";

    public ProvisionTaxDateNotInformedException() : base(DefaultMessage.i18n())
    {
    }

    public ProvisionTaxDateNotInformedException(string message) : base(message)
    {
    }

    public ProvisionTaxDateNotInformedException(string message, Exception innerException) : base(message,
        innerException)
    {
    }
}
