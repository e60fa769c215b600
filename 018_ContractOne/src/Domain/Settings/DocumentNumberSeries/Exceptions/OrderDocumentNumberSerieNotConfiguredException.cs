/*
 * Exception for a company that has no sales-order number series configured. The first constructor
 * localizes the default message and fills it with the company name.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;

public class OrderDocumentNumberSerieNotConfiguredException : Exception
{
    private static readonly string DefaultMessage = "Número de série para pedido de venda referente a empresa {0} não foi definido, para resolver esse problema acesse: [C+ - Adm de contratos/Configuração/Numeração Doc. Marketing/Número de Série Para Pedido de Venda].";

    public OrderDocumentNumberSerieNotConfiguredException(string companyName) : base(LanguageExtension.i18n(DefaultMessage, companyName))
    { }

    /// <summary>
    /// The message is passed to the base exception as given, without going through i18n.
    /// </summary>
    public OrderDocumentNumberSerieNotConfiguredException(string message, Exception innerException) : base(message, innerException)
    { }
}
