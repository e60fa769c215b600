/*
 * Lets callers edit an additive line's sale-rep ranges as detached copies and then write them
 * back. CreateRangesBy copies each non-deleted range and links the copy to its source through
 * RangeRef. SaveInAdditiveLine validates the copies, checks that the line's range type agrees with
 * whether any ranges remain, and then writes changed values onto the linked or newly created
 * persisted ranges. Validation groups ranges by effective period, checks that the periods chain
 * day by day, and within each period and revenue type checks every band against its neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges
{
    public class AdditiveLineSaleRepRangeService : IAdditiveLineSaleRepRangeService
    {
        private readonly IAdditiveLineSaleRepRangeRepository _additiveLineSaleRepRangeRepository;
        private readonly IDBContractOneRepository _contractOneRepository;

        public AdditiveLineSaleRepRangeService(IDBContractOneRepository contractOneRepository,
            IAdditiveLineSaleRepRangeRepository additiveLineSaleRepRangeRepository)
        {
            this._additiveLineSaleRepRangeRepository = additiveLineSaleRepRangeRepository;
            this._contractOneRepository = contractOneRepository;
        }

        public List<AdditiveLineSaleRepRange> GetSaleRepRangeByAdditiveLineId(int additiveLineId)
        {
            return _additiveLineSaleRepRangeRepository.GetSaleRepRangeByAdditiveLineId(additiveLineId);
        }
        public bool ExistSaleRepRangeByRevenueType(int revenueTypeId)
        {
            return _additiveLineSaleRepRangeRepository.ExistSaleRepRangeByRevenueType(revenueTypeId);
        }

        public List<AdditiveLineSaleRepRange> CreateRangesBy(ContractAdditiveLine additiveLine)
        {
            var result = new List<AdditiveLineSaleRepRange>();
            foreach (var range in additiveLine.SaleRepRanges)
            {
                // Deleted ranges are left out, so the copies represent only live ranges.
                if (range.IsEqualStateRecord(Obberel.DI.eState.isDeleted))
                    continue;
                var tempRange = new AdditiveLineSaleRepRange(range);
                tempRange.RangeRef = range;
                result.Add(tempRange);
            }
            return result;
        }

        public void SaveInAdditiveLine(ContractAdditiveLine additiveLine, List<AdditiveLineSaleRepRange> tempRanges)
        {
            Validate(tempRanges);
            // Predicts the live set after the save before anything is written. It takes the live
            // persisted ranges that no copy points to, plus the copies that are neither deleted
            // nor new and unchanged, so a bad type and range combination throws while the line is
            // still untouched.
            var liveAfterSave = additiveLine.SaleRepRanges
                .Where(r => !r.IsEqualStateRecord(Obberel.DI.eState.isDeleted) && !tempRanges.Any(t => t.RangeRef == r))
                .Concat(tempRanges.Where(t => !t.IsEqualStateRecord(Obberel.DI.eState.isDeleted) &&
                    !(t.RangeRef == null && t.IsEqualStateRecord(Obberel.DI.eState.isUnchanged))))
                .ToList();
            ValidSaleRepType(additiveLine, liveAfterSave);

            foreach (var tempRange in tempRanges)
            {
                var isNew = false;
                var range = tempRange.RangeRef;
                if (range == null)
                {
                    // A new copy gets a persisted object from the repository factory. The link is
                    // made before the unchanged check, so every copy leaves the loop with a
                    // RangeRef.
                    range = _contractOneRepository.CreateObject<AdditiveLineSaleRepRange>();
                    tempRange.RangeRef = range;
                    isNew = true;
                }

                // Unchanged copies write nothing, and a new copy that is unchanged is never added
                // to the line.
                if (tempRange.IsEqualStateRecord(Obberel.DI.eState.isUnchanged))
                    continue;

                range.InitialValue = tempRange.InitialValue;
                range.EndValue = tempRange.EndValue;
                range.Percent = tempRange.Percent;
                range.RevenueTypeId = tempRange.RevenueTypeId;
                // Dates are stored as calendar days, with any time of day dropped.
                range.EffectiveDateInitial = tempRange.EffectiveDateInitial.Date;
                range.EffectiveDateFinal = tempRange.EffectiveDateFinal.Date;
                // The copy's state, including a deletion, is carried over to the persisted range.
                range.StateRecord = tempRange.StateRecord;
                if (isNew)
                    additiveLine.SaleRepRanges.Add(range);
                additiveLine.SetModifyState();
            }

            // Checks again, this time against the line's actual ranges after the writes.
            ValidSaleRepType(additiveLine);
        }
        private void Validate(List<AdditiveLineSaleRepRange> additiveLineSaleRepRanges)
        {
            var notDeleteds = additiveLineSaleRepRanges.NotDeleteds();
            // Ranges with the same start day and end day form one period group.
            var rangesGroupedRevEffDate = notDeleteds
                .GroupBy(c => 
                    new {
                        EffectiveDateInitial = c.EffectiveDateInitial.Date,
                        EffectiveDateFinal = c.EffectiveDateFinal.Date,
                    });
            ValidateEffectDateGrouped(rangesGroupedRevEffDate);
            Validate(rangesGroupedRevEffDate);
        }

        private void ValidateEffectDateGrouped(IEnumerable<IGrouping<object, AdditiveLineSaleRepRange>> rangesGroupedRevEffDate)
        {
            // Only the first range of each period stands for it in the date chain, which works
            // because all members of a group share the same days. Two groups that share a start
            // day but differ in end day fail the duplicate-start check inside
            // CheckIfExistOverlappedDate.
            var firstRanges = new List<AdditiveLineSaleRepRange>();
            foreach (var group in rangesGroupedRevEffDate)
                firstRanges.Add(group.FirstOrDefault());

            foreach (var range in firstRanges)
                range.CheckIfExistOverlappedDate(firstRanges.ToList());
        }

        private void Validate(IEnumerable<IGrouping<object, AdditiveLineSaleRepRange>> rangesGroupedRevEffDate)
        {
            foreach (var groupEffDate in rangesGroupedRevEffDate)
            {
                var rangesEffDate = groupEffDate.ToList();
                var rangesGroupedRevenueType = rangesEffDate.GroupBy(c => c.RevenueTypeId);

                foreach (var ranges in rangesGroupedRevenueType)
                {
                    foreach (var range in ranges)
                    {
                        // Each band is checked on its own and then against the other bands of the
                        // same period and revenue type, so equal values in different revenue types
                        // or periods do not conflict.
                        range.Validate();
                        range.CheckIfExistOverlappedRange(ranges);
                        range.CheckIfExistDuplicateInitalValue(ranges);
                        range.CheckIfExistDuplicateEndValue(ranges);
                    }
                }
            }
        }

        private void ValidSaleRepType(ContractAdditiveLine additiveLine)
        {
            var notDeleteds = additiveLine.SaleRepRanges.NotDeleteds();
            ValidSaleRepType(additiveLine, notDeleteds);
        }

        private void ValidSaleRepType(ContractAdditiveLine additiveLine, IEnumerable<AdditiveLineSaleRepRange> notDeleteds)
        {

            // A line with a range type set must keep at least one live range, and a line with live
            // ranges must have a type set; together the two checks require the type and the ranges
            // to agree.
            if (!additiveLine.IsSaleRepRangeTypeNone() &&
                !notDeleteds.Any())
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("Não foi encontrada definição de intervalo de valores e percentuais.")
                    );

            if (notDeleteds.Any() &&
                 additiveLine.IsSaleRepRangeTypeNone())
                throw new System.Exception(
                Common.Localizations.LanguageExtension.i18n("Tipo de intervalo de valor não informado.")

                    );
        }
    }
}
