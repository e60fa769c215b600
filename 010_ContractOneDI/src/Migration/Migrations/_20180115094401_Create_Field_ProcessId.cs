/*
 * Adds the optional numeric field ProcessId to the OPRQ table through the inherited AddUserField;
 * the QueryUserService field is constructed with the migration, and Down does nothing.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20180115094401L)]
    public class _20180115094401_Create_Field_ProcessId : MigrationSbo
    {
        public static readonly string tableName = "OPRQ";
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Up()
        {
            this.AddUserField(this.GetProcessId());
        }

        public override void Down()
        {
        }

        private UserField GetProcessId()
        {
            // EditSize 11 matches the other numeric id fields these migrations create.
            return new UserField
            {
                SboTableName = _20180115094401_Create_Field_ProcessId.tableName,
                FieldName = "ProcessId",
                FieldDescription = "Processo",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };    
        }

    }
}
