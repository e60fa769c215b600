/*
 * Coordinates editing of a contract line's sales-rep bands in two steps. CreateRangesBy gives the
 * caller working copies of the line's non-deleted bands, each linked back through RangeRef. The
 * caller then edits, adds or marks copies deleted, and SaveInContractLine validates the whole set.
 * It writes each changed copy onto its stored band or onto a new object from the repository, adds
 * new bands to the line and marks the line modified. Validation groups bands by effective period
 * to check that periods chain, then by revenue type within each period to check each band and its
 * value chaining. Read queries pass straight through to the range repository.
 */
#region usings
using System;
using System.Linq;
using System.Collections.Generic;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using static ContractOne.DI.Contracts.Contract;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;

#endregion

namespace ContractOne.DI.Contracts.ContractLineSaleRepRanges
{
    public class ContractLineSaleRepRangeService : IContractLineSaleRepRangeService
    {
        private readonly IDBContractOneRepository _contractOneRepository;
        private readonly IContractLineSaleRepRangeRepository _contractLineSaleRepRangeRepository;

        public ContractLineSaleRepRangeService(IDBContractOneRepository contractOneRepository, IContractLineSaleRepRangeRepository contractLineSaleRepRangeRepository)
        {
            _contractOneRepository = contractOneRepository;
            _contractLineSaleRepRangeRepository = contractLineSaleRepRangeRepository;
        }

        public List<ContractLineSaleRepRange> GetSaleRepRangeByCntLineId(int contractLineId, DateTime effDateInitial, DateTime effDateFinal)
        {
            return _contractLineSaleRepRangeRepository.GetSaleRepRangeByCntLineId(contractLineId, effDateInitial, effDateFinal);
        }

        public bool ExistSaleRepRangeByRevenueType(int revenueTypeId)
        {
            return _contractLineSaleRepRangeRepository.ExistSaleRepRangeByRevenueType(revenueTypeId);
        }

        /// <summary>
        /// Deleted bands are left out, so the working list starts with live bands only. Each copy
        /// keeps RangeRef to its source, so SaveInContractLine can update the stored band in place
        /// instead of inserting.
        /// </summary>
        public List<ContractLineSaleRepRange> CreateRangesBy(ContractLine contractLine)
        {
            var tempExpParams = new List<ContractLineSaleRepRange>();
            foreach (var charge in contractLine.SaleRepRanges)
            {
                if (Verify.IsEqualStateRecord(charge, eState.Deleted))
                    continue;

                var tempExpParam = new ContractLineSaleRepRange(charge);
                tempExpParam.RangeRef = charge;
                tempExpParams.Add(tempExpParam);
            }
            return tempExpParams;
        }

        public void SaveInContractLine(ContractLine contractLine, List<ContractLineSaleRepRange> tempRanges)
        {
            // Both validations run before any write, so if either throws, the line and its stored
            // bands are left unchanged.
            Validate(tempRanges);
            ValidSaleRepType(contractLine, tempRanges);

            foreach (var tempContractLineQtdRange in tempRanges)
            {
                var isInsert = false;
                var contractLineQtdRange = tempContractLineQtdRange.RangeRef;
                // A null RangeRef means the caller added this copy. A new stored object is created
                // and linked, and it is added to the line only after its fields are filled.
                if (contractLineQtdRange == null)
                {
                    contractLineQtdRange = this._contractOneRepository.CreateObject<ContractLineSaleRepRange>();
                    tempContractLineQtdRange.RangeRef = contractLineQtdRange;
                    isInsert = true;
                }

                // Unchanged copies are skipped, so their stored bands keep their values.
                if (Verify.IsEqualStateRecord(tempContractLineQtdRange, eState.Unchanged))
                    continue;

                contractLineQtdRange.InitialValue = tempContractLineQtdRange.InitialValue;
                contractLineQtdRange.EndValue = tempContractLineQtdRange.EndValue;
                contractLineQtdRange.Percent = tempContractLineQtdRange.Percent;
                contractLineQtdRange.RevenueTypeId = tempContractLineQtdRange.RevenueTypeId;
                // Dates are stored truncated to the day, matching the day-based grouping and
                // chaining checks.
                contractLineQtdRange.EffectiveDateInitial = tempContractLineQtdRange.EffectiveDateInitial.Date;
                contractLineQtdRange.EffectiveDateFinal = tempContractLineQtdRange.EffectiveDateFinal.Date;
                // Copying StateRecord carries the copy's state, Deleted included, onto the stored
                // band; this is how a removal reaches the line.
                contractLineQtdRange.StateRecord = tempContractLineQtdRange.StateRecord;

                if (isInsert)
                    contractLine.SaleRepRanges.Add(contractLineQtdRange);
                contractLine.SetModifyState();
            }
            // Rechecks the rule between range type and bands on the line's actual collection after
            // the writes.
            ValidSaleRepType(contractLine);
        }

