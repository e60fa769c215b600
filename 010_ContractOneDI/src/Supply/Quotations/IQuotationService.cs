/*
 * Declares the quotation service: record maintenance, closing purchase-request lines tied to a
 * quotation, finalizing pricing by quotation id, and contact-person lookup.
 */
using ContractOne.DI.Settings;

namespace ContractOne.DI.Supply.Quotations
{
    public interface IQuotationService
    {
        Quotation Get(int id);
        void AddQuotation(Quotation quotation);
        void UpdateQuotation(Quotation quotation);
        void Remove(Quotation quotation);
        /// <summary>
        /// Each closing operation comes in two forms, one taking the quotation id and one the
        /// Quotation object. The ByLines pair takes a Setting; the Lines pair takes a company
        /// database name.
        /// </summary>
        void ClosePurchaseRequestByLines(int quotationId, Setting setting);
        void ClosePurchaseRequestByLines(Quotation quotation, Setting setting);
        void ClosePurchaseRequestLines(int quotationId, string companyDb);
        void ClosePurchaseRequestLines(Quotation quotation, string companyDb);
        void FinalizePricing(int quotationId);

        List<QuotationContactPerson> GetContactPerson(int id);
    }
}
