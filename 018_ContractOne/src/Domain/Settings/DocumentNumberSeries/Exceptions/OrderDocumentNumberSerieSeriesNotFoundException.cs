/*
 * Exception for a sales-order number series row whose Series is zero.
 * OrderDocumentNumberSerie.Validate throws it through the parameterless constructor.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;

public class OrderDocumentNumberSerieSeriesNotFoundException : Exception
{
    /// <summary>
    /// Set once, when the type is initialized, from the result of calling i18n on the literal.
    /// </summary>
    private static readonly string DefaultMessage = LanguageExtension.i18n("Sequência não informada.");

    /// <summary>
    /// The stored text goes through i18n a second time before it reaches the base exception.
    /// </summary>
    public OrderDocumentNumberSerieSeriesNotFoundException()
        : base(LanguageExtension.i18n(DefaultMessage))
    { }

    public OrderDocumentNumberSerieSeriesNotFoundException(string message)
        : base(message)
    { }

    public OrderDocumentNumberSerieSeriesNotFoundException(string message, Exception innerException)
        : base(message, innerException)
    { }
}
