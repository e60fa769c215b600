/*
 * Patches the company database procedure named by SpNames.TransNotice so it calls
 * IV_C1_ProcessNoticeAuthorizationAlternative, in HANA or SQL Server syntax depending on
 * SqlFormat.IsHana. Update does nothing when the procedure already references the
 * contract_plus_db_name variable. Otherwise it calls RemoveCodeProc with the two marker comments,
 * has a builder add the variable declaration and produce the call script, and hands that script to
 * UpdateProc with the same markers. Exists looks only for the called procedure's name, not for the
 * variable.
 */
using System.Text;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;

namespace ContractOne.DI.Sbo.TransactionNotice
{
	public class TransNoticeUpdate : ITransUpdate
	{
		public AlterProcedure AlterProcedure { get; set; }
		public string StartText { get; set; }
		public string EndText { get; set; }
		public string ProcName { get; set; }
		
		public TransNoticeUpdate()
		{
			AlterProcedure = new AlterProcedure();
			StartText = "--Start ContractOne";
			EndText = "--End ContractOne";
			ProcName = AlterProcedure.SpNames.TransNotice;
		}
		
		public bool Exists(string pCompanyDb)
		{
			return AlterProcedure.Exists(ProcName, pCompanyDb, "IV_C1_ProcessNoticeAuthorizationAlternative");
		}
		
		public void Update(string pCompanyDb)
		{
			if (ParameterExists(pCompanyDb))
				return;
			AlterProcedure.RemoveCodeProc(ProcName, pCompanyDb, StartText, EndText);
			var conditionsSql = SqlFormat.IsHana()
				? CreateNoticeAuthorizationAlternativeHanaScript(pCompanyDb)
				: CreateNoticeAuthorizationAlternativeSqlServerScript(pCompanyDb);
			AlterProcedure.UpdateProc(ProcName, pCompanyDb, StartText, EndText, conditionsSql);
		}

		private StringBuilder CreateNoticeAuthorizationAlternativeHanaScript(string pCompanyDb)
		{
			var conditionsSql = new StringBuilder();
			AlterProcedure.AddVariablesToHanaProcedure(ProcName, pCompanyDb, "contract_plus_db_name nvarchar(100)");
			conditionsSql.AppendLine("");
			// CURRENT_SCHEMA gives the schema the procedure runs in, and that value is passed as
			// the first argument of the call.
			conditionsSql.AppendLine("SELECT CURRENT_SCHEMA INTO contract_plus_db_name FROM DUMMY;");
			// The names from :object_type through :list_of_cols_val_tab_del are not declared in
			// this script, so the altered procedure must already provide them as parameters or
			// variables.
			conditionsSql.AppendLine("CALL \"IV_C1_ProcessNoticeAuthorizationAlternative\"(" +
			                         "\n\t" +
			                         ":contract_plus_db_name, " +
			                         "\n\t" +
			                         ":object_type, " +
			                         "\n\t" +
			                         ":transaction_type, " +
			                         "\n\t" +
			                         ":num_of_cols_in_key, " +
			                         "\n\t" +
			                         ":list_of_key_cols_tab_del, " +
			                         "\n\t" +
			                         ":list_of_cols_val_tab_del);");
			conditionsSql.AppendLine("");
			return conditionsSql;
		}
		
		private StringBuilder CreateNoticeAuthorizationAlternativeSqlServerScript(string pCompanyDb)
		{
			var conditionsSql = new StringBuilder();
			// The T-SQL DECLARE goes through the same AddVariablesToHanaProcedure helper that the
			// HANA branch uses. db_Name() then fills the variable with the current database name.
			AlterProcedure.AddVariablesToHanaProcedure(ProcName, pCompanyDb, "DECLARE @contract_plus_db_name nvarchar(100)");
			conditionsSql.AppendLine("");
			conditionsSql.AppendLine("SET @contract_plus_db_name = db_Name()");
			conditionsSql.AppendLine("EXECUTE [IV_C1_ProcessNoticeAuthorizationAlternative] " +
			                         "\n\t" +
			                         "@contract_plus_db_name, " +
			                         "\n\t" +
			                         "@object_type, " +
			                         "\n\t" +
			                         "@transaction_type, " +
			                         "\n\t" +
			                         "@num_of_cols_in_key, " +
			                         "\n\t" +
			                         "@list_of_key_cols_tab_del, " +
			                         "\n\t" +
			                         "@list_of_cols_val_tab_del");
			conditionsSql.AppendLine("");
			return conditionsSql;
		}
		
		/// <summary>
		/// Looks for the variable with each dialect's prefix, a colon on HANA and @ on SQL Server,
		/// matching how the generated script references it.
		/// </summary>
		private bool ParameterExists(string pCompanyDb)
		{
			return SqlFormat.IsHana() ? AlterProcedure.Exists(ProcName, pCompanyDb, ":contract_plus_db_name") : AlterProcedure.Exists(ProcName, pCompanyDb, "@contract_plus_db_name");
		}
	}
}
