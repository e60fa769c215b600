/*
 * Builds the SAP Business One XML for an A/R invoice copied from a sales order, and rewrites date
 * placeholders in the order's remarks. SetInvoice writes the XML header and opens the Documents
 * row. SetDocDateAndTaxDate and SetMeldeVelFields add more fields to that same open row, and
 * SetInvoiceLines writes one line row per order line. While writing lines, SetInvoiceLines also
 * collects withholding tax, serial number and batch rows into the three Append lists.
 * SetWithholdingTaxLines, SetSerialNumbers and SetBatchNumbers later write those lists out as
 * their own sections. Nothing in this class clears the lists, so rows collected by one instance
 * stay in it for later calls.
 */
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.Common;
using Obberel.Framework;
using ContractOne.DI.Contracts.Billings.Domain;
using System;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Measurements;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy;

public class InvoiceBySalesOrderFacHelper : IInvoiceBySalesOrderFacHelper
{
    private const int ZERO = 0;
    private readonly ISboRepository _sboRepository;
    /// <summary>
    /// Read by FillWithholdingTaxLines to decide whether to write WTLiable into the current line
    /// row.
    /// </summary>
    private bool ExistWTLiable { get; set; }
    /// <summary>
    /// Created in the constructor and used only by SetMeldeVelFields to look up the contract's
    /// values by contract id.
    /// </summary>
    private ContractQuery _contractQuery;

    public InvoiceBySalesOrderFacHelper(ISboRepository sboRepository)
    {
        _contractQuery = new ContractQuery();
        _sboRepository = sboRepository;
        // The three lists start empty and only grow, through the Fill methods called from
        // SetInvoiceLines.
        WithholdingTaxLinesAppends = new List<List<KeyValuePair<string, object>>>();
        SerialNumbersAppends = new List<List<KeyValuePair<string, object>>>();
        BatchNumbersAppends = new List<List<KeyValuePair<string, object>>>();
    }

    /// <summary>
    /// Each element is one pending row, an ordered list of field name and value pairs that
    /// AddAppendRow writes as &lt;name&gt;value&lt;/name&gt;; string values are XML-encoded and
    /// decimals formatted before they are added.
    /// </summary>
    public IList<List<KeyValuePair<string, object>>> WithholdingTaxLinesAppends { get; private set; }
    public IList<List<KeyValuePair<string, object>>> SerialNumbersAppends { get; private set; }
    public IList<List<KeyValuePair<string, object>>> BatchNumbersAppends { get; private set; }

    /// <summary>
    /// Builds a one-row order XML holding only the remark fields that contain a placeholder, so
    /// untouched remarks are not resent. It then loads that XML into the order through its Browser
    /// and saves it through the repository, which receives the error message to use on failure.
    /// </summary>
    public void UpateSalesOrderRemarks(Documents salesOrder, DateTime currentDate, Setting setting)
    {
        if (!setting.UpdateRemarksOnOrderWhenBill) return;

        bool updateModal = false;
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
        stringBuilder.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>",
            (int)BoObjectTypes.oOrders);
        stringBuilder.Append("<Documents>");
        stringBuilder.Append("<row>");

