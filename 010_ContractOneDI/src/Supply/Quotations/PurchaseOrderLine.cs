/*
 * Maps one purchase order line onto a database table through the TableAdapter base class. Each
 * column is a private readonly TableAdapterField, built from a name in FieldsName, a translated
 * caption in FieldsDescription and a type or size. Each public property reads or writes the Value
 * of one of those fields through a typed getter. The line refers to its purchase order, supplier
 * line, quotation lines and request only by integer ids. A few auxiliary properties have no field
 * behind them, and one query method returns the ids of every line that belongs to a given purchase
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ContractOne.Common;

using ContractOne.Common.Localizations;

using Obberel.DI;

using Obberel.Framework;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// Row state lives in the TableAdapterField members and not in ordinary backing fields, so a
    /// new column needs a field, a name, a caption and a property that all agree with each other.
    /// </summary>
    public class PurchaseOrderLine : TableAdapter
    {
        #region Definition
        /// <summary>
        /// Holds only the table name, computed once in a static readonly field and shared by every
        /// instance.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// The bare name goes through Prefix.DefaultTableName, and the parameterless
            /// constructor passes the result to the base class, so each instance of this class is
            /// bound to this same table.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("PurchaseOrderLine");
        }

        /// <summary>
        /// These strings serve twice: they name each column when its field is built, and they are
        /// the keys used to look columns up in Collumns when building queries. Renaming one entry
        /// therefore changes the column name and the lookup key together.
        /// </summary>
        public struct FieldsName
        {
            public static readonly String Id = "Id";

            public static readonly String PurchaseOrderId = "PurchaseOrderId";

            public static readonly String SupplierLineId = "SupplierLineId"; // ID da cotação em si
            public static readonly String QuotationLineItensId = "QuotationLineItensId";
            public static readonly String QuotationLineId = "QuotationLineId"; //ID da cotação que contém o item
            public static readonly String RequestId = "RequestId";

            public static readonly String ItemCode = "ItemCode";
            public static readonly String ItemName = "ItemName";
            public static readonly String UnitMeasureId = "UnitMeasureId";
            public static readonly String UseBaseUnit = "UseBaseUnit";
            public static readonly String UsageId = "UsageId";
            public static readonly String WhsCode = "WhsCode";

            public static readonly String Quantity = "Quantity";
            public static readonly String Price = "Price";
            public static readonly String PriceUnitAfterDisc = "PriceUnitAfterDisc";
            public static readonly String LineTotal = "LineTotal";

            public static readonly String DocLineId = "DocLineId";
            public static readonly String StatusId = "StatusId";

            public static readonly String ProductsTotalValue = "ProductsTotalValue";
            public static readonly String AdditionalExpenses = "AdditionalExpenses";
            public static readonly String FreightProrated = "FreightProrated";
            public static readonly String DiscountProrated = "DiscountProrated";
            public static readonly String LineTotalOfAnalysis = "LineTotalOfAnalysis";
            public static readonly String PriceAnalysis = "PriceAnalysis";

            /// <summary>
            /// Five dimension codes, each declared further down as a string field with the value 20
            /// in place of a DbType and labelled Dimensão 1 to 5 in FieldsDescription.
            /// </summary>
            public static readonly String OcrCode = "OcrCode";
            public static readonly String OcrCode2 = "OcrCode2";
            public static readonly String OcrCode3 = "OcrCode3";
            public static readonly String OcrCode4 = "OcrCode4";
            public static readonly String OcrCode5 = "OcrCode5";
        }

        /// <summary>
        /// The captions are static readonly, so i18n() runs once, when the struct's statics are
        /// first initialized, and later changes of language do not re-translate them.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly String Id = "Nº".i18n();
            public static readonly String PurchaseOrderId = "Nº do Pedido".i18n();
            public static readonly String SupplierLineId = "Nº da Linha do Fornecedor".i18n();
            public static readonly String QuotationLineItensId = "Nº da Linha de Itens".i18n();
            public static readonly String QuotationLineId = "Nº da Linha da Cotação".i18n();
            public static readonly String RequestId = "Nº da Requisição".i18n();

            public static readonly String ItemCode = "Nº do Item".i18n();
            public static readonly String ItemName = "Descrição do Item".i18n();
            public static readonly String UnitMeasureId = "Unidade de Medida".i18n();
            public static readonly String UsageId = "Utilização".i18n();
            public static readonly String WhsCode = "Depósito".i18n();

            public static readonly String Quantity = "Quantidade".i18n();
            public static readonly String Price = "Preço Unitário".i18n();
            public static readonly String PriceUnitAfterDisc = "Preço Após Desc.".i18n();
            public static readonly String LineTotal = "Total da Linha".i18n();

            public static readonly String DocLineId = "Nº da Linha Documento".i18n();
            public static readonly String StatusId = "Status da Linha".i18n();

            public static readonly String ProductsTotalValue = "Total Produtos".i18n();
            public static readonly String AdditionalExpenses = "Total Despesas".i18n();
            public static readonly String FreightProrated = "Frete Rateado".i18n();
            public static readonly String DiscountProrated = "Desconto Rateado".i18n();
            public static readonly String LineTotalOfAnalysis = "Total Analisado".i18n();
            public static readonly String PriceAnalysis = "Preço de Análise".i18n();

            public static readonly String OcrCode = "Dimensão 1".i18n();
            public static readonly String OcrCode2 = "Dimensão 2".i18n();
            public static readonly String OcrCode3 = "Dimensão 3".i18n();
            public static readonly String OcrCode4 = "Dimensão 4".i18n();
            public static readonly String OcrCode5 = "Dimensão 5".i18n();
        }

        #endregion

        #region Collumns

        /// <summary>
        /// Id is the only field marked autoincrement and index. The other integer links (order,
        /// supplier line, quotation lines, request, document line, status) are plain Int32 columns
        /// with no such flags.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, autoincrement: true, index: true);
        readonly TableAdapterField m_PurchaseOrderId = new TableAdapterField(FieldsName.PurchaseOrderId, FieldsDescription.PurchaseOrderId, DbType.Int32);
        readonly TableAdapterField m_SupplierLineId = new TableAdapterField(FieldsName.SupplierLineId, FieldsDescription.SupplierLineId, DbType.Int32);
        readonly TableAdapterField m_QuotationLineItensId = new TableAdapterField(FieldsName.QuotationLineItensId, FieldsDescription.QuotationLineItensId, DbType.Int32);
        readonly TableAdapterField m_QuotationLineId = new TableAdapterField(FieldsName.QuotationLineId, FieldsDescription.QuotationLineId, DbType.Int32);
        readonly TableAdapterField m_RequestId = new TableAdapterField(FieldsName.RequestId, FieldsDescription.RequestId, DbType.Int32);
        /// <summary>
        /// Text columns pass an integer where the other fields pass a DbType: 40 for ItemCode, 300
        /// for ItemName, 20 for UnitMeasureId and 30 for WhsCode. Their properties read them back
        /// with GetString.
        /// </summary>
        readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 300);
        readonly TableAdapterField m_UnitMeasureId = new TableAdapterField(FieldsName.UnitMeasureId, FieldsDescription.UnitMeasureId, 20);
        readonly TableAdapterField m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Decimal);
        readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 30);
        /// <summary>
        /// Quantity, Price, PriceUnitAfterDisc and LineTotal use the overload with only a DbType.
        /// The totals, prorated freight and discount, and the analysis values further down also
        /// pass 18 and 6 after DbType.Decimal.
        /// </summary>
        readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        readonly TableAdapterField m_Price = new TableAdapterField(FieldsName.Price, FieldsDescription.Price, DbType.Decimal);
        readonly TableAdapterField m_PriceUnitAfterDisc = new TableAdapterField(FieldsName.PriceUnitAfterDisc, FieldsDescription.PriceUnitAfterDisc, DbType.Decimal);
        readonly TableAdapterField m_DocLineId = new TableAdapterField(FieldsName.DocLineId, FieldsDescription.DocLineId, DbType.Int32);
        readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        readonly TableAdapterField m_ProductsTotalValue = new TableAdapterField(FieldsName.ProductsTotalValue, FieldsDescription.ProductsTotalValue, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_AdditionalExpenses = new TableAdapterField(FieldsName.AdditionalExpenses, FieldsDescription.AdditionalExpenses, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_FreightProrated = new TableAdapterField(FieldsName.FreightProrated, FieldsDescription.FreightProrated, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_DiscountProrated = new TableAdapterField(FieldsName.DiscountProrated, FieldsDescription.DiscountProrated, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        readonly TableAdapterField m_PriceAnalysis = new TableAdapterField(FieldsName.PriceAnalysis, FieldsDescription.PriceAnalysis, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_LineTotalOfAnalysis = new TableAdapterField(FieldsName.LineTotalOfAnalysis, FieldsDescription.LineTotalOfAnalysis, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 20);
        readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 20);
        readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 20);
        readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 20);
        readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 20);

        #endregion

        /// <summary>
        /// Every instance starts from this constructor, which hands the base class the prefixed
        /// table name together with a false flag.
        /// </summary>
        public PurchaseOrderLine() : base(PurchaseOrderLine.Definition.TableName, false) { }

        /// <summary>
        /// Copy constructor: chaining to this() binds the new instance to the table first, then the
        /// values of the given line are taken over.
        /// </summary>
        public PurchaseOrderLine(PurchaseOrderLine pPurchaseOrderLine)
            :
                this()
        {
            // CopyBy comes from the TableAdapter base and fills this instance from
            // pPurchaseOrderLine after construction has finished.
            CopyBy(pPurchaseOrderLine);
        }

        #region Propriedades

        /// <summary>
        /// Each getter converts the field's stored Value with GetInt32, GetDecimal or GetString,
        /// while the setter stores the raw value, so what is read back always passes through the
        /// typed conversion of that field.
        /// </summary>
        public Int32 Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        public Int32 PurchaseOrderId { get => m_PurchaseOrderId.GetInt32(); set => m_PurchaseOrderId.Value = value; }

        public Int32 SupplierLineId { get => m_SupplierLineId.GetInt32(); set => m_SupplierLineId.Value = value; }

        public Int32 QuotationLineItensId { get => m_QuotationLineItensId.GetInt32(); set => m_QuotationLineItensId.Value = value; }

        public Int32 QuotationLineId { get => m_QuotationLineId.GetInt32(); set => m_QuotationLineId.Value = value; }

        public Int32 RequestId { get => m_RequestId.GetInt32(); set => m_RequestId.Value = value; }

        public String ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }

        public String ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }

        public String UnitMeasureId { get => m_UnitMeasureId.GetString(); set => m_UnitMeasureId.Value = value; }

        public Int32 UsageId { get => m_UsageId.GetInt32(); set => m_UsageId.Value = value; }

        public String WhsCode { get => m_WhsCode.GetString(); set => m_WhsCode.Value = value; }

        public Decimal Quantity { get => m_Quantity.GetDecimal(); set => m_Quantity.Value = value; }

        public Decimal Price { get => m_Price.GetDecimal(); set => m_Price.Value = value; }

        public Decimal PriceUnitAfterDisc { get => m_PriceUnitAfterDisc.GetDecimal(); set => m_PriceUnitAfterDisc.Value = value; }

        public Decimal LineTotal { get => m_LineTotal.GetDecimal(); set => m_LineTotal.Value = value; }

        public Int32 DocLineId { get => m_DocLineId.GetInt32(); set => m_DocLineId.Value = value; }

        public Int32 StatusId { get => m_StatusId.GetInt32(); set => m_StatusId.Value = value; }

        /// <summary>
        /// StatusEnum is a second view of the same m_StatusId field, and nothing is stored apart
        /// from StatusId.
        /// </summary>
        public QuotationStatusEnum StatusEnum
        {
            // A direct cast with no range check: a stored 2 reads as (QuotationStatusEnum)2, and
            // an integer that matches no declared member still comes back as an undeclared enum
            // value rather than failing.
            get => (QuotationStatusEnum)StatusId;
            // The enum is converted with To<Int32>() and written through the StatusId property, so
            // setting StatusEnum and then reading StatusId gives the same number.
            set => StatusId = value.To<Int32>();
        }

        public Decimal ProductsTotalValue { get => m_ProductsTotalValue.GetDecimal(); set => m_ProductsTotalValue.Value = value; }

        public Decimal AdditionalExpenses { get => m_AdditionalExpenses.GetDecimal(); set => m_AdditionalExpenses.Value = value; }

        public Decimal FreightProrated { get => m_FreightProrated.GetDecimal(); set => m_FreightProrated.Value = value; }

        public Decimal DiscountProrated { get => m_DiscountProrated.GetDecimal(); set => m_DiscountProrated.Value = value; }

        public Decimal LineTotalOfAnalysis { get => m_LineTotalOfAnalysis.GetDecimal(); set => m_LineTotalOfAnalysis.Value = value; }

        public Decimal PriceAnalysis { get => m_PriceAnalysis.GetDecimal(); set => m_PriceAnalysis.Value = value; }

        public String OcrCode { get => m_OcrCode.GetString(); set => m_OcrCode.Value = value; }

        public String OcrCode2 { get => m_OcrCode2.GetString(); set => m_OcrCode2.Value = value; }

        public String OcrCode3 { get => m_OcrCode3.GetString(); set => m_OcrCode3.Value = value; }

        public String OcrCode4 { get => m_OcrCode4.GetString(); set => m_OcrCode4.Value = value; }

        public String OcrCode5 { get => m_OcrCode5.GetString(); set => m_OcrCode5.Value = value; }

        /// <summary>
        /// Campo auxiliar, utilização interna.
        /// </summary>
        internal int CompanyId { get; set; }

        /// <summary>
        /// Campo auxiliar, utilização interna.
        /// </summary>
        internal String PrjCode { get; set; }

        /// <summary>
        /// Campo auxiliar, utilização interna.
        /// </summary>
        internal int SupplierId { get; set; }

        /// <summary>
        /// Campo auxiliar, utilização interna.
        /// </summary>
        public QuotationDestinationDocTypeEnum TypeEnum { get; set; }
        #endregion

        #region Métodos

        /// <summary>
        /// Retorna uma lista de Id de <see cref="PurchaseOrderLine"/>.
        /// </summary>
        /// <param name="purchaseOrderId">Id do Registro a ser pesquisado.</param>
        /// <returns>Lista de Id de <see cref="PurchaseOrderLine"/></returns>
        public List<int> GetPurchaseOrderLinesId(int purchaseOrderId)
        {
            // The query is created with isAll: false and then given only the Id column, so the
            // read selects that single column and not every field of the table.
            var query = new TableQuery(this, isAll: false);

            query.Fields.Add(Collumns[PurchaseOrderLine.FieldsName.Id]);

            // Limits the rows to those whose PurchaseOrderId column is matched against the
            // argument. The column is taken from Collumns by its FieldsName key.
            query.Where.Add(new QueryParam(Collumns[PurchaseOrderLine.FieldsName.PurchaseOrderId], purchaseOrderId));

            // FillCollection turns the result into PurchaseOrderLine objects. Because only Id was
            // requested, Id is the only property read from them here.
            var filterPurchaseOrderLine = FillCollection<PurchaseOrderLine>(query);

            var listId = new List<int>();

            filterPurchaseOrderLine.ForEach(filterPurchaseOrderLine => listId.Add(filterPurchaseOrderLine.Id));

            // The list is always created before filling, so an order with no lines returns an
            // empty list rather than null.
            return listId;
        }
        #endregion
    }
}
