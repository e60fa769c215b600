/*
 * Adds five optional alphanumeric user fields, OcrCode to OcrCode5, ten characters each, to OPCH.
 * These repeat the definitions that migration 20201014113401 adds to OPRJ.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201015110101)]
    public class _20201015110101_Ws_Create_CenterCost_Marketing_Document : MigrationSbo
    {
        public static readonly string TableName = "OPCH";

        public override void Down() { }

        public override void Up()
        {
            // The field names, labels, types and sizes match those on OPRJ, so both tables hold
            // the same five codes under the same names.
            AddUserField(new UserField(TableName, "OcrCode", "Centro de custo 1", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode2", "Centro de custo 2", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode3", "Centro de custo 3", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode4", "Centro de custo 4", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode5", "Centro de custo 5", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
        }
    }
}
