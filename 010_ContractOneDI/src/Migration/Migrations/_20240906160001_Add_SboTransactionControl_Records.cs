/*
 * Seeds transaction-control records for purchase invoices and purchase orders. Each object type
 * gets one record per transaction kind (add, update, delete, cancel, close), so there are ten
 * candidates in all. Up builds every candidate in memory first. It then looks each one up by
 * object type and transaction type and adds only those with no stored match, so running it again
 * inserts nothing new.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo.SboTransactionControls;
using FluentMigrator;
using Obberel.DI;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240906160001)]
    public class _20240906160001_Add_SboTransactionControl_Records : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            List<SboTransactionControl> list = new List<SboTransactionControl>();

            list.AddRange(GetSboTransactionControlsByObjType(BoObjectTypes.oPurchaseInvoices));
            list.AddRange(GetSboTransactionControlsByObjType(BoObjectTypes.oPurchaseOrders));

            // A pair already present in the table is skipped, not updated, so its stored
            // ProcessByDi value is kept.
            foreach (SboTransactionControl sbo in list)
                if (GetByObjTypeAndTransactionType(sbo.ObjType, sbo.TransactionType) == null)
                    sbo.Add();
        }

        public List<SboTransactionControl> GetSboTransactionControlsByObjType(BoObjectTypes boObjectTypes)
        {
            List<SboTransactionControl> list = new List<SboTransactionControl>()
            {
                GetTransactionControl(boObjectTypes, TransactionTypeEnum.Add),
                GetTransactionControl(boObjectTypes, TransactionTypeEnum.Update),
                GetTransactionControl(boObjectTypes, TransactionTypeEnum.Delete),
                GetTransactionControl(boObjectTypes, TransactionTypeEnum.Cancel),
                GetTransactionControl(boObjectTypes, TransactionTypeEnum.Close)
            };

            return list;
        }

        public SboTransactionControl GetTransactionControl(BoObjectTypes objType, TransactionTypeEnum transactionType)
        {
            SboTransactionControl record = DBContractOne.CreateObject<SboTransactionControl>();

            // The enum's numeric value is stored as text, and Up passes this same string to
            // GetByObjTypeAndTransactionType for the lookup.
            record.ObjType = ((int)objType).ToString();
            record.TransactionType = SboTransactionControl.GetTransactionType(transactionType);
            record.ProcessByDi = 0;

            return record;
        }

        public SboTransactionControl GetByObjTypeAndTransactionType(string boObjectType, string transactionType)
        {
            SboTransactionControl template = DBContractOne.CreateObject<SboTransactionControl>();

            TableQuery query = new TableQuery(template, false);
            query.Where.Add(new QueryParam(template.Collumns[SboTransactionControl.FieldsName.ObjType], boObjectType));
            query.Where.Add(new QueryParam(template.Collumns[SboTransactionControl.FieldsName.TransactionType], transactionType));

            // Both filters must match; with no matching row FirstOrDefault returns null, which Up
            // takes as the signal to add the record.
            return template.FillCollection<SboTransactionControl>(query).FirstOrDefault();
        }
    }
}
