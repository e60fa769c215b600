/*
 * Adds the same numeric ContractId user field to two tables, OSCL and OCLG, passing both
 * definitions to the inherited AddUserField in one call. The two builders differ only in
 * SboTableName; name and description come from the QueryUserService constant classes, so both
 * tables get an identical field name and label.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20171023093501L)]
    public class _20171023093501_Create_ContractId_In_OSCL_And_OCLG : MigrationSbo
    {
        public static readonly string TableNameOscl = "OSCL";
        public static readonly string TableNameOclg = "OCLG";

        public override void Down()
        {
        }

        public override void Up()
        {
            //Criação de Campos de usuários
            this.AddUserField(GetContractIdInOscl(), GetContractIdInOclg());
            //Criação de id do Contrato no Serviço de Chamada
        }

        private UserField GetContractIdInOscl()
        {
            // Numeric with EditSize 11, the same shape used for the other id fields these
            // migrations add.
            return new UserField
            {
                SboTableName = TableNameOscl,
                FieldName = QueryUserService.UserFieldsName.ContractId,
                FieldDescription = QueryUserService.UserFieldsDescription.ContractId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        private UserField GetContractIdInOclg()
        {
            return new UserField
            {
                SboTableName = TableNameOclg,
                FieldName = QueryUserService.UserFieldsName.ContractId,
                FieldDescription = QueryUserService.UserFieldsDescription.ContractId,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
