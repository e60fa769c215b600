/*
 * Defines the lookup table of distribution calculation statuses, keyed by
 * DistributionCalculationStatusEnum. The constructor binds each instance to a prefixed table name
 * and subscribes to OnBeforeLoadValues. When that event fires, the handler replaces InicialValues
 * with eight seed rows, one for each listed status. Each row's description comes from the enum
 * member itself.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationStatus : TableAdapterDomain<DistributionCalculationStatusEnum>
    {
        #region Definições....:
        /// <summary>
        /// Holds the table name so the base constructor and any caller read it from one place.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Because the field is static readonly, Prefix.DefaultTableName runs once, on first
            /// use of Definition, and every instance shares the resulting name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationStatus");
        }
        #endregion

        #region Construtores..:
        public DistributionCalculationStatus() : base(Definition.TableName)
        {
            // Each instance subscribes its own handler, including the seed rows built inside the
            // handler. Only the instance whose event fires rebuilds its list.
            OnBeforeLoadValues += DistributionCalculationStatus_OnBeforeLoadValues;
        }
        #endregion

        #region Eventos.......:	
        private void DistributionCalculationStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // A new list is assigned each time, so repeated loads discard earlier rows and yield
            // the same eight entries. Each Description is whatever GetEnumDescription returns for
            // that member, so the label text follows the enum and not this method.
            InicialValues = new List<TableAdapter>
            {
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.None, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.None) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.Open, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.Open) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.Calculated, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.Calculated) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.CalculatedIrrf, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.CalculatedIrrf) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.Released, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.Released) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.Distributed, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.Distributed) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.Canceled, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.Canceled) },
                new DistributionCalculationStatus { ID = DistributionCalculationStatusEnum.Accounted, Description = SapHanaServiceLayerClient.Domain.Helper.GetEnumDescription(DistributionCalculationStatusEnum.Accounted) },
           };
        }
        #endregion

        #region Métodos.......: 
        #endregion
    }
}
