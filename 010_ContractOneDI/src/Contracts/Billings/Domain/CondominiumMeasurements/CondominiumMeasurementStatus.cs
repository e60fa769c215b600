/*
 * Supplies the lookup table of condominium measurement statuses, keyed by
 * CondominiumMeasurementStatusEnum. Before the base loads values, a handler fills InicialValues
 * with one description per status.
 */
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementStatus : TableAdapterDomain<CondominiumMeasurementStatusEnum>
    {
        public CondominiumMeasurementStatus() : base(Definition.TableName)
        {
            // Attaching the handler in the constructor puts the seed list in place whenever values
            // load.
            OnBeforeLoadValues += new(CondominiumMeasurementStatus_OnBeforeLoadValues);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementStatus");
        }

        private void CondominiumMeasurementStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Five seed entries, from None through Canceled, each pairing an enum ID with the
            // description text stored for it.
            InicialValues = [
             new CondominiumMeasurementStatus() { ID = CondominiumMeasurementStatusEnum.None, Description = "Não Definido" },
             new CondominiumMeasurementStatus() { ID = CondominiumMeasurementStatusEnum.PartialAllowedProvisioned, Description = "Parcialmente Lib./Prov." },
             new CondominiumMeasurementStatus() { ID = CondominiumMeasurementStatusEnum.Allowed, Description = "Liberado" },
             new CondominiumMeasurementStatus() { ID = CondominiumMeasurementStatusEnum.Provisioned, Description = "Provisionado" },
             new CondominiumMeasurementStatus() { ID = CondominiumMeasurementStatusEnum.Canceled, Description = "Cancelado" },
           ];
        }
    }
}
