using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements;

/// <summary>
/// Raised when a release has no saved measurement to link its installments to (none given, or the
/// save gave it no id); with no arguments the message is translated through i18n.
/// </summary>
public class MeasurementEqualsNullException : Exception
{
    private static readonly string DefaultMessage = "Medição não informada.";

    public MeasurementEqualsNullException() : base(DefaultMessage.i18n()) { }
    public MeasurementEqualsNullException(string message) : base(message) { }
    public MeasurementEqualsNullException(string message, Exception innerException)
        : base(message, innerException) { }
}
