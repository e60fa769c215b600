/*
 * Seeds the lookup table for a measurement's invoice status with six fixed rows: None, Pending,
 * Approved, Disapproved, Canceled and Closed. As in the other lookup classes, the constructor
 * subscribes to OnBeforeLoadValues and the handler assigns InicialValues.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Measurements
{
    public class MeasurementStatusInvoice : TableAdapterDomain<MeasurementStatusInvoiceEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementStatusInvoice");
        }
                
        public MeasurementStatusInvoice() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += MeasurementStatusInvoice_OnBeforeLoadValues;
        }

        private void MeasurementStatusInvoice_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // This enum is separate from MeasurementStatusEnum, and its descriptions use the
            // masculine form ("Cancelado"), where MeasurementStatus uses "Cancelada". The two
            // lists are kept independently.
            this.InicialValues = new List<TableAdapter>()
            {
                new MeasurementStatusInvoice(){ID = MeasurementStatusInvoiceEnum.None, Description = "Não Definido"},
                new MeasurementStatusInvoice(){ID = MeasurementStatusInvoiceEnum.Pending, Description = "Pendente"},
                new MeasurementStatusInvoice(){ID = MeasurementStatusInvoiceEnum.Approved, Description = "Aprovado"},
                new MeasurementStatusInvoice(){ID = MeasurementStatusInvoiceEnum.Disapproved, Description = "Reprovado"},
                new MeasurementStatusInvoice(){ID = MeasurementStatusInvoiceEnum.Canceled, Description = "Cancelado"},
                new MeasurementStatusInvoice(){ID = MeasurementStatusInvoiceEnum.Closed, Description = "Fechado"}
            };
        }
        
    }
}
