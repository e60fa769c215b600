/*
 * Holds one withholding tax of a document line as plain settable properties. The numeric ones are
 * nullable, so an unset rate, amount or line number stays null rather than zero.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// A withholding tax of a document line.
/// </summary>
public class WithholdingTaxData
{
    public string WTCode { get; set; }
    public string WithholdingType { get; set; }
    public double? Rate { get; set; }
    public double? TaxableAmount { get; set; }
    public double? WTAmount { get; set; }
    public string Category { get; set; }
    public int? LineNum { get; set; }
    public int? BaseDocLine { get; set; }
}
