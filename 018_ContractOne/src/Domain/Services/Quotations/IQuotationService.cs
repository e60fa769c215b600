/*
 * Provides add, update, remove, key lookup and listing for quotations, plus a supplier entry
 * lookup by quotation id.
 */
using ContractOne.Domain.Quotations;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Quotations
{
    public interface IQuotationService
    {
        void Add(Quotation quotation);
        void Remove(Quotation quotation);
        void Update(Quotation quotation);
        Quotation GetByKey(int Id);
        List<Quotation> GetAll();
        QuotationSupplier GetQuotationSuplier(int quotationId, string suplierId);
        /// <summary>
        /// The argument type selects this overload: a QuotationSupplier with a bool finalize,
        /// separate from Update(Quotation).
        /// </summary>
        void Update(QuotationSupplier quotation, bool finalize);
    }
}
