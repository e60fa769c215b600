/*
 * Exception for a sales-order number series that is looked up by id and not found.
 * OrderDocumentNumberSerieService.Get throws it.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;

public class OrderDocumentNumberSerieNotFoundException : Exception
{
    private static readonly string DefaultMessage = "Número de série para pedido de venda com código [{0}] não encontrado.";

    /// <summary>
    /// The id fills the {0} placeholder, shown inside the brackets of the localized message.
    /// </summary>
    public OrderDocumentNumberSerieNotFoundException(int id) : base(LanguageExtension.i18n(DefaultMessage, id))
    { }

    /// <summary>
    /// This constructor and the next one pass their message as given, without i18n.
    /// </summary>
    public OrderDocumentNumberSerieNotFoundException(string message) : base(message)
    { }

    public OrderDocumentNumberSerieNotFoundException(string message, Exception innerException) : base(message, innerException)
    { }
}
