/*
 * Adds an optional one-character yes/no freight order user field to OPOR, the SAP Business One
 * purchase order header table, with an empty Down.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20221228170001, TransactionBehavior.None)]
    public class _20221228170001_Create_IsFreightOrder_In_OPOR : MigrationSbo
    {
        #region Public fields

        public static readonly string tableName = "OPOR";

        #endregion

        #region constructors

        #endregion

        #region Override methods

        public override void Down()
        {
        }

        public override void Up()
        {
            // The definition sets no default value, so rows created before the field existed carry
            // none for it.
            this.AddUserField(GetIsFreightOrder());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The valid values restrict entries to the keys N and Y, shown as Não and Sim. An edit
        /// size of 1 is exactly wide enough for those single-letter keys.
        /// </summary>
        private UserField GetIsFreightOrder()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = QueryUserService.UserFieldsName.IsFreightOrder,
                FieldDescription = QueryUserService.UserFieldsDescription.IsFreightOrder,
                Mandatory = SAPbobsCOM.BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Alpha,
                EditSize = 1,
                ValidValues = new Dictionary<string, string>(){{ "N","Não"},{"Y","Sim" }}
            };
        }
        #endregion
    }
}
