/*
 * A contract for AdditiveLineSaleRepRange rules on additive lines. CreateRangesBy builds ranges
 * from a line, and SaveInAdditiveLine stores a list of ranges against a line. Most remaining
 * members are void checks covering overlapping ranges and dates, duplicate start and end values,
 * value bounds and effective dates. FillByBy maps an additive range to a ContractLineSaleRepRange.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IAdditiveLineSaleRepRangeService
    {
        List<AdditiveLineSaleRepRange> CreateRangesBy(ContractAdditiveLine additiveLine);
        void SaveInAdditiveLine(ContractAdditiveLine additiveLine, List<AdditiveLineSaleRepRange> tempRanges);
        /// <summary>
        /// Takes ranges already grouped under an object key, so the caller decides which key the
        /// grouping uses.
        /// </summary>
        void Validate(IEnumerable<IGrouping<object, AdditiveLineSaleRepRange>> rangesGroupedRevEffDate);
        /// <summary>
        /// The three CheckIfExist methods each compare a single range against a collection of
        /// ranges.
        /// </summary>
        void CheckIfExistOverlappedRange(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange range);
        void CheckIfExistDuplicateEndValue(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange range);
        void CheckIfExistDuplicateInitalValue(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange range);
        void ValidSaleRepType(ContractAdditiveLine additiveLine);
        void Validate(List<AdditiveLineSaleRepRange> additiveLineSaleRepRanges);
        void ValidateEffectDateGrouped(IEnumerable<IGrouping<object, AdditiveLineSaleRepRange>> rangesGroupedRevEffDate);
        void CheckIfExistOverlappedDate(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange rangeByEffDate);
        void Validates(AdditiveLineSaleRepRange revenueTypeId);
        void CheckInicialValue(decimal initialValue);
        /// <summary>
        /// Receives the initial value as well as the end value, so the end value can be checked
        /// against the start.
        /// </summary>
        void CheckFinalValue(decimal initialValue, decimal endValue);
        void ValidEffectiveDates(AdditiveLineSaleRepRange revenueTypeId);

        ContractLineSaleRepRange FillByBy(AdditiveLineSaleRepRange additiveRange);
    }
}
