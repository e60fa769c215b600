/*
 * Looks up company source records by id, by business place, or by the row flagged as default. It
 * can also project a source into a small DTO of id, name and business place. Lookups go through
 * the base repository's helpers, except GetDefault, which runs raw SQL. The mapping ignores
 * HostDB, UserDB and PasswordDB, so those properties are never read from or written to the table.
 */
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Company;

namespace ContractOne.Infra.Company
{
    public class CompanySourceRepository : BaseRepository<CompanySource>, ICompanySourceRepository
    {
        public CompanySourceRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public CompanySource GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public List<CompanySource> All()
        {
            return GetAll();
        }

        public CompanySource GetDefault()
        {
            return base.Get(db => {
                // Only the first row with Default equal to 1 is returned; when no row matches,
                // FirstOrDefault yields null.
                var sql = $@"select * from ""IV_C1_CompanySource"" where ""Default""=1";

                return db.Query<CompanySource>(sql).FirstOrDefault();
            });
        }

        public CompanySource GetBy(int businessPlaceId)
        {
            return GetRecordBy(x => x.BusinessPlaceId == businessPlaceId);
        }

        public CompanySourceBplIdDTO GetSourceBplIdDTO(int companySrouceId)
        {
            // A source without a business place maps to BusinessPlaceId 0, and an id that matches
            // nothing returns null.
            return Get(db => GetTable<CompanySource>(db)
                .Where(CompanySourceFilter.GetById(companySrouceId))
                .Select(c => new CompanySourceBplIdDTO() 
                { 
                    Id = c.Id, 
                    CompanyName = c.CompanyName , 
                    BusinessPlaceId = c.BusinessPlaceId ?? 0
                }).FirstOrDefault()
            );
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string prefixo = AddonHelper.AddonPrefix(nameof(CompanySource));

            fluentMappingBuilder
                .Entity<CompanySource>()
                .HasTableName(prefixo)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.HostDB)
                .Ignore(x => x.UserDB)
                .Ignore(x => x.PasswordDB);
        }
    }
}
