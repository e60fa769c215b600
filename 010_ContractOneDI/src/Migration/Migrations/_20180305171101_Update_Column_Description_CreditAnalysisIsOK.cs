/*
 * Changes the existing CreditAnalysisIsOK field on OQUT through the inherited UpdateUserField,
 * supplying its description from a QueryUserService constant and a fixed pair of valid values.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using System;
using System.Collections.Generic;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20180305171101L)]
    public class _20180305171101_Update_Column_Description_CreditAnalysisIsOK : MigrationSbo
    {
        public static readonly string tableName = "OQUT";


        public override void Up()
        {
            this.UpdateUserField(GetUserField());
        }

        public override void Down()
        {
        }


        public UserField GetUserField()
        {
            // EditSize 1 fits the one-character keys N and Y; each key maps to the label shown for
            // it.
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = "CreditAnalysisIsOK",
                FieldDescription = ContractOne.DI.Sbo.QueryUserService.UserFieldsDescription.CreditAnalysisIsOK,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 1,
                ValidValues = new Dictionary<string, string>
                {
                    {"N", "Não"},
                    {"Y", "Sim"},
                }
            };
        }
    }
}
