/*
 * Declares storage operations for Quotation records, plus the QuotationContactPerson list for an
 * integer id.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public interface IQuotationRepository
    {
        Quotation Get(int id);
        void Add(Quotation quotation);
        void Update(Quotation quotation);
        void Remove(Quotation quotation);
        List<QuotationContactPerson> GetContactPerson(int id);
    }
}
