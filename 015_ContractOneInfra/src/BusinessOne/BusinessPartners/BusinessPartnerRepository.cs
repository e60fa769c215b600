/*
 * Reads business partners from OCRD. The list and single-record lookups keep only rows whose
 * validFor is "Y" and pass their filters as expressions to the inherited GetListBy and
 * GetRecordBy. GetBusinessPartnerName builds its own query inside Get and returns just the code
 * and the name.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.businessPartners;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ContractOne.Infra.BusinessOne.BusinessPartners
{
    public class BusinessPartnerRepository : BaseRepository<BusinessPartner>, IBusinessPartnerRepository
    {
        private const string SIM_STRING = "S";
        private const string YES_STRING = "Y";
        public BusinessPartnerRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// Narrows the rows to CardType "S" as well as validFor "Y"; GetAllByCardType applies the
        /// same validity rule to whatever card type the caller passes.
        /// </summary>
        public List<BusinessPartner> GetAll()
        {
            return GetListBy(x => x.CardType == SIM_STRING && x.validFor == YES_STRING);
        }
        public List<BusinessPartner> GetAllByCardType(string cardType)
        {
            return GetListBy(x => x.CardType == cardType && x.validFor == YES_STRING) ;
        }
        public BusinessPartner GetByCardCode(string cardCode)
        {
            return base.GetRecordBy(x => (x.CardCode == cardCode && x.validFor == YES_STRING));
        }

        /// <summary>
        /// Unlike GetByCardCode, this lookup does not check validFor, so it also names partners
        /// that are not valid. Only CardCode and CardName are projected, and null comes back when
        /// no row matches.
        /// </summary>
        public BusinessPartnerName GetBusinessPartnerName(string cardCode)
        {

            return Get(db =>
            {

                IQueryable<BusinessPartner> tableQuery = GetTable<BusinessPartner>(db)
                        .Where(c => c.CardCode == cardCode);

                BusinessPartnerName returnObject = tableQuery.Select(c => new BusinessPartnerName()

                {
                    CardCode = c.CardCode,
                    CardName = c.CardName
                })
                 .FirstOrDefault();

                return returnObject;

            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = $"OCRD";
            fluentMappingBuilder.Entity<BusinessPartner>().HasTableName(tableName);


        }
    }
}
