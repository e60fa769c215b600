/*
 * Persists approval scripts (a name, SQL text and an enabled flag) and runs SQL text against the
 * database. Add and Update build their statements by hand, doubling single quotes and passing the
 * text through ToSQLAnsi before Execute runs it, while reads go through the base repository
 * helpers. GetModelsIds and TestScript run the SQL text they are given as it is.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Data;

namespace ContractOne.Infra.ScriptsApproval
{
    public class ScriptApprovalRepository : BaseRepository<ScriptApproval>, IScriptApprovalRepository
    {
        public ScriptApprovalRepository(IConnectionControl connectionControl) : base(connectionControl)
        {

        }
        public void Add(ScriptApproval scriptApproval)
        {
            // A null Name becomes an empty quoted value because ?. yields null and null
            // interpolates as nothing, but Script has no ?. so a null Script throws; O'Brien is
            // written as 'O''Brien', and Enabled as 1 or 0.
            var sql = $"INSERT INTO [IV_C1_ScriptApproval] ([Name], [Script], [Enabled]) VALUES ('{scriptApproval.Name?.Replace("'", "''")}', '{scriptApproval.Script.Replace("'", "''")}', {(scriptApproval.Enabled ? 1 : 0)})".ToSQLAnsi();
            Execute((db) =>
            {
                db.Execute(sql);
            });
        }

        public void Update(ScriptApproval scriptApproval)
        {
            var sql = $@"UPDATE [IV_C1_ScriptApproval] SET [Name] = '{scriptApproval.Name?.Replace("'", "''")}',
                        [Script] = '{scriptApproval.Script.Replace("'", "''")}', [Enabled]={(scriptApproval.Enabled ? 1 : 0)} WHERE [Id] = {scriptApproval.Id}".ToSQLAnsi();
            Execute((db) =>
            {
                db.Execute(sql);
            });
        }

        public ScriptApproval GetById(int id) => GetRecordBy(x => x.Id == id);

        public List<ScriptApproval> GetAll() => base.GetAll();

        /// <summary>
        /// Runs the given query and collects the first column of each row, converted with
        /// To&lt;int&gt;, into a list of ids.
        /// </summary>
        public List<int> GetModelsIds(string strSql)
            => Get<List<int>>(db =>
            {
                var idsCode = new List<int>();

                var dataTable = new DataTable();
                using var dataReader = db.ExecuteReader(strSql);
                // When there is no underlying reader, the empty list is returned instead of
                // loading a table.
                if (dataReader.Reader == null)
                {
                    return idsCode;
                }
                dataTable.Load(dataReader.Reader);
                foreach (DataRow row in dataTable.Rows)
                {
                    // Only column 0 is read, so any extra columns in the query are ignored.
                    idsCode.Add(row[0].To<int>());
                }

                return idsCode;
            });

        public void Remove(ScriptApproval scriptApproval)
        => Remove(null, scriptApproval);

        public void TestScript(ScriptApproval scriptApproval)
        => Execute((db) =>
        {
            // The stored script runs with no quote doubling, so whatever it changes is applied to
            // the database.
            db.Execute(scriptApproval.Script);
        });
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }

         public int Count()
          => GetWithTable(tabela => tabela.Count());
    }
}
