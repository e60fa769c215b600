/*
 * Reads and writes SboTransactionControl records through the mapper framework. The lookup filters
 * by object type and transaction type and returns the first match, or null when none exists. Add
 * and Update delegate to the record itself.
 */
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.SboTransactionControls;
using Obberel.DI;

namespace ContractOne.Infra.Sbo;

public class SboTransactionControlRepository : ISboTransactionControlRepository
{
    public SboTransactionControl GetByObjTypeAndTransactionType(string boObjectType, string transactionType)
    {
        SboTransactionControl mapper = DBContractOne.CreateObject<SboTransactionControl>();
        TableQuery query = new TableQuery(mapper, false);

        // Both conditions go into the same Where list, so a row must match both.
        query.Where.Add(new QueryParam(mapper.Collumns[SboTransactionControl.FieldsName.ObjType], boObjectType));
        query.Where.Add(new QueryParam(mapper.Collumns[SboTransactionControl.FieldsName.TransactionType], transactionType));

        return mapper.FillCollection<SboTransactionControl>(query).FirstOrDefault();
    }

    public void Add(SboTransactionControl sboTransactionControl)
    {
        sboTransactionControl.Add();
    }

    public void Update(SboTransactionControl sboTransactionControl)
    {
        sboTransactionControl.Update();
    }
}
