/*
 * Describes one installment generated by a contract additive, with its amounts, due and billing
 * dates, reference period and proration days.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractAdditives;

public class InstallmentContractAdditive
{
    public InstallmentContractAdditive() { }

    public int Id { get; set; }
    public int ContractId { get; set; }
    public int ContractLineId { get; set; }
    public int ContractAdditiveId { get; set; }
    public int ContractAdditiveLineId { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public DateTime DateAdd { get; set; }
    public decimal DocTotal { get; set; }
    public DateTime DueDate { get; set; }
    public DateTime BillingDate { get; set; }
    public int Sequence { get; set; }
    public int MeasurementId { get; set; }
    public int BillingTypeId { get; set; }
    /// <summary>
    /// BillingTypeEnum and RecurrenceTypeEnum are typed views that cast to and from the stored
    /// integers BillingTypeId and RecurrenceType. The integers remain the source of truth.
    /// </summary>
    public BillingTypeEnum BillingTypeEnum { get => (BillingTypeEnum)BillingTypeId; set => BillingTypeId = (int)value; }
    public int RecurrenceType { get; set; }
    public RecurrenceTypeEnum RecurrenceTypeEnum { get => (RecurrenceTypeEnum)RecurrenceType; set => RecurrenceType = (int)value; }
    public string Comments { get; set; }
    public decimal BaseValue { get; set; }
    public decimal MinimumValueOfInstallment { get; set; }
    public DateTime ReferenceDateInitial { get; set; }
    public DateTime ReferenceDateFinal { get; set; }
    public int DaysForProrated { get; set; }
    public decimal DiscPercent { get; set; }
}
