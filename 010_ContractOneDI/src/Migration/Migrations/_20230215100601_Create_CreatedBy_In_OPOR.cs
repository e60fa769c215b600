/*
 * Adds two optional numeric user fields to OPOR, the SAP Business One purchase order header table:
 * a created-by field and an approval-by field. Both take their allowed values from the members of
 * ERP.eReferenceSourceApplication. Down is empty.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Sbo;
using Obberel.DI.B1;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20230215100601, TransactionBehavior.None)]
    public class _20230215100601_Create_CreatedBy_In_OPOR : MigrationSbo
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
            // Each call builds a fresh definition, so the two fields get separate valid-value
            // dictionaries.
            this.AddUserField(GetCreatedBy());
            this.AddUserField(GetApprovalBy());
        }

        #endregion

        #region Private Methods

        private UserField GetCreatedBy()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = QueryUserService.UserFieldsName.CreatedBy,
                FieldDescription = QueryUserService.UserFieldsDescription.CreatedBy,
                Mandatory = SAPbobsCOM.BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11,
                ValidValues = GetReferenceSourceApplicationEnum()
            };
        }

        /// <summary>
        /// Same type, size and value list as the created-by field, differing only in name and
        /// description.
        /// </summary>
        private UserField GetApprovalBy()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = QueryUserService.UserFieldsName.ApprovalBy,
                FieldDescription = QueryUserService.UserFieldsDescription.ApprovalBy,
                Mandatory = SAPbobsCOM.BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11,
                ValidValues = GetReferenceSourceApplicationEnum()
            };
        }

        /// <summary>
        /// Each key is an enum member's integer value turned to text, so the number stored in the
        /// field maps to the label beside it. A new enum member becomes a valid value only after a
        /// line for it is added here.
        /// </summary>
        private Dictionary<string, string> GetReferenceSourceApplicationEnum()
        {
            return new Dictionary<string, string>
            {
                {((int)ERP.eReferenceSourceApplication.NaoDefinido).ToString(),"Não Definido" },
                {((int)ERP.eReferenceSourceApplication.ContractPlus).ToString(),"Contract Plus" },
                {((int)ERP.eReferenceSourceApplication.ContractWeb).ToString(),"Contract Web" }
            };
        }

        #endregion
    }
}
