/*
 * Holds one batch's numbers, dates, notes and quantity as plain settable properties; every
 * value-type field is nullable, so one the caller never sets stays null instead of zero or a
 * minimum date.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// A batch drawn on a document line.
/// </summary>
public class BatchNumbers
{
    public string BatchNumber { get; set; }
    public string ManufacturerSerialNumber { get; set; }
    public string InternalSerialNumber { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public DateTime? ManufacturingDate { get; set; }
    public DateTime? AddmisionDate { get; set; }
    public string Notes { get; set; }
    public int? BaseLineNumber { get; set; }
    public double? Quantity { get; set; }
}
