/*
 * Reads SAP users from the logged company's database: one by user code, the whole list, or only
 * those not locked.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Users;
using ContractOne.Infra.Linq2Db.Databases;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class UserSboRepository : BaseRepository<UserSbo>, IUserSboRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public UserSboRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public UserSbo? GetByKey(string userCode)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, user => user.USER_CODE == userCode);
    }

    public List<UserSbo> GetAll()
    {
        return GetBy(_loggedCompany.CompanyDb, null);
    }

    /// <summary>
    /// Active means Locked equals the string YesNoClass.ToYesNoString gives for eYesNo.No, so a
    /// user with any other Locked value is left out.
    /// </summary>
    public List<UserSbo> GetActiveUsers()
    {
        return GetBy(_loggedCompany.CompanyDb, user => user.Locked == YesNoClass.ToYesNoString(eYesNo.No));
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}
