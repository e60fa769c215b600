/*
 * Computes the totals of a distribution calculation from its release entries. Beneficiary amounts
 * are summed for each unit of the shared distribution base entry, and each unit stores its net,
 * tax and accrual figures. The unit figures are then summed onto the calculation, together with
 * the base, the percent and user and time stamps read from the shared connection instance.
 */
using SAPbobsCOM;
using System;
using System.Linq;
using Obberel.DI;
using ContractOne.Domain;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        /// <summary>
        /// Rolls beneficiary amounts up to each unit of the shared distribution base release,
        /// then unit values up to the calculation itself. With no totals release, unit work is
        /// skipped and the calculation totals become zero.
        /// </summary>
        private static void UpdateTotalDistributionCalculationValues(DistributionCalculation dist)
        {
            // Each lookup keeps only the first entry of its release type, so any later entries of
            // the same type are ignored.
            var release = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.AccountingBase);
            var distcalc = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.CalculatedBase);
            var totals = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == (int)BaseReleaseTypeEnum.DistributionBaseShared);
            totals?.FillLines();

            // These running totals are filled inside the lambda below. The other calculation
            // totals are summed again from the stored unit values after the loop.
            decimal releaseDeductions = 0;
            decimal releaseReserveFound = 0;
            decimal releaseFixedMinimumRent = 0;

            totals?.DistributionCalculationsUnit.ForEach(unit =>
            {
                // Runs before the beneficiary sums of the unit, so it comes first in each pass.
                unit.FillLines();
                var deductionValue = unit.DistributionCalculationsBeneficiary.Sum(x => x.DeductionsValue);
                var taxBaseValue = unit.DistributionCalculationsBeneficiary.Sum(x => x.IrrfBaseValue);
                var accrualsValues = unit.DistributionCalculationsBeneficiary.Sum(x => x.AccrualsValues);
                var irrfExemptAmount = unit.DistributionCalculationsBeneficiary.Sum(x => x.IrrfExemptAmount);
                var taxAmount = unit.DistributionCalculationsBeneficiary.Sum(x => x.IrrfAmount);
                var reserveFundValue = unit.DistributionCalculationsBeneficiary.Sum(x => x.ReserveFundValue);
                var fixedMinimumRent = unit.DistributionCalculationsBeneficiary.Sum(x => x.FixedMinimumRent);

                releaseDeductions += deductionValue;
                releaseReserveFound += reserveFundValue;
                releaseFixedMinimumRent += fixedMinimumRent;
                // Only deductions, tax and reserve fund are subtracted, while accruals, exempt
                // amount and fixed minimum rent are not. For example, 1000 - (50 + 120 + 30) =
                // 800.
                unit.DistributionNetValue = unit.DistributionValue - (deductionValue + taxAmount + reserveFundValue);
                unit.DistributionTaxAmount = taxAmount;
                unit.DistributionTaxBase = taxBaseValue;
                unit.AccrualsValues = accrualsValues;
                unit.IrrfExemptAmount = irrfExemptAmount;
                unit.StateRecord = eState.estActive;
                unit.UserChange = Connection.Instance.ConnectionParameter.UserName;
                unit.DateChange = DateTime.Now;
            });

            // These sums read the unit values written by the loop above, so they must follow it.
            // With no totals entry they are null and become zero below.
            var netValue = totals?.DistributionCalculationsUnit?.Sum(x => x.DistributionNetValue);
            var taxValue = totals?.DistributionCalculationsUnit?.Sum(x => x.DistributionTaxAmount);
            var taxBaseValue = totals?.DistributionCalculationsUnit?.Sum(x => x.DistributionTaxBase);

            // Base comes from the accounting base entry and percent from the calculated base entry;
            // either missing yields zero.
            dist.CalculationBase = release?.Accumulated ?? 0;
            dist.DistributionPercent = distcalc?.DistributionPercent ?? 0;
            dist.DistributionBase = distcalc?.Accumulated ?? 0;
            // These come from the loop accumulators and stay zero when there is no totals entry or
            // it has no units.
            dist.FixedMinimumRent = releaseFixedMinimumRent;
            dist.TaxBaseValue = taxBaseValue ?? 0;
            dist.TaxValue = taxValue ?? 0;
            dist.NetValue = netValue ?? 0;
            dist.ReserveFundValue = releaseReserveFound;
            dist.DeductionValue = releaseDeductions;
            dist.CalculationUser = Connection.Instance.ConnectionParameter.UserName;
            dist.CalculationDate = DateTime.Now;
        }
    }
}
