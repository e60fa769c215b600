/*
 * Domain service for sales-order number series. Get turns a missing row into
 * OrderDocumentNumberSerieNotFoundException, so callers never receive null. Add and Update run
 * Validate first, so a row that fails it never reaches the repository.
 */
using ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;

namespace ContractOne.Domain.Settings.DocumentNumberSeries;

public class OrderDocumentNumberSerieService(IOrderDocumentNumberSerieRepository repository)
    : IOrderDocumentNumberSerieService
{
    private readonly IOrderDocumentNumberSerieRepository _orderDocumentNumberSerieRepository = repository;

    /// <summary>
    /// Returns the row or throws; it never returns null.
    /// </summary>
    public OrderDocumentNumberSerie Get(int id)
    {
        var orderDocumentNumberSerie = _orderDocumentNumberSerieRepository.Get(id);

        if (orderDocumentNumberSerie is null)
            throw new OrderDocumentNumberSerieNotFoundException(id);

        return orderDocumentNumberSerie;
    }

    public void Add(OrderDocumentNumberSerie orderDocumentNumberSerie)
    {
        // Validate throws before the repository call, so invalid input is not persisted.
        orderDocumentNumberSerie.Validate();
        _orderDocumentNumberSerieRepository.Add(orderDocumentNumberSerie);
    }

    public void Update(OrderDocumentNumberSerie orderDocumentNumberSerie)
    {
        // Same order as Add: validate first, then write.
        orderDocumentNumberSerie.Validate();
        _orderDocumentNumberSerieRepository.Update(orderDocumentNumberSerie);
    }
}