        private void Validate(List<ContractLineSaleRepRange> contractLineQtdRanges)
        {
            // Only non-deleted copies are checked. Bands are grouped by the exact pair of start
            // and end days, so all bands in one group share one period.
            var rangesNotDeleteds = contractLineQtdRanges.NotDeleteds();
            var rangesGroupedRevEffDate = rangesNotDeleteds.GroupBy(c => new { EffectiveDateInitial = c.EffectiveDateInitial.Date, EffectiveDateFinal = c.EffectiveDateFinal.Date });

            ValidateEffectDateGrouped(rangesGroupedRevEffDate);

            Validate(rangesGroupedRevEffDate);
        }

        /// <summary>
        /// Takes the first band of each period group as that period's representative, since all
        /// bands in a group share the same dates, and checks the periods against each other. For
        /// example, two bands in period A and one in period B give two representatives, and B must
        /// start the day after A ends. Two groups with the same start day but different end days
        /// are caught by the duplicate-start check.
        /// </summary>
        private void ValidateEffectDateGrouped(IEnumerable<IGrouping<object, ContractLineSaleRepRange>> rangesGroupedRevEffDate)
        {
            var oneRangesByRevenueTypeEffectDate = new List<ContractLineSaleRepRange>();
            foreach (var grouping in rangesGroupedRevEffDate)
                oneRangesByRevenueTypeEffectDate.Add(grouping.FirstOrDefault());

            foreach (var range in oneRangesByRevenueTypeEffectDate)
                range.CheckIfExistOverlappedDate(oneRangesByRevenueTypeEffectDate.ToList());
        }

        /// <summary>
        /// Within one period, bands are split by RevenueTypeId. Each band is validated alone and
        /// then checked only against bands of the same revenue type, so value intervals for
        /// different revenue types may coincide.
        /// </summary>
        private void Validate(IEnumerable<IGrouping<object, ContractLineSaleRepRange>> rangesGroupedRevEffDate)
        {
            foreach (var grouping in rangesGroupedRevEffDate)
            {
                var rangesByRevenueTypeEffectDate = grouping.ToList();
                var rangesGroupedRevType = rangesByRevenueTypeEffectDate.GroupBy(c => c.RevenueTypeId);
                foreach (var groupingByRevenueType in rangesGroupedRevType)
                {
                    foreach (var range in groupingByRevenueType)
                    {
                        range.Validate();
                        range.CheckIfExistOverlappedRange(groupingByRevenueType);
                        range.CheckIfExistDuplicateInitalValue(groupingByRevenueType);
                        range.CheckIfExistDuplicateEndValue(groupingByRevenueType);
                    }
                }
            }
        }

        /// <summary>
        /// Enforces the rule in both directions on the stored collection: a line with a range type
        /// set needs at least one non-deleted band, and a line with non-deleted bands needs a range
        /// type.
        /// </summary>
        private void ValidSaleRepType(ContractLine contractLine)
        {
            var rangesNotDeleteds = contractLine.SaleRepRanges.NotDeleteds();
            if (contractLine.IsSaleRepRangeTypeNone() == false)
                if (rangesNotDeleteds.Any() == false)
                    throw new Exception("Nâo foi encontrada definição de intervalo de valores e percentuais.".i18n());

            if (rangesNotDeleteds.Any())
                if (contractLine.IsSaleRepRangeTypeNone())
                    throw new Exception("Tipo de intervalo de valor não informado.".i18n());
        }

        /// <summary>
        /// Predicts the state after saving without changing anything. A band counts as live if it
        /// is a stored non-deleted band not touched by this save, or a changed copy not marked
        /// Deleted. For example, if a line's only stored band has its copy marked Deleted, no band
        /// is live, so a line with a range type set throws here before any write.
        /// </summary>
        private void ValidSaleRepType(ContractLine contractLine, List<ContractLineSaleRepRange> tempRanges)
        {
            var changedTemps = tempRanges.Where(t => !Verify.IsEqualStateRecord(t, eState.Unchanged)).ToList();
            var changedRefs = changedTemps.Where(t => t.RangeRef != null).Select(t => t.RangeRef).ToList();
            var hasLiveRanges = contractLine.SaleRepRanges.NotDeleteds().Any(r => !changedRefs.Contains(r))
                || changedTemps.Any(t => !Verify.IsEqualStateRecord(t, eState.Deleted));
            if (contractLine.IsSaleRepRangeTypeNone() == false)
                if (hasLiveRanges == false)
                    throw new Exception("Nâo foi encontrada definição de intervalo de valores e percentuais.".i18n());

            if (hasLiveRanges)
                if (contractLine.IsSaleRepRangeTypeNone())
                    throw new Exception("Tipo de intervalo de valor não informado.".i18n());
        }
    }
}
