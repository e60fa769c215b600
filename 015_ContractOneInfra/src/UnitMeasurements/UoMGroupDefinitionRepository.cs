/*
 * Reads unit-of-measure group rows from the UGP1 table with raw SQL, either all of them or those
 * for one group. The injected company source repository is stored alongside the connection
 * control.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.Company;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ContractOne.Infra.UnitMeasurements
{
    public class UoMGroupDefinitionRepository : BaseRepository<UomDefinitionGroup>, IUoMGroupDefinitionRepository
    {
        private ICompanySourceRepository _companySourceRepository;

        public UoMGroupDefinitionRepository(ICompanySourceRepository companySourceRepository,IConnectionControl connectionControl) : base(connectionControl)
        {
            _companySourceRepository = companySourceRepository;
        }

        public List<UomDefinitionGroup> All()
        {
            // Returns every UGP1 row with no filter.
            string query = "SELECT * FROM [UGP1]".ToSQLAnsi();
            return Get(db => db.Query<UomDefinitionGroup>(query).ToList());
        }

        public List<UomDefinitionGroup> GetIdList(int id)
        {
            // id is an int, so for id 3 the statement is SELECT * FROM [UGP1] WHERE [UgpEntry] =
            // 3. Every row sharing that group entry is returned, so one group can yield several
            // entries.
            string query = $"SELECT * FROM [UGP1] WHERE [UgpEntry] = {id}".ToSQLAnsi();
            return Get(db => db.Query<UomDefinitionGroup>(query).ToList());
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }

}
