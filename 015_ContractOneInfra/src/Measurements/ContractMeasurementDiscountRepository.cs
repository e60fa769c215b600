/*
 * Stores and reads contract measurement discount records. Add, Update and Remove pass the call on
 * to the entity's own methods. The readers create an empty entity with DBContractOne.CreateObject,
 * wrap it in a TableQuery and let FillCollection run the query and build the result list.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.MeasurementsDiscount;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOne.Infra.Measurements;

public class ContractMeasurementDiscountRepository : IContractMeasurementDiscountRepository
{
    public void Add(ContractMeasurementDiscount measurementDiscount)
    {
        measurementDiscount.Add();
    }

    public void Update(ContractMeasurementDiscount measurementDiscount)
    {
        measurementDiscount.Update();
    }

    public void Remove(ContractMeasurementDiscount measurementDiscount)
    {
        measurementDiscount.Remove();
    }

    public ContractMeasurementDiscount Get(int id)
    {
        var measurementDiscount = DBContractOne.CreateObject<ContractMeasurementDiscount>();
        var tb = new TableQuery(measurementDiscount);

        // The id argument is matched against the ContractId column, not a row id. If a contract
        // has several discounts, only the first returned row comes back, and null comes back when
        // none match.
        tb.Where.Add(new QueryParam(measurementDiscount.Collumns[ContractMeasurementDiscount.FieldsName.ContractId], id));
        var sql = SqlDialectFactory.Generator.GetSelectStatment(tb).Item1;

        return measurementDiscount.FillCollection<ContractMeasurementDiscount>(tb).FirstOrDefault();
    }

    public List<ContractMeasurementDiscount> GetAll()
    {
        var measurementDiscount = DBContractOne.CreateObject<ContractMeasurementDiscount>();
        var tb = new TableQuery(measurementDiscount);
        return measurementDiscount.FillCollection<ContractMeasurementDiscount>(tb);
    }
}
