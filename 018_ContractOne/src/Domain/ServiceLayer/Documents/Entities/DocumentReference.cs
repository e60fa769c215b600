/*
 * Holds one reference from the document to another document, with the fiscal key, issuer and
 * numbering data of that document.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// A reference of the document to another document.
/// </summary>
public class DocumentReference
{
    public int? DocEntry { get; set; }
    public int? LineNumber { get; set; }
    public int? RefDocEntr { get; set; }
    public int? RefDocNum { get; set; }
    public string ExtDocNum { get; set; }
    /// <summary>
    /// RefObjType is text here, while DocumentReferenceInformation stores it as an int, so moving a
    /// value between them needs a conversion.
    /// </summary>
    public string RefObjType { get; set; }
    public string AccessKey { get; set; }
    public DateTime? IssueDate { get; set; }
    public string IssuerCNPJ { get; set; }
    public string IssuerCode { get; set; }
    public string Model { get; set; }
    public string Series { get; set; }
    public string SubSeries { get; set; }
    public int? Number { get; set; }
    public string RefAccKey { get; set; }
    public string LinkRefTyp { get; set; }
}
