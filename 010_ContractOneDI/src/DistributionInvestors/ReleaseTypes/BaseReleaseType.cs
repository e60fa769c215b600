/*
 * Seeds the lookup table for BaseReleaseTypeEnum with one entry per value in a fixed list. The
 * constructor passes the table name from Definition to the base class and subscribes to
 * OnBeforeLoadValues. When that event fires, the handler rebuilds InicialValues from
 * GetBaseReleaseType. Each entry gets its enum value as ID and the text Helper.GetEnumDescription
 * returns as Description.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.DI.B1;
using SapHanaServiceLayerClient.Domain;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class BaseReleaseType : TableAdapterDomain<BaseReleaseTypeEnum>
    {
        public struct Definition
        {
            /// <summary>
            /// Static readonly, so the name comes from Prefix.DefaultTableName once, when the
            /// struct's statics are first used, and is reused by every instance.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("BaseReleaseType");
        }

        public BaseReleaseType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ReleaseCalcOrigin_OnBeforeLoadValues;
        }

        /// <summary>
        /// The order here is the order entries are added to InicialValues. None is listed as a real
        /// entry. An enum member left out of this list is never added by the handler.
        /// </summary>
        public List<BaseReleaseTypeEnum> GetBaseReleaseType()
        {
            return new List<BaseReleaseTypeEnum>()
            {
                 BaseReleaseTypeEnum.None,
                 BaseReleaseTypeEnum.AccountingBase,
                 BaseReleaseTypeEnum.SubTotalAccountingProfitOrLoss,
                 BaseReleaseTypeEnum.CalculatedBase,
                 BaseReleaseTypeEnum.AccountingProfitOrLoss,
                 BaseReleaseTypeEnum.DistributionBase,
                 BaseReleaseTypeEnum.DistributionBaseShared,
                 BaseReleaseTypeEnum.BaseAfterDeductionReserveFund,
                 BaseReleaseTypeEnum.FinancialProfitOrLoss,
            };
        }

        private void ReleaseCalcOrigin_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // A new list replaces whatever InicialValues held, so each firing of the event starts
            // from an empty set and does not stack duplicates onto a previous run.
            InicialValues = new List<TableAdapter>();
            List<BaseReleaseTypeEnum> baseReleaseTypeEnums = GetBaseReleaseType();
            baseReleaseTypeEnums.ForEach(baseReleaseTypeEnum =>
            {
                InicialValues.Add(new BaseReleaseType { ID = baseReleaseTypeEnum, Description = Helper.GetEnumDescription(baseReleaseTypeEnum) });
            });
        }
    }
}
