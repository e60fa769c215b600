/*
 * Covers contract line items with two interfaces. The service extends IProcess, adds progress
 * events and sheet column metadata, and turns System.Data tables or single rows into
 * ContractLineItem objects. The query interface only reads items by contract line and checks links
 * to measurement lines.
 */
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.ContractLineItems
{
    public interface IContractLineItemService : IProcess
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        /// <summary>
        /// The column count and the column-name list are separate properties, so nothing in the
        /// type forces them to agree.
        /// </summary>
        int QtdColumnsSheetItems { get; }
        List<string> ContractLineItemColumns { get; }

        void SaveSheetInDirectory(string targetPath);
        List<ContractLineItem> CreateContractLineItemsByDataTable(DataTable dataTable);
        ContractLineItem CreateContractLineItemByDataRow(DataRow row);
    }

    public interface IContractLineItemQueries
    {
        List<ContractLineItem> GetLineItemsByContractLineId(int contractLineId);
        List<ContractLineItem> GetValidLineItemsToMeasurement(int contractLineId);
        bool HasMeasurementLineLinked(int contractLineItemId);
    }
}
