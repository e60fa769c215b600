/*
 * Domain table keyed by QuotationSupplierStatusEnum, named directly through
 * Prefix.DefaultTableName rather than through a Definition struct. Before values load, its handler
 * supplies three default rows: none, on quotation and finalized.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// UDT QuotationSupplierStatus
    /// </summary>
    public class QuotationSupplierStatus : TableAdapterDomain<QuotationSupplierStatusEnum>
    {
        /// <summary>
        /// Cons QuotationSupplierStatus
        /// </summary>
        public QuotationSupplierStatus() : base (Prefix.DefaultTableName("QuotationSupplierStatus"))
        {
            OnBeforeLoadValues += QuotationStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// Valores iniciais
        /// </summary>
        private void QuotationStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Assigning a new list on each run keeps the defaults at exactly three entries however
            // often the event fires.
            InicialValues = new List<TableAdapter>() {
                new QuotationSupplierStatus(){ ID = QuotationSupplierStatusEnum.None, Description = "Nenhum"},
                new QuotationSupplierStatus(){ ID = QuotationSupplierStatusEnum.OnQuotation, Description = "Em cotação"},
                new QuotationSupplierStatus(){ ID = QuotationSupplierStatusEnum.Finalized, Description = "Finalizado"},
            };
        }
    }
}
