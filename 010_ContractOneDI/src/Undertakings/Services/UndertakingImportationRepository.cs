/*
 * Gives undertaking importation its lookups against a company database and the ContractOne tables.
 * The Get methods return the first matching project, cost centre, contact, bank account or
 * product, or the default value when nothing matches. The Exist methods answer true or false. Most
 * methods build a TableQuery on a new table object with a single equality filter, while others
 * call GetByKey or hand the work to BusinessPartnerService. No state is kept between calls, so the
 * methods can be called in any order.
 */
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Counties;
using Obberel.DI.B1.Countries;
using Obberel.DI.B1.States;
using Obberel.DI.B1.Projects;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using BusinessPlaces = Obberel.DI.B1.BusinessPlaces;
using Verifications = ContractOne.Common.Verifications;

namespace ContractOne.DI.Undertakings.Services
{
    public class UndertakingImportationRepository : IUndertakingImportationRepository
    {
        /// <summary>
        /// Filters the project table on its code column; when no project has that code,
        /// FirstOrDefault yields the default value.
        /// </summary>
        public ProjectCode GetProject(string companyDb, string code)
        {
            ProjectCode project = new (companyDb);
            TableQuery query = new (project);

            query.Where.Add(new QueryParam(project.Collumns[ProjectCode.FieldsName.PrjCode], code));
            return project.FillCollection<ProjectCode>(query).FirstOrDefault();
        }

        public CenterCostsCode GetCenterCost(string companyDb, string ocrCode)
        {
            CenterCostsCode costs = new(companyDb);
            TableQuery query = new(costs);

            // The code passed in is compared with the cost centre code column; the first match or
            // null is returned.
            query.Where.Add(new QueryParam(costs.Collumns[CenterCostsCode.FieldsName.OcrCode], ocrCode));
            return costs.FillCollection<CenterCostsCode>(query).FirstOrDefault();
        }

        /// <summary>
        /// The filter is on the contact code column alone, not on a business partner, so the
        /// numeric code by itself decides which contact is returned.
        /// </summary>
        public BusinessPartnerContact GetContactPerson(string companyDb, int contactPrsnCode)
        {
            BusinessPartnerContact contact = new(companyDb);
            TableQuery query = new(contact);

            query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.CntctCode], contactPrsnCode));
            return contact.FillCollection<BusinessPartnerContact>(query).FirstOrDefault();
        }

        public BusinessPartnerBankAccount GetBankAccount(string companyDb, int bankAbsEntry)
        {
            BusinessPartnerBankAccount bankAccount = new(companyDb);
            TableQuery query = new(bankAccount);

            query.Where.Add(new QueryParam(bankAccount.Collumns[BusinessPartnerBankAccount.FieldsName.AbsEntry], bankAbsEntry));
            return bankAccount.FillCollection<BusinessPartnerBankAccount>(query).FirstOrDefault();
        }

        public bool ExistBusinessPartner(string companyDb, string cardCode)
        {
            // Existence of the card code is left entirely to BusinessPartnerService for the given
            // company database.
            BusinessPartnerService businessPartnerService = new();
            return businessPartnerService.ExistBusinessPartner(companyDb, cardCode);
        }

        public bool ExistBusinessPlace(string companyDb, int bplId)
        {
            BusinessPlaces.BusinessPlace businessPlace = new(companyDb);
            TableQuery query = new(businessPlace, false, "T0");

            // Only the BPLId column is selected, because the row count alone decides existence.
            query.Fields.Add(businessPlace.Collumns[BusinessPlaces.BusinessPlace.FieldsName.BPLId]);
            query.Where.Add(new QueryParam(businessPlace.Collumns[BusinessPlaces.BusinessPlace.FieldsName.BPLId], bplId));
            var data = businessPlace.GetData(query);

            // True only when the result is neither null nor DBNull and holds at least one row; the
            // int row count is converted and compared with decimal zero, so one row gives 1 > 0.
            return !Verifications.Verify.IsNullOrDbNull(data) && data.Rows.Count > decimal.Zero;
        }

        public bool ExistCountry(string companyDb, string code)
        {
            Country country = new(companyDb);
            return country.GetByKey(code);
        }

        public bool ExistState(string companyDb, string code, string countryCode)
        {
            State state = new(companyDb);
            // The key has two parts, so a state code that exists only under another country code
            // does not match.
            return state.GetByKey(code, countryCode);
        }

        public bool ExistCounty(string companyDb, int absId)
        {
            County county = new(companyDb);
            return county.GetByKey(absId);
        }

        public bool ExistAreaType(int areaTypeId)
        {
            // Unlike the lookups above, these three checks take no company database: the object
            // comes from the DBContractOne factory, and the parameterless GetByKey uses the Id
            // assigned just before it, so that assignment must come first.
            Products.ProductArea productArea = DBContractOne.CreateObject<Products.ProductArea>();
            productArea.Id = areaTypeId;
            return productArea.GetByKey();
        }

        public bool ExistProductType(int productTypeId)
        {
            Products.ProductType productType = DBContractOne.CreateObject<Products.ProductType>();
            productType.Id = productTypeId;
            return productType.GetByKey();
        }

        public bool ExistActivityGroup(int activityGroupId)
        {
            Products.ProductActivityGroup productActivityGroup = DBContractOne.CreateObject<Products.ProductActivityGroup>();
            productActivityGroup.Id = activityGroupId;
            return productActivityGroup.GetByKey();
        }

        public Products.UndertakingProducts.UndertakingProduct GetDefaultProduct(Undertaking undertaking)
        {
            // FillProducts must run before Products is read, and the passed undertaking keeps the
            // filled products afterwards; the first product is taken as the default, or the
            // default value when there are none.
            undertaking.FillProducts();
            Products.UndertakingProducts.UndertakingProduct undertakingProduct = undertaking.Products.FirstOrDefault();
            return undertakingProduct;
        }

    }
}
