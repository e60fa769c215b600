/*
 * Exception for a measurement apportionment id with no record. The int constructor places the id
 * inside the brackets of the default message through i18n; the other constructors take the
 * caller's message as given.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;

public class MeasurementApportionmentDontFoundException : Exception
{
    private static readonly string DefaultMessage = "Rateio da medição [{0}] não encontrado.";

    public MeasurementApportionmentDontFoundException(int id) : base(DefaultMessage.i18n(id)) { }
    public MeasurementApportionmentDontFoundException(string message) : base(message) { }
    public MeasurementApportionmentDontFoundException(string message, Exception innerException) : base(message, innerException) { }
}
