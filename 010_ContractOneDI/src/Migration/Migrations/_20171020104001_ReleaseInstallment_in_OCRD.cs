/*
 * Adds a numeric user field to the OCRD table and then runs BindReleaseInstallmentsQuery, in that
 * order, using a QueryUserService held in a private field.
 */
using System;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20171020104001L)]
    public class _20171020104001_ReleaseInstallment_in_OCRD : MigrationSbo
    {
        public static readonly string TableName = "OCRD";

        QueryUserService _service = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            //Criação de Campos de usuários
            this.AddUserField(this.GetReleaseGrouped());
            //Criação das query
            _service.BindReleaseInstallmentsQuery();
        }

        private UserField GetReleaseGrouped()
        {
            // Name and description come from the QueryUserService constant classes rather than
            // literals, so any change to those constants changes the field this migration creates.
            return new UserField
            {
                SboTableName = TableName,
                FieldName = QueryUserService.UserFieldsName.ReleaseInstallment,
                FieldDescription = QueryUserService.UserFieldsDescription.ReleaseInstallment,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
