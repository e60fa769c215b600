/*
 * Defines the lookup table of quotation statuses, with eleven seed rows, each pairing a
 * QuotationStatusEnum value with the description shown to users. The table name comes from the
 * class name through Prefix.DefaultTableName. The rows are supplied through the OnBeforeLoadValues
 * event rather than being set once in the constructor. QuotationService uses two of these values
 * when FinalizePricing moves a quotation from sent-to-supplier to finalized pricing.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationStatus : TableAdapterDomain<QuotationStatusEnum>
    {
        public QuotationStatus() : base(Prefix.DefaultTableName(nameof(QuotationStatus)))
        {
            OnBeforeLoadValues += QuotationStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// Assigns a new list each time the event fires, so InicialValues always holds exactly this
        /// set of rows; an enum value with no row here gets no description in the table.
        /// </summary>
        private void QuotationStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter>()
            {
                new QuotationStatus(){ID = QuotationStatusEnum.None,                             Description = "Nenhum"},
                new QuotationStatus(){ID = QuotationStatusEnum.OnQuotation,                      Description = "Em cotação"},
                new QuotationStatus(){ID = QuotationStatusEnum.PendingApproval,                   Description = "Pendente de Aprovação"},
                new QuotationStatus(){ID = QuotationStatusEnum.Approved,                          Description = "Aprovado"},
                new QuotationStatus(){ID = QuotationStatusEnum.PartialApproved,                   Description = "Parcialmente aprovado"},
                new QuotationStatus(){ID = QuotationStatusEnum.Disapproved,                       Description = "Reprovado"},
                new QuotationStatus(){ID = QuotationStatusEnum.RequestCorrection,                Description = "Pedido de Correção"},
                new QuotationStatus(){ID = QuotationStatusEnum.Canceled,                         Description = "Cancelado"},
                new QuotationStatus(){ID = QuotationStatusEnum.Finished,                         Description = "Finalizado"},
                new QuotationStatus(){ID = QuotationStatusEnum.SendedToSupplier,                 Description = "Enviado para Fornecedor"},
                new QuotationStatus(){ID = QuotationStatusEnum.FinalizedPricing,                 Description = "Precificação Finalizada"},
            };
        }
    }
}
