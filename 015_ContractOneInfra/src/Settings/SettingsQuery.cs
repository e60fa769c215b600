/*
 * Builds an UPDATE statement that sets one integer per named column on every row of IV_C1_Setting,
 * quoting each column name and applying ToSQLAnsi before returning. For A=true and B=false it
 * produces "UPDATE [IV_C1_Setting] SET [A] = 1,  [B] = 0".
 */
using ContractOne.Domain.Extensions;
using ContractOne.Web.Models.Setting.FieldsSetting;
using System.Text;


namespace ContractOne.Infra.Settings
{
    public static class SettingsQuery
    {
        public static string BuildQuery(List<FieldsBooleanSettings> settings)
        {
            StringBuilder stringQuery = new StringBuilder();
            stringQuery.Append("UPDATE");
            stringQuery.Append(" [IV_C1_Setting] ");
            stringQuery.Append("SET");
            settings.ForEach(field =>
            {
                stringQuery.Append($" {QuoteIdentifier(field.Name)}");
                stringQuery.Append($" = {Convert.ToInt32(field.Value)}");
                stringQuery.Append(field == settings.Last() ? "" : ", ");
            });
            return stringQuery.ToString().ToSQLAnsi();
        }

        private static string QuoteIdentifier(string name)
        {
            // Any "]" inside the name is doubled so the bracketed identifier cannot be closed
            // early.
            return $"[{name?.Replace("]", "]]")}]";
        }
    }
}
