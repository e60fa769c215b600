/*
 * Seeds the measurement-status lookup table with eleven fixed rows, from None through
 * WaitingRelease. The constructor takes its table name from Definition.TableName, which
 * Prefix.DefaultTableName builds once, and subscribes MeasurementStatus_OnBeforeLoadValues. That
 * handler sets InicialValues to the fixed list each time the event is raised.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace ContractOne.DI.Measurements
{
    public class MeasurementStatus : TableAdapterDomain<MeasurementStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementStatus");
        }
                
        public MeasurementStatus() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += MeasurementStatus_OnBeforeLoadValues;
        }

        private void MeasurementStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Each row pairs an enum member with its Portuguese description. None is a real row
            // ("Não Definido"), so an unset status still has a description. A
            // MeasurementStatusEnum member that has no entry in this list gets no row from it.
            this.InicialValues = new List<TableAdapter>()
            {
                new MeasurementStatus(){ID = MeasurementStatusEnum.None, Description = "Não Definido"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.PendingDocument, Description = "Pendente de Documento"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.PendingApproved, Description = "Pendente de Aprovação"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.Approved, Description = "Aprovado"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.Disapproved, Description = "Reprovado"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.PaymentProvisioned, Description = "Pagamento Provisionado"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.Canceled, Description = "Cancelada"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.BillingAllowed, Description = "Liberada para Faturamento"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.PendingCorrection, Description = "Pedido de Correção"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.PreliminaryMeasurment, Description = "Pré-medição"},
                new MeasurementStatus(){ID = MeasurementStatusEnum.WaitingRelease, Description = "Aguardando Liberação"}

            };
        }
    }
}
