/*
 * Has the same signatures as IQuotationAtachRepository, one to one; only Add, Update and the
 * supplier list are named differently here.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public interface IQuotationAtachService
    {
        QuotationSupplyAttach Get(int id);
        void AddQuotation(QuotationSupplyAttach attachments);
        void UpdateQuotation(QuotationSupplyAttach attachments);
        void Remove(QuotationSupplyAttach attachments);
        List<QuotationSupplyAttach> GetAttaches(int supplierId);
        List<ContractOne.DI.Archives.Archive> GetArchive(int id);
    }
}
