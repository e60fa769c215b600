/*
 * Creates measurements from imported purchase order documents and checks a line total against its
 * remaining balance.
 */
using ContractOne.DI.Importations;

namespace ContractOne.DI.Contracts.Measurements
{
    public interface ICreateMeasurementByPurchaseOrderService
    {
        void CreateMeasuremnetByPurchaseOrder(DocumentImport documents);
        void ValidLineTotalIsGreaterThanLineTotalBalance(decimal lineTotal, decimal lineTotalBalance, int contractlineId);
    }
}
