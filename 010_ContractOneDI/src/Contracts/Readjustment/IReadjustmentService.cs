/*
 * Declares the readjustment process for contract lines. It builds queries and column sets from
 * ReadjustmentQueryFilters and lists lines to readjust. It computes percentages from financial
 * index quotations, next dates and installment counts by recurrence, and new values. It then
 * creates, validates and saves contract additives, with apportionment and installment updates.
 * Events redeclared over IProcess report progress, and paired add methods take a total count and a
 * ref row index for progress.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Helpers.Events;
using Obberel.DI;
using System.Data;
using static ContractOne.DI.Contracts.Readjustment.ReadjustmentService;

namespace ContractOne.DI.Contracts.Readjustment;
/// <summary>
/// None is the first member and so the default value zero.
/// </summary>
public enum ReadjustmentValueTypeEnum
{
    None,
    PriceList,
}

public interface IReadjustmentService: IProcess
{
    /// <summary>
    /// The new modifier re-declares these events over the same-named IProcess members.
    /// </summary>
    new event OnProcessDocumentsHandle OnProcessDoc;
    new event OnProcessDocumentsHandle OnStartProcessDoc;
    new event OnProcessDocumentsHandle OnEndProcessDoc;

    /// <summary>
    /// The query builders and the column collections below all take the same
    /// ReadjustmentQueryFilters.
    /// </summary>
    TableQuery GetReadjustmentLines(ReadjustmentQueryFilters filters);
    TableQuery GetReadjustmentAdditivesQuery(ReadjustmentQueryFilters filters);
    TableAdapterFieldCollection GetReadjustmentedsCollumns(ReadjustmentQueryFilters filters);
    TableAdapterFieldCollection GetReadjustmentsCollumns(ReadjustmentQueryFilters filters);
    /// <summary>
    /// The flag controls whether the calculated quantity is considered when releasing lines.
    /// </summary>
    List<ReadjustmentContractLine> GetReadjustments(ReadjustmentQueryFilters filters, bool considerCalculatedQuantityWhenReleasing);
    DataTable GetReadjusteds(ReadjustmentQueryFilters filters);   
    List<ReadjustmentContractLine> SetFields(List<ReadjustmentContractLine> lines);
    /// <summary>
    /// Steps a date forward by period units of the given recurrence type.
    /// </summary>
    DateTime GetNextDate(DateTime date, RecurrenceTypeEnum recurrenceType, int period);
    decimal SumDocTotalOfInstallments(int contractLineId, DateTime birthdayDate);
    List<FinancialIndexQuotation> GetFinancialQuotation(int financialIndexId, DateTime startDate, DateTime endDate);
    /// <summary>
    /// Turns a list of index quotations, as returned by GetFinancialQuotation for an index and a
    /// date range, into one percentage.
    /// </summary>
    decimal GetReadjustmentPercentage(List<FinancialIndexQuotation> financialIndexList);
    void ChangeNewInstallmentTotal(ReadjustmentContractLine row);
    void ChangeReadjustmentValue(ReadjustmentContractLine row);
    void ChangeReadjustmentePercentage(ReadjustmentContractLine row);
    decimal CalcReadjustmentValue(decimal itemValue, decimal quotationIndexAmount);
    /// <summary>
    /// CalcPercentApplied and CalcReadJustmentApplied take the new value first and the old value
    /// second.
    /// </summary>
    decimal CalcPercentApplied(decimal newValue, decimal oldValue);
    decimal CalcReadJustmentApplied(decimal newValue, decimal oldValue);
    /// <summary>
    /// Counts installments between the old and new birthday dates for the given recurrence.
    /// </summary>
    int CalcQtdInstallments(DateTime oldBirthdayDate, DateTime newBirthdayDate, RecurrenceTypeEnum recurrence);
    decimal CalcSumDocTotalOfInstallments(ReadjustmentContractLine row);
    ContractAdditive SetAdditiveByContract(int contractId, ContractAdditiveTypeEnum typeEnum);
    void ValidReadjustmentPercent(ReadjustmentContractLine row);
    ContractAdditiveLine SetAdditiveLinesByContract(ContractAdditive additive, int contractLineId);
    void AddAdditiveApportionment(ContractAdditive additive, ContractAdditiveLine additiveLine);
    /// <summary>
    /// The birthday date is nullable, so callers may leave it unset.
    /// </summary>
    void SetInstallmentsAndContractLine(ContractAdditiveLine additiveLine, ContractLine contractLine, Contract contract, decimal readjustmentValue, DateTime? birthdayDate);
    List<Installment> GetInstallmentsToUpdate(List<Installment> installments);
    void ChangeDocTotalByReadjustment(decimal differenceOfReadjustment, List<Installment> installments);
    void ValidInstallmentsFromReadjustment(ContractLine contractLine, List<Installment> installments, bool readjustment, DateTime? birthdayDate);
    List<Installment> GetInstallments(int contractLineId);
    ContractRepresentative? GetMainContractRepresentative(int contractId);
    void CheckForAdditiveApprovalPending(List<ReadjustmentContractLine> rows);
    /// <summary>
    /// There are two overloads: one checks readjustment contract lines, and the other checks
    /// distribution value readjustments.
    /// </summary>
    void CheckForAdditiveApprovalPending(List<DistributionValueReadjustment> rows);
    void SetQtdOfInstallmentsRecurrents(List<ReadjustmentContractLine> rows, int quantity);
    void SetQtdOfInstallmentRecurrent(ReadjustmentContractLine row, int quantity);
    void AddAndSaveAdditives(List<ReadjustmentContractLine> rows, IReadjustmentDiffParam readjustmentDiffParam);
    void SaveAdditives(List<ContractAdditive> additives);
    /// <summary>
    /// rowIndex is passed by ref so progress advances across calls. qtdTotal is the overall count
    /// used with it.
    /// </summary>
    void AddAdditives(IEnumerable<ContractAdditive> additives, int qtdTotal, ref int rowIndex);
    /// <summary>
    /// Same parameters as AddAdditives, including the ref rowIndex.
    /// </summary>
    void AddAdditivesWithTransaction(IEnumerable<ContractAdditive> additives, int qtdTotal, ref int rowIndex);
    void AddAdditivesDifference(ContractAdditive additiveDest, IEnumerable<ContractAdditive> additivesLinkedsDiff);
    void ValidAdditiveDiffParams(List<ReadjustmentContractLine> rows, IReadjustmentDiffParam readjustmentDiffParam);
    void ValidNewBirthdayDate(ReadjustmentContractLine row);
    void ValidNewDueDateBase(ReadjustmentContractLine row);
    void SetDatesAndRound(ReadjustmentParams readjustmentParams, List<ReadjustmentContractLine> lines);
    /// <summary>
    /// This overload adds a flag for keeping the apportionment configuration. The earlier
    /// two-argument overload omits it.
    /// </summary>
    void AddAdditiveApportionment(ContractAdditive additive, ContractAdditiveLine additiveLine, bool keepApportionmentConfig);
}
