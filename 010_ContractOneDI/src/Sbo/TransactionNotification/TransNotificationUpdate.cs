/*
 * Patches the procedure named by SpNames.TransNotification so it calls
 * IV_C1_TransNotificationValidate, choosing HANA or SQL Server syntax through SqlFormat.IsHana.
 * Update returns early when the dialect-specific contract_plus_db_name reference is already
 * present. Otherwise it removes the marked block, adds the variable declaration, builds the call
 * and passes it to UpdateProc between the same markers. Exists looks only for the validator's
 * name.
 */
using System.Text;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;

namespace ContractOne.DI.Sbo.TransactionNotification
{
	public class TransNotificationUpdate : ITransUpdate
	{
		public AlterProcedure AlterProcedure { get; set; }
		public string StartText { get; set; }
		public string EndText { get; set; }
		public string ProcName { get; set; }
		
		public TransNotificationUpdate()
		{
			AlterProcedure = new AlterProcedure();
			StartText = "--Start ContractOne";
			EndText = "--End ContractOne";
			ProcName = AlterProcedure.SpNames.TransNotification;
		}
		
		public bool Exists(string pCompanyDb)
		{
			return AlterProcedure.Exists(ProcName, pCompanyDb, "IV_C1_TransNotificationValidate");
		}
		
		public void Update(string pCompanyDb)
		{
			if (ParameterExists(pCompanyDb))
				return;
			AlterProcedure.RemoveCodeProc(ProcName, pCompanyDb, StartText, EndText);
			var conditionsSql = SqlFormat.IsHana()
				? CreateAuthorizationAlternativeHana(pCompanyDb)
				: CreateAuthorizationAlternativeSqlServer(pCompanyDb);
			AlterProcedure.UpdateProc(ProcName, pCompanyDb, StartText, EndText, conditionsSql);
		}

		private StringBuilder CreateAuthorizationAlternativeHana(string pCompanyDb)
		{
            var conditionsSql = new StringBuilder();
            AlterProcedure.AddVariablesToHanaProcedure(ProcName, pCompanyDb, "contract_plus_db_name nvarchar(100)");
			conditionsSql.AppendLine("");
			// The call is wrapped in a test on error, so the validator runs only while the
			// procedure has not already set a non-zero error. A NULL error counts as 0.
			conditionsSql.AppendLine("IF (IFNULL(error,0)=0)");
			conditionsSql.AppendLine("THEN");
			conditionsSql.AppendLine("	SELECT CURRENT_SCHEMA INTO contract_plus_db_name FROM DUMMY;");
			// Error and message are passed by parameter name so the validator can write them back
			// into the procedure's error and error_message.
			conditionsSql.AppendLine("	CALL \"IV_C1_TransNotificationValidate\" (\n\t\t" +
			                         ":contract_plus_db_name, \n\t\t" +
			                         ":object_type, \n\t\t" +
			                         ":list_of_cols_val_tab_del, \n\t\t" +
			                         ":transaction_type, \n\t\t" +
			                         "pErrorId => :error, \n\t\t" +
			                         "pErrorMesage => :error_message);");
			conditionsSql.AppendLine("END IF;");
			conditionsSql.AppendLine("");
			return conditionsSql;
		}

		private StringBuilder CreateAuthorizationAlternativeSqlServer(string pCompanyDb)
		{
			var conditionsSql = new StringBuilder();
			// The T-SQL DECLARE goes through the same helper that the HANA branch uses.
			AlterProcedure.AddVariablesToHanaProcedure(ProcName, pCompanyDb, "DECLARE @contract_plus_db_name nvarchar(100)");
			conditionsSql.AppendLine("");
			conditionsSql.AppendLine("IF (ISNULL(@error,0)=0)");
			conditionsSql.AppendLine("BEGIN");
			conditionsSql.AppendLine("	SET @contract_plus_db_name = db_Name()");
			// OUTPUT on the last two arguments lets the validator set @error and @error_message,
			// matching the named arguments of the HANA call.
			conditionsSql.AppendLine("	EXECUTE [IV_C1_TransNotificationValidate] \n\t\t" +
			                         "@contract_plus_db_name, \n\t\t" +
			                         "@object_type, \n\t\t" +
			                         "@list_of_cols_val_tab_del, \n\t\t" +
			                         "@transaction_type, \n\t\t" +
			                         "@error OUTPUT, \n\t\t" +
			                         "@error_message OUTPUT");
			conditionsSql.AppendLine("END");
			conditionsSql.AppendLine("");
			return conditionsSql;
		}
		
		private bool ParameterExists(string pCompanyDb)
		{
			return SqlFormat.IsHana() ? AlterProcedure.Exists(ProcName, pCompanyDb, ":contract_plus_db_name") : AlterProcedure.Exists(ProcName, pCompanyDb, "@contract_plus_db_name");
		}
	}
}
