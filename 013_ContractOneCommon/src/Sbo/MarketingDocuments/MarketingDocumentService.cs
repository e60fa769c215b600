/*
 * Turns a marketing document and its child collections into one XML string, wrapped in BOM, BO and
 * AdmInfo elements, with the header carrying the document's object type. CreateDocumentXmlFile
 * drives the work: it creates a single StringBuilder and passes it through a fluent chain in which
 * each setter appends one section and returns the service, so the chain fixes the section order.
 * Most elements are written only when their value differs from the default (empty string, zero,
 * DateTime.MinValue). Element names come from nameof on the source property, so renaming a
 * property also renames its XML tag. User-defined fields are appended with a U_ prefix inside the
 * header row and inside each line row.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
    /// <summary>
    /// Holds no instance state beyond its constants; the only shared state is the StringBuilder
    /// each method receives. The public setters can therefore be called one by one to build a
    /// document, provided the header comes first and the footer last.
    /// </summary>
    public class MarketingDocumentService : IMarketingDocumentService
    {
        #region Constants
        /// <summary>
        /// Compared with int properties to decide whether to omit them; the literal 0 is used the
        /// same way in several checks below.
        /// </summary>
        private const int Zero = 0;

        /// <summary>
        /// Rounding precision applied only to line UnitPrice, DiscountPercent and LineTotal; header
        /// amounts and line Quantity are not rounded.
        /// </summary>
        private const int Six_Decimal_Places = 6;

        /// <summary>
        /// Limit passed to MaxLengthRight, used only for line ItemCode and FreeText; no other field
        /// is length-limited here.
        /// </summary>
        private const int MaxLenth = 100;
        #endregion

        /// <summary>
        /// Returns the finished XML as a string and writes nothing to disk. Every collection
        /// property on the document must be non-null, because the section setters call Any or
        /// foreach on it. An empty collection simply produces no section, and a null TaxExtension
        /// is allowed.
        /// </summary>
        public string CreateDocumentXmlFile(IMarketingDocument document)
        {
            var stringBuilder = new StringBuilder();
            // The chain order is the element order in the output. The header opens BOM and BO,
            // which only the footer closes, so every section must sit between them. Batch numbers
            // are appended before serial numbers, although the methods are declared the other way
            // round.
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

        public IMarketingDocumentService SetDocumentXmlHeader(StringBuilder stringBuilder, IMarketingDocument document)
        {
            // The declaration names UTF-16, which matches how .NET strings are held in memory.
            stringBuilder.Append("<?xml version='1.0' encoding='UTF-16'?>");
            // Object takes whatever text BoObjectTypes formats to, and Version is fixed at 2.
            stringBuilder.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>", document.BoObjectTypes);
            return this;
        }

        /// <summary>
        /// Closes the BO and BOM elements opened by SetDocumentXmlHeader, so it must be the last
        /// append or the XML is not well-formed.
        /// </summary>
        public IMarketingDocumentService SetDocumentXmlFooter(StringBuilder stringBuilder)
        {
            stringBuilder.AppendFormat("</BO></BOM>");
            return this;
        }

        /// <summary>
        /// Writes the single header row of the Documents section. An optional field holding its
        /// default is skipped, so a caller cannot send an explicit zero or empty value for it. For
        /// example, a DiscountPercent of 0 produces no element at all.
        /// </summary>
        public IMarketingDocumentService SetDocument(StringBuilder stringBuilder, IMarketingDocument document)
        {
            stringBuilder.Append("<Documents>");
            stringBuilder.Append("<row>");

            if (document.BoDocumentTypesEnum != eDocType.eItem)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.DocType), DocType.ToDocTypeString(document.BoDocumentTypesEnum));

            // Most string values are routed through EncodeXml before going between the tags;
            // Confirmed, Pick, ReserveInvoice and the line field U_SegRecDLO are written without
            // it.
            if (!string.IsNullOrEmpty(document.CardCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.CardCode), document.CardCode.EncodeXml());

            if (!string.IsNullOrEmpty(document.CardName))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.CardName), document.CardName.EncodeXml());

            // Dates are written as eight digits, year then month then day, with no separators.
            // DateTime.MinValue counts as unset and is skipped, so a default DateTime never
            // reaches the XML.
            if (document.DocDueDate > DateTime.MinValue)
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", nameof(document.DocDueDate), document.DocDueDate);

            if (document.DocDate > DateTime.MinValue)
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", nameof(document.DocDate), document.DocDate);

            if (document.TaxDate > DateTime.MinValue)
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", nameof(document.TaxDate), document.TaxDate);

            // Decimals go through ConvertToDecimalXml instead of AppendFormat's default
            // formatting, which would follow the current culture's decimal separator.
            if (document.DiscountPercent != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.DiscountPercent), document.DiscountPercent.ConvertToDecimalXml());

            if (!string.IsNullOrEmpty(document.Comments))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Comments), document.Comments.EncodeXml());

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

            // Zero counts as unset for these numeric codes, so a code whose real value is 0 cannot
            // be written.
            if (document.SalesPersonCode != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SalesPersonCode), document.SalesPersonCode);

            if (document.ContactPersonCode != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.ContactPersonCode), document.ContactPersonCode);

            // A currency of "##" is skipped in the same way as an empty one.
            if (!string.IsNullOrEmpty(document.DocCurrency) && document.DocCurrency != "##")
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.DocCurrency), document.DocCurrency.EncodeXml());
                        
            if (!string.IsNullOrEmpty(document.Project))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Project), document.Project.EncodeXml());
                        
            if (!string.IsNullOrEmpty(document.PaymentMethod))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.PaymentMethod), document.PaymentMethod.EncodeXml());

            if (document.PaymentGroupCode != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.PaymentGroupCode), document.PaymentGroupCode);

            if(document.GroupNumber != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.GroupNumber), document.GroupNumber);

            if (!string.IsNullOrEmpty(document.PayToCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.PayToCode), document.PayToCode.EncodeXml());

            if (!string.IsNullOrEmpty(document.ShipToCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.ShipToCode), document.ShipToCode.EncodeXml());

            if (document.BPL_IDAssignedToInvoice != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.BPL_IDAssignedToInvoice), document.BPL_IDAssignedToInvoice);

            if (document.AttachmentEntry != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.AttachmentEntry), document.AttachmentEntry);

            if (document.SequenceCode != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SequenceCode), document.SequenceCode);

            if (document.SequenceSerial != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SequenceSerial), document.SequenceSerial);

            if (!string.IsNullOrEmpty(document.SeriesString))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SeriesString), document.SeriesString.EncodeXml());

            // SequenceModel is a string here, so ToString with the invariant culture returns it
            // unchanged; only EncodeXml affects what is written.
            if (!string.IsNullOrEmpty(document.SequenceModel))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.SequenceModel), document.SequenceModel.ToString(CultureInfo.InvariantCulture).EncodeXml());

            if (document.Series != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.Series), document.Series);

            if (document.U_ContractId != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_ContractId), document.U_ContractId);

            if (document.U_MeasureId != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_MeasureId), document.U_MeasureId);

            if (document.U_InstallmentId != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_InstallmentId), document.U_InstallmentId);

            if (document.U_InstallmentSeq != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_InstallmentSeq), document.U_InstallmentSeq);

            if (document.U_DocumentSboType != Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_DocumentSboType), document.U_DocumentSboType);

            if (document.U_C1_IntegrationKey != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_C1_IntegrationKey), document.U_C1_IntegrationKey);

            if (document.U_C1_IntegrationType != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_C1_IntegrationType), document.U_C1_IntegrationType);

            if (!string.IsNullOrEmpty(document.U_TX_CodCei))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_TX_CodCei), document.U_TX_CodCei.EncodeXml());

            if (document.U_IV_Juros != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IV_Juros), document.U_IV_Juros.ConvertToDecimalXml());

            if (document.U_IV_Multa != decimal.Zero)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IV_Multa), document.U_IV_Multa.ConvertToDecimalXml());

            if (document.U_Source_Id_NF != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_Source_Id_NF), document.U_Source_Id_NF);

            if (!string.IsNullOrEmpty(document.U_IB_Banco))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IB_Banco), document.U_IB_Banco.EncodeXml());

            if (!string.IsNullOrEmpty(document.U_IB_Agencia))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IB_Agencia), document.U_IB_Agencia.EncodeXml());

            if (!string.IsNullOrEmpty(document.U_IB_Conta))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_IB_Conta), document.U_IB_Conta.EncodeXml());
            
            // U_CreatedBy is always written with the constant 1. nameof only supplies the tag
            // name, so the document's own U_CreatedBy value is never read.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(document.U_CreatedBy), 1);

            // User fields land inside the header row, after every standard field and before the
            // row closes. UserFields must be non-null, because SetUserFields iterates it directly.
            SetUserFields(stringBuilder, document.UserFields);

            stringBuilder.Append("</row>");
            stringBuilder.Append("</Documents>");

            return this;
        }

        /// <summary>
        /// Writes one row per entry, in list order. The list must be non-null because Any is called
        /// on it, and an empty list writes no Document_Lines element at all.
        /// </summary>
        public IMarketingDocumentService SetDocumentLines(StringBuilder stringBuilder, List<IMarketingDocumentLine> docLines)
        {
            if (!docLines.Any()) return this;

            stringBuilder.Append("<Document_Lines>");

            foreach (var docLine in docLines)
            {
                stringBuilder.AppendFormat($"<row>");

                // BaseEntry and BaseType each follow the omit-at-zero rule on their own, so a row
                // can carry BaseLine without either of them.
                if (docLine.BaseEntry != 0)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.BaseEntry), docLine.BaseEntry);

                // sempre colocar essa linha mesmo que igual a zero, pois se nulo é considerado como -1 assim quebrando o vinculo
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.BaseLine), docLine.BaseLine);
                
                if (docLine.BaseType != 0)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.BaseType), docLine.BaseType);

                // The 100 limit is applied before EncodeXml, so it counts raw characters, not the
                // encoded output.
                if (!string.IsNullOrEmpty(docLine.ItemCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.ItemCode), docLine.ItemCode.MaxLengthRight(MaxLenth).EncodeXml());

                if (!string.IsNullOrEmpty(docLine.ItemDescription))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.ItemDescription), docLine.ItemDescription.EncodeXml());

                // Quantity is sent at full precision; only the three amount fields below are
                // rounded.
                if (docLine.Quantity != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.Quantity), docLine.Quantity.ConvertToDecimalXml());

                // Math.Round on a decimal rounds half to even: at six places, 1.2345675 becomes
                // 1.234568 and 1.2345665 becomes 1.234566. The zero check runs on the unrounded
                // value, so 0.0000004 still writes an element whose value rounds to zero.
                if (docLine.UnitPrice != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.UnitPrice), Math.Round(docLine.UnitPrice, Six_Decimal_Places).ConvertToDecimalXml());

                if (docLine.DiscountPercent != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.DiscountPercent), Math.Round(docLine.DiscountPercent, Six_Decimal_Places).ConvertToDecimalXml());

                if (docLine.LineTotal != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.LineTotal), Math.Round(docLine.LineTotal, Six_Decimal_Places).ConvertToDecimalXml());

                if (!string.IsNullOrEmpty(docLine.ProjectCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.ProjectCode), docLine.ProjectCode.EncodeXml());

                if (!string.IsNullOrEmpty(docLine.WarehouseCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.WarehouseCode), docLine.WarehouseCode.EncodeXml());

                if (!string.IsNullOrEmpty(docLine.MeasureUnit))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.MeasureUnit), docLine.MeasureUnit.EncodeXml());

                if (!string.IsNullOrEmpty(docLine.WTLiable))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.WTLiable), docLine.WTLiable.EncodeXml());

                // FreeText gets the same 100 limit as ItemCode, while ItemDescription above has
                // none.
                if (!string.IsNullOrEmpty(docLine.FreeText))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.FreeText), docLine.FreeText.MaxLengthRight(MaxLenth).EncodeXml());

                // Usage is numeric and is turned into text with the invariant culture before
                // encoding, unlike the other numeric fields, which rely on AppendFormat.
                if (docLine.Usage != Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.Usage), docLine.Usage.ToString(CultureInfo.InvariantCulture).EncodeXml());

                if (docLine.SalesPersonCode != Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.SalesPersonCode), docLine.SalesPersonCode);

                if (!string.IsNullOrEmpty(docLine.AccountCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.AccountCode), docLine.AccountCode.EncodeXml());

                if (!string.IsNullOrEmpty(docLine.TaxCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.TaxCode), docLine.TaxCode.EncodeXml());

                if (!string.IsNullOrEmpty(docLine.CFOPCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CFOPCode), docLine.CFOPCode.EncodeXml());

                if (!string.IsNullOrEmpty(docLine.CSTCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CSTCode), docLine.CSTCode.EncodeXml());

                // Costing codes use IsNullOrWhiteSpace, so a code made only of spaces is skipped
                // here, whereas the other string fields are written even when they hold only
                // spaces.
                if (!string.IsNullOrWhiteSpace(docLine.CostingCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CostingCode), docLine.CostingCode.EncodeXml());

                if (!string.IsNullOrWhiteSpace(docLine.CostingCode2))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CostingCode2), docLine.CostingCode2.EncodeXml());

                if (!string.IsNullOrWhiteSpace(docLine.CostingCode3))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CostingCode3), docLine.CostingCode3.EncodeXml());

                if (!string.IsNullOrWhiteSpace(docLine.CostingCode4))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CostingCode4), docLine.CostingCode4.EncodeXml());

                if (!string.IsNullOrWhiteSpace(docLine.CostingCode5))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.CostingCode5), docLine.CostingCode5.EncodeXml());

                if (docLine.U_ContractLineId != Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.U_ContractLineId), docLine.U_ContractLineId);

                if (docLine.U_MeasurementLineId != Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.U_MeasurementLineId), docLine.U_MeasurementLineId);


                if (docLine.U_MsrApportmntId != Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.U_MsrApportmntId), docLine.U_MsrApportmntId);

                if(!string.IsNullOrEmpty(docLine.U_LineItemDesc))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.U_LineItemDesc), docLine.U_LineItemDesc.EncodeXml());

                if(!string.IsNullOrEmpty(docLine.U_SegRecDLO))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(docLine.U_SegRecDLO), docLine.U_SegRecDLO);

                // Line user fields go inside each row, after the standard line fields; each line's
                // UserFields list must be non-null.
                SetUserFields(stringBuilder, docLine.UserFields);

                stringBuilder.AppendFormat($"</row>");
            }

            stringBuilder.Append("</Document_Lines>");
            return this;
        }

        /// <summary>
        /// Appends one element per field, named U_ plus FieldName, with the value converted through
        /// To&lt;T&gt; according to FieldType. A field whose FieldType is not DateTime, Decimal,
        /// Int32, Boolean or String is skipped without error. FieldName becomes the tag name as
        /// given, unencoded, and no wrapper element is written, so the caller decides where the
        /// fields go.
        /// </summary>
        public IMarketingDocumentService SetUserFields(StringBuilder stringBuilder, List<IMarketingDocumentUserField> userFields)
        {
            foreach (var field in userFields)
            {
                switch (field.FieldType)
                {
                    // Only dates are skipped when their value is null or has empty text; the other
                    // four types are written for every field, with no null check.
                    case DbType.DateTime:
                        if(!string.IsNullOrEmpty(field.FieldValue?.ToString()))
                            stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "U_" + field.FieldName, field.FieldValue.To<DateTime>());
                        break;
                    case DbType.Decimal:
                        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.FieldValue.To<decimal>().ConvertToDecimalXml());
                        break;
                    case DbType.Int32:
                        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.FieldValue.To<int>());
                        break;
                    // A bool formats as True or False, capitalized, through AppendFormat.
                    case DbType.Boolean:
                        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.FieldValue.To<bool>());
                        break;
                    // Only string values are passed through EncodeXml; the numeric and bool
                    // branches write the converted value directly.
                    case DbType.String:
                        stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + field.FieldName, field.FieldValue.To<string>().EncodeXml());
                        break;
                }
            }
            return this;
        }

        /// <summary>
        /// Writes one row per down payment. The list must be non-null, and an empty list writes no
        /// section. A row whose DocEntry and both amounts are zero is still emitted, as an empty
        /// row.
        /// </summary>
        public IMarketingDocumentService SetDownPaymentsToDraw(StringBuilder stringBuilder, List<IMarketingDocumentDownPayment> downPayments)
        {
            if (!downPayments.Any())
                return this;

            stringBuilder.Append("<DownPaymentsToDraw>");

            foreach (var downPayment in downPayments)
            {
                stringBuilder.Append("<row>");

                if (downPayment.DocEntry != Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(downPayment.DocEntry), downPayment.DocEntry);

                // The two amounts are checked separately, so either one can be sent without the
                // other.
                if (downPayment.AmountToDraw != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(downPayment.AmountToDraw), downPayment.AmountToDraw.ConvertToDecimalXml());

                if (downPayment.AmountToDrawFC != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(downPayment.AmountToDrawFC), downPayment.AmountToDrawFC.ConvertToDecimalXml());

                stringBuilder.Append("</row>");
            }

            stringBuilder.Append("</DownPaymentsToDraw>");
            return this;
        }

        /// <summary>
        /// Unlike the list setters, this accepts null and writes nothing for it. A non-null
        /// extension always yields a TaxExtension row, even an empty one when MainUsage is 0 and
        /// Incoterms is empty.
        /// </summary>
        public IMarketingDocumentService SetTaxExtension(StringBuilder stringBuilder, IMarketingDocumentTaxExtension taxExtension)
        {
            if (taxExtension == null)
                return this;

            {
                stringBuilder.Append("<TaxExtension>");

                stringBuilder.Append("<row>");
                 
                if (taxExtension.MainUsage != 0)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(taxExtension.MainUsage), taxExtension.MainUsage);

                if (!string.IsNullOrEmpty(taxExtension.Incoterms))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(taxExtension.Incoterms), taxExtension.Incoterms.EncodeXml());

                stringBuilder.Append("</row>");
                stringBuilder.Append("</TaxExtension>");

                return this;
            }
        }

        /// <summary>
        /// Writes one row per withholding tax line; the list must be non-null, and an empty list
        /// writes no section.
        /// </summary>
        public IMarketingDocumentService SetWithholdingTaxLines(StringBuilder stringBuilder, List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines)
        {
            if (!withholdingTaxLines.Any())
                return this;

            stringBuilder.Append("<WithholdingTaxLines>");

            foreach (var withholdingTaxLine in withholdingTaxLines)
            {
                stringBuilder.Append("<row>");

                // Doc1LineNum is always written, so a value of 0 still appears as an element.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.Doc1LineNum), withholdingTaxLine.Doc1LineNum);

                if (!string.IsNullOrEmpty(withholdingTaxLine.WTCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.WTCode), withholdingTaxLine.WTCode.EncodeXml());

                if (withholdingTaxLine.TaxableAmount != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.TaxableAmount), withholdingTaxLine.TaxableAmount.ConvertToDecimalXml());

                if (withholdingTaxLine.WTAmount != decimal.Zero)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(withholdingTaxLine.WTAmount), withholdingTaxLine.WTAmount.ConvertToDecimalXml());

                stringBuilder.Append("</row>");
            }

            stringBuilder.Append("</WithholdingTaxLines>");
            return this;
        }

        /// <summary>
        /// Writes one row per serial number; the list must be non-null, and an empty list writes no
        /// section.
        /// </summary>
        public IMarketingDocumentService SetSerialNumbers(StringBuilder stringBuilder, List<IMarketingDocumentSerialNumber> serialNumbers)
        {
            if (!serialNumbers.Any())
                return this;

            stringBuilder.Append("<SerialNumbers>");

            foreach (var serialNumber in serialNumbers)
            {
                stringBuilder.Append("<row>");

                // BaseLineNumber is always written, even at 0, while SystemSerialNumber and
                // InternalSerialNumber are each omitted independently when they hold their
                // default.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(serialNumber.BaseLineNumber), serialNumber.BaseLineNumber);

                if (serialNumber.SystemSerialNumber != 0)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(serialNumber.SystemSerialNumber), serialNumber.SystemSerialNumber);

                if (!string.IsNullOrEmpty(serialNumber.InternalSerialNumber))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(serialNumber.InternalSerialNumber), serialNumber.InternalSerialNumber.EncodeXml());

                stringBuilder.Append("</row>");
            }

            stringBuilder.Append("</SerialNumbers>");
            return this;
        }

        /// <summary>
        /// Writes one row per batch; the list must be non-null, and an empty list writes no
        /// section.
        /// </summary>
        public IMarketingDocumentService SetBatchNumbers(StringBuilder stringBuilder, List<IMarketingDocumentBatchNumber> batchNumbers)
        {
            if (!batchNumbers.Any())
                return this;

            stringBuilder.Append("<BatchNumbers>");

            foreach (var batchNumber in batchNumbers)
            {
                stringBuilder.Append("<row>");

                // BaseLineNumber is always present, while BatchNumber and Quantity follow the
                // omit-when-default rule.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(batchNumber.BaseLineNumber), batchNumber.BaseLineNumber);

                if (!string.IsNullOrEmpty(batchNumber.BatchNumber))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(batchNumber.BatchNumber), batchNumber.BatchNumber.EncodeXml());

                // Quantity is compared with the int literal 0 and formatted through
                // ConvertToDecimalXml without rounding.
                if (batchNumber.Quantity  != 0)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", nameof(batchNumber.Quantity), batchNumber.Quantity.ConvertToDecimalXml());

                stringBuilder.Append("</row>");
            }

            stringBuilder.Append("</BatchNumbers>");
            return this;
        }
    }
}
