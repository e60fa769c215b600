using System.Collections.Generic;
using System.Linq;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Users;
using Obberel.DI.B1.WithholdingTaxes;

namespace Obberel.DI.B1.Helpers
{
    /// <summary>
    /// Reads single company records by their codes; null when there is none, unless the method says otherwise.
    /// </summary>
    public static class B1Helper
    {
        private static List<T> GetAllBy<T>(T table, params KeyValuePair<string, object>[] filters) where T : TableAdapter, new()
        {
            var query = new TableQuery(table);
            foreach (var filter in filters)
                query.Where.Add(new QueryParam(table.Collumns[filter.Key], filter.Value));
            return table.FillCollection<T>(query);
        }

        private static T GetBy<T>(T table, string fieldName, object value) where T : TableAdapter, new()
        {
            return GetAllBy(table, new KeyValuePair<string, object>(fieldName, value)).FirstOrDefault();
        }

        /// <summary>
        /// Every record of the table in the company.
        /// </summary>
        public static List<T> GetAll<T>(string companyDb) where T : TableAdapter, new()
        {
            var table = new T { DBName = companyDb };
            return table.FillCollection<T>(new TableQuery(table));
        }

        public static User GetUser(string userCode, string companyDb)
        {
            return GetBy(new User(companyDb), User.FieldsName.USER_CODE, userCode);
        }

        /// <summary>
        /// The business partner of the code; an empty one when there is none.
        /// </summary>
        public static BusinessPartner GetBusinessPartner(string cardCode, string companyDb)
        {
            return GetBy(new BusinessPartner(companyDb), BusinessPartner.FieldsName.CardCode, cardCode) ?? new BusinessPartner(companyDb);
        }

        public static Item GetItem(string itemCode, string companyDb)
        {
            return GetBy(new Item(companyDb), Item.FieldsName.ItemCode, itemCode);
        }

        /// <summary>
        /// The withholding tax of the code; an empty one when there is none.
        /// </summary>
        public static WithholdingTax GetWitholdingTax(string wtCode, string companyDb)
        {
            return GetBy(new WithholdingTax(companyDb), WithholdingTax.FieldsName.WTCode, wtCode) ?? new WithholdingTax(companyDb);
        }

        /// <summary>
        /// The price of the item in the price list; an empty one (price 0) when there is none.
        /// </summary>
        public static ItemPrice GetItemPrice(string itemCode, int priceList, string companyDb)
        {
            return GetAllBy(new ItemPrice(companyDb),
                       new KeyValuePair<string, object>(ItemPrice.FieldsName.ItemCode, itemCode),
                       new KeyValuePair<string, object>(ItemPrice.FieldsName.PriceList, priceList)).FirstOrDefault()
                   ?? new ItemPrice(companyDb);
        }

        public static List<BussinessPartnerPaymentMethod> GetBusinessPartnerPayMethod(string cardCode, string companyDb)
        {
            return GetAllBy(new BussinessPartnerPaymentMethod(companyDb), new KeyValuePair<string, object>(BussinessPartnerPaymentMethod.FieldsName.CardCode, cardCode));
        }

        /// <summary>
        /// The company's administration settings; an empty object when there are none.
        /// </summary>
        public static Administration GetAdministration(string companyDb)
        {
            var administration = new Administration(companyDb);
            return administration.FillCollection<Administration>(new TableQuery(administration)).FirstOrDefault() ?? administration;
        }

        /// <summary>
        /// The company's address settings; an empty object when there are none.
        /// </summary>
        public static AdministrationExtension GetAdministrationExtension(string companyDb)
        {
            var extension = new AdministrationExtension(companyDb);
            return extension.FillCollection<AdministrationExtension>(new TableQuery(extension)).FirstOrDefault() ?? extension;
        }
    }
}

namespace Obberel.DI.B1.BusinessPartners
{
    public partial class BussinessPartnerPaymentMethod
    {
        /// <summary>
        /// The payment methods allowed for the business partner.
        /// </summary>
        public System.Collections.Generic.List<BussinessPartnerPaymentMethod> GetByCardCode(string cardCode)
        {
            var query = new TableQuery(this);
            query.Where.Add(new QueryParam(Collumns[FieldsName.CardCode], cardCode));
            return FillCollection<BussinessPartnerPaymentMethod>(query);
        }
    }
}
