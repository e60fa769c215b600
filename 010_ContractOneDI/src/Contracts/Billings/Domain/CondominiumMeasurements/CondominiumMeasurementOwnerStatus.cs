/*
 * Builds a lookup table for CondominiumMeasurementOwnerStatusEnum on top of TableAdapterDomain.
 * Just before values are loaded, the handler supplies four rows, one per member that the owner
 * classes use, each pairing the member with a label.
 */
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementOwnerStatus : TableAdapterDomain<CondominiumMeasurementOwnerStatusEnum>
    {
        public CondominiumMeasurementOwnerStatus()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += CondominiumMeasurementOwnerStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// The list is rebuilt every time the event fires. A new enum member gets a row only if it
        /// is added to this list.
        /// </summary>
        private void CondominiumMeasurementOwnerStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            this.InicialValues = new System.Collections.Generic.List<TableAdapter> {
                new CondominiumMeasurementOwnerStatus { ID = CondominiumMeasurementOwnerStatusEnum.None , Description = "Não Definido"},
                new CondominiumMeasurementOwnerStatus { ID = CondominiumMeasurementOwnerStatusEnum.Allowed , Description = "Liberado"},
            new CondominiumMeasurementOwnerStatus { ID = CondominiumMeasurementOwnerStatusEnum.Provisioned , Description = "Provisionado"},
            new CondominiumMeasurementOwnerStatus { ID = CondominiumMeasurementOwnerStatusEnum.WaitingRelease , Description = "Aguardando Liberação"}
            };
        }

        public partial struct Definition
        {
            /// <summary>
            /// The table name is derived from the class name through Prefix.DefaultTableName.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(CondominiumMeasurementOwnerStatus));
        }
    }
}
