/*
 * Lookup table of release calculation methods, keyed by ReleaseCalcMethodEnum. When its values are
 * about to load, the handler supplies three initial rows, None, Add and ShootDown, each described
 * by Helper.GetEnumDescription.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class ReleaseCalcMethod : TableAdapterDomain<ReleaseCalcMethodEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReleaseCalcMethod");
        }

        public ReleaseCalcMethod() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += ReleaseCalcMethod_OnBeforeLoadValues;
        }

        /// <summary>
        /// DistributionReleaseType checks Add and ShootDown only for records of type Others. There,
        /// ShootDown requires a withholding tax code and Add requires item and usage codes.
        /// </summary>
        private void ReleaseCalcMethod_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>() {
                new ReleaseCalcMethod() { ID = ReleaseCalcMethodEnum.None, Description = Helper.GetEnumDescription(ReleaseCalcMethodEnum.None)},
                new ReleaseCalcMethod() { ID = ReleaseCalcMethodEnum.Add, Description = Helper.GetEnumDescription(ReleaseCalcMethodEnum.Add)},
                new ReleaseCalcMethod() { ID = ReleaseCalcMethodEnum.ShootDown, Description = Helper.GetEnumDescription(ReleaseCalcMethodEnum.ShootDown)}};
        }
    }
}
