/*
 * Adds two optional date user fields, named by UserFieldsName.dPerUsoIni and
 * UserFieldsName.dPerUsoFim, to the table INV6. Both definitions go to AddUserField in one call.
 * The two definitions differ only in name and description, and neither sets an EditSize, unlike
 * the other field migrations here. Down does nothing.
 */
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240812093001)]
    public class _20240812093001_Create_dPerUsoIni_And_dPerUsoFim_In_INV6 : MigrationSbo
    {
        private readonly string TableNameINV6 = "INV6";

        public override void Down() { }

        public override void Up() => AddUserField(GetdPerUsoIni(), GetdPerUsoFim());

        private UserField GetdPerUsoIni()
        {
            return new UserField
            {
                SboTableName = TableNameINV6,
                FieldName = UserFieldsName.dPerUsoIni,
                FieldDescription = UserFieldsDescription.dPerUsoIni,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Date
            };
        }

        private UserField GetdPerUsoFim()
        {
            return new UserField
            {
                SboTableName = TableNameINV6,
                FieldName = UserFieldsName.dPerUsoFim,
                FieldDescription = UserFieldsDescription.dPerUsoFim,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Date
            };
        }
    }
}
