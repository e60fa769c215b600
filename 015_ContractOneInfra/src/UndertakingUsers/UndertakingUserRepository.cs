/*
 * Stores and reads UndertakingUser links between users and project codes. Simple CRUD and
 * predicate lookups go through the base repository, and GetAllByUserCode runs hand-written SQL
 * that adds the project name from OPRJ.
 */
using ContractOne.Domain.UndertakingUsers;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using LinqToDB.Data;

namespace ContractOne.Infra.UndertakingUsers
{
    public class UndertakingUserRepository : BaseRepository<UndertakingUser>, IUndertakingUserRepository
    {
        public UndertakingUserRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(UndertakingUser undertakingUser)
        {
            Add(undertakingUser, null);
        }

        public List<UndertakingUser> GetAllByUserCode(string userCode)
        {

            // The user filter sits in the INNER JOIN condition, which for an inner join has the
            // same effect as a WHERE clause. Rows whose PrjCode has no match in OPRJ are dropped.
            // Single quotes in userCode are doubled, so a'b becomes 'a''b', and a null code yields
            // '' and matches only empty user names.
            string query = @$"

                SELECT 
	                [T1].[Id],
	                [T1].[PrjCode],
	                [T2].[PrjName],
	                [T1].[UserName],
	                [T1].[Locked]

                 FROM [IV_C1_UndertakingUser] [T1]
	                INNER JOIN [OPRJ] [T2]
		                ON [T2].[PrjCode] = [T1].[PrjCode] AND [T1].[UserName] = '{userCode?.Replace("'", "''")}'

            ".ToSQLAnsi();
             

            // Get runs the raw query against the connection and maps the columns by name onto
            // UndertakingUser.
            return Get(db => db.Query<UndertakingUser>(query).ToList());

        }

        public List<UndertakingUser> GetAllUndetakingUsers()
        {
            return GetAll();
        }

        public UndertakingUser GetByKey(int undertakingId)
        {
            return GetRecordBy(x => x.Id == undertakingId);
        }

        public List<UndertakingUser> GetByPrjCode(string prjCode)
        {
            return GetListBy(x => x.PrjCode == prjCode);
        }

        public void Remove(UndertakingUser undertakingUser)
        {
            // Argument order is null first and entity second, unlike Add and Update.
            Remove(null , undertakingUser);
        }

        public void Update(UndertakingUser undertakingUser)
        {
            Update(undertakingUser, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
