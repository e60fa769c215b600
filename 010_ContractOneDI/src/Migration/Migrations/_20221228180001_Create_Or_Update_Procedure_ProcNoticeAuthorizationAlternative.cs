/*
 * Migration that creates or updates a stored procedure: Up builds a StoredProcedureInfo naming the
 * procedure and its script file, then passes it to the inherited CreateStoredProcedure. The script
 * file depends on whether SqlFormat reports a HANA database.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20221228180001)]
    public class _20221228180001_Create_Or_Update_Procedure_ProcNoticeAuthorizationAlternative : MigrationSbo
    {
	   /// <summary>
	   /// Empty, so rolling back leaves the procedure in place.
	   /// </summary>
	   public override void Down()
	   {
	   }

	   public override void Up()
	   {
		  StoredProcedureInfo storedProcedureAuthorizationAlterantive = CreateProcNoticeAuthorizationAlternativeInfo();

		  CreateStoredProcedure(storedProcedureAuthorizationAlterantive);
	   }

	   #region Private function
	   private StoredProcedureInfo CreateProcNoticeAuthorizationAlternativeInfo()
	   {
            string dhFilename;
            // HANA gets its own script variant with a ".Hana" suffix. Both variants create the
            // same procedure name.
            if (SqlFormat.IsHana())
                dhFilename = "sp601_ProcessNoticeAuthorizationAlternative.Hana";
            else
                dhFilename = "sp601_ProcessNoticeAuthorizationAlternative";

            return new StoredProcedureInfo()
		  {
				StoredProcedureFileName = dhFilename,
				StoredProcedureName = "IV_C1_ProcessNoticeAuthorizationAlternative"
			 };
	   }
	   #endregion
    }
}
