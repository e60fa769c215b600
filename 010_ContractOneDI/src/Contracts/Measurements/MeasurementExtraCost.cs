/*
 * Maps one row of the measurement extra cost table onto typed properties. Each column is a private
 * TableAdapterField built from a FieldsName key and a localized FieldsDescription label. Each
 * public property reads its field through a typed getter and writes back by assigning Value. The
 * table name comes from Definition and is passed with false to the TableAdapter base constructor.
 * Type holds the extra cost kind as an integer, which TypeEnum and the three IsType checks read as
 * ProductExtraCostTypeEnum.
 */
using System;
using System.Data;
using System.Text;
using ContractOne.Common.Localizations;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.ProductExtraCosts;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementExtraCost : TableAdapter
    {
        /// <summary>
        /// Only the key column uses the longer constructor, passing 11, 0 and two true flags after
        /// DbType.Int32; every other Int32 column in this class relies on the three-argument
        /// overload.
        /// </summary>
        private readonly TableAdapterField m_Id =
            new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementId =
            new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_ProductExtraCostId =
            new TableAdapterField(FieldsName.ProductExtraCostId, FieldsDescription.ProductExtraCostId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId =
            new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        /// <summary>
        /// Text columns use the overload with no DbType, whose third argument differs per column:
        /// 20 for codes, 200 for names, 40 for ItemCode and 10 for the OcrCode columns. Check the
        /// matching table column before changing one of these numbers.
        /// </summary>
        private readonly TableAdapterField m_UndertakingCode =
            new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        private readonly TableAdapterField m_UndertakingName =
            new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 200);
        private readonly TableAdapterField m_ProductId =
            new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        private readonly TableAdapterField m_ProductCode =
            new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        private readonly TableAdapterField m_ProductName =
            new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName, 200);
        private readonly TableAdapterField m_ItemCode =
            new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName =
            new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        /// <summary>
        /// MeasureUnitId is declared with the text overload and exposed as a string, even though
        /// the Int32 columns share its Id suffix.
        /// </summary>
        private readonly TableAdapterField m_MeasureUnitId =
            new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        private readonly TableAdapterField m_DueDate =
            new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateInitial =
            new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal =
            new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DateBilling =
            new TableAdapterField(FieldsName.DateBilling, FieldsDescription.DateBilling, DbType.DateTime);
        /// <summary>
        /// Quantity, PriceUnit and LineTotal all pass 18 and 6 after DbType.Decimal. Nothing in
        /// this class derives LineTotal from the other two, so whatever a caller stores is what is
        /// read back.
        /// </summary>
        private readonly TableAdapterField m_Quantity =
            new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_PriceUnit =
            new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_LineTotal =
            new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UsageId =
            new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private readonly TableAdapterField m_PrjCode =
            new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_OcrCode =
            new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_OcrCode2 =
            new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private readonly TableAdapterField m_OcrCode3 =
            new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private readonly TableAdapterField m_OcrCode4 =
            new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private readonly TableAdapterField m_OcrCode5 =
            new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private readonly TableAdapterField m_Type =
            new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        private readonly TableAdapterField m_WhsCode =
            new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);

        /// <summary>
        /// Computed once, on first use of the struct, from the bare name "MeasurementExtraCost";
        /// the constructor hands the result to the base class.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementExtraCost");
        }

        /// <summary>
        /// Column keys passed to each TableAdapterField. Each string equals its member name, so
        /// renaming a property does not rename the column unless the string here changes too.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ProductExtraCostId = "ProductExtraCostId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string DueDate = "DueDate";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DateBilling = "DateBilling";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string UsageId = "UsageId";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string Type = "Type";
            public static readonly string WhsCode = "WhsCode";
        }

        /// <summary>
        /// Labels run through LanguageExtension.i18n once, when the struct's statics are first
        /// touched, and are kept in static readonly fields. Later reads therefore return whatever
        /// text i18n produced at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string MeasurementId = LanguageExtension.i18n("Medição");
            public static readonly string ProductExtraCostId = LanguageExtension.i18n("Cód. Cobrança Extra");
            public static readonly string UndertakingId = LanguageExtension.i18n("Empreendimento");
            public static readonly string UndertakingCode = LanguageExtension.i18n("Cód. Empreendimento");
            public static readonly string UndertakingName = LanguageExtension.i18n("Nome Empreendimento");
            public static readonly string ProductId = LanguageExtension.i18n("Produto");
            public static readonly string ProductCode = LanguageExtension.i18n("Cód. Produto");
            public static readonly string ProductName = LanguageExtension.i18n("Nome Produto");
            public static readonly string ItemCode = LanguageExtension.i18n("Cód. Item");
            public static readonly string ItemName = LanguageExtension.i18n("Descrição");
            public static readonly string MeasureUnitId = LanguageExtension.i18n("Unidade");
            public static readonly string DueDate = LanguageExtension.i18n("Vencimento");
            public static readonly string ReferenceDateInitial = LanguageExtension.i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = LanguageExtension.i18n("Referência Final");
            public static readonly string DateBilling = LanguageExtension.i18n("Data do Faturamento");
            public static readonly string Quantity = LanguageExtension.i18n("Quantidade");
            public static readonly string PriceUnit = LanguageExtension.i18n("Preço Unitário");
            public static readonly string LineTotal = LanguageExtension.i18n("Total da Linha");
            public static readonly string UsageId = LanguageExtension.i18n("Utilização");
            public static readonly string PrjCode = LanguageExtension.i18n("Projeto");
            public static readonly string OcrCode = LanguageExtension.i18n("Centro de Lucro 1");
            public static readonly string OcrCode2 = LanguageExtension.i18n("Centro de Lucro 2");
            public static readonly string OcrCode3 = LanguageExtension.i18n("Centro de Lucro 3");
            public static readonly string OcrCode4 = LanguageExtension.i18n("Centro de Lucro 4");
            public static readonly string OcrCode5 = LanguageExtension.i18n("Centro de Lucro 5");
            public static readonly string Type = LanguageExtension.i18n("Tipo");
            public static readonly string WhsCode = LanguageExtension.i18n("Depósito");
        }

        /// <summary>
        /// The second base argument is false for all three tables in this document. Instance field
        /// initializers run before this base call, so the column objects already exist when
        /// TableAdapter's constructor runs.
        /// </summary>
        public MeasurementExtraCost() : base(Definition.TableName, false)
        {

        }

        /// <summary>
        /// Chaining to this() first gives the copy its own TableAdapterField instances and table
        /// name before CopyBy reads from the source. A null argument goes straight to CopyBy, since
        /// there is no check here.
        /// </summary>
        public MeasurementExtraCost(MeasurementExtraCost measurementExtraCost) : this()
        {                       
            this.CopyBy(measurementExtraCost);
        }

        /// <summary>
        /// Plain auto-property with no TableAdapterField behind it, so it lies outside the column
        /// set built above. It holds only what a caller assigns to this instance.
        /// </summary>
        public Contracts.Billings.Domain.BillingCalculations.BillingCalculation BillingCalculation { get; set; }

        /// <summary>
        /// Every column property follows this shape: the getter converts the stored value with the
        /// field's typed getter, and the setter writes the raw value to Value with no range or null
        /// check here.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }
        public int ProductExtraCostId
        {
            get { return m_ProductExtraCostId.GetInt32(); }
            set { m_ProductExtraCostId.Value = value; }
        }
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }
        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }
        public string UndertakingName
        {
            get { return m_UndertakingName.GetString(); }
            set { m_UndertakingName.Value = value; }
        }
        public int ProductId
        {
            get { return m_ProductId.GetInt32(); }
            set { m_ProductId.Value = value; }
        }
        public string ProductCode
        {
            get { return m_ProductCode.GetString(); }
            set { m_ProductCode.Value = value; }
        }
        public string ProductName
        {
            get { return m_ProductName.GetString(); }
            set { m_ProductName.Value = value; }
        }
        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }
        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }
        public string MeasureUnitId
        {
            get { return m_MeasureUnitId.GetString(); }
            set { m_MeasureUnitId.Value = value; }
        }
        /// <summary>
        /// The four DateTime columns carry no relation checks: nothing here keeps
        /// ReferenceDateInitial before ReferenceDateFinal or ties DueDate and DateBilling to them.
        /// </summary>
        public DateTime DueDate
        {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }
        public DateTime ReferenceDateInitial
        {
            get { return m_ReferenceDateInitial.GetDateTime(); }
            set { m_ReferenceDateInitial.Value = value; }
        }
        public DateTime ReferenceDateFinal
        {
            get { return m_ReferenceDateFinal.GetDateTime(); }
            set { m_ReferenceDateFinal.Value = value; }
        }
        public DateTime DateBilling
        {
            get { return m_DateBilling.GetDateTime(); }
            set { m_DateBilling.Value = value; }
        }
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }
        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }
        public decimal LineTotal
        {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }
        public int UsageId
        {
            get { return m_UsageId.GetInt32(); }
            set { m_UsageId.Value = value; }
        }
        public string PrjCode
        {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }
        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }
        public string OcrCode2
        {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }
        public string OcrCode3
        {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }
        public string OcrCode4
        {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }
        public string OcrCode5
        {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }
        public int Type
        {
            get { return m_Type.GetInt32(); }
            set { m_Type.Value = value; }
        }
        /// <summary>
        /// TypeEnum has no storage of its own and only views Type. For example, setting TypeEnum to
        /// Discount stores (int)Discount in the Type column, and reading it back casts that integer
        /// again, so IsTypeDiscount then returns true and the other two checks return false.
        /// </summary>
        public ProductExtraCostTypeEnum TypeEnum
        {
            // The cast does not validate. A stored integer that matches no
            // ProductExtraCostTypeEnum member comes back as an unnamed enum value, and then
            // IsTypeNone, IsTypeCost and IsTypeDiscount all return false.
            get { return (ProductExtraCostTypeEnum)Type; }
            set { Type = (int)value; }
        }
        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }
        /// <summary>
        /// Each check compares two values of the same enum type with Equals, which is a plain value
        /// comparison, and reads Type afresh, so it reflects the latest set.
        /// </summary>
        public bool IsTypeNone() => ProductExtraCostTypeEnum.None.Equals(TypeEnum);
        public bool IsTypeCost() => ProductExtraCostTypeEnum.Cost.Equals(TypeEnum);
        public bool IsTypeDiscount() => ProductExtraCostTypeEnum.Discount.Equals(TypeEnum);
    }
}
