/*
 * Loads CalculationType rows by ID and runs SQL text supplied by the caller against the logged
 * company's database, returning the rows as a DataTable.
 */
using System.Data;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Data;
using LinqToDB.Mapping;
using LinqToDB;

namespace ContractOne.Infra.Linq2Db.Contracts;

public class CalculationTypeRepository : BaseRepository<CalculationType>, ICalculationTypeRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public CalculationTypeRepository(ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public CalculationType Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, c => c.ID == id);
    }

    /// <summary>
    /// The query string is sent exactly as given, with no parameters. The reader is loaded fully
    /// into the DataTable before the using declaration disposes it at the end of the lambda.
    /// </summary>
    public DataTable ExecuteQuery(string query)
    {
        return Execute<DataTable>(_loggedCompany.CompanyDb, db =>
        {
            using var dataReader = db.ExecuteReader(query);
            var retorno = new DataTable();
            retorno.Load(dataReader.Reader);
            return retorno;
        });
    }

    /// <summary>
    /// Left empty, so this repository adds no fluent mapping of its own for CalculationType.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
