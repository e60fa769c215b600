/*
 * Domain table of measurement apportionment statuses keyed by MeasurementApportionmentStatusEnum,
 * stored under the name built by Prefix.DefaultTableName. The constructor hooks the before-load
 * event so its handler fills the five fixed rows.
 */
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Billings
{
    public class MeasurementApportionmentStatus : TableAdapterDomain<MeasurementApportionmentStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementApportionmentStatus");
        }

        public MeasurementApportionmentStatus() : base(Definition.TableName)
        {
            // The handler's name does not match the class name, but it is the method below.
            // Because the subscription happens here, every new instance registers its own handler,
            // including the instances created inside the handler.
            OnBeforeLoadValues += new TableAdapterEventHandler(MeasurementStatus_OnBeforeLoadValues);
        }

        /// <summary>
        /// Sets InicialValues to None, WaitingRelease, PaymentProvisioned, Canceled and
        /// BillingAllowed in that order; the descriptions are stored as literal strings without
        /// i18n.
        /// </summary>
        private void MeasurementStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new MeasurementApportionmentStatus() { ID = MeasurementApportionmentStatusEnum.None, Description = "Não Definido"},
                new MeasurementApportionmentStatus() { ID = MeasurementApportionmentStatusEnum.WaitingRelease, Description = "Aguardando Liberação"},
                new MeasurementApportionmentStatus() { ID = MeasurementApportionmentStatusEnum.PaymentProvisioned, Description = "Pagamento Provisionado"},
                new MeasurementApportionmentStatus() { ID = MeasurementApportionmentStatusEnum.Canceled, Description = "Cancelada"},
                new MeasurementApportionmentStatus() { ID = MeasurementApportionmentStatusEnum.BillingAllowed, Description = "Liberada para Faturamento"},
            };
        }
    }
}
