/*
 * Maps one row of a document's line table, with the table picked at runtime by DefineMappingScheme
 * from the document's object type, and carries five child lists for batches, withholding taxes,
 * serial numbers, tax amounts and additional expenses. The lists are not columns of this class and
 * are filled by other code; the constructor starts each one empty. Two unmapped properties,
 * DocObjectTypeEnum and LineStatusEnum, give typed views over the ObjType and LineStatus columns
 * and write back through them, so the stored values remain the single source.
 */
using ContractOne.Common.Sbo.Documents;
using LinqToDB;
using LinqToDB.Mapping;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Sbo.Documents
{
    public class Line
    {
        public List<BatchNumber> BatchNumbes { get; set; }
        public List<DocumentWithholdingTax> WithholdingTaxes { get; set; }

        public List<LineSerialNumber> SerialNumbers { get; set; }
        public List<DocumentTaxAmount> TaxAmounts { get; set; }
        public List<DocumentLinesAdditionalExpenses> AdditionalExpenses { get; set; }

        /// <summary>
        /// Each list is created here, so a new Line never exposes null lists, though the public
        /// setters still let a caller assign null later.
        /// </summary>
        public Line()
        {
            BatchNumbes = new List<BatchNumber>();
            WithholdingTaxes = new List<DocumentWithholdingTax>();

            SerialNumbers = new List<LineSerialNumber>();
            TaxAmounts = new List<DocumentTaxAmount>();
            AdditionalExpenses = new List<DocumentLinesAdditionalExpenses>();
        }

        [NotColumn]
        public eDocObjectType DocObjectTypeEnum
        {
            // The cast is unchecked, so an ObjType with no enum member reads back as its bare
            // number instead of failing.
            get => (eDocObjectType)ObjType;
            set => ObjType = (int)value;
        }

        [NotColumn]
        public eDocStatus LineStatusEnum
        {
            get => DocStatus.ToDocStatusEnum(LineStatus);
            set => LineStatus = DocStatus.ToDocStatusString(value);
        }

        /// <summary>
        /// Each Column attribute without a Name maps to the column named exactly like the property,
        /// so spellings such as Dscription, TrgetEntry and unitMsr must stay as they are.
        /// </summary>
        [Column]
        public int DocEntry { get; set; }

        [Column]
        public int LineNum { get; set; }

        [Column]
        public string AcctCode { get; set; }

        /// <summary>
        /// DocDate is non-nullable; a line that never had it set holds DateTime.MinValue.
        /// </summary>
        [Column]
        public DateTime DocDate { get; set; }

        [Column]
        public string ItemCode { get; set; }

        [Column]
        public string Dscription { get; set; }

        [Column]
        public string UseBaseUn { get; set; }

        [Column]
        public string TaxCode { get; set; }

        [Column]
        public string WhsCode { get; set; }

        [Column]
        public int Usage { get; set; }

        [Column]
        public string CFOPCode { get; set; }

        [Column]
        public string CSTCode { get; set; }

        [Column]
        public string CSTfCOFINS { get; set; }

        [Column]
        public string CSTfIPI { get; set; }

        [Column]
        public string CSTfPIS { get; set; }

        [Column]
        public decimal Quantity { get; set; }

        [Column]
        public decimal OpenCreQty { get; set; }

        [Column]
        public decimal PriceBefDi { get; set; }

        [Column]
        public decimal DiscPrcnt { get; set; }

        [Column]
        public decimal LineTotal { get; set; }

        [Column]
        public decimal Volume { get; set; }

        [Column]
        public decimal Weight1 { get; set; }

        [Column]
        public decimal Height1 { get; set; }

        [Column]
        public decimal Width1 { get; set; }

        [Column]
        public decimal Length1 { get; set; }

        /// <summary>
        /// ObjType is the stored integer behind DocObjectTypeEnum.
        /// </summary>
        [Column]
        public int ObjType { get; set; }

        [Column]
        public int BaseEntry { get; set; }

        [Column]
        public int BaseType { get; set; }

        [Column]
        public int BaseLine { get; set; }

        [Column]
        public int TrgetEntry { get; set; }

        [Column]
        public int TargetType { get; set; }

        [Column]
        public string TaxOnly { get; set; }

        [Column]
        public string LineStatus { get; set; }

        [Column]
        public int Hght1Unit { get; set; }

        [Column]
        public int Len1Unit { get; set; }

        [Column]
        public int Wdth1Unit { get; set; }

        [Column]
        public string Project { get; set; }

        [Column]
        public string OcrCode { get; set; }

        [Column]
        public string OcrCode2 { get; set; }

        [Column]
        public string OcrCode3 { get; set; }

        [Column]
        public string OcrCode4 { get; set; }

        [Column]
        public string OcrCode5 { get; set; }

        [Column]
        public decimal Price { get; set; }

        [Column]
        public string VendorNum { get; set; }

        [Column]
        public string BackOrdr { get; set; }

        [Column]
        public string Currency { get; set; }

        [Column]
        public decimal Rate { get; set; }

        [Column]
        public string unitMsr { get; set; }

        [Column]
        public string CodeBars { get; set; }

        [Column]
        public string SubCatNum { get; set; }

        [Column]
        public string FreeTxt { get; set; }

        [Column]
        public decimal PackQty { get; set; }

        [Column]
        public int VisOrder { get; set; }

        [Column]
        public decimal NumPerMsr { get; set; }

        [Column]
        public string TreeType { get; set; }

        [Column]
        public int BaseDocNum { get; set; }

        [Column]
        public string WtLiable { get; set; }

        [Column]
        public int SlpCode { get; set; }

        [Column]
        public string TaxStatus { get; set; }

        [Column]
        public string DistribExp { get; set; }

        [Column]
        public decimal StockSum { get; set; }

        [Column]
        public string LegalText { get; set; }

        [Column]
        public string FreeChrgBP { get; set; }

        [Column]
        public decimal OpenQty { get; set; }

        /// <summary>
        /// The only column here with the U_ prefix; as an int it reads 0 when never set.
        /// </summary>
        [Column]
        public int U_MsrApportmntId { get; set; }

        /// <summary>
        /// The table name is the suffix from DocObjectType.GetTableNameSufix with "1" appended, so
        /// Line and DocumentTaxExtension share the suffix and differ only in the ending; Build must
        /// run before Line is queried for that document kind.
        /// </summary>
        public static void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
        {
            fluentMappingBuilder.Entity<Line>().HasTableName(
                DocObjectType.GetTableNameSufix(eDocObjectType) + "1");

            fluentMappingBuilder.Build();
        }
    }
}
