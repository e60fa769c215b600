/*
 * Builds SAP Business One documents from an IDocumentParam in two forms. One is a Service Layer
 * Document object carrying lines and per-line withholding taxes. The other is a DI API BOM XML
 * string, which the DI service turns into a SAPbobsCOM.Documents. Both forms leave out most
 * optional numeric fields when they are zero and most optional text fields when they are empty,
 * and both drop lines priced at or below 0.05. GetDocuments reads header data back for a set of
 * DocEntries with a direct SQL query on the company database.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.Common;
using ContractOne.Common.Extentions;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.DI;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using DocumentLine = ContractOne.Domain.ServiceLayer.Documents.Entities.DocumentLine;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;
using Obberel.DI.B1;

namespace ContractOne.Infra.DistributionInvestors
{
    /// <summary>
    /// Service para criacao de Documents (Fatura/Adiantamento/ou outro tipo) no SAP
    /// </summary>
    public class DistributionDocumentService : IDistributionDocumentService
    {
        private readonly ISboDiService _sboDiService;
        /// <summary>
        /// BaseEntry sentinel: a line whose BaseEntry is 0 gets no base-document link.
        /// </summary>
        private const int Zero = 0;
        
        public DistributionDocumentService(ISboDiService sboDiService)
        {
            _sboDiService = sboDiService;
        }
        
        /// <summary>
        /// Casts ObjType to BoObjectTypes and lets the DI service build the document from the XML.
        /// CreateDocumentXmlFile writes the same ObjType into the AdmInfo Object element.
        /// </summary>
        public SAPbobsCOM.Documents CreateDocument(IDocumentParam documentParam, string xmlFile)
        {
            var oDocument = _sboDiService.CreateDocument((SAPbobsCOM.BoObjectTypes)documentParam.ObjType, xmlFile);
            return oDocument;
        }

        /// <summary>
        /// The Path is fixed to Invoices whatever ObjType holds, whereas the XML path carries
        /// ObjType in AdmInfo.
        /// </summary>
        public Document CreateDocument(IDocumentParam documentParam)
        {
            var invoice = new Document
            {
                Path = Domain.ServiceLayer.Paths.Enums.ServiceLayerPathEntities.Invoices,
                CardCode = documentParam.CardCode,
                CardName = documentParam.CardName,
                DocDueDate = documentParam.DocDueDate,
                DocDate = documentParam.DocDate,
                TaxDate = documentParam.TaxDate
            };

            // Zero means unset for the numeric codes in this method. SeqCode 0 therefore leaves
            // SequenceCode at its default instead of sending 0.
            if (documentParam.SeqCode != 0)
                invoice.SequenceCode = documentParam.SeqCode;

            if (!string.IsNullOrEmpty(documentParam.Comments))
                invoice.Comments = documentParam.Comments;

            if (documentParam.BusenessPlaceId != 0)
                invoice.BPL_IDAssignedToInvoice = documentParam.BusenessPlaceId;

            if (documentParam.SlpCode != 0)
                invoice.SalesPersonCode = documentParam.SlpCode;

            if (documentParam.ContactPersonCode != 0)
                invoice.ContactPersonCode = documentParam.ContactPersonCode;

            // A currency of "##" is handled like an empty one and DocCurrency is left unset. Any
            // other non-empty code is passed through unchanged.
            if (!string.IsNullOrEmpty(documentParam.Currency) && !"##".Equals(documentParam.Currency))
                invoice.DocCurrency = documentParam.Currency;

            if (!string.IsNullOrEmpty(documentParam.Project))
                invoice.Project = documentParam.Project;

            if (!string.IsNullOrEmpty(documentParam.PaymentMethod))
                invoice.PaymentMethod = documentParam.PaymentMethod;
 
            if (documentParam.PaymentGroupCode != 0)
	            invoice.PaymentGroupCode = documentParam.PaymentGroupCode;

            if(!string.IsNullOrEmpty(documentParam.PayToCode))
                invoice.PayToCode = documentParam.PayToCode;
             
            if(!string.IsNullOrEmpty(documentParam.ShipToCode))
                invoice.ShipToCode = documentParam.ShipToCode;
             
            // These four user fields are copied with no check, so null or empty values are set as
            // they are.
            invoice.U_ContractId = documentParam.U_ContractId;
            invoice.U_IB_Banco = documentParam.U_IB_Banco;
            invoice.U_IB_Agencia = documentParam.U_IB_Agencia;
            invoice.U_IB_Conta = documentParam.U_IB_Conta;         

            
            invoice.U_CreatedBy = 1;    // Setar sempre o UserId 1 que é o admin
            /* Linhas dos Documents */
            CreateLines(invoice, documentParam);

            // If every input line is priced at or below 0.05, the returned document has no lines.
            return invoice;
        }

        /// <summary>
        /// Writes the XML in a fixed order inside one BOM/BO element: AdmInfo, the Documents header
        /// row, Document_Lines, then WithholdingTaxLines.
        /// </summary>
        public string CreateDocumentXmlFile(IDocumentParam documentParam)
        {
            var str = new StringBuilder();

            str.Append("<?xml version='1.0' encoding='UTF-16'?>");
            str.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>",
                documentParam.ObjType);
            str.Append("<Documents>");

            str.Append("<row>");
            // Text header values go through EncodeXml. Numeric codes and dates are written
            // directly.
            str.AppendFormat("<{0}>{1}</{0}>", "CardCode", documentParam.CardCode.EncodeXml());
            str.AppendFormat("<{0}>{1}</{0}>", "CardName", documentParam.CardName.EncodeXml());
            // Dates are written as eight digits with no separators: four for the year, then two
            // each for the month and the day.
            str.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDueDate", documentParam.DocDueDate);
            str.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", documentParam.DocDate);
            str.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", documentParam.TaxDate);

            if (documentParam.SeqCode != 0)
                str.AppendFormat("<{0}>{1}</{0}>", "SequenceCode", documentParam.SeqCode);

            if (!string.IsNullOrEmpty(documentParam.Comments))
                str.AppendFormat("<{0}>{1}</{0}>", "Comments", documentParam.Comments.EncodeXml());

            if (documentParam.BusenessPlaceId != 0)
                str.AppendFormat("<{0}>{1}</{0}>", "BPL_IDAssignedToInvoice", documentParam.BusenessPlaceId);

            if (documentParam.SlpCode != 0)
                str.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode", documentParam.SlpCode);

            if (documentParam.ContactPersonCode != 0)
                str.AppendFormat("<{0}>{1}</{0}>", "ContactPersonCode", documentParam.ContactPersonCode);

            if (!string.IsNullOrEmpty(documentParam.Currency) && !"##".Equals(documentParam.Currency))
                str.AppendFormat("<{0}>{1}</{0}>", "DocCurrency", documentParam.Currency.EncodeXml());

            if (!string.IsNullOrEmpty(documentParam.Project))
                str.AppendFormat("<{0}>{1}</{0}>", "Project", documentParam.Project.EncodeXml());

            if (!string.IsNullOrEmpty(documentParam.PaymentMethod))
                str.AppendFormat("<{0}>{1}</{0}>", "PaymentMethod", documentParam.PaymentMethod.EncodeXml());
            
            if (documentParam.PaymentGroupCode != 0)
	            str.AppendFormat("<{0}>{1}</{0}>", "PaymentGroupCode", documentParam.PaymentGroupCode);
             
            if(!string.IsNullOrEmpty(documentParam.PayToCode))
                str.AppendFormat("<{0}>{1}</{0}>", "PayToCode", documentParam.PayToCode.EncodeXml());
            
            if(!string.IsNullOrEmpty(documentParam.ShipToCode))
                str.AppendFormat("<{0}>{1}</{0}>", "ShipToCode", documentParam.ShipToCode.EncodeXml());

            // Values are written with their default ToString and are not XML-encoded, so they must
            // already be valid XML text.
            foreach (var userField in documentParam.UserFields)
            {
                str.AppendFormat("<{0}>{1}</{0}>", userField.Key.PrefixUserField(), userField.Value);
            }

            str.Append("</row>");
            str.Append("</Documents>");

            /* Linhas dos Invoices */
            CreateLines(str, documentParam);
            // This call must come after CreateLines. CreateLines sets NotSendToInvoice on the
            // lines it drops, and this method reads that flag to leave out those lines' taxes.
            CreateWithholdingTaxLines(str, documentParam);
            str.AppendFormat("</BO></BOM>"); 

            return str.ToString();
        }

        /// <summary>
        /// Reads header columns for the given documents in one query. The source table is picked
        /// from objType by GetTableName.
        /// </summary>
        public List<DocumentMap> GetDocuments(int objType, List<int> docEntries)
        {
            // An empty list returns at once with no database call. A null list would throw here.
            if (!docEntries.Any())
                return new List<DocumentMap>();

            string dbName;

            // On SQL Server the company database name gets a trailing dot. On HANA it is used as
            // is, or as empty when null. The FROM clause then adds its own dot before the quoted
            // table name.
            if (!Connection.Instance.IsHana)
                dbName = Connection.Instance.ConnectionParameter.CompanyDb + ".";
            else
                dbName = Connection.Instance.ConnectionParameter.CompanyDb ?? "";

            var strSql = $@"SELECT
                              ""{DocumentMap.FieldsName.ObjType}"",
                              ""{DocumentMap.FieldsName.DocEntry}"",
                              ""{DocumentMap.FieldsName.DocNum}"",
                              ""{DocumentMap.FieldsName.DocStatus}"",
                              ""{DocumentMap.FieldsName.Canceled}"",
                              ""{DocumentMap.FieldsName.CardCode}"",
                              ""{DocumentMap.FieldsName.CardName}"",
                              ""{DocumentMap.FieldsName.TaxDate}"",
                              ""{DocumentMap.FieldsName.DocDueDate}"",
                              ""{DocumentMap.FieldsName.DocDate}"",
                              ""{DocumentMap.FieldsName.DocTotal}"",
                              ""{DocumentMap.FieldsName.PayToCode}"",
                              ""{DocumentMap.FieldsName.GroupNum}"",
                              ""{DocumentMap.FieldsName.Project}""
                               FROM
                              {dbName}.""{GetTableName(objType)}"" T1 WITH (NOLOCK)";

            // The DocEntries are integers joined with commas, so a list of 12 and 15 gives
            // IN(12,15).
            strSql += $@" WHERE ""{Obberel.DI.B1.Documents.Document.FieldsName.DocEntry}"" IN({string.Join(",", docEntries)})";

            var orderBy = DBContractOne.CreateObject<DocumentMap>();

            // The statement is written in SQL Server form, including WITH (NOLOCK), and passed
            // through ToHana before it runs.
            var _sql = strSql.ToHana();

            var dt = Connection.Instance.SqlServerQuery(_sql);
            // The DocumentMap instance serves only as the mapper that turns the DataTable rows
            // into typed objects.
            var list = orderBy.FillCollection<DocumentMap>(dt.Rows);

            return list;
        }        
        
        #region Methods
        /// <summary>
        /// Maps the three handled object types to their header tables. Any other value falls back
        /// to OINV.
        /// </summary>
        private string GetTableName(int objType)
        {
            return (SAPbobsCOM.BoObjectTypes)objType switch
            {
                SAPbobsCOM.BoObjectTypes.oInvoices => "OINV",
                SAPbobsCOM.BoObjectTypes.oPurchaseInvoices => "OPCH",
                SAPbobsCOM.BoObjectTypes.oPurchaseOrders => "OPOR",
                _ => "OINV"
            };
        }
        
        /// <summary>
        /// Copies all of one line's withholding taxes onto the Service Layer line, with no
        /// filtering.
        /// </summary>
        private void CreateWithholdingTaxLines(DocumentLine documentLine, IDocumentLineParam documentLineParam)
        {
            foreach (var withholdingTax in documentLineParam.WithholdingTaxs)
            {
                WithholdingTaxData withHoldingTax = new WithholdingTaxData();

                withHoldingTax.LineNum = withholdingTax.LineId;
                withHoldingTax.WTCode = withholdingTax.WtCode;
                // The amount is rounded to 2 decimals with midpoint-to-even rounding, so 10.125
                // becomes 10.12, and is then converted to double.
                withHoldingTax.WTAmount = System.Math.Round(withholdingTax.WtAmount, 2).To<double>();

                documentLine.WithholdingTaxLines.Add(withHoldingTax);
            }
        }

        private void CreateWithholdingTaxLines(StringBuilder stringBuilder, IDocumentParam documentParam)
        {
            // Gathers the taxes of every line not flagged NotSendToInvoice into one document-level
            // list. Each row's LineNum is the tax's own LineId.
            var withholdingTaxParam = documentParam.Lines
                .Where(c => 
                    !c.NotSendToInvoice)
                .SelectMany(l => l.WithholdingTaxs)
                .ToList();

            // The wrapper element is written even when no taxes remain, which gives an empty
            // WithholdingTaxLines element.
            stringBuilder.Append("<WithholdingTaxLines>");

            foreach (var tax in withholdingTaxParam)
            {
                stringBuilder.AppendFormat("<row>");
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "LineNum", tax.LineId);
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WTCode", tax.WtCode);
                // The amount is rounded to 2 decimals the same way as in the object path, but it
                // is written through ConvertToDecimalXml instead of as a double.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WTAmount", System.Math.Round(tax.WtAmount, 2).ConvertToDecimalXml());
                stringBuilder.AppendFormat("</row>");
            }

            stringBuilder.Append("</WithholdingTaxLines>");
        }


        /// <summary>
        /// Adds one Service Layer line for each input line priced above 0.05. Unlike the XML
        /// version, it does not set NotSendToInvoice, ControlAccount or per-line user fields.
        /// </summary>
        private void CreateLines(Document document, IDocumentParam documentParam)
        {
            foreach (var item in documentParam.Lines)
            {
                // If UnitPrice less five cent no create line.
                if (item.UnitPrice <= 0.05m)
                    continue;

                DocumentLine itemDocLine = new DocumentLine();

                itemDocLine.ItemCode = item.ItemCode;
                itemDocLine.ItemDescription = item.ItemDescription;
                itemDocLine.Quantity = item.Quantity.To<double>();
                // Quantity and UnitPrice are converted to double without rounding, whereas the XML
                // path rounds UnitPrice to 4 decimals.
                itemDocLine.UnitPrice = item.UnitPrice.To<double>();

                // BaseType, BaseEntry and BaseLine are set only when BaseEntry is non-zero.
                // BaseType or BaseLine alone are ignored.
                if (item.BaseEntry != Zero)
                {
                    itemDocLine.BaseType = item.BaseType;
                    itemDocLine.BaseEntry = item.BaseEntry;
                    itemDocLine.BaseLine = item.BaseLine;
                }

                if (!string.IsNullOrEmpty(item.ProjectCode))
                    itemDocLine.ProjectCode = item.ProjectCode;

                if (!string.IsNullOrEmpty(item.WarehouseCode))
                    itemDocLine.WarehouseCode = item.WarehouseCode;

                if (item.Usage != 0)
                    itemDocLine.Usage = item.Usage;

                // The costing codes use IsNullOrWhiteSpace, so a value made only of spaces is left
                // out. Project and warehouse codes use IsNullOrEmpty, so spaces in those fields
                // pass through.
                if (!string.IsNullOrWhiteSpace(item.CostingCode))
                    itemDocLine.CostingCode = item.CostingCode;

                if (!string.IsNullOrWhiteSpace(item.CostingCode2))
                    itemDocLine.CostingCode2 = item.CostingCode2;

                if (!string.IsNullOrWhiteSpace(item.CostingCode3))
                    itemDocLine.CostingCode3 = item.CostingCode3;

                if (!string.IsNullOrWhiteSpace(item.CostingCode4))
                    itemDocLine.CostingCode4 = item.CostingCode4;

                if (!string.IsNullOrWhiteSpace(item.CostingCode5))
                    itemDocLine.CostingCode5 = item.CostingCode5;

                itemDocLine.U_ContractLineId = item.U_ContractLineId;
                itemDocLine.U_LineItemDesc = item.U_LineItemDesc;
                
                // Taxes are attached to their own line, so the taxes of skipped lines are never
                // added.
                CreateWithholdingTaxLines(itemDocLine, item);
                
                document.DocumentLines.Add(itemDocLine);
            }
        }

        /// <summary>
        /// Writes Document_Lines and flags each dropped input line NotSendToInvoice. This changes
        /// the caller's line objects, and CreateWithholdingTaxLines depends on those flags.
        /// </summary>
        private void CreateLines(StringBuilder stringBuilder, IDocumentParam document)
        {
            stringBuilder.Append("<Document_Lines>");

            foreach (var item in document.Lines)
            {
                // If UnitPrice less five cent no create line.
                if (item.UnitPrice <= 0.05m)
                {
                    // A UnitPrice of 0.05 is dropped and flagged, while 0.051 is kept. A line the
                    // caller has already flagged but that is priced above 0.05 is still written
                    // here.
                    item.NotSendToInvoice = true;
                    continue;
                }

                stringBuilder.AppendFormat("<row>");
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", item.ItemCode.EncodeXml());
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription", item.ItemDescription.EncodeXml());
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", item.Quantity.ConvertToDecimalXml());
                // UnitPrice is rounded to 4 decimals with midpoint-to-even rounding, so 1.23455
                // becomes 1.2346. Quantity is written unrounded.
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", System.Math.Round(item.UnitPrice, 4).ConvertToDecimalXml());

                if (item.BaseEntry != Zero)
                {
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseType", item.BaseType);
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseEntry", item.BaseEntry);
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "BaseLine", item.BaseLine);
                }

                if (!string.IsNullOrEmpty(item.ProjectCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", item.ProjectCode.EncodeXml());

                if (!string.IsNullOrEmpty(item.WarehouseCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WarehouseCode", item.WarehouseCode.EncodeXml());

                if (item.Usage != 0)
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", item.Usage);

                // ControlAccount is sent only by the XML path.
                if (!string.IsNullOrEmpty(item.ControlAccount))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ControlAccount", item.ControlAccount.EncodeXml());

                // Costing codes are written without EncodeXml, so they must already be valid XML
                // text.
                if (!string.IsNullOrWhiteSpace(item.CostingCode))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", item.CostingCode);

                if (!string.IsNullOrWhiteSpace(item.CostingCode2))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2", item.CostingCode2);

                if (!string.IsNullOrWhiteSpace(item.CostingCode3))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3", item.CostingCode3);

                if (!string.IsNullOrWhiteSpace(item.CostingCode4))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4", item.CostingCode4);

                if (!string.IsNullOrWhiteSpace(item.CostingCode5))
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5", item.CostingCode5);

                // Per-line user fields come after the standard columns. Each key goes through
                // PrefixUserField, and each value is written with its default ToString.
                foreach (var userField in item.UserFields)
                {
                    stringBuilder.AppendFormat("<{0}>{1}</{0}>", userField.Key.PrefixUserField(), userField.Value);
                }

                stringBuilder.AppendFormat("</row>");
            }

            stringBuilder.Append("</Document_Lines>");
        }
        #endregion
    }
}
