/*
 * Builds one SAP Business One invoice for a grouped billing, where each billing line points at its
 * own sales order. The header is copied from the order named by billing.SalesOrderDocEntry. For
 * the lines, each line's order is loaded, its remarks are updated, its lines are written, and the
 * order is released before the next one. Down payments are added for each line's measurement,
 * followed by the same trailing sections and closing tags as the single-order build. The header
 * order and the invoice come from the repository passed as an argument, while the per-line orders
 * come from the injected repository.
 */
namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy;

using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

public class InvoiceBySalesOrderFacGroup(IInvoiceBySalesOrderFacHelper invoiceProvisionFacHelper, ISboRepository sboRepository) : IInvoiceBySalesOrderFacGroup
{
	private readonly IInvoiceBySalesOrderFacHelper _invoiceProvisionFacHelper = invoiceProvisionFacHelper;
	private readonly ISboRepository _sboRepository = sboRepository;

	public SAPbobsCOM.Documents GetInvoiceGroupFromSalesOrder(Setting setting, Billing billing, ISboRepository sboRepository, DateTime currentDate)
	{
		var stringBuilder = new StringBuilder();

		// This GetByKey overload returns the document itself, and its result is not checked before
		// use.
		var salesOrder = sboRepository.GetByKey(SAPbobsCOM.BoObjectTypes.oOrders, billing.SalesOrderDocEntry);

		var invoice = sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oInvoices);

		SetInvoice(stringBuilder, salesOrder, billing, currentDate, setting);
		SetInvoiceLine(stringBuilder, billing, currentDate, setting);
		_invoiceProvisionFacHelper.SetTaxExtension(stringBuilder, salesOrder);
		// One call per billing line, so a measurement shared by two lines is passed twice.
		foreach (var billingLine in billing.Lines)
			_invoiceProvisionFacHelper.SetDownPaymentsToDraw(stringBuilder, billingLine.MeasurementId);
		_invoiceProvisionFacHelper.SetWithholdingTaxLines(stringBuilder);
		_invoiceProvisionFacHelper.SetSerialNumbers(stringBuilder);
		_invoiceProvisionFacHelper.SetBatchNumbers(stringBuilder);

		stringBuilder.AppendFormat("</BO></BOM>");

		// The header order is released only after SetTaxExtension has read it.
		Marshal.ReleaseComObject(salesOrder);

		var xmlDocument = stringBuilder.ToString();
		invoice.Browser.ReadXml(xmlDocument, 0);

		return invoice;
	}

	public void SetInvoice(StringBuilder stringBuilder, SAPbobsCOM.Documents salesOrder, Billing billing, DateTime currentDate, Setting setting)
	{
		_invoiceProvisionFacHelper.SetInvoice(stringBuilder, salesOrder, billing, setting);

		// The comment is a fixed localized text and holds no billing or contract ids.
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Comments", GetComments().EncodeXml());

		SetInvoiceDates(stringBuilder, billing.BillCalcParams, currentDate);

		// Only the document-type user field is written. The header gets no measurement, contract
		// or installment link fields.
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.DocumentSboType, (int)SAPbobsCOM.BoObjectTypes.oInvoices);
		// Uses billing.ContractId, not a line's contract id.
		_invoiceProvisionFacHelper.SetMeldeVelFields(stringBuilder, billing.ContractId);

		stringBuilder.Append("</row>");
		stringBuilder.Append("</Documents>");
	}

	public void SetInvoiceLine(StringBuilder stringBuilder, Billing billing, DateTime currentDate, Setting setting)
	{
		stringBuilder.Append("<Document_Lines>");
		foreach (var billingLine in billing.Lines)
		{
			// The whole Billing is passed to SetInvoiceLines for each order. Each order is
			// released before the next line loads its own.
			var salesOrder = _sboRepository.GetByKey(SAPbobsCOM.BoObjectTypes.oOrders, billingLine.SalesOrderDocEntry);
			_invoiceProvisionFacHelper.UpateSalesOrderRemarks(salesOrder, currentDate, setting);
			_invoiceProvisionFacHelper.SetInvoiceLines(stringBuilder, salesOrder, billing);
			Marshal.ReleaseComObject(salesOrder);
		}

		stringBuilder.Append("</Document_Lines>");
	}

	private string GetComments()
	{
		return "Baseado em Faturamento Agrupado".i18n();
	}

	/// <summary>
	/// There is no installment-based tax date here: unless the helper writes the dates, DocDate and
	/// TaxDate are both currentDate.
	/// </summary>
	public void SetInvoiceDates(StringBuilder stringBuilder, BillingCalcParams billCalcParams, DateTime currentDate)
	{
		if (_invoiceProvisionFacHelper.SetDocDateAndTaxDate(stringBuilder, billCalcParams))
			return;

		stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", currentDate);
		stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", currentDate);
	}
}
