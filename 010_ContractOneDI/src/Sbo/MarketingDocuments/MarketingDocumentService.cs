/*
 * Serializes one marketing document into an XML string with a BOM/BO root, an AdmInfo header and
 * one element group per document section. CreateDocumentXmlFile creates one StringBuilder and
 * passes it through a fixed chain of Set* methods. Each method appends its section and returns
 * this, so the chain's order is the element order in the output. Most values are written only when
 * they differ from their empty form (zero, null/empty string, DateTime.MinValue), so such values
 * mean "leave unset". The only shared state is the builder passed in, and the header must come
 * first and the footer last, or the root elements stay unclosed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ContractOne.DI.Contracts.SboApiXml;
using Obberel.Framework;

namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentService : IMarketingDocumentService
    {

        /// <summary>
        /// Sentinel for "not set": a numeric field equal to it is left out of the XML rather than
        /// written as 0.
        /// </summary>
        private const int ZERO = 0;
        /// <summary>
        /// Precision for UnitPrice and LineTotal before formatting, so 12.3456789 is written from
        /// 12.345679; Math.Round without a mode rounds midpoints to even.
        /// </summary>
        private const int SIX_DECIMAL_PLACES = 6;

        /// <summary>
        /// Document.Lines, DownPayments, WithholdingTaxLines, BatchNumbers and SerialNumbers must
        /// be non-null, because the section writers call Any() on them. TaxExtension may be null.
        /// </summary>
        public string CreateDocumentXmlFile(IMarketingDocument document)
        {
            var stringBuilder = new StringBuilder();

            // The chain writes BatchNumbers before SerialNumbers, which is not the order of their
            // methods below. Moving a call here moves that section in the output.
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
        /// Opens BOM and BO and writes the complete AdmInfo block. The Object value is
        /// document.BoObjectTypes in its default string form, and Version is the fixed literal 2.
        /// The two open elements are closed only by SetDocumentXmlFooter.
        /// </summary>
        public IMarketingDocumentService SetDocumentXmlHeader(StringBuilder stringBuilder, IMarketingDocument document)
        {
            // The encoding declaration is only text inside the returned string; nothing in this
            // class turns the string into bytes.
            stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
            stringBuilder.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>",
                document.BoObjectTypes);

            return this;
        }

        /// <summary>
        /// The literal has no braces, so AppendFormat writes it unchanged; it must be the final
        /// append to close what the header opened.
        /// </summary>
        public IMarketingDocumentService SetDocumentXmlFooter(StringBuilder stringBuilder)
        {
            stringBuilder.AppendFormat($@"</BO></BOM>");

            return this;
        }

        /// <summary>
        /// Writes exactly one row under Documents. Each tag name comes from nameof, so renaming a
        /// property changes the XML tag it produces. Most string values pass through EncodeXml, but
        /// Confirmed, Pick and ReserveInvoice are appended verbatim. Plain numeric values use
        /// AppendFormat's default formatting, while decimal-valued fields go through
        /// ConvertToDecimalXml. Fields are appended in the order written here, and user fields come
        /// after all fixed fields.
        /// </summary>
        public IMarketingDocumentService SetDocument(StringBuilder stringBuilder, IMarketingDocument document)
        {
            stringBuilder.Append("<Documents>");
            stringBuilder.Append("<row>");

            if (!string.IsNullOrEmpty(document.CardCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.CardCode), document.CardCode.EncodeXml());

            if (!string.IsNullOrEmpty(document.CardName))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.CardName), document.CardName.EncodeXml());

            // An unassigned DateTime equals MinValue, so it is skipped. Dates are written as
            // four-digit year, two-digit month and two-digit day with no separators.
            if (document.DocDueDate > DateTime.MinValue)
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", nameof(document.DocDueDate), document.DocDueDate);

            if (document.DocDate > DateTime.MinValue)
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", nameof(document.DocDate), document.DocDate);

            if (document.TaxDate > DateTime.MinValue)
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", nameof(document.TaxDate), document.TaxDate);

            // Here and for IV_Juros and IV_Multa, the value goes through ConvertToDecimalXml
            // rather than AppendFormat's default culture-based formatting.
            if (document.DiscountPercent != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.DiscountPercent), document.DiscountPercent.ConvertToDecimalXml());

            if (!string.IsNullOrEmpty(document.Comments))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Comments), document.Comments.EncodeXml());

            // These three values bypass EncodeXml, so any markup characters in them reach the XML
            // unescaped.
            if (!string.IsNullOrEmpty(document.Confirmed))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Confirmed), document.Confirmed);

            if (!string.IsNullOrEmpty(document.Pick))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Pick), document.Pick);

            if (!string.IsNullOrEmpty(document.ReserveInvoice))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.ReserveInvoice), document.ReserveInvoice);

            if (!string.IsNullOrEmpty(document.OpeningRemarks))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.OpeningRemarks), document.OpeningRemarks.EncodeXml());

            if (!string.IsNullOrEmpty(document.ClosingRemarks))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.ClosingRemarks), document.ClosingRemarks.EncodeXml());

            // Each integer code below, up to AttachmentEntry and the sequence fields, is omitted
            // when it is 0.
            if (document.SalesPersonCode != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SalesPersonCode), document.SalesPersonCode);

            if (document.ContactPersonCode != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.ContactPersonCode), document.ContactPersonCode);

            // A currency of "##" is treated like an empty one, and no DocCurrency element is
            // written.
            if (!string.IsNullOrEmpty(document.DocCurrency) && document.DocCurrency != "##")
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.DocCurrency), document.DocCurrency.EncodeXml());

            if (!string.IsNullOrEmpty(document.Project))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Project), document.Project.EncodeXml());

            if (!string.IsNullOrEmpty(document.PaymentMethod))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.PaymentMethod), document.PaymentMethod.EncodeXml());

            if (document.PaymentGroupCode != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.PaymentGroupCode), document.PaymentGroupCode);

            if (!string.IsNullOrEmpty(document.PayToCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.PayToCode), document.PayToCode.EncodeXml());

            if (!string.IsNullOrEmpty(document.ShipToCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.ShipToCode), document.ShipToCode.EncodeXml());

            if (document.BPL_IDAssignedToInvoice != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.BPL_IDAssignedToInvoice), document.BPL_IDAssignedToInvoice);

            if (document.AttachmentEntry != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.AttachmentEntry), document.AttachmentEntry);

            if (document.SequenceCode != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SequenceCode), document.SequenceCode);

            if (document.SequenceSerial != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SequenceSerial), document.SequenceSerial);

            if (!string.IsNullOrEmpty(document.SeriesString))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SeriesString), document.SeriesString.EncodeXml());

            // Calling ToString(CultureInfo.InvariantCulture) on a string returns the same string,
            // so only EncodeXml changes the value.
            if (!string.IsNullOrEmpty(document.SequenceModel))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SequenceModel), document.SequenceModel.ToString(CultureInfo.InvariantCulture).EncodeXml());

            if (document.U_ContractId != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_ContractId), document.U_ContractId);

            if (document.U_MeasureId != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_MeasureId), document.U_MeasureId);

            if (document.U_InstallmentId != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_InstallmentId), document.U_InstallmentId);

            if (document.U_InstallmentSeq != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_InstallmentSeq), document.U_InstallmentSeq);

            // The test reads U_DocumentSboTypeEnum, but the tag name and the written value come
            // from U_DocumentSboType, so the two properties must agree.
            if (document.U_DocumentSboTypeEnum != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_DocumentSboType), document.U_DocumentSboType);

            if (!string.IsNullOrEmpty(document.U_TX_CodCei))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_TX_CodCei), document.U_TX_CodCei.EncodeXml());

            if (document.IV_Juros != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.IV_Juros), document.IV_Juros.ConvertToDecimalXml());

            if (document.IV_Multa != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.IV_Multa), document.IV_Multa.ConvertToDecimalXml());

            if (document.U_Source_Id_NF != ZERO)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_Source_Id_NF), document.U_Source_Id_NF);

            if (!string.IsNullOrEmpty(document.U_IB_Banco))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IB_Banco), document.U_IB_Banco.EncodeXml());

            if (!string.IsNullOrEmpty(document.U_IB_Agencia))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IB_Agencia), document.U_IB_Agencia.EncodeXml());

            if (!string.IsNullOrEmpty(document.U_IB_Conta))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IB_Conta), document.U_IB_Conta.EncodeXml());

            // The document's user fields go inside the same row after the fixed fields; the list
            // must be non-null because SetUserFields enumerates it directly.
            SetUserFields(stringBuilder, document.UserFields);

            stringBuilder.Append("</row>");
            stringBuilder.Append("</Documents>");

            return this;
        }

        /// <summary>
        /// An empty list writes no Document_Lines element at all, and each line becomes one row in
        /// list order. A null list throws from Any().
        /// </summary>
        public IMarketingDocumentService SetDocumentLines(StringBuilder stringBuilder, List<IMarketingDocumentLine> docLines)
        {
            if (!docLines.Any()) return this;

            stringBuilder.Append("<Document_Lines>");

            foreach (var documentLine in docLines)
            {
                stringBuilder.AppendFormat($@"<row>");

                if (documentLine.BaseEntry != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.BaseEntry), documentLine.BaseEntry);

                // BaseLine has no zero check, unlike BaseEntry and BaseType, so every row carries
                // it, a value of 0 included.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.BaseLine), documentLine.BaseLine);

                if (documentLine.BaseType != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.BaseType), documentLine.BaseType);

                if (!string.IsNullOrEmpty(documentLine.ItemCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.ItemCode), documentLine.ItemCode.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.ItemDescription))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.ItemDescription), documentLine.ItemDescription.EncodeXml());

                if (documentLine.Quantity != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.Quantity), documentLine.Quantity.ConvertToDecimalXml());

                // Rounding happens before ConvertToDecimalXml. A price of 1.0000004 becomes 1.0
                // and is still written, because the zero check uses the unrounded value.
                if (documentLine.UnitPrice != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.UnitPrice), Math.Round(documentLine.UnitPrice, SIX_DECIMAL_PLACES).ConvertToDecimalXml());

                if (documentLine.LineTotal != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.LineTotal), Math.Round(documentLine.LineTotal, SIX_DECIMAL_PLACES).ConvertToDecimalXml());

                if (!string.IsNullOrEmpty(documentLine.ProjectCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.ProjectCode), documentLine.ProjectCode.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.WarehouseCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.WarehouseCode), documentLine.WarehouseCode.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.MeasureUnit))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.MeasureUnit), documentLine.MeasureUnit.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.WTLiable))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.WTLiable), documentLine.WTLiable.EncodeXml());

                // Usage is formatted with the invariant culture, so culture-specific separators do
                // not appear in the value.
                if (documentLine.Usage != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.Usage), documentLine.Usage.ToString(CultureInfo.InvariantCulture).EncodeXml());

                if (documentLine.SalesPersonCode != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.SalesPersonCode), documentLine.SalesPersonCode);

                if (!string.IsNullOrEmpty(documentLine.AccountCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.AccountCode), documentLine.AccountCode.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.TaxCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.TaxCode), documentLine.TaxCode.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.CFOPCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CFOPCode), documentLine.CFOPCode.EncodeXml());

                if (!string.IsNullOrEmpty(documentLine.CSTCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CSTCode), documentLine.CSTCode.EncodeXml());

                // The five costing codes use IsNullOrWhiteSpace, so whitespace-only codes are
                // skipped. The other string fields use IsNullOrEmpty, so a lone space would be
                // written.
                if (!string.IsNullOrWhiteSpace(documentLine.CostingCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CostingCode), documentLine.CostingCode.EncodeXml());

                if (!string.IsNullOrWhiteSpace(documentLine.CostingCode2))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CostingCode2), documentLine.CostingCode2.EncodeXml());

                if (!string.IsNullOrWhiteSpace(documentLine.CostingCode3))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CostingCode3), documentLine.CostingCode3.EncodeXml());

                if (!string.IsNullOrWhiteSpace(documentLine.CostingCode4))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CostingCode4), documentLine.CostingCode4.EncodeXml());

                if (!string.IsNullOrWhiteSpace(documentLine.CostingCode5))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.CostingCode5), documentLine.CostingCode5.EncodeXml());

                // Tag names for these three fields are built from "U_" plus a
                // QueryUserService.UserFieldsName constant, not from nameof. Renaming the property
                // therefore leaves the tag unchanged.
                if (documentLine.U_ContractLineId != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.ContractLineId, documentLine.U_ContractLineId);

                if (documentLine.U_MeasurementLineId != ZERO)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.MeasurementLineId, documentLine.U_MeasurementLineId);

                if (!string.IsNullOrEmpty(documentLine.U_LineItemDesc))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + QueryUserService.UserFieldsName.LineItemDesc, documentLine.U_LineItemDesc.EncodeXml());

                // U_SegRecDLO is appended without EncodeXml, like Confirmed and Pick on the
                // header.
                if (!string.IsNullOrEmpty(documentLine.U_SegRecDLO))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(documentLine.U_SegRecDLO), documentLine.U_SegRecDLO);

                // Per-line user fields close each row, after all fixed line fields.
                SetUserFields(stringBuilder, documentLine.UserFields);

                stringBuilder.AppendFormat($@"</row>");
            }

            stringBuilder.Append("</Document_Lines>");

            return this;
        }

        /// <summary>
        /// Each field becomes a tag named "U_" plus FieldName, with no escaping of the name.
        /// FieldValue is converted with To&lt;T&gt; for the T matching FieldType. A field whose
        /// FieldType is none of the five handled DbType values produces no element and no error. An
        /// empty list writes nothing.
        /// </summary>
        public IMarketingDocumentService SetUserFields(StringBuilder stringBuilder, List<IMarketingDocumentUserField> userFields)
        {
            foreach (var userField in userFields) 
            {
                switch (userField.FieldType) {
                    // Date user fields use the same separator-free year-month-day format as the
                    // header dates.
                    case System.Data.DbType.DateTime:
                   
                        stringBuilder.AppendFormat(
                            "<{0}>{1:yyyyMMdd}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<DateTime>());
  
                        break;
    
                    case System.Data.DbType.Decimal:
                   
                        // Decimal values pass through double before they are formatted.
                        stringBuilder.AppendFormat(
                            "<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<double>().ConvertToDecimalXml());
      
                        break;
    
                    case System.Data.DbType.Int32:
                   
                        stringBuilder.AppendFormat(
                            "<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<int>());
        
                        break;
    
                    // AppendFormat writes the bool through its ToString, giving "True" or "False"
                    // with a capital first letter.
                    case System.Data.DbType.Boolean:
                   
                        stringBuilder.AppendFormat(
                            "<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<bool>());
        
                        break;
    
                    // Only string user fields are escaped; the other four types are formatted
                    // values that hold no markup characters.
                    case System.Data.DbType.String:
                   
                        stringBuilder.AppendFormat(
                            "<{0}>{1}</{0}>", "U_" + userField.FieldName, userField.FieldValue.To<string>().EncodeXml());
       
                        break;
                }
            }
            
            return this;
        }

        /// <summary>
        /// Skipped entirely for an empty list; otherwise both DocEntry and AmountToDraw are written
        /// for every row, even when they are 0.
        /// </summary>
        public IMarketingDocumentService SetDownPaymentsToDraw(StringBuilder stringBuilder, List<IMarketingDocumentDownPayment> downPayments)
        {
            if (!downPayments.Any()) return this;

            stringBuilder.Append("<DownPaymentsToDraw>");

            foreach (var downPayment in downPayments)
            {
                stringBuilder.Append("<row>");

                stringBuilder.AppendFormat(
                     "<{0}>{1}</{0}>", nameof(downPayment.DocEntry), downPayment.DocEntry);

                stringBuilder.AppendFormat(
                    "<{0}>{1}</{0}>", nameof(downPayment.AmountToDraw), downPayment.AmountToDraw.ConvertToDecimalXml());

                stringBuilder.Append("</row>");
            }

            stringBuilder.Append("</DownPaymentsToDraw>");

            return this;
        }

        public IMarketingDocumentService SetTaxExtension(StringBuilder stringBuilder, IMarketingDocumentTaxExtension taxExtension)
        {
            // A null extension writes nothing; otherwise the section is one row holding only
            // Incoterms, which is written even when empty.
            if (taxExtension == null) return this;

            stringBuilder.Append("<TaxExtension>");

            stringBuilder.Append("<row>");
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(taxExtension.Incoterms), taxExtension.Incoterms.EncodeXml());
            stringBuilder.Append("</row>");

            stringBuilder.Append("</TaxExtension>");

            return this;
        }

        /// <summary>
        /// Empty lists write nothing. Each row always carries WTCode, TaxableAmount and WTAmount,
        /// so zero amounts still appear.
        /// </summary>
        public IMarketingDocumentService SetWithholdingTaxLines(StringBuilder stringBuilder, List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines)
        {
            if (!withholdingTaxLines.Any()) return this;

            stringBuilder.Append("<WithholdingTaxLines>");

            foreach (var withholdingTaxLine in withholdingTaxLines)
            {
                stringBuilder.Append("<row>");

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.WTCode), withholdingTaxLine.WTCode.EncodeXml());

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.TaxableAmount), withholdingTaxLine.TaxableAmount.ConvertToDecimalXml());

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.WTAmount), withholdingTaxLine.WTAmount.ConvertToDecimalXml());

                stringBuilder.Append("</row>");
            }
            stringBuilder.Append("</WithholdingTaxLines>");

            return this;
        }

        /// <summary>
        /// BaseLineNumber and SystemSerialNumber use default formatting, and only
        /// InternalSerialNumber is escaped. Every row carries all three elements.
        /// </summary>
        public IMarketingDocumentService SetSerialNumbers(StringBuilder stringBuilder, List<IMarketingDocumentSerialNumber> serialNumbers)
        {
            if (!serialNumbers.Any()) return this;

            stringBuilder.Append("<SerialNumbers>");

            foreach (var serialNumber in serialNumbers)
            {
                stringBuilder.Append("<row>");

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(serialNumber.BaseLineNumber), serialNumber.BaseLineNumber);

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(serialNumber.SystemSerialNumber), serialNumber.SystemSerialNumber);
                
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(serialNumber.InternalSerialNumber), serialNumber.InternalSerialNumber.EncodeXml());

                stringBuilder.Append("</row>");
            }
            stringBuilder.Append("</SerialNumbers>");
            return this;
        }

        /// <summary>
        /// Called before SetSerialNumbers in the chain, so BatchNumbers precedes SerialNumbers in
        /// the output. An empty list writes nothing.
        /// </summary>
        public IMarketingDocumentService SetBatchNumbers(StringBuilder stringBuilder, List<IMarketingDocumentBatchNumber> batchNumbers)
        {
            if (!batchNumbers.Any()) return this;

            stringBuilder.Append("<BatchNumbers>");

            foreach (var batchNumber in batchNumbers)
            {
                stringBuilder.Append("<row>");

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(batchNumber.BaseLineNumber), batchNumber.BaseLineNumber);

                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(batchNumber.BatchNumber), batchNumber.BatchNumber.EncodeXml());

                // The batch quantity goes through ConvertToDecimalXml with no rounding, unlike
                // line prices and totals.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(batchNumber.Quantity), batchNumber.Quantity.ConvertToDecimalXml());

                stringBuilder.Append("</row>");
            }
            stringBuilder.Append("</BatchNumbers>");
            return this;
        }
    }
}
