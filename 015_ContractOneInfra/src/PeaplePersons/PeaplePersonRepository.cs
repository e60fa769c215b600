/*
 * Reads the contact persons of one business partner from OCPR with a hand-written query, returning
 * the contact code, card code and name of each row.
 */
using ContractOne.Domain.BusinessOne.ContactPerson;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using LinqToDB.Mapping;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using ContractOne.Domain;

namespace ContractOne.Infra.PeaplePersons
{
    public class PeaplePersonRepository : BaseRepository<PeaplePerson>, IPeaplePersonRepository
    {
        public PeaplePersonRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<PeaplePerson> GetAllByCardCode(string CardCode)
        {
            // Single quotes in CardCode are doubled so the value stays inside the string literal.
            // A null CardCode interpolates as empty text, so the filter becomes CardCode = '' and
            // matches only rows with an empty code.
            var queryString = @$"SELECT 
                   [OCPR].[CntctCode],
                   [OCPR].[CardCode],
                   [OCPR].[Name]
                        FROM [OCPR]
                    WHERE
                        [OCPR].[CardCode] = '{CardCode?.Replace("'", "''")}'".ToSQLAnsi();
            return Get(db =>
            {
                return db.Query<PeaplePerson>(queryString).ToList();
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }

    }
}
