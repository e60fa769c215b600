/*
 * Checks whether at least one StockPatrimony row exists for the given warehouse code by filtering
 * the table on WhsCode and testing the filled collection for any element.
 */
using System.Linq;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Patrimony;

public class PatrimonyQueryService
{
    public bool ExistAnyDeposit(string whscode)
    {
        var stockPattrimony = DBContractOne.CreateObject<StockPatrimony>();
        var filter = new TableQuery(stockPattrimony, false);
        filter.Where.Add(new QueryParam(stockPattrimony.Collumns[StockPatrimony.FieldsName.WhsCode], whscode));
        return stockPattrimony.FillCollection<StockPatrimony>(filter).Any();
    }
}
