/*
 * Serializes a marketing document into one XML string with a BOM/BO envelope, an AdmInfo block, a
 * Documents header row and optional child sections for lines, down payments, tax extension,
 * withholding tax, batches and serials. CreateDocumentXmlFile owns a single StringBuilder and
 * passes it through a fluent chain. Every Set method appends to that shared builder and returns
 * this, so the order of the chain is the order of elements in the output. The header must come
 * first and the footer last, because only they open and close BOM and BO. Optional values are left
 * out when empty, zero or default, and a collection section is skipped entirely when its list is
 * empty.
 */
using ContractOne.Domain.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments;
public class MarketingDocumentService : IMarketingDocumentService
{
    /// <summary>
    /// Returns the finished XML as a string. The builder is local, so each call starts from an
    /// empty document.
    /// </summary>
    public string CreateDocumentXmlFile(IMarketingDocument document)
    {
        var stringBuilder = new StringBuilder();

        // The chain fixes the section order: Documents, Document_Lines, DownPaymentsToDraw,
        // TaxExtension, WithholdingTaxLines, BatchNumbers, SerialNumbers. Reordering the calls
        // reorders the XML. Moving the footer earlier would leave later sections outside the
        // closed BO element.
        SetDocumentXmlHeader(stringBuilder, document)
            .SetDocument(stringBuilder, document)
            .SetDocumentLines(stringBuilder, document.Lines)
            .SetDownPaymentsToDraw(stringBuilder, document.DownPayments)
            .SetTaxExtension(stringBuilder, document.TaxExtension)
            .SetWithholdingTaxLines(stringBuilder, document.WithholdingTaxLines)
            .SetBatchNumbers(stringBuilder, document.BatchNumbers)
            .SetSerialNumbers(stringBuilder, document.SerialNumbers)
            .SetDocumentXmlFooter(stringBuilder);

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Starts the XML with the declaration and opens BOM and BO. It writes document.BoObjectTypes
    /// as the AdmInfo Object and a fixed Version of 2. BO stays open until SetDocumentXmlFooter
    /// closes it.
    /// </summary>
    public IMarketingDocumentService SetDocumentXmlHeader(StringBuilder stringBuilder, IMarketingDocument document)
    {
        stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
        stringBuilder.AppendFormat(@"<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>",
                                   document.BoObjectTypes);
        return this;
    }

    /// <summary>
    /// Closes the BO and BOM elements opened by SetDocumentXmlHeader, so call it once and after
    /// every other section.
    /// </summary>
    public IMarketingDocumentService SetDocumentXmlFooter(StringBuilder stringBuilder)
    {
        stringBuilder.AppendFormat(@"</BO></BOM>");
        return this;
    }

    /// <summary>
    /// Writes the single Documents row. Each field is emitted as &lt;Name&gt;value&lt;/Name&gt;
    /// only when it holds something: strings must be non-empty, numbers non-zero, and dates later
    /// than DateTime.MinValue. Most string values pass through EncodeXml before insertion, and user
    /// fields are appended last inside the same row.
    /// </summary>
    public IMarketingDocumentService SetDocument(StringBuilder stringBuilder, IMarketingDocument document)
    {
        stringBuilder.Append("<Documents>");
        stringBuilder.Append("<row>");

        if (!string.IsNullOrEmpty(document.CardCode))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CardCode", document.CardCode.EncodeXml());

        if (!string.IsNullOrEmpty(document.CardName))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CardName", document.CardName.EncodeXml());

        // Dates use the yyyyMMdd pattern, eight digits with no separators. An unset date equals
        // DateTime.MinValue and fails this test, so no tag is written for it.
        if (document.DocDueDate > DateTime.MinValue)
            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDueDate", document.DocDueDate);

        if (document.DocDate > DateTime.MinValue)
            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", document.DocDate);

        if (document.TaxDate > DateTime.MinValue)
            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", document.TaxDate);

        // DiscountPercent goes through ConvertToDecimalXml like the other decimals here. A zero
        // discount is dropped rather than sent as zero.
        if (document.DiscountPercent != decimal.Zero)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DiscountPercent", document.DiscountPercent.ConvertToDecimalXml());

        if (!string.IsNullOrEmpty(document.Comments))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Comments", document.Comments.EncodeXml());

        if (!string.IsNullOrEmpty(document.Confirmed))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Confirmed", document.Confirmed);

        if (!string.IsNullOrEmpty(document.Pick))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Pick", document.Pick);

        if (!string.IsNullOrEmpty(document.ReserveInvoice))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ReserveInvoice", document.ReserveInvoice);

        if (!string.IsNullOrEmpty(document.OpeningRemarks))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "OpeningRemarks", document.OpeningRemarks.EncodeXml());

        if (!string.IsNullOrEmpty(document.ClosingRemarks))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ClosingRemarks", document.ClosingRemarks.EncodeXml());

        // For these numeric codes the default is zero, so a code whose real value is zero is never
        // emitted. The same holds for every != default check below.
        if (document.SalesPersonCode != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode", document.SalesPersonCode);

        if (document.ContactPersonCode != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ContactPersonCode", document.ContactPersonCode);

        // DocCurrency is left out when it is empty and also when it equals the literal "##", so
        // that value never reaches the XML.
        if (!string.IsNullOrEmpty(document.DocCurrency) && document.DocCurrency != "##")
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DocCurrency", document.DocCurrency.EncodeXml());

        if (!string.IsNullOrEmpty(document.Project))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Project", document.Project.EncodeXml());

        if (!string.IsNullOrEmpty(document.PaymentMethod))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PaymentMethod", document.PaymentMethod.EncodeXml());

        if (document.PaymentGroupCode != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PaymentGroupCode", document.PaymentGroupCode);

        if (!string.IsNullOrEmpty(document.PayToCode))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "PayToCode", document.PayToCode.EncodeXml());

        if (!string.IsNullOrEmpty(document.ShipToCode))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ShipToCode", document.ShipToCode.EncodeXml());

        if (document.BPL_IDAssignedToInvoice != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BPL_IDAssignedToInvoice", document.BPL_IDAssignedToInvoice);

        if (document.AttachmentEntry != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "AttachmentEntry", document.AttachmentEntry);

        if (document.SequenceCode != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SequenceCode", document.SequenceCode);

        if (document.SequenceSerial != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SequenceSerial", document.SequenceSerial);

        if (!string.IsNullOrEmpty(document.SeriesString))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SeriesString", document.SeriesString.EncodeXml());

        //U_
        if (!string.IsNullOrEmpty(document.SequenceModel))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SequenceModel", document.SequenceModel.ToString(CultureInfo.InvariantCulture).EncodeXml());

        // These U_ header fields use fixed tag names. Any further U_ field travels through
        // document.UserFields, which SetUserFields appends with its own U_ prefix, so a name
        // present in both places would appear twice in the row.
        if (document.U_ContractId != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_ContractId", document.U_ContractId);

        if (document.U_MeasureId != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_MeasureId", document.U_MeasureId);

        if (document.U_InstallmentId != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_InstallmentId", document.U_InstallmentId);

        if (document.U_InstallmentSeq != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_InstallmentSeq", document.U_InstallmentSeq);

        if (document.U_DocumentSboType != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_DocumentSboType", document.U_DocumentSboType);

        if (!string.IsNullOrEmpty(document.U_TX_CodCei))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_TX_CodCei", document.U_TX_CodCei.EncodeXml());


        //IV_
        if (document.IV_Juros != decimal.Zero)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "IV_Juros", document.IV_Juros.ConvertToDecimalXml());

        // Like IV_Juros above it, IV_Multa is emitted only when non-zero and is formatted through
        // ConvertToDecimalXml.
        if (document.IV_Multa != decimal.Zero)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "IV_Multa", document.IV_Multa.ConvertToDecimalXml());

        if (document.U_Source_Id_NF != default)
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_Source_Id_NF", document.U_Source_Id_NF);

        if (!string.IsNullOrEmpty(document.U_IB_Banco))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_IB_Banco", document.U_IB_Banco.EncodeXml());

        if (!string.IsNullOrEmpty(document.U_IB_Agencia))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_IB_Agencia", document.U_IB_Agencia.EncodeXml());

        if (!string.IsNullOrEmpty(document.U_IB_Conta))
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_IB_Conta", document.U_IB_Conta.EncodeXml());

        // User fields are appended inside the still-open row, so they follow all fixed fields.
        // UserFields must not be null, because SetUserFields enumerates it directly.
        SetUserFields(stringBuilder, document.UserFields);
        stringBuilder.Append("</row>");
        stringBuilder.Append("</Documents>");
        return this;
    }

    /// <summary>
    /// Writes one row per line inside Document_Lines, following the same omit-when-empty rules as
    /// the header. Each line's user fields are appended before its row closes.
    /// </summary>
    public IMarketingDocumentService SetDocumentLines(StringBuilder stringBuilder, List<IMarketingDocumentLine> docLines)
    {

        // An empty list writes nothing, not even an empty Document_Lines element. A null list
        // throws here, because Select rejects a null source.
        if (!(from c in docLines select c).Any())
            return this;

        stringBuilder.Append("<Document_Lines>");
        foreach (var documentLine in docLines)
        {
            stringBuilder.AppendFormat("<row>");
            // BaseEntry and BaseType are omitted when zero. BaseLine below is written
            // unconditionally, so every row carries a BaseLine tag, including a value of 0.
            if (documentLine.BaseEntry != default)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseEntry", documentLine.BaseEntry);

            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseLine", documentLine.BaseLine);

            if (documentLine.BaseType != default)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseType", documentLine.BaseType);

            if (!string.IsNullOrEmpty(documentLine.ItemCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", documentLine.ItemCode.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.ItemDescription))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription", documentLine.ItemDescription.EncodeXml());

            if (documentLine.Quantity != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", documentLine.Quantity.ConvertToDecimalXml());

            // Prices and totals are rounded to six decimal places before conversion, using
            // Math.Round's default to-even rule. For example, 1.23456789 becomes 1.234568. The
            // zero check runs before rounding, so a UnitPrice of 0.0000004 passes it and is
            // written as zero.
            if (documentLine.UnitPrice != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(documentLine.UnitPrice, 6).ConvertToDecimalXml());

            if (documentLine.LineTotal != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "LineTotal", Math.Round(documentLine.LineTotal, 6).ConvertToDecimalXml());

            if (!string.IsNullOrEmpty(documentLine.ProjectCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", documentLine.ProjectCode.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.WarehouseCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WarehouseCode", documentLine.WarehouseCode.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.MeasureUnit))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "MeasureUnit", documentLine.MeasureUnit.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.WTLiable))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WTLiable", documentLine.WTLiable.EncodeXml());

            if (documentLine.Usage != default)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", documentLine.Usage.ToString(CultureInfo.InvariantCulture).EncodeXml());

            if (documentLine.SalesPersonCode != default)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode", documentLine.SalesPersonCode);

            if (!string.IsNullOrEmpty(documentLine.AccountCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "AccountCode", documentLine.AccountCode.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.TaxCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "TaxCode", documentLine.TaxCode.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.CFOPCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CFOPCode", documentLine.CFOPCode.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.CSTCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CSTCode", documentLine.CSTCode.EncodeXml());

            //CostCenter1....
            if (!string.IsNullOrWhiteSpace(documentLine.CostingCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", documentLine.CostingCode.EncodeXml());

            // Like CostingCode above, CostingCode2 to CostingCode5 use IsNullOrWhiteSpace. A code
            // made only of spaces is therefore dropped here, while the other string fields in this
            // method would still emit it.
            if (!string.IsNullOrWhiteSpace(documentLine.CostingCode2))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2", documentLine.CostingCode2.EncodeXml());

            if (!string.IsNullOrWhiteSpace(documentLine.CostingCode3))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3", documentLine.CostingCode3.EncodeXml());

            if (!string.IsNullOrWhiteSpace(documentLine.CostingCode4))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4", documentLine.CostingCode4.EncodeXml());

            if (!string.IsNullOrWhiteSpace(documentLine.CostingCode5))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5", documentLine.CostingCode5.EncodeXml());

            //U_

            if (documentLine.U_ContractLineId != default)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_ContractLineId", documentLine.U_ContractLineId);

            // U_MeasurementLineId and U_ContractLineId above are omitted when zero, so a line with
            // neither id carries neither tag.
            if (documentLine.U_MeasurementLineId != default)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_MeasurementLineId", documentLine.U_MeasurementLineId);

            if (!string.IsNullOrEmpty(documentLine.U_LineItemDesc))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_LineItemDesc", documentLine.U_LineItemDesc.EncodeXml());

            if (!string.IsNullOrEmpty(documentLine.U_SegRecDLO))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_SegRecDLO", documentLine.U_SegRecDLO);


            // Each line's own UserFields list is written inside that line's row, before the row
            // closes. The list must be non-null even when the line has no user fields.
            SetUserFields(stringBuilder, documentLine.UserFields);
            stringBuilder.AppendFormat("</row>");
        }
        stringBuilder.Append("</Document_Lines>");

        return this;
    }

    /// <summary>
    /// Appends every user field as a U_-prefixed element, so FieldName is given without the prefix:
    /// a field named Obs becomes &lt;U_Obs&gt;. The value is converted with To&lt;T&gt; according
    /// to FieldType. Unlike the fixed fields, a zero or empty value is still written. A FieldType
    /// outside the five cases below writes nothing for that field.
    /// </summary>
    public IMarketingDocumentService SetUserFields(StringBuilder stringBuilder, List<IMarketingDocumentUserField> userFields)
    {
        foreach (var userField in userFields)
        {
            switch (userField.FieldType)
            {
                // DateTime values use yyyyMMdd like the header dates, but without the MinValue
                // check those apply.
                case System.Data.DbType.DateTime:
                    stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<DateTime>());
                    break;

                case System.Data.DbType.Decimal:
                    // Decimals are formatted with ConvertToDecimalXml, like the fixed fields.
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<decimal>().ConvertToDecimalXml());
                    break;

                case System.Data.DbType.Int32:
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<Int32>());
                    break;

                // Booleans are formatted by bool's own ToString, giving True or False.
                case System.Data.DbType.Boolean:
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<bool>());
                    break;

                // Only String values pass through EncodeXml; the other types are formatted
                // directly.
                case System.Data.DbType.String:
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<string>().EncodeXml());
                    break;
            }
        }
        return this;
    }

    /// <summary>
    /// Writes one row per down payment with DocEntry and AmountToDraw, both always present even
    /// when zero. An empty list skips the section, and a null list throws in the query below.
    /// </summary>
    public IMarketingDocumentService SetDownPaymentsToDraw(StringBuilder stringBuilder, List<IMarketingDocumentDownPayment> downPayments)
    {
        if (!(from c in downPayments select c).Any())
            return this;

        stringBuilder.Append("<DownPaymentsToDraw>");
        foreach (var downPayment in downPayments)
        {
            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "DocEntry", downPayment.DocEntry);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "AmountToDraw", downPayment.AmountToDraw.ConvertToDecimalXml());
            stringBuilder.Append("</row>");
        }
        stringBuilder.Append("</DownPaymentsToDraw>");

        return this;
    }

    /// <summary>
    /// A null extension writes nothing. Otherwise a single row with Incoterms is written, with no
    /// empty check on Incoterms itself.
    /// </summary>
    public IMarketingDocumentService SetTaxExtension(StringBuilder stringBuilder, IMarketingDocumentTaxExtension taxExtension)
    {
        if (taxExtension == default)
            return this;

        stringBuilder.Append("<TaxExtension>");
        stringBuilder.Append("<row>");

        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Incoterms", taxExtension.Incoterms.EncodeXml());

        stringBuilder.Append("</row>");
        stringBuilder.Append("</TaxExtension>");

        return this;
    }

    /// <summary>
    /// Each withholding line becomes a row carrying WTCode, TaxableAmount and WTAmount, all written
    /// unconditionally. The section is omitted for an empty list.
    /// </summary>
    public IMarketingDocumentService SetWithholdingTaxLines(StringBuilder stringBuilder,
                                                                   List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines)
    {
        if (!(from c in withholdingTaxLines select c).Any())
            return this;

        stringBuilder.Append("<WithholdingTaxLines>");

        foreach (var withholdingTaxLine in withholdingTaxLines)
        {
            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WTCode", withholdingTaxLine.WTCode.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "TaxableAmount", withholdingTaxLine.TaxableAmount.ConvertToDecimalXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WTAmount", withholdingTaxLine.WTAmount.ConvertToDecimalXml());
            stringBuilder.Append("</row>");
        }

        stringBuilder.Append("</WithholdingTaxLines>");

        return this;
    }

    /// <summary>
    /// Writes one row per entry with BaseLineNumber, SystemSerialNumber and the encoded
    /// InternalSerialNumber. The chain calls this after SetBatchNumbers, so serials follow batches
    /// in the output.
    /// </summary>
    public IMarketingDocumentService SetSerialNumbers(StringBuilder stringBuilder,
                                                             List<IMarketingDocumentSerialNumber> serialNumbers)
    {
        if (!(from c in serialNumbers select c).Any())
            return this;

        stringBuilder.Append("<SerialNumbers>");

        foreach (var serialNumber in serialNumbers)
        {
            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseLineNumber", serialNumber.BaseLineNumber);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "SystemSerialNumber", serialNumber.SystemSerialNumber);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "InternalSerialNumber", serialNumber.InternalSerialNumber.EncodeXml());
            stringBuilder.Append("</row>");
        }

        stringBuilder.Append("</SerialNumbers>");

        return this;
    }

    /// <summary>
    /// Each batch row carries BaseLineNumber, the encoded BatchNumber and its Quantity through
    /// ConvertToDecimalXml. An empty list leaves out the BatchNumbers element.
    /// </summary>
    public IMarketingDocumentService SetBatchNumbers(StringBuilder stringBuilder,
                                                            List<IMarketingDocumentBatchNumber> batchNumbers)
    {
        if (!(from c in batchNumbers select c).Any())
            return this;

        stringBuilder.Append("<BatchNumbers>");

        foreach (var batchNumber in batchNumbers)
        {
            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseLineNumber", batchNumber.BaseLineNumber);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BatchNumber", batchNumber.BatchNumber.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", batchNumber.Quantity.ConvertToDecimalXml());
            stringBuilder.Append("</row>");
        }

        stringBuilder.Append("</BatchNumbers>");

        return this;
    }
}
