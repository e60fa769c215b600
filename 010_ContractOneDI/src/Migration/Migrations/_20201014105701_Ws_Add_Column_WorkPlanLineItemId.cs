/*
 * Adds three optional numeric user fields, each with edit size 11: ProcessId on OPCH, WorkPlanId
 * on OINV and WorkPlanLineItemId on PCH1.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201014105701)]
    public class _20201014105701_Ws_Add_Column_WorkPlanLineItemId : MigrationSbo
    {
        public override void Down() { }

        public override void Up()
        {
            // Migration 20201014141001 has a later number and builds a view that reads U_ProcessId
            // from OPCH and U_WorkPlanLineItemId from PCH1.
            AddUserField(new UserField("OPCH", "ProcessId", "Nº processo", BoYesNoEnum.tNO, BoFieldTypes.db_Numeric, 11));
            AddUserField(new UserField("OINV", "WorkPlanId", "Plano de trabalho", BoYesNoEnum.tNO, BoFieldTypes.db_Numeric, 11));
            AddUserField(new UserField("PCH1", "WorkPlanLineItemId", "Linha plano de trabalho", BoYesNoEnum.tNO, BoFieldTypes.db_Numeric,11));
        }
    }
}
