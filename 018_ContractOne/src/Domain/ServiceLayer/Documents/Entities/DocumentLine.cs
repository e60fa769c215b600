/*
 * Describes one line of a Service Layer document: item, quantity and price, accounts and costing
 * codes, tax and fiscal codes, measurements, and U_ fields named after contract and measurement
 * lines. It is not a MapPath, so it has no entity path of its own and is held in
 * Document.DocumentLines; its own child lists hold withholding tax rows, line expenses, serials
 * and batches.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// One line of a Service Layer document.
/// </summary>
public class DocumentLine
{
    /// <summary>
    /// The four child lists start empty, so entries can be appended without creating the list
    /// first.
    /// </summary>
    public List<WithholdingTaxData> WithholdingTaxLines { get; set; } = new List<WithholdingTaxData>();

    public List<DocumentLineAdditionalExpense> DocumentLineAdditionalExpenses { get; set; } = new List<DocumentLineAdditionalExpense>();

    public List<SerialNumber> SerialNumbers { get; set; } = new List<SerialNumber>();

    public List<BatchNumbers> BatchNumbers { get; set; } = new List<BatchNumbers>();

    /// <summary>
    /// The fields of the payload that no property maps (the U_ user fields) go here, and back
    /// into the payload when it is written.
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, object> UserDefinedFields { get; set; } = new Dictionary<string, object>();

    /// <summary>
    /// DocEntry and LineNum stay null until set, where a plain int would default to 0.
    /// </summary>
    public int? DocEntry { get; set; }
    public int? LineNum { get; set; }
    public string POTargetEntry { get; set; }
    /// <summary>
    /// BaseType, BaseEntry and BaseLine are three independent nullable fields; nothing here keeps
    /// them set or cleared together.
    /// </summary>
    public int? BaseType { get; set; }
    public int? BaseEntry { get; set; }
    public int? BaseLine { get; set; }
    public string LineStatus { get; set; }
    public string ItemCode { get; set; }
    public string ItemDescription { get; set; }
    /// <summary>
    /// Quantity, Price, UnitPrice and LineTotal are separate doubles; the class computes none of
    /// them from the others.
    /// </summary>
    public double? Quantity { get; set; }
    public double? Price { get; set; }
    public string Currency { get; set; }
    public double? Rate { get; set; }
    public double? DiscountPercent { get; set; }
    public double? LineTotal { get; set; }
    public string VendorNum { get; set; }
    public string WarehouseCode { get; set; }
    public int? SalesPersonCode { get; set; }
    public string TreeType { get; set; }
    public string AccountCode { get; set; }
    public string TaxType { get; set; }
    public double? UnitPrice { get; set; }
    public string UseBaseUnits { get; set; }
    public string SupplierCatNum { get; set; }
    public string CostingCode { get; set; }
    public string CostingCode2 { get; set; }
    public string CostingCode3 { get; set; }
    public string CostingCode4 { get; set; }
    public string CostingCode5 { get; set; }
    public string ProjectCode { get; set; }
    public string BarCode { get; set; }
    public double? Height1 { get; set; }
    public int? Hight1Unit { get; set; }
    public double? Width1 { get; set; }
    public int? Width1Unit { get; set; }
    public double? Lengh1 { get; set; }
    public int? Lengh1Unit { get; set; }
    public double? Volume { get; set; }
    public int? VolumeUnit { get; set; }
    public double? Weight1 { get; set; }
    public double? PackageQuantity { get; set; }
    public string LineType { get; set; }
    public int? VisualOrder { get; set; }
    public string TaxCode { get; set; }
    public string BackOrder { get; set; }
    public string FreeText { get; set; }
    public string WtLiable { get; set; }
    public string MeasureUnit { get; set; }
    public string DistributeExpense { get; set; }
    public string CFOPCode { get; set; }
    public string CSTCode { get; set; }
    public int? Usage { get; set; }
    public string TaxOnly { get; set; }
    /// <summary>
    /// These U_ fields bind to their own properties when read; any other U_ field of the payload
    /// goes to UserDefinedFields as a JsonElement.
    /// </summary>
    public int? U_ContractLineId { get; set; }
    public int? U_MeasurementLineId { get; set; }
    public int? U_MsrApportmntId { get; set; }
    public string U_LineItemDesc { get; set; }
    public string U_SegRecDLO { get; set; }
}