        // Tokens become month/year with no zero padding; for example, a current month of 3 gives
        // "3/" followed by the four-digit year. The due-date token uses the order's DocDueDate
        // instead of currentDate.
        if (salesOrder.OpeningRemarks.Contains("{RefDataFaturamento}") ||
            salesOrder.OpeningRemarks.Contains("{RefDataVencimento}"))
        {
            string remarksUpdated = salesOrder.OpeningRemarks
                .Replace("{RefDataFaturamento}", $"{currentDate.Month}/{currentDate.Year}")
                .Replace("{RefDataVencimento}", $"{salesOrder.DocDueDate.Month}/{salesOrder.DocDueDate.Year}");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "OpeningRemarks", remarksUpdated.EncodeXml());
            updateModal = true;
        }

        if (salesOrder.ClosingRemarks.Contains("{RefDataFaturamento}") ||
            salesOrder.ClosingRemarks.Contains("{RefDataVencimento}"))
        {
            string remarksUpdated = salesOrder.ClosingRemarks
                .Replace("{RefDataFaturamento}", $"{currentDate.Month}/{currentDate.Year}")
                .Replace("{RefDataVencimento}", $"{salesOrder.DocDueDate.Month}/{salesOrder.DocDueDate.Year}");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ClosingRemarks", remarksUpdated.EncodeXml());
            updateModal = true;
        }

        // When neither remark has a token, the partly built XML is discarded and the order is
        // neither read nor saved.
        if (!updateModal) return;

        stringBuilder.Append("</row>");
        stringBuilder.Append("</Documents>");
        stringBuilder.Append("<Document_Lines>");
        stringBuilder.Append("</Document_Lines>");
        stringBuilder.AppendFormat("</BO></BOM>");

        // ReadXml applies the built fields to the loaded order object, and Update then persists
        // them.
        salesOrder.Browser.ReadXml(stringBuilder.ToString(), 0);
        _sboRepository.Update(salesOrder, "Erro ao atualizar pedido de venda no SAP.");
    }

    /// <summary>
    /// Writes DocDate and TaxDate in yyyyMMdd form only when params are given and ask for
    /// calculated dates. The return value tells the caller whether they were written; null params
    /// return false and write nothing.
    /// </summary>
    public bool SetDocDateAndTaxDate(StringBuilder stringBuilder, BillingCalcParams billCalcParams)
    {
        bool useComputeData = billCalcParams != null && billCalcParams.UseDatesFromBillCalc;

        if (useComputeData)
        {
            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", billCalcParams.CalculationDocDate);
            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", billCalcParams.CalculationTaxDate);
        }

        return useComputeData;
    }

    /// <summary>
    /// Writes the contract's interest and fine as user fields with a "U_" prefix into the open
    /// Documents row. If the contract has no record, nothing is written, and each amount is written
    /// only when it is non-zero.
    /// </summary>
    public void SetMeldeVelFields(StringBuilder stringBuilder, int contractId)
    {
        ContractMeldeVelField contractMeldeVelField = _contractQuery.GetContractMeldeVelField(contractId);

        if (contractMeldeVelField is null)
        {
            return;
        }

        decimal meldeVelInterestValue = contractMeldeVelField.MeldeVelInterest;
        decimal meldeVelFine = contractMeldeVelField.MeldeVelFine;

        if (!decimal.Zero.Equals(meldeVelInterestValue))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeldeVelInterest,
                meldeVelInterestValue.ConvertToDecimalXml());

        if (!decimal.Zero.Equals(meldeVelFine))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeldeVelFine, meldeVelFine.ConvertToDecimalXml());
    }
    
    /// <summary>
    /// Starts the invoice XML with the invoice object type and opens the Documents row, leaving it
    /// open so that other header setters can append to it. The caller must close the row and the
    /// Documents element. Confirmed and Pick are always sent as Y.
    /// </summary>
    public void SetInvoice(StringBuilder stringBuilder, Documents salesOrder, Billing billing, Setting setting)
    {
        stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
        stringBuilder.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>", (int) BoObjectTypes.oInvoices);
        stringBuilder.Append("<Documents>");
        stringBuilder.Append("<row>");
        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CardCode", salesOrder.CardCode.EncodeXml());
        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CardName", salesOrder.CardName.EncodeXml());
        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Confirmed", "Y");
        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Pick", "Y");
        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SequenceCode", billing.SequenceCode);

        // DocDueDate is copied from the order only when the setting does not take the group number
        // from the measurement; otherwise the field is left out.
        if (!setting.UseGroupNumFromMeasurement)
            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDueDate",
                salesOrder.DocDueDate);

        if (billing.FutureDeliveyInvoice)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ReserveInvoice", "Y");

        if (salesOrder.SalesPersonCode !=  0)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode",
                salesOrder.SalesPersonCode);

        // "##" is treated as no specific currency and is not sent; any other value is copied as
        // is.
        if (!"##".Equals(salesOrder.DocCurrency))
        {
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DocCurrency", salesOrder.DocCurrency.EncodeXml());
        }
            

        if (!string.IsNullOrEmpty(salesOrder.Project))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Project", salesOrder.Project.EncodeXml());

        if (!string.IsNullOrEmpty(salesOrder.PaymentMethod))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PaymentMethod", salesOrder.PaymentMethod.EncodeXml());

        // A zero payment group code is treated as unset and left out, as is a zero SalesPersonCode
        // above.
        if (salesOrder.PaymentGroupCode != 0)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PaymentGroupCode", salesOrder.PaymentGroupCode);
    }

    /// <summary>
    /// SetCurrentLine moves the Lines cursor, so every later read of salesOrder.Lines within an
    /// iteration refers to line index. BaseType, BaseEntry and BaseLine tie each invoice line to
    /// its order line.
    /// </summary>
    public void SetInvoiceLines(StringBuilder stringBuilder, Documents salesOrder, Billing billing)
    {
        for (int index = 0; index < salesOrder.Lines.Count; index++)
        {
            salesOrder.Lines.SetCurrentLine(index);
            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseType", (int) BoObjectTypes.oOrders);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseEntry", salesOrder.Lines.DocEntry);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseLine", salesOrder.Lines.LineNum);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", salesOrder.Lines.ItemCode.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription", salesOrder.Lines.ItemDescription.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", salesOrder.Lines.Quantity.ConvertToDecimalXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Price", salesOrder.Lines.Price.ConvertToDecimalXml());

            // The account is written only when the billing has a positive TransId and a non-empty
            // account.
            if (billing.TransId > 0 && !string.IsNullOrEmpty(billing.Account))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "AccountCode", billing.Account.EncodeXml());

            if (!string.IsNullOrEmpty(salesOrder.Lines.ProjectCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode",
                    salesOrder.Lines.ProjectCode.EncodeXml());

            // Usage is compared with the string "0", the text of decimal zero; any other text,
            // including an empty string, is written.
            if (salesOrder.Lines.Usage != ((decimal)0).ToString())
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", salesOrder.Lines.Usage.EncodeXml());

            if (!decimal.Zero.Equals(salesOrder.Lines.SalesPersonCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode",
                    salesOrder.Lines.SalesPersonCode);

            if (!string.IsNullOrEmpty(salesOrder.Lines.CostingCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", salesOrder.Lines.CostingCode.EncodeXml());

            if (!string.IsNullOrEmpty(salesOrder.Lines.CostingCode2))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2",
                    salesOrder.Lines.CostingCode2.EncodeXml());

            if (!string.IsNullOrEmpty(salesOrder.Lines.CostingCode3))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3",
                    salesOrder.Lines.CostingCode3.EncodeXml());

            if (!string.IsNullOrEmpty(salesOrder.Lines.CostingCode4))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4",
                    salesOrder.Lines.CostingCode4.EncodeXml());

            if (!string.IsNullOrEmpty(salesOrder.Lines.CostingCode5))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5",
                    salesOrder.Lines.CostingCode5.EncodeXml());
            
            // These calls collect rows into the Append lists instead of writing them here; only
            // FillWithholdingTaxLines may write a field, WTLiable, into this line row.
            FillWithholdingTaxLines(stringBuilder, salesOrder.Lines);
            FillSerialNumbers(stringBuilder, salesOrder.Lines);
            FillBatchNumbers(stringBuilder, salesOrder.Lines);

            stringBuilder.Append("</row>");
        }
    }

    /// <summary>
    /// Reads the measurement line id from the order line's user field, using 0 when the value is
    /// null. It loads every MeasurementLineTax stored for that id, and if there are none it returns
    /// without touching the row. Each tax becomes one pending row holding WTCode, TaxableAmount
    /// and, when TaxSum is non-zero, WTAmount.
    /// </summary>
    public void FillWithholdingTaxLines(StringBuilder stringBuilder, Document_Lines orderLine)
    {
        object measurementLineIdValue = orderLine.UserFields.Fields.Item(
                Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasurementLineId))
            .Value;
        int measurementLineId = measurementLineIdValue == null ? 0 : measurementLineIdValue.To<int>();

        if (!decimal.Zero.Equals(measurementLineId))
        {
            List<MeasurementLineTax> measurementLineTaxes = DBContractOne.GetAll<MeasurementLineTax>(
                new KeyValuePair<string, object>(MeasurementLineTax.FieldsName.MeasurementLineId, measurementLineId));

            if (!measurementLineTaxes.Any()) return;

            if(!this.ExistWTLiable)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WTLiable", "Y");
            else
                this.ExistWTLiable = true;

            foreach (MeasurementLineTax measurementLineTax in measurementLineTaxes)
            {
                List<KeyValuePair<string, object>> fieldValues = new()
                {
                    new KeyValuePair<string, object>("WTCode", measurementLineTax.WtCode.EncodeXml()),
                    new KeyValuePair<string, object>("TaxableAmount",
                        Math.Round(measurementLineTax.TaxBase, 2).ConvertToDecimalXml())
                };

                // Math.Round on decimal uses banker's rounding by default, so a TaxBase or TaxSum
                // of 10.125 becomes 10.12, while 10.135 becomes 10.14.
                if (measurementLineTax.TaxSum != decimal.Zero)
                    fieldValues.Add(new KeyValuePair<string, object>("WTAmount",
                        Math.Round(measurementLineTax.TaxSum, 2).ConvertToDecimalXml()));

                this.WithholdingTaxLinesAppends.Add(fieldValues);
            }
        }
    }

    /// <summary>
    /// Collects one pending row per serial entry with a non-zero SystemSerialNumber and skips the
    /// others. Each row records the order line's LineNum as BaseLineNumber, which tells the serial
    /// number section which line it belongs to.
    /// </summary>
    public void FillSerialNumbers(StringBuilder stringBuilder, Document_Lines orderLine)
    {
        if (orderLine.SerialNumbers.Count == 0) return;

        for (int index = 0; index < orderLine.SerialNumbers.Count; index++)
        {
            orderLine.SerialNumbers.SetCurrentLine(index);

            if (orderLine.SerialNumbers.SystemSerialNumber != 0)
            {
                List<KeyValuePair<string, object>> fieldValues = new()
                {
                    new KeyValuePair<string, object>("BaseLineNumber", orderLine.LineNum),
                    new KeyValuePair<string, object>("SystemSerialNumber",
                        orderLine.SerialNumbers.SystemSerialNumber),
                    new KeyValuePair<string, object>("InternalSerialNumber",
                        orderLine.SerialNumbers.InternalSerialNumber.EncodeXml())
                };

                this.SerialNumbersAppends.Add(fieldValues);
            }
        }
    }

    /// <summary>
    /// Collects one pending row per batch entry with a non-empty batch number and skips the rest.
    /// Each row carries the order line's LineNum, the encoded batch number and the formatted
    /// quantity.
    /// </summary>
    public void FillBatchNumbers(StringBuilder stringBuilder, Document_Lines orderLine)
    {
        if (orderLine.BatchNumbers.Count == 0) return;

        for (int index = 0; index < orderLine.BatchNumbers.Count; index++)
        {
            orderLine.BatchNumbers.SetCurrentLine(index);

            if (!string.IsNullOrEmpty(orderLine.BatchNumbers.BatchNumber))
            {
                List<KeyValuePair<string, object>> fieldValues = new()
                {
                    new KeyValuePair<string, object>("BaseLineNumber", orderLine.LineNum),
                    new KeyValuePair<string, object>("BatchNumber",
                        orderLine.BatchNumbers.BatchNumber.EncodeXml()),
                    new KeyValuePair<string, object>("Quantity",
                        orderLine.BatchNumbers.Quantity.ConvertToDecimalXml())
                };

                this.BatchNumbersAppends.Add(fieldValues);
            }
        }
    }

    /// <summary>
    /// Copies only Incoterms from the order's tax extension into a one-row TaxExtension section.
    /// </summary>
    public void SetTaxExtension(StringBuilder stringBuilder, Documents salesOrder)
    {
        stringBuilder.Append("<TaxExtension>");
        stringBuilder.Append("<row>");
        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Incoterms",
            salesOrder.TaxExtension.Incoterms.EncodeXml());
        stringBuilder.Append("</row>");
        stringBuilder.Append("</TaxExtension>");
    }

    /// <summary>
    /// Loads the down payments recorded for the measurement; with none, no DownPaymentsToDraw
    /// element is written. The foreign-currency doc entries are fetched in a single query for all
    /// of them. Each down payment then draws its PaidSum through AmountToDrawFC if its entry is in
    /// that set, and through AmountToDraw otherwise.
    /// </summary>
    public void SetDownPaymentsToDraw(StringBuilder stringBuilder, int measurementId)
    {
        MeasurementQuerys measurementQuerys = new();
        List<MeasurementDownPayment> downPaymentsSap = measurementQuerys.GetMeasurementDownPayments(measurementId);

        if (!downPaymentsSap.Any()) return;

        var fcDocEntries = ContractDownPaymentQueryService
            .GetForeignCurrencyDownPaymentDocEntries(downPaymentsSap.Select(d => d.DocEntry), ContractTypeEnum.Customer);

        stringBuilder.Append("<DownPaymentsToDraw>");

        foreach (MeasurementDownPayment downPayment in downPaymentsSap)
        {
            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DocEntry", downPayment.DocEntry);

            string amountField = fcDocEntries.Contains(downPayment.DocEntry)
                ? "AmountToDrawFC"
                : "AmountToDraw";

            stringBuilder.AppendFormat("<{0}>{1}</{0}>",
                amountField,
                downPayment.PaidSum.ConvertToDecimalXml());

            stringBuilder.Append("</row>");
        }

        stringBuilder.Append("</DownPaymentsToDraw>");
    }

    /// <summary>
    /// Writes each value through AppendFormat, which uses the value's ToString without any
    /// encoding. Strings must therefore be encoded before they are added, as the Fill methods do,
    /// while integers such as LineNum use default formatting.
    /// </summary>
    public void AddAppendRow(StringBuilder stringBuilder, List<KeyValuePair<string, object>> keyValues)
    {
        stringBuilder.Append("<row>");

        foreach (KeyValuePair<string, object> item in keyValues)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", item.Key, item.Value);

        stringBuilder.Append("</row>");
    }

    /// <summary>
    /// Writes all collected withholding tax rows in insertion order; with no rows the empty
    /// WithholdingTaxLines element is still written. SetSerialNumbers and SetBatchNumbers below
    /// behave the same way for their lists.
    /// </summary>
    public void SetWithholdingTaxLines(StringBuilder stringBuilder)
    {
        stringBuilder.Append("<WithholdingTaxLines>");

        foreach (List<KeyValuePair<string, object>> item in this.WithholdingTaxLinesAppends)
            this.AddAppendRow(stringBuilder, item);

        stringBuilder.Append("</WithholdingTaxLines>");
    }

    public void SetSerialNumbers(StringBuilder stringBuilder)
    {
        stringBuilder.Append("<SerialNumbers>");

        foreach (List<KeyValuePair<string, object>> item in this.SerialNumbersAppends)
            this.AddAppendRow(stringBuilder, item);

        stringBuilder.Append("</SerialNumbers>");
    }

    public void SetBatchNumbers(StringBuilder stringBuilder)
    {
        stringBuilder.Append("<BatchNumbers>");

        foreach (List<KeyValuePair<string, object>> item in this.BatchNumbersAppends)
            this.AddAppendRow(stringBuilder, item);

        stringBuilder.Append("</BatchNumbers>");
    }
}
