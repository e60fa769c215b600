/*
 * Adds one optional alphanumeric user field, LineItemDesc, up to 200 characters long, to POR1.
 * Down is empty, so a rollback leaves the field in place.
 */
using System;
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using SAPbobsCOM;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20190805152601)]
    public class _20190805152601_Create_Field_ContractLineItemDesc_In_POR1 : MigrationSbo
    {
        public static readonly string tableName = "POR1";

        public override void Down()
        {
        }

        public override void Up()
        {
            AddUserField(GetUnitMeasureHired());
        }

        /// <summary>
        /// Returns the LineItemDesc field definition. Its name and label come from the statically
        /// imported UserFieldsName and UserFieldsDescription, so they are defined in those
        /// constants rather than typed here.
        /// </summary>
        private UserField GetUnitMeasureHired()
        {
            return new UserField
            {
                SboTableName = tableName,
                FieldName = UserFieldsName.LineItemDesc,
                FieldDescription = UserFieldsDescription.LineItemDesc,
                Mandatory = BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Alpha,
                EditSize = 200
            };
        }
    }
}
