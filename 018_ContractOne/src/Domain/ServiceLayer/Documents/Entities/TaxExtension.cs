/*
 * Groups the tax and shipping data of one document: tax IDs, location, transport, packaging,
 * weights, import/export and bill of entry details. It is not a MapPath and is held by
 * Document.TaxExtension, which starts null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// The tax data of the document (carrier, usage, incoterms, ...).
/// </summary>
public class TaxExtension
{
    /// <summary>
    /// The tax IDs run 0 to 9 and then 12 and 13; there are no TaxId10 or TaxId11 properties, so
    /// such fields of a payload are not bound here.
    /// </summary>
    public string TaxId0 { get; set; }
    public string TaxId1 { get; set; }
    public string TaxId2 { get; set; }
    public string TaxId3 { get; set; }
    public string TaxId4 { get; set; }
    public string TaxId5 { get; set; }
    public string TaxId6 { get; set; }
    public string TaxId7 { get; set; }
    public string TaxId8 { get; set; }
    public string TaxId9 { get; set; }
    public string State { get; set; }
    public string County { get; set; }
    public string Incoterms { get; set; }
    public string Vehicle { get; set; }
    public string VehicleState { get; set; }
    public string NFRef { get; set; }
    public string Carrier { get; set; }
    /// <summary>
    /// PackQuantity and ShipUnitNo are ints while the weights are doubles.
    /// </summary>
    public int? PackQuantity { get; set; }
    public string PackDescription { get; set; }
    public string Brand { get; set; }
    public int? ShipUnitNo { get; set; }
    public double? NetWeight { get; set; }
    public double? GrossWeight { get; set; }
    public string ImportOrExport { get; set; }
    public int? MainUsage { get; set; }
    public string TaxId12 { get; set; }
    public string TaxId13 { get; set; }
    public string BillOfEntryNo { get; set; }
    public DateTime? BillOfEntryDate { get; set; }
    public string OriginalBillOfEntryNo { get; set; }
    public DateTime? OriginalBillOfEntryDate { get; set; }
    public string ImportOrExportType { get; set; }
    public string PortCode { get; set; }
    public int? DocEntry { get; set; }
}
