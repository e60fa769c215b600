/*
 * Adds an optional numeric user field, named by UserFieldsName.MeasureId, to two tables: OSCL and
 * OCLG. Up passes both definitions to AddUserField in a single call. The two builders differ only
 * in SboTableName, so any change to the field's type or size must be made in both. Down does
 * nothing.
 */
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(202403041706)]
    public class _202403041706_Create_MeasurementId_In_OSCL_And_OCLG : MigrationSbo
    {
        public static readonly string TableNameOscl = "OSCL";
        public static readonly string TableNameOclg = "OCLG";

        public override void Down() { }

        public override void Up() => AddUserField(GetMeasureIdInOscl(), GetMeasureIdInOclg());

        private UserField GetMeasureIdInOscl()
        {
            return new UserField
            {
                SboTableName = TableNameOscl,
                FieldName = UserFieldsName.MeasureId,
                FieldDescription = UserFieldsDescription.MeasureId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        private UserField GetMeasureIdInOclg()
        {
            return new UserField
            {
                SboTableName = TableNameOclg,
                FieldName = UserFieldsName.MeasureId,
                FieldDescription = UserFieldsDescription.MeasureId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
