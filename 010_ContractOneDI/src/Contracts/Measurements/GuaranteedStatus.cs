/*
 * Defines the lookup table of guaranteed statuses, keyed by GuaranteedStatusEnum, whose seed rows
 * None and Guaranteed are supplied each time values are about to load.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements
{
    public class GuaranteedStatus : TableAdapterDomain<GuaranteedStatusEnum>
    {
        public GuaranteedStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += MeasurementStatusGuaranteed_OnBeforeLoadValues;
        }

        private void MeasurementStatusGuaranteed_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter>()
            {
             new GuaranteedStatus() { ID = GuaranteedStatusEnum.None, Description = "Não Definido"},
             new GuaranteedStatus() { ID = GuaranteedStatusEnum.Guaranteed, Description = "Garantido"}
            };
        }
        public struct Definition
        {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from the base name, as with the
            /// other tables here.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("GuaranteedStatus");
        }
    }
}
