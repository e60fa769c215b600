/*
 * Adds five optional alphanumeric user fields, OcrCode to OcrCode5, each ten characters long, to
 * the OPRJ table.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201014113401)]
    public class _20201014113401_Ws_Create_CostCenterFields_in_ProjectTable : MigrationSbo
    {
        /// <summary>
        /// This field is public and static, so the target table name can be read from outside the
        /// class.
        /// </summary>
        public static readonly string TableName = "OPRJ";

        public override void Down() { }

        public override void Up()
        {
            // The five calls differ only in field name and label. Each is a separate AddUserField
            // call, made in order from 1 to 5.
            AddUserField(new UserField(TableName, "OcrCode", "Centro de custo 1", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode2", "Centro de custo 2", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode3", "Centro de custo 3", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode4", "Centro de custo 4", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
            AddUserField(new UserField(TableName, "OcrCode5", "Centro de custo 5", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 10));
        }
    }
}
