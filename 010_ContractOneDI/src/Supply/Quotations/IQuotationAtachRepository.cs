/*
 * Declares storage operations for QuotationSupplyAttach records: lookup and changes by record, a
 * list keyed by a supplier id, and Archive entries for an id.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public interface IQuotationAtachRepository
    {
        QuotationSupplyAttach Get(int id);
        void Add(QuotationSupplyAttach attachments);
        void Update(QuotationSupplyAttach attachments);
        void Remove(QuotationSupplyAttach attachments);
        List<QuotationSupplyAttach> GetAttachDocments(int supplierId);
        List<ContractOne.DI.Archives.Archive> GetArchive(int id);
    }
}
