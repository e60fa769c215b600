/*
 * Reads the purchase settings record and writes boolean flags back to it. Update asks
 * PurchaseSettingsQuery to build an UPDATE statement from name/value pairs, converts it with
 * ToSQLAnsi and runs it through the base Execute.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Web.Models.Setting.FieldsSetting;
using LinqToDB.Mapping;
using System.Text;
using LinqToDB.Data;

namespace ContractOne.Infra.Settings
{
    public class PurchaseSettingsRepository : BaseRepository<PurchaseSetting>, IPurchaseSettingsRepository
    {
        public PurchaseSettingsRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public PurchaseSetting GetSettings()
        {
            // A null predicate is passed, so which record comes back is decided by the base
            // GetRecordBy.
            return GetRecordBy(null);
        }

        public void Update(List<FieldsBooleanSettings> fields)
        {
            // UpdateSettingsQuery returns raw SQL, so the ToSQLAnsi conversion has to happen here
            // before execution.
            string queryString = PurchaseSettingsQuery.UpdateSettingsQuery(fields).ToSQLAnsi();
            Execute(db => db.Execute(queryString));
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }

    public static class PurchaseSettingsQuery
    {
        public static string GetSettings()
        {
            // The settings row is fixed at ID 1.
            var query = $"SELECT * FROM [IV_C1_PurchaseSetting] WHERE [ID] = 1";
            return query.ToSQLAnsi();
        }

        /// <summary>
        /// There is no WHERE clause, so the assignments apply to every row of the table. For fields
        /// A=true and B=false the result is "UPDATE [IV_C1_PurchaseSetting] SET [A]= 1, [B]= 0".
        /// </summary>
        public static string UpdateSettingsQuery(List<FieldsBooleanSettings> fieldsBooleanSettings)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.Append("UPDATE ");
            queryBuilder.Append("[IV_C1_PurchaseSetting] ");
            queryBuilder.Append("SET ");

            fieldsBooleanSettings.ForEach(field =>
            {
                queryBuilder.Append(QuoteIdentifier(field.Name));
                queryBuilder.Append($"= {Convert.ToInt32(field.Value)}");
                // The separator is left off only for the list's last element.
                queryBuilder.Append(field == fieldsBooleanSettings.Last() ? "" : ", ");
            });

            return queryBuilder.ToString();
        }

        private static string QuoteIdentifier(string name)
        {
            // Doubles any closing bracket and wraps the name in brackets, so "a]b" becomes
            // "[a]]b]" and a null name becomes "[]".
            return $"[{name?.Replace("]", "]]")}]";
        }
    }
}
