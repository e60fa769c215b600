/*
 * Describes a product extra cost entry that carries an ErrorMessage, plus two lookup tables for
 * extra-cost status and extra-cost type. The entry class keeps no values in its own properties.
 * Each property reads and writes a TableAdapterField built from a FieldsName column key, a
 * FieldsDescription label, and either a DbType or a number. The two lookup classes pass a table
 * name from Prefix.DefaultTableName to their base. Before values load, each hands over a fixed
 * list of enum IDs with descriptions.
 */
using System;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.ProductExtraCosts;

/// <summary>
/// Holds contract, undertaking and product identifiers, item details, four dates, quantity and unit
/// price, usage, project and five Ocr codes, each as a separate adapter field.
/// </summary>
public class ProductExtraCostNotImported : TableAdapter
{
    #region Adapter

    /// <summary>
    /// Every property follows this pattern: the getter converts m_ContractId.Value through
    /// GetInt32, and the setter overwrites that Value, so the field object is the only store of the
    /// data.
    /// </summary>
    private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
    public int ContractId { get { return m_ContractId.GetInt32(); } set { m_ContractId.Value = value; } }

    private readonly TableAdapterField m_UndertakingId = new(FieldsName.UndertakingId, FieldsDescription.UndertakingId, System.Data.DbType.Int32);
    public int UndertakingId { get { return m_UndertakingId.GetInt32(); } set { m_UndertakingId.Value = value; } }

    /// <summary>
    /// String fields pass a number where the others pass a DbType: 20 here and for ProductCode,
    /// MeasureUnitId and PrjCode, 40 for ItemCode, 200 for ItemName and ErrorMessage, and 10 for
    /// each Ocr code.
    /// </summary>
    private readonly TableAdapterField m_UndertakingCode = new(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
    public string UndertakingCode { get { return m_UndertakingCode.GetString(); } set { m_UndertakingCode.Value = value; } }

    private readonly TableAdapterField m_ProductId = new(FieldsName.ProductId, FieldsDescription.ProductId, System.Data.DbType.Int32);
    public int ProductId { get { return m_ProductId.GetInt32(); } set { m_ProductId.Value = value; } }

    private readonly TableAdapterField m_ProductCode = new(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
    /// <summary>
    /// ProductCode is declared string? while UndertakingCode is string, yet both read through the
    /// same GetString call. Only the nullable annotation tells callers which text fields may be
    /// left empty.
    /// </summary>
    public string? ProductCode { get { return m_ProductCode.GetString(); } set { m_ProductCode.Value = value; } }

    private readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
    public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }

    private readonly TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 200);
    public string ItemName { get { return m_ItemName.GetString(); } set { m_ItemName.Value = value; } }

