/*
 * Stores OrderDocumentNumberSerie rows. They can be read by id, all at once, or by company source
 * and usage id. Single-row writes sit alongside an in-use check and SaveLines for a list.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.DocumentNumberSeries
{
    public interface IOrderDocumentNumberSerieRepository
    {
        OrderDocumentNumberSerie GetByKey(int id);
        List<OrderDocumentNumberSerie> GetAll();
        /// <summary>
        /// companySouceId keeps its declared spelling; the two ids together return one series.
        /// </summary>
        OrderDocumentNumberSerie GetSerieByUsage(int companySouceId, int usageId);
        bool IsOrderDocNumberSerieInUse(OrderDocumentNumberSerie orderDocumentNumberSerie);
        void Add(OrderDocumentNumberSerie orderDocumentNumberSerie);
        void Update(OrderDocumentNumberSerie orderDocumentNumberSerie);
        void Delete(OrderDocumentNumberSerie orderDocumentNumberSerie);
        void SaveLines(List<OrderDocumentNumberSerie> documentNumberSeries);
    }
}
