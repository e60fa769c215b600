/*
 * Adds two optional numeric user fields, BillingDay and BillingMonth, to RDR1. Each is limited to
 * a fixed list of valid values built in this class. The day list has keys 0 to 31 and the month
 * list has keys 0 to 2, with 0 as the not-defined entry in both.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using SAPbobsCOM;
using FluentMigrator;
using ContractOne.DI.Sbo;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201022120501)]
    public class _20201022120501_Create_Day_And_Month_To_Billing_In_RDR1 : MigrationSbo
    {
        private readonly string tableName = "RDR1";
        public override void Down()
        {
        }

        public override void Up()
        {
            // Both definitions go to a single AddUserField call.
            AddUserField(GetBillingDay(), GetBillingMonth());
        }

        private UserField GetBillingDay()
        {
            return new UserField
            {
                SboTableName = tableName,
                FieldName = UserFieldsName.BillingDay,
                FieldDescription = UserFieldsDescription.BillingDay,
                Mandatory = BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11,
                ValidValues = GetDaysForBilling()
            };
        }

        private UserField GetBillingMonth()
        {
            return new UserField
            {
                SboTableName = tableName,
                FieldName = UserFieldsName.BillingMonth,
                FieldDescription = UserFieldsDescription.BillingMonth,
                Mandatory = BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11,
                ValidValues = GetReferenceMonthForBilling()
            };
        }

        /// <summary>
        /// Keys run from "0" to "31", 32 entries in all. Day 0 gets the localized "Não Definido"
        /// label, and days below 10 are zero-padded. So day 7 maps "7" to "07", and day 15 maps
        /// "15" to "15".
        /// </summary>
        private Dictionary<string, string> GetDaysForBilling()
        {
            var days = new Dictionary<string, string>();
            for (var day = 0; day <= 31; day++)
                if (0m.Equals((decimal)day))
                    days.Add(day.ToString(), "Não Definido".i18n());
                else
                    days.Add(day.ToString(), day < 10 ? $"0{day}" : day.ToString());

            return days;
        }

        /// <summary>
        /// Returns three entries with keys "0", "1" and "2", and each label is passed through i18n
        /// before it is stored.
        /// </summary>
        private Dictionary<string, string> GetReferenceMonthForBilling()
        {
            var days = new Dictionary<string, string>();
            days.Add(0.ToString(), "Não Definido".i18n());
            days.Add(1.ToString(), "Mês Corrente".i18n());
            days.Add(2.ToString(), "Mês Anterior".i18n());
            return days;
        }
    }
}
