/*
 * Defines the lookup table of guaranteed-minimum statuses, a table-backed domain keyed by
 * GuaranteedMinimumStatusEnum whose two seed rows are supplied just before values load.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements
{
    public class GuaranteedMinimumStatus : TableAdapterDomain<GuaranteedMinimumStatusEnum>
    {
        public GuaranteedMinimumStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += GuaranteedMinimumStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// Sets InicialValues on each OnBeforeLoadValues, so every load sees None and
        /// LinkedAtCalculationMinimumValue with their Portuguese descriptions.
        /// </summary>
        private void GuaranteedMinimumStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter>()
            {
             new GuaranteedMinimumStatus() { ID = GuaranteedMinimumStatusEnum.None, Description = "Não Definido"},
             new GuaranteedMinimumStatus() { ID = GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue, Description = "Vinculado à parcela"}
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("GuaranteedMinimumStatus");
        }
    }
}
