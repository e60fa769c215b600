/*
 * Extension methods that read a DI API document's status, cancellation flag and object type, so
 * callers can branch on them without comparing enums inline. Each status check tests a single
 * BoStatus value, so at most one of open, closed, paid and delivered is true for a document. The
 * type checks feed the sale and purchase groupings, and GetDocSboDescription turns the object type
 * into a Portuguese label that SboDiService embeds in its not-found and return-conflict messages.
 */
namespace ContractOne.Domain.Sbo.SboDiApi;

public static class SboDiDocumentExtensions
{
	/// <summary>
	/// Tests the Cancelled flag rather than DocumentStatus, so it is independent of the open,
	/// closed, paid and delivered checks below.
	/// </summary>
	public static bool IsDocumentCancelled(this SAPbobsCOM.IDocuments document)
	{
		return document.Cancelled == SAPbobsCOM.BoYesNoEnum.tYES;
	}

	public static bool IsDocumentClosed(this SAPbobsCOM.IDocuments document)
	{
		return document.DocumentStatus == SAPbobsCOM.BoStatus.bost_Close;
	}

	public static bool IsDocumentOpen(this SAPbobsCOM.IDocuments document)
	{
		return document.DocumentStatus == SAPbobsCOM.BoStatus.bost_Open;
	}

	public static bool IsDocumentPaid(this SAPbobsCOM.IDocuments document)
	{
		return document.DocumentStatus == SAPbobsCOM.BoStatus.bost_Paid;
	}

	public static bool IsDocumentDelivered(this SAPbobsCOM.IDocuments document)
	{
		return document.DocumentStatus == SAPbobsCOM.BoStatus.bost_Delivered;
	}

	public static bool IsPurchaseRequest(this SAPbobsCOM.IDocuments document)
	{
		// Casts DocObjectCode to int and compares it with a literal code instead of a
		// BoObjectTypes member.
		return (int)document.DocObjectCode == 1470000113;
	}

	public static bool IsPurchaseQuotations(this SAPbobsCOM.IDocuments document)
	{
		// Same raw integer comparison as IsPurchaseRequest, with a different literal code.
		return (int)document.DocObjectCode == 540000006;
	}

	public static bool IsPurchaseOrder(this SAPbobsCOM.IDocuments document)
	{
		return document.DocObjectCode == SAPbobsCOM.BoObjectTypes.oPurchaseOrders;
	}

	public static bool IsPurchaseInvoice(this SAPbobsCOM.IDocuments document)
	{
		return document.DocObjectCode == SAPbobsCOM.BoObjectTypes.oPurchaseInvoices;
	}

	public static bool IsSalesOrder(this SAPbobsCOM.IDocuments document)
	{
		return document.DocObjectCode == SAPbobsCOM.BoObjectTypes.oOrders;
	}

	public static bool IsSalesQuotation(this SAPbobsCOM.IDocuments document)
	{
		return document.DocObjectCode == SAPbobsCOM.BoObjectTypes.oQuotations;
	}

	public static bool IsSalesInvoice(this SAPbobsCOM.IDocuments document)
	{
		return document.DocObjectCode == SAPbobsCOM.BoObjectTypes.oInvoices;
	}

	/// <summary>
	/// True for sales orders, quotations and invoices only; sales credit notes, deliveries, returns
	/// and down payments give false.
	/// </summary>
	public static bool IsDocumentSale(this SAPbobsCOM.IDocuments document)
	{
		return document.IsSalesOrder() || document.IsSalesQuotation() || document.IsSalesInvoice();
	}

	/// <summary>
	/// Combines the two raw-code checks with the order and invoice enum checks; purchase credit
	/// notes, deliveries and returns give false.
	/// </summary>
	public static bool IsDocumentPurchase(this SAPbobsCOM.IDocuments document)
	{
		return document.IsPurchaseRequest() || document.IsPurchaseQuotations() || document.IsPurchaseOrder() || document.IsPurchaseInvoice();
	}

	/// <summary>
	/// Maps the object type to a label for messages; the GetByKey not-found text embeds it, so a
	/// purchase order yields [Pedido de Compra].
	/// </summary>
	public static string GetDocSboDescription(this SAPbobsCOM.IDocuments document)
	{
		switch (document.DocObjectCode)
		{
			case SAPbobsCOM.BoObjectTypes.oInvoices:
				return "Nota Fiscal de Saída";
			// Correction invoices and their reversals get an empty label, so a message built from
			// it shows empty brackets.
			case SAPbobsCOM.BoObjectTypes.oCorrectionInvoice:
			case SAPbobsCOM.BoObjectTypes.oCorrectionInvoiceReversal:
				return string.Empty;
			case SAPbobsCOM.BoObjectTypes.oCreditNotes:
				return "Nota Fiscal de Saída ( Devolução )";
			case SAPbobsCOM.BoObjectTypes.oDeliveryNotes:
				return "Entrega de Mercadoria";
			case SAPbobsCOM.BoObjectTypes.oReturns:
				return "Devolução de Entrega de Mercadoria";
			case SAPbobsCOM.BoObjectTypes.oOrders:
				return "Pedido de Venda";
			case SAPbobsCOM.BoObjectTypes.oPurchaseInvoices:
				return "Nota Fiscal de Entrada";
			// Purchase-side corrections and reversals likewise get an empty label.
			case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoice:
			case SAPbobsCOM.BoObjectTypes.oCorrectionPurchaseInvoiceReversal:
				return string.Empty;
			case SAPbobsCOM.BoObjectTypes.oPurchaseCreditNotes:
				return "Nota Fiscal de Entrada (Devolução)";
			case SAPbobsCOM.BoObjectTypes.oPurchaseDeliveryNotes:
				return "Recebimento de Mercadoria";
			case SAPbobsCOM.BoObjectTypes.oPurchaseReturns:
				return "Devolução de Mercadorias";
			case SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
				return "Pedido de Compra";
			case SAPbobsCOM.BoObjectTypes.oPurchaseRequest:
				return "Solicitação de Compra";
			case SAPbobsCOM.BoObjectTypes.oPurchaseQuotations:
				return "Oferta de Compra";
			case SAPbobsCOM.BoObjectTypes.oQuotations:
				return "Cotação";
			case SAPbobsCOM.BoObjectTypes.oInventoryGenEntry:
				return "Entrada de Mercadoria";
			case SAPbobsCOM.BoObjectTypes.oInventoryGenExit:
				return "Saída de Mercadoria";
			case SAPbobsCOM.BoObjectTypes.oDrafts:
				return "Esboço de Documentos";
			case SAPbobsCOM.BoObjectTypes.oDownPayments:
				return "Adiantamento a Cliente";
			case SAPbobsCOM.BoObjectTypes.oPurchaseDownPayments:
				return "Adiantamento para Fornecedor";
			case SAPbobsCOM.BoObjectTypes.oReturnRequest:
				return "Pedido de Devolução";
			case SAPbobsCOM.BoObjectTypes.oGoodsReturnRequest:
				return "Pedido de Solicitação de Mercadoria";
			// Any type not listed above falls back to this label instead of throwing.
			default:
				return "Não selecionado";
		}
	}
}
