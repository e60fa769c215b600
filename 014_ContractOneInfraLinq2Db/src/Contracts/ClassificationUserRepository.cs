/*
 * Checks in the logged company's database whether a user code is linked to a classification.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

public class ClassificationUserRepository: BaseRepository<ClassificationUser>, IClassificationUserRepository
{
    private readonly ILoggedCompany _loggedCompany;
    
    public ClassificationUserRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl,
        mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public bool Exists(int classificationId, string userCode)
    {
        // Both conditions must hold on the same row. Any yields false when no row matches, for
        // instance when an existing classification is paired with a user code that is not linked
        // to it.
        return Execute(_loggedCompany.CompanyDb, db => GetTable<ClassificationUser>(db).Any(c => c.ClassificationId == classificationId && c.UserCode == userCode));
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
