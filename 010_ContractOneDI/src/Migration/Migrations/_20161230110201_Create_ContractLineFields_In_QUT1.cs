/*
 * Adds five user-defined fields to the QUT1 table and then runs four binding steps on a
 * QueryUserService. Up hands the definitions from the private builders to AddUserField, inherited
 * from MigrationSbo, in a single call, and only afterwards calls the Bind methods in a fixed
 * sequence. Every builder reads the shared static table name, so changing it moves all five fields
 * together. Down does nothing, so a rollback removes none of them.
 */
using System;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20161230110201L)]
    public class _20161230110201_Create_ContractLineFields_In_QUT1 : MigrationSbo
    {
        /// <summary>
        /// Shared by all five builders; each UserField is tied to this table through its
        /// SboTableName.
        /// </summary>
        public static readonly string tableName = "QUT1";
        /// <summary>
        /// Created along with the migration object, with its own SboRepository; Up uses it only
        /// after the fields have been passed to AddUserField.
        /// </summary>
        QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            // Three numeric fields with EditSize 11 and two date fields, none of them mandatory.
            this.AddUserField(this.GetBillingType(),
                              this.GetRecurrenceType(),
                              this.GetInstallmentsTotal(),
                              this.GetDueDateBase(),
                              this.GetBirthdayDate());

            // These Bind calls take no arguments; what they attach is decided inside
            // QueryUserService.
            serv.BindFinancialIndex();
            serv.BindMeasurementBy();
            serv.BindBillingType();
            serv.BindRecurrenceType();
        }

        private UserField GetBillingType()
        {
            return new UserField
            {
                SboTableName = _20161230110201_Create_ContractLineFields_In_QUT1.tableName,
                FieldName = "BillingType",
                FieldDescription = "Faturamento",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        private UserField GetRecurrenceType()
        {
            return new UserField
            {
                SboTableName = _20161230110201_Create_ContractLineFields_In_QUT1.tableName,
                FieldName = "RecurrenceType",
                FieldDescription = "Recorrência",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        private UserField GetInstallmentsTotal()
        {
            return new UserField
            {
                SboTableName = _20161230110201_Create_ContractLineFields_In_QUT1.tableName,
                FieldName = "InstallmentsTotal",
                FieldDescription = "Qtd. Parcelas",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        /// <summary>
        /// Date fields set no EditSize, so they keep whatever UserField holds by default.
        /// </summary>
        private UserField GetDueDateBase()
        {
            return new UserField
            {
                SboTableName = _20161230110201_Create_ContractLineFields_In_QUT1.tableName,
                FieldName = "DueDateBase",
                FieldDescription = "Vencimento Base",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Date
            };
        }

        private UserField GetBirthdayDate()
        {
            return new UserField
            {
                SboTableName = _20161230110201_Create_ContractLineFields_In_QUT1.tableName,
                FieldName = "BirthdayDate",
                FieldDescription = "Aniversário da Linha",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Date
            };
        }
    }
}
