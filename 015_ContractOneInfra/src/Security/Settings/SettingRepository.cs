/*
 * Reads and writes the add-on's settings row: GetSetting and Update go through BaseRepository,
 * while SaveFieldsSettings builds its own UPDATE so that any list of named flags is written in one
 * command.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Web.Models.Setting.FieldsSetting;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Text;
using Setting = ContractOne.Domain.Settings.Setting;

namespace ContractOne.Infra.Security.Settings
{
    /// <summary>
    /// The add-on's settings table holds a single configuration row, read and written like the
    /// purchase settings beside it.
    /// </summary>
    public class SettingRepository : BaseRepository<Setting>, ISettingRepository
    {
        public SettingRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public Setting GetSetting()
        {
            // No predicate is given, so the result relies on the table holding a single row.
            return GetRecordBy(null);
        }

        /// <summary>
        /// One UPDATE of every flag in the list; the values go as parameters.
        /// </summary>
        public void SaveFieldsSettings(List<FieldsBooleanSettings> settings)
        {
            // Returning early also avoids sending an UPDATE with an empty SET clause.
            if (settings == null || settings.Count == 0)
                return;

            // The statement has no WHERE clause, so it changes every row of the settings table.
            var query = new StringBuilder($"UPDATE [{AddonHelper.AddonPrefix("Setting")}] SET ");
            var parameters = new List<DataParameter>();
            for (var i = 0; i < settings.Count; i++)
            {
                // Closing brackets in a name are doubled to keep it inside its brackets. HANA gets
                // positional ? markers and other databases get @p0, @p1 and so on, in the same
                // order as the parameters added below. For example, flags A and B off HANA give
                // SET [A] = @p0, [B] = @p1.
                query.Append($"[{settings[i].Name?.Replace("]", "]]")}] = {(Runtime.IsHana ? "?" : $"@p{i}")}");
                query.Append(i == settings.Count - 1 ? "" : ", ");
                // Convert.ToInt32 stores each value as an integer, so a boolean becomes 1 or 0.
                parameters.Add(new DataParameter($"p{i}", Convert.ToInt32(settings[i].Value)));
            }

            var sql = query.ToString().ToSQLAnsi();
            Execute(db => db.Execute(sql, parameters.ToArray()));
        }

        public void Update(Setting setting)
        {
            base.Update(setting, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
