/*
 * Lists the business places assigned to a user in the logged company's database. It joins the USR6
 * user assignments to the OBPL places on BPLId. The SQL is written with bracket-quoted names and
 * passed through ToSQLAnsi before it runs. The user code is bound as a parameter rather than
 * spliced into the text.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.BusinessPlaces;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class BusinessPlaceRepository : BaseRepository<BusinessPlaceDto>, IBusinessPlaceRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public BusinessPlaceRepository(ITransactionControl transactionControl,
                                        IMappingCache mappingCache,
                                        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }
        public List<BusinessPlaceDto> GetBusinessPlaces(string userCode)
        {
            return Execute<List<BusinessPlaceDto>>(_loggedCompany.CompanyDb, (db) =>
                {
                    // Only BPLId and BPLName are selected; they are the columns read into each
                    // BusinessPlaceDto.
                    var strlSql = @"SELECT [O].[BPLId], [O].[BPLName] 
                     FROM [USR6] [U]
                     INNER JOIN [OBPL] [O] ON [O].[BPLId] = [U].[BPLId]
                     WHERE [U].[UserCode] = @UserCode".ToSQLAnsi();
                    // A user with no assignments yields an empty list, not null.
                    return db.Query<BusinessPlaceDto>(strlSql, new DataParameter("UserCode", userCode)).ToList();
                });
        }



        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
