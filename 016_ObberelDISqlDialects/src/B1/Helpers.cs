using System.Linq;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Users;

namespace Obberel.DI.B1.Helpers
{
    /// <summary>
    /// Reads single company records by their codes; null when there is none.
    /// </summary>
    public static class B1Helper
    {
        private static T GetBy<T>(T table, string fieldName, object value) where T : TableAdapter, new()
        {
            var query = new TableQuery(table);
            query.Where.Add(new QueryParam(table.Collumns[fieldName], value));
            return table.FillCollection<T>(query).FirstOrDefault();
        }

        public static User GetUser(string userCode, string companyDb)
        {
            return GetBy(new User(companyDb), User.FieldsName.USER_CODE, userCode);
        }

        public static BusinessPartner GetBusinessPartner(string cardCode, string companyDb)
        {
            return GetBy(new BusinessPartner(companyDb), BusinessPartner.FieldsName.CardCode, cardCode);
        }

        public static Item GetItem(string itemCode, string companyDb)
        {
            return GetBy(new Item(companyDb), Item.FieldsName.ItemCode, itemCode);
        }
    }
}
