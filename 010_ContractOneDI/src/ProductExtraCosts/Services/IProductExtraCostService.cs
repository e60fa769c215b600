/*
 * Manages product extra cost records. It queries by filter, checks a status by id, adds, updates
 * and removes, and moves records through Reactivate, Close, Bill and CancelBill. Each of these
 * four has a single and a list overload. Bill and CancelBill take MeasurementExtraCost rather than
 * ProductExtraCost.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Measurements;

namespace ContractOne.DI.ProductExtraCosts.Services;

public interface IProductExtraCostService
{
    List<ProductExtraCost> GetProductExtraCosts(ProductExtraCostFilter filters);
    
    bool IsStatus(int id, ProductExtraCostStatusEnum status);

    void Reactivate(List<ProductExtraCost> extraCosts);

    void Reactivate(ProductExtraCost extraCost);
    
    void Close(List<ProductExtraCost> extraCosts);

    void Close(ProductExtraCost extraCost);

    void Bill(List<MeasurementExtraCost> msrExtraCosts);

    void Bill(MeasurementExtraCost msrExtraCost);

    void CancelBill(List<MeasurementExtraCost> msrExtraCosts);

    void CancelBill(MeasurementExtraCost msrExtraCost);
    
    void Add(List<ProductExtraCost> extraCosts);

    void Update(List<ProductExtraCost> extraCosts);
    
    void Update(ProductExtraCost extraCost);

    void Remove(ProductExtraCost extraCost);
}
