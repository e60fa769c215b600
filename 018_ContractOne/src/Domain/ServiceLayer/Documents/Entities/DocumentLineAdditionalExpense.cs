/*
 * Holds one expense of a single document line; it names its row LineNumber, where the
 * document-level DocumentAdditionalExpense uses LineNum.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// An additional expense of one document line.
/// </summary>
public class DocumentLineAdditionalExpense
{
    public int? LineNumber { get; set; }
    public int? ExpenseCode { get; set; }
    public int? GroupCode { get; set; }
    public double? LineTotal { get; set; }
    public string TaxType { get; set; }
    public string TaxCode { get; set; }
    public int? BaseGroup { get; set; }
}
