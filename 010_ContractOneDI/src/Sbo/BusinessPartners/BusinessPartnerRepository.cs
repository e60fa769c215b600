/*
 * Queries the business partner table of a company database by partner code. Both methods build the
 * same TableQuery, aliased T0, that selects only CardCode and CardName, and then fill
 * BusinessPartnerName rows from it. IsActive adds a filter on validFor.
 */
using System.Linq;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public class BusinessPartnerRepository : IBusinessPartnerRepository
    {
        public BusinessPartnerName GetPartnerName(string companyDb, string cardCode)
        {
            // CreateObject supplies the instance whose FillCollection runs the query. The query
            // itself is built on the BusinessPartner bound to companyDb.
            var BusinessPartnerName = DBContractOne.CreateObject<BusinessPartnerName>();
            var businessPartner = new BusinessPartner(companyDb);
            var tableQuery = new TableQuery(businessPartner, false, "T0");

            tableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            tableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardName]);
            // Requires an exact match on cardCode. FirstOrDefault keeps the first matching row,
            // and an empty result gives null, which BusinessPartnerNameHelper turns into an
            // exception.
            tableQuery.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            return BusinessPartnerName.FillCollection<BusinessPartnerName>(tableQuery).FirstOrDefault();
        }

        public bool IsActive(string companyDb, string cardCode)
        {       
            var BusinessPartnerName = DBContractOne.CreateObject<BusinessPartnerName>();
            var businessPartner = new BusinessPartner(companyDb);
            var tableQuery = new TableQuery(businessPartner, false, "T0");

            tableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            tableQuery.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardName]);
            tableQuery.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));
            // validFor must equal the yes-string that YesNoClass produces for tYES. A partner that
            // exists but is not flagged as valid therefore returns false, the same as a partner
            // that does not exist.
            tableQuery.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.tYES)));
        
            var businessPartnerName = BusinessPartnerName.FillCollection<BusinessPartnerName>(tableQuery).FirstOrDefault();

            return businessPartnerName != null;
        }
    }
}
