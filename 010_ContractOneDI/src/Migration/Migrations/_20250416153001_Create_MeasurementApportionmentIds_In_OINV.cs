/*
 * Registers an optional numeric user field on the INV1 table through the SBO user-field mechanism,
 * with its name and description taken from QueryUserService.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;
using System;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20250416153001)]
    public class _20250416153001_Create_MeasurementApportionmentIds_In_OINV : MigrationSbo
    {
        /// <summary>
        /// The table name is public and static, so it can be read without an instance of the
        /// migration.
        /// </summary>
        public static readonly string TableName = "INV1";

        public override void Down()
        {
        }

        public override void Up()
        {
            AddUserField(new UserField[] { GetMsrApportmntId() });
        }

        private UserField GetMsrApportmntId()
        {
            return new UserField()
            {
                SboTableName = TableName,
                FieldName = QueryUserService.UserFieldsName.MsrApportmntId,
                FieldDescription = QueryUserService.UserFieldsDescription.MsrApportmntId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11,
            };         
        }
    }
}
