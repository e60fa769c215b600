/*
 * Lists the branches (OBPL rows) a user may work in. GetBusinessPlaces first asks the
 * administration repository whether the company uses multiple branches. Without them it returns
 * the rows flagged MainBPL "Y", whatever the user. With them it runs raw SQL that joins OBPL to
 * USR6 on BPLId for that user. DefaultBPL is left out of the mapping, so it is not bound to a
 * column.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Administrations;
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ContractOne.Infra.BusinessOne.BusinessPlaces
{

    public class BusinessPlaceRepository : BaseRepository<BusinessPlace>, IBusinessPlaceRepository
    {
        private IAdministrationRepository _administrationRepository;

        public BusinessPlaceRepository(IConnectionControl connectionControl, IAdministrationRepository administrationRepository) : base(connectionControl)
        {
            _administrationRepository = administrationRepository;
        }

        public List<BusinessPlace> GetBusinessPlaces(string userCode)
        {

            return Get(db =>
            {

                // The branch mode is read again from OADM on every call, and neither path uses the
                // outer Get's db parameter.
                if( !_administrationRepository.IsMultipleBranch())
                {
                    return GetMain();
                }
                else
                {
                    return GetMultipleBranchs(userCode);
                }
                

            });

        }

        private List<BusinessPlace> GetMultipleBranchs(string userCode)
        {

            var query = GetQuery(userCode);
            return Get(db =>
            {
                return db.Query<BusinessPlace>(query).ToList();
            });

        }

        private List<BusinessPlace> GetMain()
        {
            return GetListBy(x => x.MainBPL == "Y");
        }

        /// <summary>
        /// Single quotes in userCode are doubled so the value stays a single SQL literal, e.g.
        /// O'Neil becomes 'O''Neil', and a null userCode leaves an empty literal. Disabled branches
        /// are dropped, and DISTINCT collapses duplicate rows from the join.
        /// </summary>
        private string GetQuery(string userCode)
        {
            return (@"
                SELECT Distinct [T0].[BPLId], [T0].[BPLName], [T0].[MainBPL] , [T0].[DflWhs] 
	                from 
	                [OBPL] [T0]
	                INNER JOIN [USR6] [T1] ON ([T1].[BPLId] = [T0].[BPLId])

                where [T1].[UserCode] = '" + userCode?.Replace("'", "''") + @"'
                AND [T0].[Disabled] = 'N'").ToSQLAnsi();
        }

        public BusinessPlace GetBusinessPlace(int BPLId)
        {
            return GetRecordBy(x => x.BPLId == BPLId);
        }

        public bool IsMultileBranch()
        {
            return Get(db =>
            {
                return _administrationRepository.IsMultipleBranch();
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

            var tableName = $"OBPL";
            fluentMappingBuilder.Entity<BusinessPlace>()
                .HasTableName(tableName)
                .Ignore(x => x.DefaultBPL);
        }
    }
}
