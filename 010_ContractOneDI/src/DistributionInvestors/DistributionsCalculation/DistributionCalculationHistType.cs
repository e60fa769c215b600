/*
 * Domain table of history types whose seed rows come from DistributionCalculationHistTypeEnum.
 * When the values are about to load, it supplies three initial rows, Pending, Success and Error,
 * each described by its enum description.
 */
using ContractOne.Common;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationHistType : TableAdapterDomain<DistributionCalculationHistTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationHistType");
        }

        /// <summary>
        /// The handler is attached in the constructor, so each instance gets one, including the
        /// three seed instances built inside the handler.
        /// </summary>
        public DistributionCalculationHistType() : base(Definition.TableName) => OnBeforeLoadValues += DistributionCalculationHistType_OnBeforeLoadValues;

        private void DistributionCalculationHistType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Assigns a new list each time the event fires; it replaces any earlier InicialValues
            // rather than appending to them.
            base.InicialValues = new List<TableAdapter>()
            {
                new DistributionCalculationHistType { ID = DistributionCalculationHistTypeEnum.Pending, Description = DistributionCalculationHistTypeEnum.Pending.GetEnumDescription() },
                new DistributionCalculationHistType { ID = DistributionCalculationHistTypeEnum.Success, Description = DistributionCalculationHistTypeEnum.Success.GetEnumDescription() },
                new DistributionCalculationHistType { ID = DistributionCalculationHistTypeEnum.Error, Description = DistributionCalculationHistTypeEnum.Error.GetEnumDescription() }
            };
        }
    }
}
