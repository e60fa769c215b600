/*
 * Lookup table of release subtypes, keyed by ReleaseSubTypeEnum. Just before its values load, the
 * handler supplies three initial rows, None, General and ReserveFund, each with a description from
 * Helper.GetEnumDescription.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class ReleaseSubType : TableAdapterDomain<ReleaseSubTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReleaseSubType");
        }

        public ReleaseSubType() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += ReleaseSubType_OnBeforeLoadValues;
        }

        /// <summary>
        /// None is listed here, but DistributionReleaseType refuses to save a record whose subtype
        /// is None. General is the subtype given to every seeded system release type.
        /// </summary>
        private void ReleaseSubType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>() { 
                new ReleaseSubType() { ID = ReleaseSubTypeEnum.None, Description = Helper.GetEnumDescription(ReleaseSubTypeEnum.None)}, 
                new ReleaseSubType() { ID = ReleaseSubTypeEnum.General, Description = Helper.GetEnumDescription(ReleaseSubTypeEnum.General)},
                new ReleaseSubType() { ID = ReleaseSubTypeEnum.ReserveFund, Description = Helper.GetEnumDescription(ReleaseSubTypeEnum.ReserveFund)}
            };
        }
    }
}
