/*
 * Service over order document number series with the repository's reads. ValidateIfIsInUse returns
 * no value, and Save takes a whole list.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.DocumentNumberSeries
{
    public interface IOrderDocumentNumberSerieService
    {
        OrderDocumentNumberSerie GetByKey(int id);
        List<OrderDocumentNumberSerie> GetAll();
        OrderDocumentNumberSerie GetSerieByUsage(int companySouceId, int usageId);
        void ValidateIfIsInUse(OrderDocumentNumberSerie orderDocumentNumberSerie);
        void Save(List<OrderDocumentNumberSerie> documentNumberSeries);
    }
}
