/*
 * Checks for and loads usage records by ID. ExistUsageId queries through the factory-created
 * mapper. GetUsage builds the mapper on the current connection's company database and returns it
 * without checking GetByKey's result.
 */
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1.Usages;

namespace ContractOne.Infra.Sbo;

public class UsageRepository : IUsageRepository
{
    public bool ExistUsageId(int sapUseId)
    {
        Usage mapper = DBContractOne.CreateObject<Usage>();
        TableQuery query = new TableQuery(mapper, false);

        query.Where.Add(new QueryParam(mapper.Collumns[Usage.FieldsName.ID], sapUseId));

        return mapper.FillCollection<Usage>(query).Any();
    }

    public Usage GetUsage(int sapUseId)
    {
        string databaseName = Connection.Instance.ConnectionParameter.CompanyDb;

        Usage mapper = new Usage(databaseName);
        mapper.GetByKey(sapUseId);
        return mapper;
    }
}
