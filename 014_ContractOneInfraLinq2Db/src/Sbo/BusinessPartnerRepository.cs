/*
 * Reads business partner data from the OCRD table of the logged company's database. Each lookup
 * runs inside the base class's Execute against the database named by the stored company's
 * CompanyDb. One lookup projects selected columns through a LINQ query over the mapped entity. The
 * other reads a single user field with raw SQL. DefineStructure maps BusinessPartner to OCRD keyed
 * by CardCode, and MapStructure hands that same mapping to callers outside the class hierarchy.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class BusinessPartnerRepository : BaseRepository<BusinessPartner>, IBusinessPartnerRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        /// <summary>
        /// User field read by GetReleaseInstallmentType. It is spliced into the SQL text, so it
        /// must stay a fixed column name.
        /// </summary>
        private const string ReleaseInstallmentFieldName = "U_ReleaseInstallment";
        public BusinessPartnerRepository(ITransactionControl transactionControl,
                                         IMappingCache mappingCache,
                                         ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }


        /// <summary>
        /// Selects only six columns into the DTO and returns the first partner with the card code,
        /// or the default value when none matches.
        /// </summary>
        public BusinessPartnerDto GetBusinessPartnerDto(string cardCode)
        {
            return Execute<BusinessPartnerDto>(_loggedCompany.CompanyDb, (db) =>
            {
                var query = from c in GetTable<BusinessPartner>(db)
                            where c.CardCode == cardCode
                            select new BusinessPartnerDto() { CardCode = c.CardCode, CardName = c.CardName, Currency = c.Currency, PymCode = c.PymCode, GroupNum = c.GroupNum, ShipToDef = c.ShipToDef };

                return query.FirstOrDefault();
            });
        }
        /// <summary>
        /// When no row matches, FirstOrDefault yields 0, so an unknown card code reads as release
        /// installment type 0.
        /// </summary>
        public int GetReleaseInstallmentType(string cardCode)
        {
            return Execute<int>(_loggedCompany.CompanyDb, (db) =>
            {
                // The field name is a constant spliced into the text; the card code travels as a
                // parameter. The names are quoted: the database keeps them in mixed case.
                var query = $"SELECT \"{ReleaseInstallmentFieldName}\" FROM \"OCRD\" WHERE \"CardCode\" = @CardCode";
                return db.Query<int>(query, new DataParameter("CardCode", cardCode)).FirstOrDefault();
            });
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
            const string tableName = "OCRD";
            // OCRD is keyed by CardCode. The Where clause in GetBusinessPartnerDto filters on that
            // key, so at most one row is expected.
            fluentMappingBuilder.Entity<BusinessPartner>()
                         .HasTableName(tableName)
                         .HasPrimaryKey(c => c.CardCode);
        }
        public void MapStructure(FluentMappingBuilder fluentMappingBuilder) => DefineStructure(fluentMappingBuilder);

    }
}
