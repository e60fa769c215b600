/*
 * Holds one installment's due date, share and totals; Percentage, Total and TotalFC are separate
 * nullable fields, and nothing here derives one from another.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities;

/// <summary>
/// One installment of a document.
/// </summary>
public class DocumentInstallment
{
    public DateTime? DueDate { get; set; }
    public double? Percentage { get; set; }
    public double? Total { get; set; }
    public DateTime? LastDunningDate { get; set; }
    public int? DunningLevel { get; set; }
    public double? TotalFC { get; set; }
    public int? InstallmentId { get; set; }
    public string PaymentOrdered { get; set; }
}
