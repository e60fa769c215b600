/*
 * Adds the optional numeric ReadjustmentValueType user field, edit size 11, to RDR1, and then
 * calls QueryUserService.BindReadjustmentValueType. Both steps run in that order within one Up.
 */
using System;
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using SAPbobsCOM;
using FluentMigrator;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20200128170101)]
    public class _20200128170101_Create_ReadjustmentValueType_In_RDR1 : MigrationSbo
    {
        private QueryUserService _serv = new QueryUserService(new SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            AddUserField(GetFinancialIndex());
            // This call runs only after AddUserField has returned, so it comes after the RDR1
            // field has been requested.
            _serv.BindReadjustmentValueType();
        }

        /// <summary>
        /// Builds the ReadjustmentValueType definition, with the RDR1 table name written inline.
        /// </summary>
        private UserField GetFinancialIndex()
        {
            return new UserField
            {
                SboTableName = "RDR1",
                FieldName = UserFieldsName.ReadjustmentValueType,
                FieldDescription = UserFieldsDescription.ReadjustmentValueType,
                Mandatory = BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
