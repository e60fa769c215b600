/*
 * Reads the SAP Business One version from the CINF table as a SAPVersion.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Sbo
{
    public class SboVersionRepository : BaseRepository<SAPVersion>, ISboVersionRepository
    {
        public SboVersionRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public SAPVersion Get()
        {
            // The SQL text passes through ToSQLAnsi before it runs. LastOrDefault takes the last
            // returned row, or null when the table has none.
            return Get(db =>
                           db.Query<SAPVersion>("SELECT [Version] FROM CINF".ToSQLAnsi())
                             .LastOrDefault());
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
