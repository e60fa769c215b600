/*
 * Describes one down payment the document draws, with its dates, names and amounts; every
 * value-type field is nullable.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// A down payment the document draws.
/// </summary>
public class DownPaymentToDraw
{
    public int? DocEntry { get; set; }
    public DateTime? PostingDate { get; set; }
    public DateTime? DueDate { get; set; }
    public string Name { get; set; }
    public string Details { get; set; }
    /// <summary>
    /// AmountToDraw, AmountToDrawFC, Tax and GrossAmountToDraw are set independently; nothing here
    /// adds them up.
    /// </summary>
    public double? AmountToDraw { get; set; }
    public double? AmountToDrawFC { get; set; }
    public double? Tax { get; set; }
    public double? GrossAmountToDraw { get; set; }
    public int? RowNum { get; set; }
    public int? DocNumber { get; set; }
    public int? DocInternalID { get; set; }
}
