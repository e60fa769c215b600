/*
 * Persists OrderDocumentNumberSerie by id and finds one series by a company source id and usage id
 * pair.
 */
namespace ContractOne.Domain.Settings.DocumentNumberSeries
{
    public interface IOrderDocumentNumberSerieRepository
    {
        OrderDocumentNumberSerie Get(int id);

        OrderDocumentNumberSerie GetSerieByUsage(int companySourceId, int usageId);

        void Add(OrderDocumentNumberSerie orderDocumentNumberSerie);

        void Update(OrderDocumentNumberSerie orderDocumentNumberSerie);
    }
}
