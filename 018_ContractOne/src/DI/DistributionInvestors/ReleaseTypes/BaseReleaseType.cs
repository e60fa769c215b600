/*
 * Holds an enum of base kinds for a release, each value carrying Portuguese display text in a
 * Description attribute; the class itself keeps no state.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class BaseReleaseType
    {
        public enum BaseReleaseTypeEnum
        {
            /// <summary>
            /// Zero is the value an unset int field casts to, so a default origin reads as None.
            /// </summary>
            [Description("Não Informado")] None = 0,
            [Description("Base Contábil")] AccountingBase = 1,
            [Description("Base Calculada")] CalculatedBase = 2,
            [Description("Lucro/Prejuízo Contábil")] AccountingProfitOrLoss = 3,
            [Description("Base Distribuição")] DistributionBase = 4,
            [Description("Lucro/Prejuízo Financeiro")] FinancialProfitOrLoss = 5,
        }

        public BaseReleaseType()
        {

        }
    }
}
