/*
 * Loads the lines of one AccountDefinitionItem together with each account's current total from the
 * chart of accounts for a given company database. One query left-joins the lines to the chart on
 * AcctCode. The rows become line objects, and a second pass copies the aliased total into each
 * line's AccountingBalance.
 */
using Obberel.DI.B1.ChartOfAccounts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services
{
    public class AccountDefinitionItemLineService : IAccountDefinitionItemLineService
    {
        /// <summary>
        /// Lines with no matching account still come back because of the left join. Only lines
        /// whose AccountDefinitionItemId equals accDevItemId are selected.
        /// </summary>
        public List<AccountDefinitionItemLine> GetAccDefItemLines(int accDevItemId, string companyDb)
        {
            var accDefItemLine = DBContractOne.CreateObject<AccountDefinitionItemLine>();
            var chartOfAccount = new ChartOfAccount(companyDb);

            var tableQueryAccDefItemLine = new TableQuery(accDefItemLine, true, "T0");
            var tableQueryChartOfAccount = new TableQuery(chartOfAccount, false, "T1");

            // Renaming CurrTotal to AccountingBalance is what lets
            // AccountDefinitionItemLine.FillByDataRow find the value in each row.
            chartOfAccount.Collumns[ChartOfAccount.FieldsName.CurrTotal].Alias = AccountDefinitionItemLine.FieldsName.AccountingBalance;

            tableQueryAccDefItemLine.Fields.Add(chartOfAccount.Collumns[ChartOfAccount.FieldsName.CurrTotal]);

            tableQueryAccDefItemLine.Joins.Add(new Join(tableQueryChartOfAccount, new WhereCollection() {
                new QueryParam(accDefItemLine.Collumns[AccountDefinitionItemLine.FieldsName.AcctCode])
                {
                    Value1Column = new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.AcctCode])
                }
            })
            { RelationShip = eJoinRelationShip.LeftJoin });

            tableQueryAccDefItemLine.Where.Add(new QueryParam(accDefItemLine.Collumns[AccountDefinitionItemLine.FieldsName.AccountDefinitionItemId], accDevItemId));

            var data = accDefItemLine.GetData(tableQueryAccDefItemLine);
           
            var accDefItemLines = accDefItemLine.FillCollection<AccountDefinitionItemLine>(data.Rows);

            // AccountingBalance has no TableAdapterField behind it, so it gets its own pass over
            // the raw rows.
            FillItemLinesBy(accDefItemLines, data);

            return accDefItemLines;
        }

        private void FillItemLinesBy(List<AccountDefinitionItemLine> itemLines, System.Data.DataTable dt)
        {
            foreach(System.Data.DataRow row in dt.Rows)
            {
                var itemLine = itemLines.Where(itemLine => itemLine.Id.Equals(row.Field<int>(AccountDefinitionItemLine.FieldsName.Id))).FirstOrDefault();
                itemLine?.FillByDataRow(row);
            }
        }
    }
}
