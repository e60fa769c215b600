/*
 * Provides the lookup table for MeasurementLineItemSourceEnum, so each integer stored in
 * MeasurementLineItem.Source has a row with a readable description.
 */
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLineItems
{
    public class MeasurementLineItemSource : TableAdapterDomain<MeasurementLineItemSourceEnum>
    {
        public MeasurementLineItemSource() : base(Definition.TableName)
        {
            OnBeforeLoadValues += MeasurementLineItemSource_OnBeforeLoadValues;
        }

        /// <summary>
        /// Runs before the base loads its values and sets InicialValues to one row per enum member:
        /// None, ContractItemList and NewItem. Each row has a fixed Portuguese description that,
        /// unlike the field labels elsewhere, does not go through i18n.
        /// </summary>
        private void MeasurementLineItemSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new MeasurementLineItemSource()
                {
                    ID = MeasurementLineItemSourceEnum.None, Description = "Não Definido"
                },
                new MeasurementLineItemSource()
                {
                    ID = MeasurementLineItemSourceEnum.ContractItemList, Description = "Item da lista do contrato"
                },
                new MeasurementLineItemSource()
                {
                    ID = MeasurementLineItemSourceEnum.NewItem, Description = "Novo item"
                }
                
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineItemSource");
        }
    }
}
