/*
 * Lookup table of release types, keyed by ReleaseTypeEnum. Just before its values load, the
 * handler supplies fifteen initial rows: None plus fourteen types, each described by
 * Helper.GetEnumDescription. GetBaseTypeEnums separately lists the eight base types that
 * DistributionReleaseType seeds as system records. Those are the first eight entries after None
 * here, in the same order.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class ReleaseType : TableAdapterDomain<ReleaseTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReleaseType");
        }

        /// <summary>
        /// Returns a new list on each call, so a caller can change it without affecting other
        /// callers. Its eight BaseReleaseTypeEnum members are the same ones whose integer values
        /// become the Ids of the system records seeded by
        /// DistributionReleaseType.InsertOrUpdateSystemReleaseType.
        /// </summary>
        public List<BaseReleaseTypeEnum> GetBaseTypeEnums()
        {
            return new List<BaseReleaseTypeEnum>() { BaseReleaseTypeEnum.AccountingBase,
             BaseReleaseTypeEnum.SubTotalAccountingProfitOrLoss,
             BaseReleaseTypeEnum.CalculatedBase,
             BaseReleaseTypeEnum.AccountingProfitOrLoss,
             BaseReleaseTypeEnum.DistributionBase,
             BaseReleaseTypeEnum.DistributionBaseShared,
             BaseReleaseTypeEnum.BaseAfterDeductionReserveFund,
             BaseReleaseTypeEnum.FinancialProfitOrLoss};
        }

        public ReleaseType() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += ReleaseType_OnBeforeLoadValues;
        }

        /// <summary>
        /// Each row is a new ReleaseType, and each one registers this same handler in its own
        /// constructor. The types after the eight base ones are the ones DistributionReleaseType
        /// validates with extra rules. FixedRent and MinimumRent need item codes, Deductions needs
        /// a withholding tax code, and Others depends on its calculation method.
        /// </summary>
        private void ReleaseType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>() {
                new ReleaseType() { ID = ReleaseTypeEnum.None, Description = Helper.GetEnumDescription(ReleaseTypeEnum.None)},
                new ReleaseType() { ID = ReleaseTypeEnum.AccountingBase, Description = Helper.GetEnumDescription(ReleaseTypeEnum.AccountingBase)},
                new ReleaseType() { ID = ReleaseTypeEnum.SubTotalAccountingProfitOrLoss, Description = Helper.GetEnumDescription(ReleaseTypeEnum.SubTotalAccountingProfitOrLoss)},
                new ReleaseType() { ID = ReleaseTypeEnum.CalculatedBase, Description = Helper.GetEnumDescription(ReleaseTypeEnum.CalculatedBase)},
                new ReleaseType() { ID = ReleaseTypeEnum.AccountingProfitOrLoss, Description = Helper.GetEnumDescription(ReleaseTypeEnum.AccountingProfitOrLoss)},
                new ReleaseType() { ID = ReleaseTypeEnum.DistributionBase, Description = Helper.GetEnumDescription(ReleaseTypeEnum.DistributionBase)},
                new ReleaseType() { ID = ReleaseTypeEnum.DistributionBaseShared, Description = Helper.GetEnumDescription(ReleaseTypeEnum.DistributionBaseShared)},
                new ReleaseType() { ID = ReleaseTypeEnum.BaseAfterDeductionReserveFund, Description = Helper.GetEnumDescription(ReleaseTypeEnum.BaseAfterDeductionReserveFund)},
                new ReleaseType() { ID = ReleaseTypeEnum.FinancialProfitOrLoss, Description = Helper.GetEnumDescription(ReleaseTypeEnum.FinancialProfitOrLoss)},
                new ReleaseType() { ID = ReleaseTypeEnum.MinimumRent, Description = Helper.GetEnumDescription(ReleaseTypeEnum.MinimumRent)},
                new ReleaseType() { ID = ReleaseTypeEnum.FixedRent, Description = Helper.GetEnumDescription(ReleaseTypeEnum.FixedRent)},
                new ReleaseType() { ID = ReleaseTypeEnum.FinancialLossPastPeriods, Description = Helper.GetEnumDescription(ReleaseTypeEnum.FinancialLossPastPeriods)},
                new ReleaseType() { ID = ReleaseTypeEnum.Deductions, Description = Helper.GetEnumDescription(ReleaseTypeEnum.Deductions)},
                new ReleaseType() { ID = ReleaseTypeEnum.Others, Description = Helper.GetEnumDescription(ReleaseTypeEnum.Others)},
                new ReleaseType() { ID = ReleaseTypeEnum.AccountingLossPastPeriods, Description = Helper.GetEnumDescription(ReleaseTypeEnum.AccountingLossPastPeriods)},
            };
        }
    }
}
