/*
 * Attaches closed expense apportionment item lines to a billing calculation line and totals them.
 * AddExpApportionment checks the line's calculation type, then GetBillingCalculationExpApps builds
 * one query over the apportionment header, its items and their item lines, joined header to item
 * to item line. SetTablesAlias renames the chosen columns to BillingCalculationExpApp field names
 * and AddTablesFields puts them in the select list, before FillCollection turns the rows into
 * BillingCalculationExpApp objects. The caller's line then gets the rows appended, a DocTotal
 * equal to the sum of their transfer values and a fresh expression text.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using Obberel.DI;
using Obberel.Framework;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    public class BillCalcExpAppService : IBillCalcExpAppService
    {
        /// <summary>
        /// Leaves the line untouched unless its calculation value is of the expense apportionment
        /// kind; otherwise the fetched rows are appended and the total and expression are set from
        /// the whole list.
        /// </summary>
        public void AddExpApportionment(BillingCalculation line)
        {
            if (!line.IsCalculationValueExpApp()) return;

            var expApp = GetBillingCalculationExpApps(line);
            line.ExpApportionments.AddRange(expApp);
            // The sum covers every entry in ExpApportionments after the append, not only the rows
            // fetched by this call; for item lines with transfer values 100 and 40 the DocTotal
            // becomes 140.
            line.DocTotal = line.ExpApportionments.Sum(c => c.ItemLineTransferValue);
            line.Expression = line.GetExpressionTextExpApportionment();
        }

        /// <summary>
        /// Each returned object stands for one item line matching the calculation's contract,
        /// contract line and reference window, carrying its item and header columns beside it.
        /// </summary>
        public List<BillingCalculationExpApp> GetBillingCalculationExpApps(BillingCalculation billCalc)
        {
            // billCalcExpApp is only used to run FillCollection at the end; the three entity
            // objects supply the column definitions the query is built from.
            var billCalcExpApp = DBContractOne.CreateObject<BillingCalculationExpApp>();
            var expApp = DBContractOne.CreateObject<ExpenseApportionment>();
            var appItem = DBContractOne.CreateObject<ExpenseApportionmentItem>();
            var itemLine = DBContractOne.CreateObject<ExpenseApportionmentItemLine>();
            // The aliases T0, T1 and T2 tell the three tables apart in the generated SQL; only the
            // header query is run, and the other two are attached to it as joins.
            var tbQryExpApp = new TableQuery(expApp, false, "T0");
            var tbQryExpAppItem = new TableQuery(appItem, false, "T1");
            var tbQryExpAppItemLine = new TableQuery(itemLine, false, "T2");

            // The aliases go on the same column objects that AddTablesFields adds, so the result
            // columns are named after BillingCalculationExpApp fields, which lets the rows map
            // onto that type.
            SetTablesAlias(expApp, appItem, itemLine);
            AddTablesFields(tbQryExpApp, expApp, appItem, itemLine);

            // Links each apportionment header to its items through the item's
            // ExpenseApportionmentId.
            tbQryExpApp.Joins.Add(new Join(tbQryExpAppItem, new WhereCollection(
                new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.Id])
                { Value1Column = new QueryParam(appItem.Collumns[ExpenseApportionmentItem.FieldsName.ExpenseApportionmentId]) })));

            // Links each item to its item lines through ExpenseApportionmentItemId, so each result
            // row is one item line.
            tbQryExpApp.Joins.Add(new Join(tbQryExpAppItemLine, new WhereCollection(
                new QueryParam(appItem.Collumns[ExpenseApportionmentItem.FieldsName.Id])
                { Value1Column = new QueryParam(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ExpenseApportionmentItemId]) })));

            // With the next condition, the apportionment period must lie wholly inside the
            // reference window, widened to the first hour of its first day and the last hour of
            // its last day; a period starting a day before the window or ending a day after it is
            // left out.
            tbQryExpApp.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodInitial], eCondition.GreaterThanOrEqual, billCalc.ReferenceDateInitial.FirstHour()));
            tbQryExpApp.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodFinal], eCondition.LessThanOrEqual, billCalc.ReferenceDateFinal.LastHour()));
            // Contract and contract line are matched on the item line rather than on the header,
            // so an apportionment yields rows only for the item lines that belong to this
            // calculation.
            tbQryExpApp.Where.Add(new QueryParam(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ContractId], billCalc.ContractId));
            tbQryExpApp.Where.Add(new QueryParam(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ContractLineId], billCalc.ContractLineId));
            // Only item lines in Closed status are taken; the header and item status columns are
            // selected but not filtered on.
            tbQryExpApp.Where.Add(new QueryParam(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Status], ExpenseApportionmentStatusEnum.Closed));

            return billCalcExpApp.FillCollection<BillingCalculationExpApp>(tbQryExpApp);
        }        

        /// <summary>
        /// Each alias is a BillingCalculationExpApp field name marked by source level (ExpApp,
        /// AppItem, ItemLine), which keeps same-named columns such as Id, ItemCode, TransferPercent
        /// and Status apart in one row.
        /// </summary>
        private void SetTablesAlias(ExpenseApportionment expApp, ExpenseApportionmentItem appItem, ExpenseApportionmentItemLine itemLine)
        {
            expApp.Collumns[ExpenseApportionment.FieldsName.Id].Alias = BillingCalculationExpApp.FieldsName.ExpAppId;
            expApp.Collumns[ExpenseApportionment.FieldsName.CompanyId].Alias = BillingCalculationExpApp.FieldsName.ExpAppCompanyId;
            expApp.Collumns[ExpenseApportionment.FieldsName.ItemCode].Alias = BillingCalculationExpApp.FieldsName.ExpAppItemCode;
            expApp.Collumns[ExpenseApportionment.FieldsName.ItemName].Alias = BillingCalculationExpApp.FieldsName.ExpAppItemName;
            expApp.Collumns[ExpenseApportionment.FieldsName.PeriodInitial].Alias = BillingCalculationExpApp.FieldsName.ExpAppPeriodInitial;
            expApp.Collumns[ExpenseApportionment.FieldsName.PeriodFinal].Alias = BillingCalculationExpApp.FieldsName.ExpAppPeriodFinal;
            expApp.Collumns[ExpenseApportionment.FieldsName.Status].Alias = BillingCalculationExpApp.FieldsName.ExpAppStatus;

            appItem.Collumns[ExpenseApportionmentItem.FieldsName.Id].Alias = BillingCalculationExpApp.FieldsName.AppItemId;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.ItemCode].Alias = BillingCalculationExpApp.FieldsName.AppItemCode;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.ItemName].Alias = BillingCalculationExpApp.FieldsName.AppItemName;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.ValueToTransfer].Alias = BillingCalculationExpApp.FieldsName.AppItemValueToTransfer;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.TransferPercent].Alias = BillingCalculationExpApp.FieldsName.AppItemTransferPercent;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.TransferTotal].Alias = BillingCalculationExpApp.FieldsName.AppItemTransferTotal;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.TransferPercentApplied].Alias = BillingCalculationExpApp.FieldsName.AppItemTransferPercentApplied;
            appItem.Collumns[ExpenseApportionmentItem.FieldsName.Status].Alias = BillingCalculationExpApp.FieldsName.AppItemStatus;

            itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Id].Alias = BillingCalculationExpApp.FieldsName.ItemLineId;
            itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ContractId].Alias = BillingCalculationExpApp.FieldsName.ItemLineContractId;
            itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ContractLineId].Alias = BillingCalculationExpApp.FieldsName.ItemLineContractLineId;
            itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.TransferPercent].Alias = BillingCalculationExpApp.FieldsName.ItemLineTransferPercent;
            itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.TransferValue].Alias = BillingCalculationExpApp.FieldsName.ItemLineTransferValue;
            itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Status].Alias = BillingCalculationExpApp.FieldsName.ItemLineStatus;
        }

        /// <summary>
        /// Builds the select list for the combined query; a column aliased in SetTablesAlias but
        /// not added here would not appear in the result.
        /// </summary>
        private void AddTablesFields(TableQuery tbQryExpApp, ExpenseApportionment expApp, ExpenseApportionmentItem appItem, ExpenseApportionmentItemLine itemLine)
        {
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.Id]);
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.CompanyId]);
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.ItemCode]);
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.ItemName]);
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodInitial]);
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodFinal]);
            tbQryExpApp.Fields.Add(expApp.Collumns[ExpenseApportionment.FieldsName.Status]);

            // Item and item line columns come from the T1 and T2 joins but are added to the header
            // query's field list, the one used for the whole select.
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.Id]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.ItemCode]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.ItemName]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.ValueToTransfer]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.TransferPercent]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.TransferTotal]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.TransferPercentApplied]);
            tbQryExpApp.Fields.Add(appItem.Collumns[ExpenseApportionmentItem.FieldsName.Status]);

            tbQryExpApp.Fields.Add(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Id]);
            tbQryExpApp.Fields.Add(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ContractId]);
            tbQryExpApp.Fields.Add(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.ContractLineId]);
            tbQryExpApp.Fields.Add(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.TransferPercent]);
            tbQryExpApp.Fields.Add(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.TransferValue]);
            tbQryExpApp.Fields.Add(itemLine.Collumns[ExpenseApportionmentItemLine.FieldsName.Status]);
        }
    }
}