    private readonly TableAdapterField m_MeasureUnitId = new(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
    public string? MeasureUnitId { get { return m_MeasureUnitId.GetString(); } set { m_MeasureUnitId.Value = value; } }

    /// <summary>
    /// All four dates read through GetDateTime into a non-nullable DateTime, so the property type
    /// gives callers no way to see that a date was left unset.
    /// </summary>
    private readonly TableAdapterField m_DueDate = new(FieldsName.DueDate, FieldsDescription.DueDate, System.Data.DbType.DateTime);
    public DateTime DueDate { get { return m_DueDate.GetDateTime(); } set { m_DueDate.Value = value; } }

    private readonly TableAdapterField m_ReferenceDateInitial = new(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, System.Data.DbType.DateTime);
    public DateTime ReferenceDateInitial { get { return m_ReferenceDateInitial.GetDateTime(); } set { m_ReferenceDateInitial.Value = value; } }

    private readonly TableAdapterField m_ReferenceDateFinal = new(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, System.Data.DbType.DateTime);
    public DateTime ReferenceDateFinal { get { return m_ReferenceDateFinal.GetDateTime(); } set { m_ReferenceDateFinal.Value = value; } }

    private readonly TableAdapterField m_DateBilling = new(FieldsName.DateBilling, FieldsDescription.DateBilling, System.Data.DbType.DateTime);
    public DateTime DateBilling { get { return m_DateBilling.GetDateTime(); } set { m_DateBilling.Value = value; } }

    /// <summary>
    /// Quantity and PriceUnit are the only fields given two extra numbers, 18 and 6, after
    /// DbType.Decimal.
    /// </summary>
    private readonly TableAdapterField m_Quantity = new(FieldsName.Quantity, FieldsDescription.Quantity, System.Data.DbType.Decimal, 18, 6);
    public decimal Quantity { get { return m_Quantity.GetDecimal(); } set { m_Quantity.Value = value; } }

    private readonly TableAdapterField m_PriceUnit = new(FieldsName.PriceUnit, FieldsDescription.PriceUnit, System.Data.DbType.Decimal, 18, 6);
    public decimal PriceUnit { get { return m_PriceUnit.GetDecimal(); } set { m_PriceUnit.Value = value; } }

    private readonly TableAdapterField m_UsageId = new(FieldsName.UsageId, FieldsDescription.UsageId, System.Data.DbType.Int32);
    public int UsageId { get { return m_UsageId.GetInt32(); } set { m_UsageId.Value = value; } }

    private readonly TableAdapterField m_PrjCode = new(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
    public string? PrjCode { get { return m_PrjCode.GetString(); } set { m_PrjCode.Value = value; } }

    private readonly TableAdapterField m_OcrCode = new(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
    public string? OcrCode { get { return m_OcrCode.GetString(); } set { m_OcrCode.Value = value; } }

    private readonly TableAdapterField m_OcrCode2 = new(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
    public string? OcrCode2 { get { return m_OcrCode2.GetString(); } set { m_OcrCode2.Value = value; } }

    private readonly TableAdapterField m_OcrCode3 = new(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
    public string? OcrCode3 { get { return m_OcrCode3.GetString(); } set { m_OcrCode3.Value = value; } }

    private readonly TableAdapterField m_OcrCode4 = new(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
    public string? OcrCode4 { get { return m_OcrCode4.GetString(); } set { m_OcrCode4.Value = value; } }

    /// <summary>
    /// The five Ocr fields differ only in key, label and backing field. Adding a sixth means adding
    /// a member to both structs below as well as the field and property.
    /// </summary>
    private readonly TableAdapterField m_OcrCode5 = new(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
    public string? OcrCode5 { get { return m_OcrCode5.GetString(); } set { m_OcrCode5.Value = value; } }

    private readonly TableAdapterField m_Type = new(FieldsName.Type, FieldsDescription.Type, System.Data.DbType.Int32);
    public int Type { get { return m_Type.GetInt32(); } set { m_Type.Value = value; } }

    private readonly TableAdapterField m_ErrorMessage = new(FieldsName.ErrorMessage, FieldsDescription.ErrorMessage, 200);
    public string ErrorMessage { get { return m_ErrorMessage.GetString(); } set { m_ErrorMessage.Value = value; } }

    /// <summary>
    /// Each value is a string literal that happens to match the member and property name. Renaming
    /// a property leaves the column key unchanged, so both must be edited together.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string ContractId = "ContractId";
        public static readonly string UndertakingId = "UndertakingId";
        public static readonly string UndertakingCode = "UndertakingCode";
        public static readonly string ProductId = "ProductId";
        public static readonly string ProductCode = "ProductCode";
        public static readonly string ItemCode = "ItemCode";
        public static readonly string ItemName = "ItemName";
        public static readonly string MeasureUnitId = "MeasureUnitId";
        public static readonly string DueDate = "DueDate";
        public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
        public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
        public static readonly string DateBilling = "DateBilling";
        public static readonly string Quantity = "Quantity";
        public static readonly string PriceUnit = "PriceUnit";
        public static readonly string UsageId = "UsageId";
        public static readonly string PrjCode = "PrjCode";
        public static readonly string OcrCode = "OcrCode";
        public static readonly string OcrCode2 = "OcrCode2";
        public static readonly string OcrCode3 = "OcrCode3";
        public static readonly string OcrCode4 = "OcrCode4";
        public static readonly string OcrCode5 = "OcrCode5";
        public static readonly string Type = "Type";
        public static readonly string ErrorMessage = "ErrorMessage";
    }

    /// <summary>
    /// The member names mirror FieldsName one for one, giving each column a Portuguese label. A
    /// field added above needs a member in both structs, or its initializer will not compile.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ContractId = "Contrato";
        public static readonly string UndertakingId = "Empreendimento";
        public static readonly string UndertakingCode = "Cód. Empreendimento";
        public static readonly string ProductId = "Produto";
        public static readonly string ProductCode = "Cód. Produto";
        public static readonly string ItemCode = "Cód. Item";
        public static readonly string ItemName = "Descrição";
        public static readonly string MeasureUnitId = "Unidade";
        public static readonly string DueDate = "Vencimento";
        public static readonly string ReferenceDateInitial = "Referência Inicial";
        public static readonly string ReferenceDateFinal = "Referência Final";
        public static readonly string DateBilling = "Data do Faturamento";
        public static readonly string Quantity = "Quantidade";
        public static readonly string PriceUnit = "Preço Unitário";
        public static readonly string UsageId = "Utilização";
        public static readonly string PrjCode = "Projeto";
        public static readonly string OcrCode = "Centro de Lucro 1";
        public static readonly string OcrCode2 = "Centro de Lucro 2";
        public static readonly string OcrCode3 = "Centro de Lucro 3";
        public static readonly string OcrCode4 = "Centro de Lucro 4";
        public static readonly string OcrCode5 = "Centro de Lucro 5";
        public static readonly string Type = "Tipo";
        public static readonly string ErrorMessage = "Erro";
    }

    #endregion
    public override void Create()
    {

    }
}
/// <summary>
/// Lookup table keyed by ProductExtraCostStatusEnum, whose rows come from the list assigned in the
/// handler below.
/// </summary>
public class ProductExtraCostStatus : TableAdapterDomain<ProductExtraCostStatusEnum>
{
    public ProductExtraCostStatus() : base(Definition.TableName)
    {
        // Subscribing in the constructor means every instance registers its own handler, including
        // the seed objects created inside that handler.
        OnBeforeLoadValues += ProductExtraCostStatus_OnBeforeLoadValues;
    }

    private void ProductExtraCostStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // The assignment replaces InicialValues with four new objects each time the event fires:
        // None, Active, Closed and Billed. Repeated loads therefore supply the same rows rather
        // than appending to an earlier list.
        InicialValues = new()
        {
            new ProductExtraCostStatus() { ID = ProductExtraCostStatusEnum.None, Description = "Não Definido" },
            new ProductExtraCostStatus() { ID = ProductExtraCostStatusEnum.Active, Description = "Ativo" },
            new ProductExtraCostStatus() { ID = ProductExtraCostStatusEnum.Closed, Description = "Encerrado" },
            new ProductExtraCostStatus() { ID = ProductExtraCostStatusEnum.Billed, Description = "Faturado" }
        };
    }

    public struct Definition
    {
        /// <summary>
        /// Static readonly, so the name is computed once, on first access to Definition, which
        /// happens when the constructor passes it to base.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("ProductExtraCostStatus");
    }
}
/// <summary>
/// Follows the same pattern as the status lookup, keyed by ProductExtraCostTypeEnum.
/// </summary>
public class ProductExtraCostType : TableAdapterDomain<ProductExtraCostTypeEnum>
{
    public ProductExtraCostType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += ProductExtraCostType_OnBeforeLoadValues;
    }

    private void ProductExtraCostType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Three seed rows: None, Cost and Discount. The trailing comma after the last entry is
        // allowed in a C# collection initializer and adds no row.
        InicialValues = new()
        {
            new ProductExtraCostType() { ID = ProductExtraCostTypeEnum.None, Description = "Não Definido" },
            new ProductExtraCostType() { ID = ProductExtraCostTypeEnum.Cost, Description = "Cobrança" },
            new ProductExtraCostType() { ID = ProductExtraCostTypeEnum.Discount, Description = "Desconto" },
        };
    }

    public struct Definition
    {
        /// <summary>
        /// Built with the same helper as the status table, but from its own key.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("ProductExtraCostType");
    }
}
