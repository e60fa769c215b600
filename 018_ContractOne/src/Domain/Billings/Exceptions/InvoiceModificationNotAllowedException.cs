/*
 * Exception for refusing an invoice change on a billed document linked to a sales order. The
 * parameterless constructor uses the fixed default message through i18n, and the rest take the
 * caller's message.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.Exceptions;

public class InvoiceModificationNotAllowedException : Exception
{
    private static readonly string DefaultMessage = "Não é possível alterar nota fiscal em documento faturado quando há pedido de venda vinculado.";
    public InvoiceModificationNotAllowedException() : base(DefaultMessage.i18n()) { }
    public InvoiceModificationNotAllowedException(string message) : base(message) { }
    public InvoiceModificationNotAllowedException(string message, Exception innerException) : base(message, innerException) { }
}
