/*
 * Reads every row of the SRGC table in the common schema, choosing the schema name by whether
 * Runtime.IsHana is set. There is no fluent mapping, so rows map onto CompanyDataBaseUser by
 * column name.
 */
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.CompaniesDataBaseUsers;
using ContractOne.Domain.Extensions;

namespace ContractOne.Infra.CompanyDataBaseUsers
{
    public class CompanyDataBaseUserRepository : BaseRepository<CompanyDataBaseUser>, ICompanyDataBaseUserRepository
    {
        public CompanyDataBaseUserRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        private string _stringQuery
        {
            get 
            {
                // The schema is SBO-COMMON when not on HANA and SBOCOMMON on HANA; either text
                // still passes through ToSQLAnsi before use.
                if (!Runtime.IsHana)
                    return "SELECT * FROM [SBO-COMMON].[SRGC]".ToSQLAnsi();
                else
                    return "SELECT * FROM [SBOCOMMON].[SRGC]".ToSQLAnsi();
            }
        }

        public List<CompanyDataBaseUser> GetAllCompanyDataBaseUsers() 
        {
            return Get(db => db.Query<CompanyDataBaseUser>(_stringQuery).ToList());
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder) { }
    }
}
