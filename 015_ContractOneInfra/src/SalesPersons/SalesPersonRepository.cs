/*
 * Finds one sales person by numeric code, using a single equality condition on the sales person
 * table adapter.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.SalesPersons;
using Obberel.DI;
using Obberel.DI.B1.SalesPersons;
using System.Linq;

namespace ContractOne.Infra.SalesPersons;

public class SalesPersonRepository : ISalesPersonRepository
{
    /// <summary>
    /// Recupera o vendedor pelo código informado - SBO
    /// </summary>
    public SalesPerson? ExistSalesPerson(int slpCode)
    {
        SalesPerson sales = DBContractOne.CreateObject<SalesPerson>();

        TableQuery tq = new TableQuery(sales);

        tq.Where.Add(new QueryParam(sales.Collumns[SalesPerson.FieldsName.SlpCode], slpCode));
        // The result is null when no row has that code, so callers can use it as an existence
        // check.
        return sales.FillCollection<SalesPerson>(tq).FirstOrDefault();
    }
}
