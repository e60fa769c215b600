/*
 * Turns an IMarketingDocument and a target path into a Document request object for the service
 * layer. CreateDocument creates the Document and copies the header fields. It then builds
 * DocumentLines and adds down payments and the tax extension. Last, it attaches withholding tax,
 * batch and serial entries to lines picked by position. Those lookups read document.DocumentLines
 * by index, so the lines must exist first; each input line adds exactly one DocumentLine, so
 * positions match the order of marketingDocument.Lines. Throughout, a source value is copied only
 * when it differs from its default (empty string, zero or DateTime.MinValue), so an unset input
 * leaves the target property untouched.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Paths.Enums;

namespace ContractOne.Domain.ServiceLayer.Documents.Services
{
    /// <summary>
    /// The only state is two constants, so one instance can build any number of documents; each
    /// call works only on the Document it creates.
    /// </summary>
    public class ServiceLayerDocumentBuilder : IServiceLayerDocumentBuilder
    {
        /// <summary>
        /// Marks "not supplied" for integer fields: a source value equal to it is not copied.
        /// </summary>
        private const int Zero = 0;
        /// <summary>
        /// Number of decimal places kept when unit price, discount percent and line total are
        /// rounded before they are turned into double.
        /// </summary>
        private const int Six_Decimal_Places = 6;

        /// <summary>
        /// Returns a new Document on each call, with Path set from the argument. The batch, serial
        /// and withholding steps come after SetDocumentLines because they look up lines by index.
        /// If they ran before it, every entry would fall outside the still-empty line list and be
        /// skipped.
        /// </summary>
        public Document CreateDocument(IMarketingDocument marketingDocument, ServiceLayerPathEntities serviceLayerPathEntity)
        {
            var document = new Document
            {
                Path = serviceLayerPathEntity
            };

            SetDocument(document, marketingDocument);

            SetDocumentLines(document, marketingDocument.Lines);

            SetDownPaymentsToDraw(document, marketingDocument.DownPayments);

            SetTaxExtension(document, marketingDocument.TaxExtension);

            SetWithholdingTaxLines(document, marketingDocument.WithholdingTaxLines);

            SetBatchNumbers(document, marketingDocument.BatchNumbers);

            SetSerialNumbers(document, marketingDocument.SerialNumbers);

            return document;
        }

        private void SetDocument(Document document, IMarketingDocument marketingDocument)
        {
            if (marketingDocument.BoDocumentTypesEnum != eDocType.eNone)
                document.DocType = DocType.ToDocTypeString(marketingDocument.BoDocumentTypesEnum);

            if (!string.IsNullOrEmpty(marketingDocument.CardCode))
                document.CardCode = marketingDocument.CardCode;

            if (!string.IsNullOrEmpty(marketingDocument.CardName))
                document.CardName = marketingDocument.CardName;

            // A date counts as set only when it is later than DateTime.MinValue, so
            // default(DateTime) is skipped.
            if (marketingDocument.DocDueDate > DateTime.MinValue)
                document.DocDueDate = marketingDocument.DocDueDate;

            if (marketingDocument.DocDate > DateTime.MinValue)
                document.DocDate = marketingDocument.DocDate;

            if (marketingDocument.TaxDate > DateTime.MinValue)
                document.TaxDate = marketingDocument.TaxDate;

            // Cast to a nullable double for the target. A zero discount is treated as absent, so
            // an explicit 0 % is not written.
            if (marketingDocument.DiscountPercent != decimal.Zero)
                document.DiscountPercent = (double?)marketingDocument.DiscountPercent;

            if (!string.IsNullOrEmpty(marketingDocument.Comments))
                document.Comments = marketingDocument.Comments;

            if (!string.IsNullOrEmpty(marketingDocument.Confirmed))
                document.Confirmed = marketingDocument.Confirmed;

            if (!string.IsNullOrEmpty(marketingDocument.Pick))
                document.Pick = marketingDocument.Pick;

            // The source's ReserveInvoice is written to the target's Reserve.
            if (!string.IsNullOrEmpty(marketingDocument.ReserveInvoice))
                document.Reserve = marketingDocument.ReserveInvoice;

            if (!string.IsNullOrEmpty(marketingDocument.OpeningRemarks))
                document.OpeningRemarks = marketingDocument.OpeningRemarks;

            if (!string.IsNullOrEmpty(marketingDocument.ClosingRemarks))
                document.ClosingRemarks = marketingDocument.ClosingRemarks;

            if (marketingDocument.SalesPersonCode != Zero)
                document.SalesPersonCode = marketingDocument.SalesPersonCode;

            if (marketingDocument.ContactPersonCode != Zero)
                document.ContactPersonCode = marketingDocument.ContactPersonCode;

            // A currency of "##" is skipped in the same way as an empty one.
            if (marketingDocument.DocCurrency != "##" && !(string.IsNullOrEmpty(marketingDocument.DocCurrency)))
                document.DocCurrency = marketingDocument.DocCurrency;

            if (!string.IsNullOrEmpty(marketingDocument.Project))
                document.Project = marketingDocument.Project;

            if (!string.IsNullOrEmpty(marketingDocument.PaymentMethod))
                document.PaymentMethod = marketingDocument.PaymentMethod;

            if (marketingDocument.PaymentGroupCode != Zero)
                document.PaymentGroupCode = marketingDocument.PaymentGroupCode;

            if (marketingDocument.GroupNumber != Zero)
                document.GroupNumber = marketingDocument.GroupNumber;

            if (!string.IsNullOrEmpty(marketingDocument.PayToCode))
                document.PayToCode = marketingDocument.PayToCode;

            if (!string.IsNullOrEmpty(marketingDocument.ShipToCode))
                document.ShipToCode = marketingDocument.ShipToCode;

            if (marketingDocument.BPL_IDAssignedToInvoice != Zero)
                document.BPL_IDAssignedToInvoice = marketingDocument.BPL_IDAssignedToInvoice;

            if (marketingDocument.AttachmentEntry != Zero)
                document.AttachmentEntry = marketingDocument.AttachmentEntry;

            if (marketingDocument.SequenceCode != Zero)
                document.SequenceCode = marketingDocument.SequenceCode;

            if (marketingDocument.SequenceSerial != Zero)
                document.SequenceSerial = marketingDocument.SequenceSerial;

            if (!string.IsNullOrEmpty(marketingDocument.SeriesString))
                document.SeriesString = marketingDocument.SeriesString;

            if (!string.IsNullOrEmpty(marketingDocument.SequenceModel))
                document.SequenceModel = marketingDocument.SequenceModel;

            if (marketingDocument.Series != Zero)
                document.Series = marketingDocument.Series;

            if (marketingDocument.U_ContractId != Zero)
                document.U_ContractId = marketingDocument.U_ContractId;

            if (marketingDocument.U_MeasureId != Zero)
                document.U_MeasureId = marketingDocument.U_MeasureId;

            if (marketingDocument.U_InstallmentId != Zero)
                document.U_InstallmentId = marketingDocument.U_InstallmentId;

            if (marketingDocument.U_InstallmentSeq != Zero)
                document.U_InstallmentSeq = marketingDocument.U_InstallmentSeq;

            if (marketingDocument.U_DocumentSboType != Zero)
                document.U_DocumentSboType = marketingDocument.U_DocumentSboType;

            if (marketingDocument.U_C1_IntegrationKey != Zero)
                document.U_C1_IntegrationKey = marketingDocument.U_C1_IntegrationKey;

            if (marketingDocument.U_C1_IntegrationType != Zero)
                document.U_C1_IntegrationType = marketingDocument.U_C1_IntegrationType;

            if (!string.IsNullOrEmpty(marketingDocument.U_TX_CodCei))
                document.U_TX_CodCei = marketingDocument.U_TX_CodCei;

            if (marketingDocument.U_IV_Juros != decimal.Zero)
                document.U_IV_Juros = marketingDocument.U_IV_Juros;

            if (marketingDocument.U_IV_Multa != decimal.Zero)
                document.U_IV_Multa = marketingDocument.U_IV_Multa;

            if (marketingDocument.U_Source_Id_NF != Zero)
                document.U_Source_Id_NF = marketingDocument.U_Source_Id_NF;

            if (!string.IsNullOrEmpty(marketingDocument.U_IB_Banco))
                document.U_IB_Banco = marketingDocument.U_IB_Banco;

            if (!string.IsNullOrEmpty(marketingDocument.U_IB_Agencia))
                document.U_IB_Agencia = marketingDocument.U_IB_Agencia;

            if (!string.IsNullOrEmpty(marketingDocument.U_IB_Conta))
                document.U_IB_Conta = marketingDocument.U_IB_Conta;

            // Assigned on every call, whatever the input holds.
            document.U_CreatedBy = 1;

            // Header user fields are merged into UserDefinedFields after the fixed fields have
            // been set.
            SetUserFields(document.UserDefinedFields, marketingDocument.UserFields);
        }

        /// <summary>
        /// Appends one DocumentLine per input line, in input order. It uses the same copy-if-set
        /// rule and also copies each line's user fields.
        /// </summary>
        private void SetDocumentLines(Document document, List<IMarketingDocumentLine> docLines)
        {
            if (!docLines.Any()) return;

            foreach ( var line in docLines)
            {
                var docLine = new DocumentLine();

                if (line.BaseEntry != Zero)
                    docLine.BaseEntry = line.BaseEntry;

                // Copied without a check, unlike BaseEntry and BaseType, so a base line of 0 is
                // kept.
                docLine.BaseLine = line.BaseLine;

                if (line.BaseType != Zero)
                    docLine.BaseType = line.BaseType;

                if (!string.IsNullOrEmpty(line.ItemCode))
                    docLine.ItemCode = line.ItemCode;

                if (!string.IsNullOrEmpty(line.ItemDescription))
                    docLine.ItemDescription = line.ItemDescription;

                // Quantity is converted to double without rounding.
                if (line.Quantity != decimal.Zero)
                    docLine.Quantity = (double)line.Quantity;

                // Math.Round on a decimal rounds half to even by default. So 10.1234565 becomes
                // 10.123456, while 10.1234575 becomes 10.123458.
                if (line.UnitPrice != decimal.Zero)
                    docLine.UnitPrice = (double)Math.Round(line.UnitPrice, Six_Decimal_Places);

                if (line.DiscountPercent != decimal.Zero)
                    docLine.DiscountPercent = (double)Math.Round(line.DiscountPercent, Six_Decimal_Places);

                if (line.LineTotal != decimal.Zero)
                    docLine.LineTotal = (double)Math.Round(line.LineTotal, Six_Decimal_Places);

                if (!string.IsNullOrEmpty(line.ProjectCode))
                    docLine.ProjectCode = line.ProjectCode;

                if (!string.IsNullOrEmpty(line.WarehouseCode))
                    docLine.WarehouseCode = line.WarehouseCode;

                if (!string.IsNullOrEmpty(line.MeasureUnit))
                    docLine.MeasureUnit = line.MeasureUnit;

                if (!string.IsNullOrEmpty(line.WTLiable))
                    docLine.WtLiable = line.WTLiable;

                if (!string.IsNullOrEmpty(line.FreeText))
                    docLine.FreeText = line.FreeText;

                if (line.Usage != Zero)
                    docLine.Usage = line.Usage;

                if (line.SalesPersonCode != Zero)
                    docLine.SalesPersonCode = line.SalesPersonCode;

                if (!string.IsNullOrEmpty(line.AccountCode))
                    docLine.AccountCode = line.AccountCode;

                if (!string.IsNullOrEmpty(line.TaxCode))
                    docLine.TaxCode = line.TaxCode;

                if (!string.IsNullOrEmpty(line.CFOPCode))
                    docLine.CFOPCode = line.CFOPCode;

                if (!string.IsNullOrEmpty(line.CSTCode))
                    docLine.CSTCode = line.CSTCode;

                // Costing codes are tested with IsNullOrWhiteSpace, so a code made only of spaces
                // is skipped. The other string fields skip only null or empty values.
                if (!string.IsNullOrWhiteSpace(line.CostingCode))
                    docLine.CostingCode = line.CostingCode;

                if (!string.IsNullOrWhiteSpace(line.CostingCode2))
                    docLine.CostingCode2 = line.CostingCode2;

                if (!string.IsNullOrWhiteSpace(line.CostingCode3))
                    docLine.CostingCode3 = line.CostingCode3;

                if (!string.IsNullOrWhiteSpace(line.CostingCode4))
                    docLine.CostingCode4 = line.CostingCode4;

                if (!string.IsNullOrWhiteSpace(line.CostingCode5))
                    docLine.CostingCode5 = line.CostingCode5;

                if (line.U_ContractLineId != Zero)
                    docLine.U_ContractLineId = line.U_ContractLineId;

                if (line.U_MeasurementLineId != Zero)
                    docLine.U_MeasurementLineId = line.U_MeasurementLineId;

                if (line.U_MsrApportmntId != Zero)
                    docLine.U_MsrApportmntId = line.U_MsrApportmntId;

                if (!string.IsNullOrEmpty(line.U_LineItemDesc))
                    docLine.U_LineItemDesc = line.U_LineItemDesc;

                if (!string.IsNullOrEmpty(line.U_SegRecDLO))
                    docLine.U_SegRecDLO = line.U_SegRecDLO;

                SetUserFields(docLine.UserDefinedFields, line.UserFields);

                document.DocumentLines.Add(docLine);
            }
        }

        /// <summary>
        /// Adds one DownPaymentToDraw per entry, in input order. AmountToDraw and AmountToDrawFC
        /// are converted to double without rounding.
        /// </summary>
        private void SetDownPaymentsToDraw(Document document, List<IMarketingDocumentDownPayment> downPayments)
        {
            if (!downPayments.Any()) return;

            foreach (var downPayment in downPayments)
            {
                var downPaymentToDraw = new DownPaymentToDraw();

                if (downPayment.DocEntry != Zero)
                    downPaymentToDraw.DocEntry = downPayment.DocEntry;

                if (downPayment.AmountToDraw != decimal.Zero)
                    downPaymentToDraw.AmountToDraw = (double)downPayment.AmountToDraw;

                if (downPayment.AmountToDrawFC != decimal.Zero)
                    downPaymentToDraw.AmountToDrawFC = (double)downPayment.AmountToDrawFC;

                document.DownPaymentsToDraw.Add(downPaymentToDraw);
            }
        }

        /// <summary>
        /// A null extension leaves document.TaxExtension unset. Otherwise a new TaxExtension is
        /// assigned, even when MainUsage and Incoterms are both empty.
        /// </summary>
        private void SetTaxExtension(Document document, IMarketingDocumentTaxExtension taxExtension)
        {
            if (taxExtension is null) return;

            var taxExt = new TaxExtension();

            if (taxExtension.MainUsage != Zero)
                taxExt.MainUsage = taxExtension.MainUsage;

            if (!string.IsNullOrEmpty(taxExtension.Incoterms))
                taxExt.Incoterms = taxExtension.Incoterms;

            document.TaxExtension = taxExt;
        }

        /// <summary>
        /// Each entry goes to the line at zero-based position Doc1LineNum, so one line can collect
        /// several withholding entries.
        /// </summary>
        private void SetWithholdingTaxLines(Document document, List<IMarketingDocumentWithholdingTaxLine> withholdingTaxLines)
        {
            if (!withholdingTaxLines.Any()) return;

            foreach (var withholdingTax in withholdingTaxLines)
            {
                int lineNum = withholdingTax.Doc1LineNum;

                // An out-of-range index is dropped without an error. With three lines, Doc1LineNum
                // 3 or -1 is skipped.
                if (lineNum < 0 || lineNum >= document.DocumentLines.Count)
                    continue;

                var docLine = document.DocumentLines[lineNum];

                // LineNum holds the same index that was used to find the line.
                var withholdingTaxData = new WithholdingTaxData
                {
                    LineNum = withholdingTax.Doc1LineNum
                };

                if (!string.IsNullOrEmpty(withholdingTax.WTCode))
                    withholdingTaxData.WTCode = withholdingTax.WTCode;

                if (withholdingTax.TaxableAmount != decimal.Zero)
                    withholdingTaxData.TaxableAmount = (double)withholdingTax.TaxableAmount;

                if (withholdingTax.WTAmount != decimal.Zero)
                    withholdingTaxData.WTAmount = (double)withholdingTax.WTAmount;

                docLine.WithholdingTaxLines.Add(withholdingTaxData);
            }
        }

        /// <summary>
        /// Uses the same index lookup as the withholding lines, keyed by BaseLineNumber. Several
        /// serial numbers can land on one line, and out-of-range indexes are skipped.
        /// </summary>
        private void SetSerialNumbers(Document document, List<IMarketingDocumentSerialNumber> serialNumbers)
        {
            if (!serialNumbers.Any()) return;

            foreach (var serialNumbers_ in serialNumbers)
            {
                int lineNum = serialNumbers_.BaseLineNumber;

                if (lineNum < 0 || lineNum >= document.DocumentLines.Count)
                    continue;

                var docLine = document.DocumentLines[lineNum];

                var serialNumber = new SerialNumber
                {
                    BaseLineNumber = serialNumbers_.BaseLineNumber
                };

                if (serialNumbers_.SystemSerialNumber != Zero)
                    serialNumber.SystemSerialNumber = serialNumbers_.SystemSerialNumber;

                if (!string.IsNullOrEmpty(serialNumbers_.InternalSerialNumber))
                    serialNumber.InternalSerialNumber = serialNumbers_.InternalSerialNumber;

                docLine.SerialNumbers.Add(serialNumber);
            }
        }

        /// <summary>
        /// Batches follow the same rule: BaseLineNumber picks the line, and an index outside
        /// DocumentLines drops the entry.
        /// </summary>
        private void SetBatchNumbers(Document document, List<IMarketingDocumentBatchNumber> batchNumbers)
        {
            if (!batchNumbers.Any()) return;

            foreach (var batchNumbers_ in batchNumbers)
            {
                int lineNum = batchNumbers_.BaseLineNumber;

                if (lineNum < 0 || lineNum >= document.DocumentLines.Count)
                    continue;

                var docLine = document.DocumentLines[lineNum];

                var batchNumber = new Entities.BatchNumbers
                {
                    BaseLineNumber = batchNumbers_.BaseLineNumber
                };

                if (!string.IsNullOrEmpty(batchNumbers_.BatchNumber))
                    batchNumber.BatchNumber = batchNumbers_.BatchNumber;

                if (batchNumbers_.Quantity != 0)
                    batchNumber.Quantity = batchNumbers_.Quantity;

                docLine.BatchNumbers.Add(batchNumber);
            }
        }

        /// <summary>
        /// Writes each user field under the key "U_" plus FieldName, so FieldName "Region" becomes
        /// "U_Region". The indexer overwrites, so with duplicate names the later entry wins and any
        /// key already present is replaced.
        /// </summary>
        private void SetUserFields(Dictionary<string, object> userDefinedFields, List<IMarketingDocumentUserField> userFields)
        {
            foreach (var userField in userFields)
            {
                var field = $"U_{userField.FieldName}";

                switch (userField.FieldType)
                {
                    // A date is written only when its string form is non-empty; a null or empty
                    // value leaves the key absent. The Decimal, Int32, Boolean and String cases
                    // convert with To<T> without that check.
                    case System.Data.DbType.DateTime:
                        if (!string.IsNullOrEmpty(userField.FieldValue?.ToString()))
                            userDefinedFields[field] = userField.FieldValue?.To<DateTime>();

                        break;
                    case System.Data.DbType.Decimal:
                        userDefinedFields[field] = userField.FieldValue.To<decimal>();

                        break;
                    case System.Data.DbType.Int32:
                        userDefinedFields[field] = userField.FieldValue.To<int>();

                        break;
                    case System.Data.DbType.Boolean:
                        userDefinedFields[field] = userField.FieldValue.To<bool>();

                        break;
                    case System.Data.DbType.String:
                        userDefinedFields[field] = userField.FieldValue.To<string>();

                        break;
                    // Any other DbType is ignored and adds no key.
                    default:
                        break;
                }
            }
        }
    }
}
