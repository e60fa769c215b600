/*
 * Declares the operations for readjusting distribution values on contract lines. Rows come from
 * GetReadjustments as DistributionValueReadjustment objects. The per-row members then set fields,
 * change the value or the percentage, and validate the row. Rows in that same type are what
 * CreateAdditivesAndSave accepts, and its ContractAdditive type is what SaveAdditives takes.
 * Progress is reported through three events.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment
{
    public interface IDistributionValueReadjustmentService
    {
        /// <summary>
        /// All three progress events share OnProcessDocumentsHandle, so one handler signature
        /// serves the start, each document and the end.
        /// </summary>
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        List<DistributionValueReadjustment> GetReadjustments(IDistributionValueReadjustmentFilter filters);
        void SetFields(List<DistributionValueReadjustment> lines);
        void SetFieldsCalculations(DistributionValueReadjustment row);
        decimal GetReadjustmentPercentage(List<FinancialIndexQuotation> financialIndexList);
        void ChangeReadjustmentValue(DistributionValueReadjustment row);
        void ChangeReadjustmentePercentage(DistributionValueReadjustment row);
        decimal GetValueToReadjust(DistributionValueReadjustment row);
        /// <summary>
        /// Takes plain decimals rather than a row, so the readjusted value can be computed without
        /// building a DistributionValueReadjustment.
        /// </summary>
        decimal CalcReadjustmentValue(decimal itemValue, decimal quotationIndexAmount);
        decimal CalcPercentApplied(decimal newValue, decimal oldValue);
        void ValidReadjustmentPercent(DistributionValueReadjustment row);
        void CreateAdditivesAndSave(List<DistributionValueReadjustment> rows);
        void SaveAdditives(List<ContractAdditive> additives);
    }
}
