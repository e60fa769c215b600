using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.TransactionNotifications;
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.TransactionNotifications;

/// <summary>
/// Runs the add-on's stored procedure (sp600) that tells which ERP approval templates apply to a
/// document of a contract, measurement, instalment or down payment.
/// </summary>
public class ProcessAuthorizationAlternativeRepository : BaseRepository<ProcessAuthorizationAlternative>, IProcessAuthorizationAlternativeRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public ProcessAuthorizationAlternativeRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// One row per approval template code the procedure returns; the rows are read before the
    /// connection is handed back.
    /// </summary>
    public IEnumerable<ProcessAuthorizationAlternative> GetProcessAuthorizations(IProcessAuthorizationAlternativeParam procAuthorizationAlternativeParam)
    {
        var procedure = $"\"{"ProcessAuthorizationAlternative".DefaultTableName()}\"";
        return Execute(_loggedCompany.CompanyDb, db => db.QueryProc<ProcessAuthorizationAlternative>(procedure,
                new DataParameter(ProcessAuthorizationAlternativeParam.FieldsName.ContractId, procAuthorizationAlternativeParam.ContractId),
                new DataParameter(ProcessAuthorizationAlternativeParam.FieldsName.MeansumentId, procAuthorizationAlternativeParam.MeansumentId),
                new DataParameter(ProcessAuthorizationAlternativeParam.FieldsName.InstallmentId, procAuthorizationAlternativeParam.InstallmentId),
                new DataParameter(ProcessAuthorizationAlternativeParam.FieldsName.DownPaymentId, procAuthorizationAlternativeParam.DownPaymentId))
            .ToList());
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
