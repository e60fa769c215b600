/*
 * Defines the lookup table of guaranteed-negative statuses, keyed by GuaranteedNegativeStatusEnum.
 * It supplies three seed rows whenever the adapter raises OnBeforeLoadValues.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class GuaranteedNegativeStatus : TableAdapterDomain<GuaranteedNegativeStatusEnum>
    {
        public struct Definition {
            public static readonly string TableName = Prefix.DefaultTableName("GuaranteedNegativeStatus");
        }

        public GuaranteedNegativeStatus() : base(Definition.TableName) {
            this.OnBeforeLoadValues += GuaranteedNegativeStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// The seed list is rebuilt on every call, with one row for each of the three enum values
        /// listed. Each seed row is itself a GuaranteedNegativeStatus, so it subscribes this same
        /// handler in its own constructor. Unlike the labels in ContractRepresentative, these
        /// descriptions do not pass through i18n().
        /// </summary>
        private void GuaranteedNegativeStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>() {
                new GuaranteedNegativeStatus { ID = GuaranteedNegativeStatusEnum.None, Description = "Não Definido" },
                new GuaranteedNegativeStatus { ID = GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder, Description = "Aguardando Liberação de Informativo" },
                new GuaranteedNegativeStatus { ID = GuaranteedNegativeStatusEnum.SalesOrderAllowed, Description = "Inf. de Venda Liberado" }
            };
        }
    }
}
