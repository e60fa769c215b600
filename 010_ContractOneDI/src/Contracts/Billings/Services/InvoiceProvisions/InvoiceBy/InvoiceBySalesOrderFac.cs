/*
 * Builds an SAP Business One invoice from the existing sales order that the billing points to. It
 * loads that order, lets the helper update the order's remarks, and has the helper copy the header
 * and the lines from the order into DI API XML. This class adds the comments, the dates and the
 * link user fields. Tax extension, down payments, withholding tax, serial numbers and batch
 * numbers are then appended in a fixed order before the BO and BOM elements close. The sales order
 * COM object is released before the XML is loaded into the new invoice.
 */
namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy;

using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Obberel.DI;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

public class InvoiceBySalesOrderFac(IInvoiceBySalesOrderFacHelper invoiceProvisionFacHelper, ISboRepository sboRepository) : IInvoiceBySalesOrderFac
{
	private readonly IInvoiceBySalesOrderFacHelper _invoiceProvisionFacHelper = invoiceProvisionFacHelper;
	private readonly ISboRepository _sboRepository = sboRepository;
	private readonly ContractQuery _contractQuery = new ContractQuery();

	public SAPbobsCOM.Documents GetInvoiceFromSalesOrder(Setting setting, Billing billing, DateTime currentDate)
	{
		var stringBuilder = new StringBuilder();
		// Only the first line's measurement is used, and only for the down payments.
		var measurementId = billing.Lines.First().MeasurementId;

		var invoice = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oInvoices);
		var salesOrder = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oOrders);

		// When no order exists with the billing's SalesOrderDocEntry, the build stops with an
		// exception that carries that entry.
		if (!_sboRepository.GetByKey(salesOrder, billing.SalesOrderDocEntry))
			throw new Exception($"Não foi possível localizar pedido de venda [{billing.SalesOrderDocEntry}]");

		// Runs before SetInvoice, so any remark change it makes on the order is already in place
		// when GetComments reads salesOrder.Comments.
		_invoiceProvisionFacHelper.UpateSalesOrderRemarks(salesOrder, currentDate, setting);

		SetInvoice(stringBuilder, salesOrder, billing, setting, currentDate);
		SetInvoiceLine(stringBuilder, salesOrder, billing);
		// These sections come after Document_Lines and before BO closes, in this order.
		_invoiceProvisionFacHelper.SetTaxExtension(stringBuilder, salesOrder);
		_invoiceProvisionFacHelper.SetDownPaymentsToDraw(stringBuilder, measurementId);
		_invoiceProvisionFacHelper.SetWithholdingTaxLines(stringBuilder);
		_invoiceProvisionFacHelper.SetSerialNumbers(stringBuilder);
		_invoiceProvisionFacHelper.SetBatchNumbers(stringBuilder);

		stringBuilder.AppendFormat("</BO></BOM>");

		// The sales order must not be used after this release. Every read from it happens above.
		ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(salesOrder);

		var xmlDocument = stringBuilder.ToString();
		invoice.Browser.ReadXml(xmlDocument, 0);

		return invoice;
	}

	public void SetInvoice(StringBuilder stringBuilder, SAPbobsCOM.Documents salesOrder, Billing billing, Setting setting, DateTime currentDate)
	{
		var firstBillingLine = billing.Lines.First();
		var contractId = firstBillingLine.ContractId;
		var measurementId = firstBillingLine.MeasurementId;
		var installmentId = firstBillingLine.InstallmentId;
		var installmentSequence = firstBillingLine.InstallmentSequence;

		// The helper's output must open the Documents element and the row, because this method
		// only closes them.
		_invoiceProvisionFacHelper.SetInvoice(stringBuilder, salesOrder, billing, setting);

		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Comments", GetComments(salesOrder, billing, contractId).EncodeXml());

		SetInvoiceDates(stringBuilder, setting, installmentId, billing.BillCalcParams, currentDate);

		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeasureId, measurementId);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.ContractId, contractId);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.InstallmentId, installmentId);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.InstallmentSeq, installmentSequence);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.DocumentSboType, (int)SAPbobsCOM.BoObjectTypes.oInvoices);

		_invoiceProvisionFacHelper.SetMeldeVelFields(stringBuilder, contractId);

		stringBuilder.Append("</row>");
		stringBuilder.Append("</Documents>");
	}

	public void SetInvoiceLine(StringBuilder stringBuilder, SAPbobsCOM.Documents salesOrder, Billing billing)
	{
		stringBuilder.Append("<Document_Lines>");
		_invoiceProvisionFacHelper.SetInvoiceLines(stringBuilder, salesOrder, billing);
		stringBuilder.Append("</Document_Lines>");
	}

	private string GetComments(SAPbobsCOM.Documents salesOrder, Billing billing, int contractId)
	{
		var convertion = string.Format("Baseado no Faturamento[{0}] do Contrato [{1}]", billing.Id, contractId);
		// Joins three parts with "\n": the fixed text, the order's comments and the billing's
		// comments. A null part becomes an empty string in the concatenation.
		return convertion + "\n" + salesOrder.Comments + "\n" + billing.Comments;
	}

	public void SetInvoiceDates(StringBuilder stringBuilder, Setting setting, int installmentId, BillingCalcParams billCalcParams, DateTime currentDate)
	{
		// When the helper does not write the dates, DocDate is always currentDate and TaxDate
		// follows the rule below.
		if (_invoiceProvisionFacHelper.SetDocDateAndTaxDate(stringBuilder, billCalcParams))
			return;

		// Tax date is the installment's billing date when the setting asks for it and there is an
		// installment (a grouped release has id 0); otherwise the current date.
		var taxDate = setting.ConsiderBillingDateOnBilling && !0.Equals(installmentId)
			? _contractQuery.GetDateBilling(installmentId)
			: currentDate;

		stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", currentDate);
		stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", taxDate);
	}
}
