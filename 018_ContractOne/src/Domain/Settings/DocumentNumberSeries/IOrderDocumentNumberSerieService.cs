/*
 * Service contract for OrderDocumentNumberSerie offering get by id, add and update, without the
 * repository's usage lookup.
 */
namespace ContractOne.Domain.Settings.DocumentNumberSeries
{
    public interface IOrderDocumentNumberSerieService
    {
        OrderDocumentNumberSerie Get(int id);

        void Add(OrderDocumentNumberSerie orderDocumentNumberSerie);

        void Update(OrderDocumentNumberSerie orderDocumentNumberSerie);
    }
}
