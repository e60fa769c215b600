/*
 * Carries one document-level expense row with its tax settings and base document links; all
 * value-type fields are nullable, and it names its row LineNum where DocumentLineAdditionalExpense
 * uses LineNumber.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// An additional expense (freight, ...) of the whole document.
/// </summary>
public class DocumentAdditionalExpense
{
    public int? ExpenseCode { get; set; }
    public double? LineTotal { get; set; }
    public int? BaseDocEntry { get; set; }
    public int? LineNum { get; set; }
    public string TaxType { get; set; }
    public string TaxCode { get; set; }
    public int? BaseDocType { get; set; }
    public int? BaseDocumentReference { get; set; }
    public int? BaseDocLine { get; set; }
}
