/*
 * Reads the current date and time from the logged company's database server rather than from the
 * local clock. DataServidor is only the entity type handed to BaseRepository, and DefineStructure
 * adds no mapping for it. GetServerDate picks a HANA or SQL Server statement from the connection
 * type and returns the single scalar the statement produces.
 */
using System;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.Integrity;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Databases;

public class DataServidor
{
    public DateTime CurrentDate { get; set; }
}

public class ServerDate : BaseRepository<DataServidor>, IServerDate
{
    private readonly IDatabaseConnectionTypes _tiposDeConexaoComBancoDeDados;
    private readonly ILoggedCompany _loggedCompany;

    public ServerDate(ITransactionControl controleDeTransacao,
        IMappingCache mappingCache,
        IDatabaseConnectionTypes tiposDeConexaoComBancoDeDados,
        ILoggedCompany loggedCompany) :
        base(controleDeTransacao, mappingCache)
    {
        _tiposDeConexaoComBancoDeDados = tiposDeConexaoComBancoDeDados;
        _loggedCompany = loggedCompany;
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
    
    public DateTime GetServerDate()
    {
        // HANA needs FROM dummy to select a single row, while SQL Server's GETDATE() needs no
        // table.
        var query = _tiposDeConexaoComBancoDeDados.IsHana()
            ? "SELECT CURRENT_TIMESTAMP FROM dummy"
            : "SELECT GETDATE()";
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var result = db.Execute<DateTime>(query);
            return result;
        });
    }
}
