/*
 * Defines the exception for a missing provision document date; the parameterless constructor
 * localizes a fixed default message through i18n, while the other constructors pass the caller's
 * message and inner exception straight to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;

public class ProvisionDocDateNotInformedException : Exception
{
    private static readonly string DefaultMessage = "Data de lançamento não informada";

    public ProvisionDocDateNotInformedException() : base(DefaultMessage.i18n())
    {
    }

    public ProvisionDocDateNotInformedException(string message) : base(message)
    {
    }

    public ProvisionDocDateNotInformedException(string message, Exception innerException) : base(message,
        innerException)
    {
    }
}
