/*
 * Reads business partner master data through the TableQuery layer: a release-installment user
 * field, the code and name pair, the validFor value, and the whole partner row. It also adds a
 * name-lookup subquery to a caller's query. Each read keeps only the first row via FirstOrDefault,
 * so a card code with no partner yields null, or 0 for the installment type.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using System.Data;
using System.Linq;

namespace ContractOne.Infra.Sbo
{
    public class BusinessPartnerSboRepository : IBusinessPartnerSboRepository
    {
        /// <summary>
        /// Unlike the other methods, this one takes the company database from the Connection
        /// singleton instead of a parameter. A card code that matches no partner returns 0.
        /// </summary>
        public int GetReleaseInstallmentType(string cardCode)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            BusinessPartner businessPartner = new BusinessPartner(companyDb);
            TableQuery query = new TableQuery(businessPartner, false, "T0");
            query.Fields.Add(GetReleaseInstallmentField());
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));
            var fila = businessPartner.FillCollection<TableAdapterInt>(query).FirstOrDefault();
            return fila?.IntColumn ?? 0;
        }

        /// <summary>
        /// Builds the user field name as "U_" followed by the field name. The alias maps the value
        /// onto TableAdapterInt.IntColumn, so FillCollection can read it as an int.
        /// </summary>
        private TableAdapterField GetReleaseInstallmentField() =>
            new TableAdapterField("U_" + QueryUserService.UserFieldsName.ReleaseInstallment, QueryUserService.UserFieldsDescription.ReleaseInstallment, DbType.Int32)
            {
                FieldType = eFieldType.Name,
                Alias = TableAdapterInt.FieldsName.IntColumn
            };

        public BusinessPartnerName GetPartnerName(string companyDb, string cardCode)
        {
            BusinessPartnerName businessPartnerName = DBContractOne.CreateObject<BusinessPartnerName>();

            BusinessPartner businessPartner = new BusinessPartner(companyDb);
            TableQuery query = new TableQuery(businessPartner, false, "T0");
            query.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            query.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardName]);
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            // Returns null when no partner has this card code.
            return businessPartnerName.FillCollection<BusinessPartnerName>(query).FirstOrDefault();
        }
        public TableAdapterString GetBusinessPartnerValidFor(string companyDb, string cardCode)
        {
            // This object is used only to run FillCollection. The table queried is the
            // BusinessPartner built below.
            BusinessPartnerName businessPartnerName = DBContractOne.CreateObject<BusinessPartnerName>();

            BusinessPartner businessPartner = new BusinessPartner(companyDb);
            TableQuery query = new TableQuery(businessPartner, false, "T0");
            // The alias lands validFor in TableAdapterString.StringColumn. The change is made on
            // this call's own BusinessPartner instance, so it does not reach other queries.
            businessPartner.Collumns[BusinessPartner.FieldsName.validFor].Alias = TableAdapterString.FieldsName.StringColumn;
            query.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.validFor]);
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            return businessPartnerName.FillCollection<TableAdapterString>(query).FirstOrDefault();
        }
        /// <summary>
        /// Appends a column named fieldName whose value is a scalar subquery returning the partner
        /// name. fieldCardCode is inserted as raw SQL, so it must be a column expression of the
        /// outer query, such as T0."CardCode". MAX keeps the subquery to one value, and a code with
        /// no partner gives NULL.
        /// </summary>
        public void AddCardNameByBusinessPartner(TableQuery mainTbQry, string fieldCardCode, string fieldName)
        {
            string avgPriceSqlString = $"(SELECT MAX(BUSPARTNER.\"{BusinessPartner.FieldsName.CardName}\") " +
                                       $"FROM \"{BusinessPartner.Definition.TableName}\" BUSPARTNER " +
                                       $"WHERE BUSPARTNER.\"{BusinessPartner.FieldsName.CardCode}\" = {fieldCardCode})";
            mainTbQry.Fields.Add(new TableAdapterField(fieldName, null, DbType.String) { FieldType = eFieldType.Constant, Value = avgPriceSqlString });
        }

        /// <summary>
        /// Returns the full partner row for the card code, or null when none exists. Callers test
        /// the result for null to learn whether the partner exists.
        /// </summary>
        public BusinessPartner ExistBusinessPartner(string cardCode)
        {
            BusinessPartner businessPartner = DBContractOne.CreateObject<BusinessPartner>();
            TableQuery query = new TableQuery(businessPartner, false);
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));
            return businessPartner.FillCollection<BusinessPartner>(query).FirstOrDefault();
        }
    }
}
