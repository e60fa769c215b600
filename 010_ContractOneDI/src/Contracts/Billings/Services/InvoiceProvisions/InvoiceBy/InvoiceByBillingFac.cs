/*
 * Builds an SAP Business One invoice from a billing by writing DI API XML into one StringBuilder
 * and loading it into a new invoice document with Browser.ReadXml. GetInvoiceFromBilling drives
 * the steps. SetInvoice writes the XML prolog, opens BOM and BO, and writes and closes the header
 * row. SetInvoiceLine then writes Document_Lines and passes each billing line to one of two line
 * factories. The helper adds down payments last. Each step appends to the same builder and relies
 * on the elements the step before it left open, so the call order must stay as it is. Header
 * values come from the first billing line and from the contract loaded by that line's contract id.
 */
namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy;

using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using System;
using System.Linq;
using System.Text;

public class InvoiceByBillingFac(IInvoiceBySalesOrderFacHelper invoiceBySalesOrderFacHelper, IInvoiceLineByMsrAppFac invoiceLineByMsrAppFac, IInvoiceLineByMsrAppLineFac invoiceLineByMsrAppLineFac, ISboRepository sboRepository) : IInvoiceByBillingFac
{
	/// <summary>
	/// Passed as the index argument of Browser.ReadXml, which selects the first business object in
	/// the XML.
	/// </summary>
	private const int ZERO = 0;
	private readonly IInvoiceBySalesOrderFacHelper _invoiceBySalesOrderFacHelper = invoiceBySalesOrderFacHelper;
	private readonly IInvoiceLineByMsrAppFac _invoiceLineByMsrAppFac = invoiceLineByMsrAppFac;
	private readonly IInvoiceLineByMsrAppLineFac _invoiceLineByMsrAppLineFac = invoiceLineByMsrAppLineFac;
	private readonly ISboRepository _sboRepository = sboRepository;
	/// <summary>
	/// Created directly rather than injected; it loads the contract and, in SetInvoiceDates, the
	/// installment billing date.
	/// </summary>
	private readonly ContractQuery _contractQuery = new ContractQuery();
	private readonly UserFieldHelper _userFieldHelper = new UserFieldHelper();

	public SAPbobsCOM.Documents GetInvoiceFromBilling(Setting setting, Billing billing, DateTime currentDate)
	{
		var stringBuilder = new StringBuilder();
		// First() throws InvalidOperationException on a billing with no lines. The measurement and
		// contract for the whole invoice come from the first line only.
		var firstBillingLine = billing.Lines.First();
		int measurementId = firstBillingLine.MeasurementId;
		var contract = _contractQuery.GetContractById(firstBillingLine.ContractId);

		var invoice = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oInvoices);
		SetInvoice(stringBuilder, billing, contract, setting, currentDate);
		SetInvoiceLine(stringBuilder, billing, contract, setting);
		// Written after Document_Lines has closed and before BO closes, using the first line's
		// measurement only.
		_invoiceBySalesOrderFacHelper.SetDownPaymentsToDraw(stringBuilder, measurementId);

		// Closes the BO and BOM elements that SetInvoice opened.
		stringBuilder.AppendFormat("</BO></BOM>");

		var xmlDocument = stringBuilder.ToString();
		// Fills the in-memory invoice from the XML. No Add is called here, so the returned
		// document is populated but not yet saved.
		invoice.Browser.ReadXml(xmlDocument, ZERO);

