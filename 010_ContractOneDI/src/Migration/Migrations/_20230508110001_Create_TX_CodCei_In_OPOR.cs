/*
 * Adds an optional alphanumeric user field of 30 characters to OPOR, the SAP Business One purchase
 * order header table, named after the measurement's TX_CodCei field. Down does nothing.
 */
using Obberel.DI.B1;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using ContractOne.DI.Measurements;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20230508110001, TransactionBehavior.None)]
    public class _20230508110001_Create_TX_CodCei_In_OPOR : MigrationSbo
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
            this.AddUserField(GetTX_CodCei());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Name and description come from Measurement rather than QueryUserService, so the purchase
        /// order field carries the same name as the measurement field.
        /// </summary>
        private UserField GetTX_CodCei()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = Measurement.FieldsName.TX_CodCei,
                FieldDescription = Measurement.FieldsDescription.TX_CodCei,
                Mandatory = SAPbobsCOM.BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Alpha,
                EditSize = 30,
            };
        }

        #endregion
    }
}
