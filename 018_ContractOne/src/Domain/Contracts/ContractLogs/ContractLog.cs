/*
 * Maps a log table whose rows record a contract's fields together with log metadata: instance,
 * base id, machine, time added, user name and a deleted flag. The class implements IBaseLogEntity
 * and carries no behavior. Each Column property maps to a column of the same name. A row is
 * identified by the pair InstanceLog and BaseIdLog, not by Id.
 */
using LinqToDB.Mapping;
using System;
using ContractOne.Domain.BaseLogEntities;

namespace ContractOne.Domain.Contracts.ContractLogs;

[Table(Name = @"IV_C1_ContractLog")]
public class ContractLog : IBaseLogEntity
{
    /// <summary>
    /// InstanceLog and BaseIdLog together form a composite primary key, so neither value alone has
    /// to be unique across log rows.
    /// </summary>
    [Column(IsPrimaryKey = true)]
    public int InstanceLog { get; set; }
    [Column(IsPrimaryKey = true)]
    public string BaseIdLog { get; set; }
    /// <summary>
    /// MachineLog, DateAddLog, UserNameLog and WasDeletedLog describe the log entry itself and are
    /// separate from the contract columns that follow.
    /// </summary>
    [Column] public string MachineLog { get; set; }
    [Column] public DateTime DateAddLog { get; set; }
    [Column] public string UserNameLog { get; set; }
    /// <summary>
    /// This flag is an ordinary column, so a row marked as deleted still stays in the table.
    /// </summary>
    [Column] public bool WasDeletedLog { get; set; }
    /// <summary>
    /// Id is a plain column and not part of the key, so any number of log rows can carry the same
    /// Id value.
    /// </summary>
    [Column] public int Id { get; set; }
    [Column] public string AlternateNumber { get; set; }
    [Column] public int ContractStatusId { get; set; }
    [Column] public int ClassificationId { get; set; }
    [Column] public int CompanyId { get; set; }
    [Column] public string CardCode { get; set; }
    [Column] public string CardName { get; set; }
    [Column] public string CardFName { get; set; }
    [Column] public int GroupNum { get; set; }
    [Column] public int ContractTypeId { get; set; }
    [Column] public DateTime DateStart { get; set; }
    [Column] public DateTime DateEnd { get; set; }
    [Column] public DateTime DateConclusion { get; set; }
    [Column] public decimal DocTotal { get; set; }
    [Column] public decimal MeasurementTotal { get; set; }
    [Column] public decimal Balance { get; set; }
    [Column] public decimal AdditiveTotal { get; set; }
    [Column] public decimal TaxTotal { get; set; }
    [Column] public string PurposeContract { get; set; }
    [Column] public string Comments { get; set; }
    [Column] public int EngineerId { get; set; }
    [Column] public decimal Guarantee { get; set; }
    [Column] public bool AllowChangePartner { get; set; }
    [Column] public decimal CurrentValue { get; set; }
    /// <summary>
    /// OcrCode through OcrCode5 are five independent string columns, so each one is stored and read
    /// on its own.
    /// </summary>
    [Column] public string OcrCode { get; set; }
    [Column] public string OcrCode2 { get; set; }
    [Column] public string OcrCode3 { get; set; }
    [Column] public string OcrCode4 { get; set; }
    [Column] public string OcrCode5 { get; set; }
    /// <summary>
    /// DateAdd is a separate column from DateAddLog, so the log row keeps both values side by side.
    /// </summary>
    [Column] public DateTime DateAdd { get; set; }
    [Column] public int QuotationId { get; set; }
    [Column] public string ProjectId { get; set; }
    [Column] public bool ProBonoRelationShip { get; set; }
    [Column] public bool ExpensesRefund { get; set; }
    [Column] public string Fine { get; set; }
    [Column] public bool AllowAdvance { get; set; }
    [Column] public bool Royalties { get; set; }
    [Column] public int OrderId { get; set; }
    [Column] public string ObjectOfTheContract { get; set; }
    [Column] public string RoyaltiesDesc { get; set; }
    [Column] public int SlpCode { get; set; }
    [Column] public string Header { get; set; }
    [Column] public string Footer { get; set; }
    [Column] public string Currency { get; set; }
    [Column] public bool CloseWhenBalanceIsZero { get; set; }
    [Column] public string PaymentMethod { get; set; }
    [Column] public int TypeDocumentId { get; set; }
    [Column] public string BlockingReason { get; set; }
    [Column] public int ObjTypeSbo { get; set; }
    [Column] public int DocEntrySbo { get; set; }
    [Column] public int TermInMonths { get; set; }
    [Column] public int RmvCalculationTypeId { get; set; }
    [Column] public int StoreId { get; set; }
    [Column] public string ShipToCode { get; set; }
    [Column] public string ProductOwnerCode { get; set; }
    [Column] public string ProductOwnerName { get; set; }
    [Column] public string PayToCode { get; set; }
    [Column] public bool AvailableProduct { get; set; }
    [Column] public decimal MeldeVelInterest { get; set; }
    [Column] public decimal MeldeVelFine { get; set; }
    [Column] public int ProductSaleReportType { get; set; }
    [Column] public bool ContractGroupingParameter { get; set; }
    [Column] public bool AccountsForParticipation { get; set; }
    [Column] public bool BillinginSystemCurrency { get; set; }
    [Column] public string UserName { get; set; }
    [Column] public int CreatedBy { get; set; }
    [Column] public int ApprovalBy { get; set; }
}