		return invoice;
	}

	/// <summary>
	/// Must run first: it writes the prolog, AdmInfo and the header row, and leaves BO open so the
	/// line sections can follow.
	/// </summary>
	public void SetInvoice(StringBuilder stringBuilder, Billing billing, Contract contract, Setting setting, DateTime currentDate)
	{
		var firstBillingLine = billing.Lines.First();
		var contractId = contract.Id;
		var measurementId = firstBillingLine.MeasurementId;
		var installmentId = firstBillingLine.InstallmentId;
		var installmentSequence = firstBillingLine.InstallmentSequence;
		// An empty billing currency falls back to the contract's. For example, a billing currency
		// of "" and a contract currency of "EUR" gives "EUR".
		var currency = string.IsNullOrEmpty(billing.Currency) ? contract.Currency : billing.Currency;

		stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
		stringBuilder.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>", (int)SAPbobsCOM.BoObjectTypes.oInvoices);
		stringBuilder.Append("<Documents>");
		stringBuilder.Append("<row>");

		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CardCode", billing.CardCode.EncodeXml());
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CardName", billing.CardName.EncodeXml());

		// DocDueDate is left out of the XML when the setting says to use the group number from the
		// measurement.
		if (!setting.UseGroupNumFromMeasurement)
			stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDueDate", billing.DueDate);

		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Confirmed", "Y");
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Pick", "Y");
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SequenceCode", billing.SequenceCode);

		if (billing.FutureDeliveyInvoice)
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ReserveInvoice", "Y");

		// A zero SlpCode, like a zero GroupNum below, counts as unset, and the element is omitted.
		if (contract.SlpCode != 0)
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode", contract.SlpCode);

		// When the currency equals "##", no DocCurrency element is written.
		if (!"##".Equals(currency))
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DocCurrency", currency.EncodeXml());

		if (!string.IsNullOrEmpty(contract.ProjectId))
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Project", contract.ProjectId.EncodeXml());

		if (!string.IsNullOrEmpty(contract.PaymentMethod))
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PaymentMethod", contract.PaymentMethod.EncodeXml());

		if (contract.GroupNum != 0)
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PaymentGroupCode", contract.GroupNum);

		if (!string.IsNullOrEmpty(contract.Header))
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "OpeningRemarks", contract.Header.EncodeXml());

		if (!string.IsNullOrEmpty(contract.Footer))
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ClosingRemarks", contract.Footer.EncodeXml());

		// Only a positive header discount is written, and it goes through ConvertToDecimalXml.
		if (billing.HeaderDiscPerc > 0)
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DiscountPercent", billing.HeaderDiscPerc.ConvertToDecimalXml());

		if (!string.IsNullOrEmpty(contract.ShipToCode))
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ShipToCode", contract.ShipToCode.EncodeXml());

		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Comments", GetComments(billing, contractId).EncodeXml());

		// The dates are written inside the header row, before the link user fields.
		SetInvoiceDates(stringBuilder, setting, installmentId, billing.BillCalcParams, currentDate);

		// These U_ fields link the invoice to the measurement, contract, installment and sequence
		// of the first billing line, and to the invoice object type.
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeasureId, measurementId);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.ContractId, contractId);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.InstallmentId, installmentId);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.InstallmentSeq, installmentSequence);
		stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.DocumentSboType, (int)SAPbobsCOM.BoObjectTypes.oInvoices);

		_invoiceBySalesOrderFacHelper.SetMeldeVelFields(stringBuilder, contractId);
		FillUserFields(stringBuilder, billing, contractId, measurementId);

		// Closes row and Documents. BO stays open for Document_Lines.
		stringBuilder.Append("</row>");
		stringBuilder.Append("</Documents>");
	}

	/// <summary>
	/// Reads the company database name once from the connection singleton and passes it to
	/// whichever line factory handles each billing line.
	/// </summary>
	public void SetInvoiceLine(StringBuilder stringBuilder, Billing billing, Contract contract, Setting setting)
	{
		string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
		stringBuilder.Append("<Document_Lines>");
		foreach (var billingLine in billing.Lines)
		{
			var measurementApportionment = billingLine.MeasurementApportionment;

			if (measurementApportionment == null)
				throw new Exception("Não encontrado rateio da medição na linha do faturamento.");

			// FillLines runs before the Any() check, so the choice below sees the loaded lines. A
			// line whose apportionment has lines goes to the line-level factory; otherwise it goes
			// to the apportionment-level factory.
			measurementApportionment.FillLines();
			bool isMeasApportionmentLine = measurementApportionment.Lines.Any();
			if (isMeasApportionmentLine)
				_invoiceLineByMsrAppLineFac.SetInvoiceLine(stringBuilder, measurementApportionment,
					setting, contract, companyDb);
			else
				_invoiceLineByMsrAppFac.SetInvoiceLine(stringBuilder, measurementApportionment,
					setting, contract, companyDb);
		}

		stringBuilder.Append("</Document_Lines>");
	}

	private string GetComments(Billing billing, int contractId)
			=> $"Baseado no faturamento [{billing.Id}] do contrato [{contractId}]";

	public void SetInvoiceDates(StringBuilder stringBuilder, Setting setting, int installmentId, BillingCalcParams billCalcParams, DateTime currentDate)
	{
		// When the helper has written both dates from BillCalcParams, it returns true and nothing
		// more is written here.
		if (_invoiceBySalesOrderFacHelper.SetDocDateAndTaxDate(stringBuilder, billCalcParams))
			return;

		// The installment's billing date is used as the tax date when the setting asks for it and
		// there is an installment (a grouped release has id 0); otherwise the current date.
		var taxDate = setting.ConsiderBillingDateOnBilling && !0.Equals(installmentId)
			? _contractQuery.GetDateBilling(installmentId)
			: currentDate;

		// In this branch DocDate is always currentDate, written as eight digits: year, month, day.
		stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", currentDate);
		stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", taxDate);
	}

	/// <summary>
	/// Always copies the contract's header user fields. It adds the measurement's header user
	/// fields only when every line belongs to the given measurement and each line is a billing
	/// measurement.
	/// </summary>
	public void FillUserFields(StringBuilder stringBuilder, Billing billing, int contractId, int measurementId)
	{
		var userFieldParams = new UserFieldHelperParams(
			Contract.Definition.TableName,
			Contract.FieldsName.Id,
			contractId,
			ApprovalPlaceEnum.Contract,
			UserFieldDocumentLineTypeEnum.Header);

		_userFieldHelper.FillDocumentByUserFields(stringBuilder, userFieldParams);

		// With one line from another measurement, the first All() is false and only the contract
		// fields are written.
		bool isFaturamentoMedicao = billing.Lines.All(c => measurementId.Equals(c.MeasurementId)) &&
									billing.Lines.All(c => c.IsBillingMeasurement());

		if (isFaturamentoMedicao)
		{
			userFieldParams = new UserFieldHelperParams(//campos do usuario da medicao
			Measurement.Definition.TableName,
			Measurement.FieldsName.Id,
			measurementId,
			ApprovalPlaceEnum.Measurement,
			UserFieldDocumentLineTypeEnum.Header);

			_userFieldHelper.FillDocumentByUserFields(stringBuilder, userFieldParams);
		}
	}
}
