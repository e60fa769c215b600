/*
 * Holds one serial number drawn on a line, with its dates, notes, batch and base line; every
 * value-type field is nullable.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// A serial number drawn on a document line.
/// </summary>
public class SerialNumber
{
    public string ManufacturerSerialNumber { get; set; }
    public string InternalSerialNumber { get; set; }
    public DateTime? ExpiryDate { get; set; }
    /// <summary>
    /// The date is ManufactureDate here but ManufacturingDate in BatchNumbers, so copying between
    /// them can't go by name.
    /// </summary>
    public DateTime? ManufactureDate { get; set; }
    public DateTime? ReceptionDate { get; set; }
    public string Notes { get; set; }
    public string BatchID { get; set; }
    public int? SystemSerialNumber { get; set; }
    public int? BaseLineNumber { get; set; }
    public double? Quantity { get; set; }
}
