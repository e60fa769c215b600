/*
 * Defines the exception for a missing base date used to work out initial and final references; the
 * parameterless constructor localizes a fixed default message through i18n, while the others hand
 * their arguments straight to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;

public class ReferenceBaseDateNotInformedException : Exception
{
    private static readonly string DefaultMessage = "Data base não informada para cálculo de referência inicial e final";

    public ReferenceBaseDateNotInformedException() : base(DefaultMessage.i18n())
    {
    }

    public ReferenceBaseDateNotInformedException(string message) : base(message)
    {
    }

    public ReferenceBaseDateNotInformedException(string message, Exception innerException) : base(message,
        innerException)
    {
    }
}
