/*
 * Describes a marketing document as the Service Layer exchanges it: header fields, child lists of
 * lines, down payments, expenses, installments and references, and a nested tax extension. Path is
 * kept out of the JSON and picks the entity the document goes to; it has no initializer here,
 * unlike NFModel's, so callers must set it. Any payload field without a matching property lands in
 * UserDefinedFields.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using ContractOne.Domain.ServiceLayer.Paths.Entities;
using ContractOne.Domain.ServiceLayer.Paths.Enums;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// The Service Layer payload of a marketing document (order, invoice, ...).
/// </summary>
public class Document : MapPath
{
    /// <summary>
    /// The Service Layer entity the document is posted to; not part of the payload.
    /// </summary>
    [JsonIgnore]
    public override ServiceLayerPathEntities Path { get; set; }

    /// <summary>
    /// The child lists start empty, so lines and other entries can be added without a null check.
    /// </summary>
    public List<DocumentLine> DocumentLines { get; set; } = new List<DocumentLine>();

    public List<DownPaymentToDraw> DownPaymentsToDraw { get; set; } = new List<DownPaymentToDraw>();

    public List<DocumentAdditionalExpense> DocumentAdditionalExpenses { get; set; } = new List<DocumentAdditionalExpense>();

    public List<DocumentInstallment> DocumentInstallments { get; set; } = new List<DocumentInstallment>();

    public List<DocumentReference> DocumentReferences { get; set; } = new List<DocumentReference>();

    /// <summary>
    /// The fields of the payload that no property maps (the U_ user fields) go here, and back
    /// into the payload when it is written.
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, object> UserDefinedFields { get; set; } = new Dictionary<string, object>();

    /// <summary>
    /// Header value fields are nullable, so a fresh document holds null rather than 0 for DocEntry,
    /// DocNum and the codes until they are set.
    /// </summary>
    public int? DocEntry { get; set; }
    public int? DocNum { get; set; }
    public string DocType { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public DateTime? DocDueDate { get; set; }
    public DateTime? DocDate { get; set; }
    public DateTime? TaxDate { get; set; }
    public double? DiscountPercent { get; set; }
    public string Comments { get; set; }
    public string DocumentStatus { get; set; }
    public string Cancelled { get; set; }
    public string Confirmed { get; set; }
    public string Pick { get; set; }
    public string Reserve { get; set; }
    public string OpeningRemarks { get; set; }
    public string ClosingRemarks { get; set; }
    public int? SalesPersonCode { get; set; }
    public int? ContactPersonCode { get; set; }
    public string DocCurrency { get; set; }
    public string Project { get; set; }
    public string PaymentMethod { get; set; }
    public int? PaymentGroupCode { get; set; }
    public int? GroupNumber { get; set; }
    public string PayToCode { get; set; }
    public string ShipToCode { get; set; }
    public int? BPL_IDAssignedToInvoice { get; set; }
    public int? AttachmentEntry { get; set; }
    public int? SequenceCode { get; set; }
    public int? SequenceSerial { get; set; }
    public string SeriesString { get; set; }
    public string SequenceModel { get; set; }
    public int? Series { get; set; }
    /// <summary>
    /// These U_ fields have their own properties, so on reading they bind here and never land in
    /// UserDefinedFields; values read into that dictionary arrive as JsonElement.
    /// </summary>
    public int? U_ContractId { get; set; }
    public int? U_MeasureId { get; set; }
    public int? U_InstallmentId { get; set; }
    public int? U_InstallmentSeq { get; set; }
    public int? U_DocumentSboType { get; set; }
    public int? U_C1_IntegrationKey { get; set; }
    public int? U_C1_IntegrationType { get; set; }
    public string U_TX_CodCei { get; set; }
    /// <summary>
    /// U_IV_Juros and U_IV_Multa are decimal while the other amounts here are double, so copying
    /// between them needs an explicit conversion.
    /// </summary>
    public decimal? U_IV_Juros { get; set; }
    public decimal? U_IV_Multa { get; set; }
    public int? U_Source_Id_NF { get; set; }
    public string U_IB_Banco { get; set; }
    public string U_IB_Agencia { get; set; }
    public string U_IB_Conta { get; set; }
    public int? U_CreatedBy { get; set; }
    /// <summary>
    /// TaxExtension has no initializer, unlike the lists above, so it stays null until a caller
    /// creates one.
    /// </summary>
    public TaxExtension TaxExtension { get; set; }
}
