/*
 * Reads, saves and changes the status of product expenses, which form a three-level tree of
 * expense header, periods and period lines. Reads come in three forms: one joined DISTINCT query
 * over all three tables, a nested load that runs one query per expense and one per period, and an
 * outer query over a subquery that keeps only expenses whose correlated COUNT is above zero. Add
 * and Update check for a duplicate ItemCode, save in a transaction and then mark the whole tree as
 * filled. ClosePeriodLines and OpenPeriodLines move lines to Provisioned or back to Active, then
 * close or reopen each touched period once.
 */
#region

using Obberel.DI;
using Obberel.DI.SqlDialects;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ContractOne.Common.Localizations;

#endregion

namespace ContractOne.DI.Undertakings.Products.ProductExpenses.Services
{
    public class ProductExpenseService : IProductExpenseService
    {
        /// <summary>
        /// This helper is used only to turn off logging on a period line before it is closed.
        /// </summary>
        private ITableAdapterHelper _tableAdapterHelper;

        public ProductExpenseService()
        {
            _tableAdapterHelper = new ContractOne.DI.Helpers.AdapterHelper.TableAdapterHelper();
        }

        public List<ProductExpense> GetProductExpenses(ProductExpenseFilter filter)
        {
            var expense = DBContractOne.CreateObject<ProductExpense>();
            var expensePeriod = DBContractOne.CreateObject<ProductExpensePeriod>();
            var expensePeriodLine = DBContractOne.CreateObject<ProductExpensePeriodLine>();

            // T0 is the expense, T1 the period and T2 the line; each join matches a parent Id to
            // the child's foreign key.
            var query = new TableQuery(expense, true, "T0");
            var queryPeriod = new TableQuery(expensePeriod, false, "T1");
            var queryPeriodLine = new TableQuery(expensePeriodLine, false, "T2");
            // An expense with several matching periods or lines would otherwise come back once per
            // joined row; DISTINCT collapses these into one.
            query.Distinct = true;
            query.Joins.Add(new Join(queryPeriod, new WhereCollection(new QueryParam(expense.Collumns[ProductExpense.FieldsName.Id]) { Value1Column = new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.ProductExpenseId]) })));
            query.Joins.Add(new Join(queryPeriodLine, new WhereCollection(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.Id]) { Value1Column = new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ProductExpensePeriodId]) })));
            if (!string.IsNullOrEmpty(filter.ItemCode))
                query.Where.Add(new QueryParam(expense.Collumns[ProductExpense.FieldsName.ItemCode], filter.ItemCode));

            if (!decimal.Zero.Equals(filter.ContractId))
                query.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ContractId], filter.ContractId));

            // The date bounds apply only when both PeriodInitial and PeriodFinal are set; with
            // just one of them given, neither condition is added. For example, a set PeriodInitial
            // with PeriodFinal left at DateTime.MinValue adds no date filter at all.
            if (filter.PeriodInitial > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodFinal))
                query.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.PeriodInitial], eCondition.MajorEqual, filter.PeriodInitial));

            if (filter.PeriodFinal > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodInitial))
                query.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.PeriodFinal], eCondition.MinorEqual, filter.PeriodFinal));

            var sql = SqlDialectFactory.Generator.GetSelectStatment(query).Item1;
            return expense.FillCollection<ProductExpense>(query);
        }

        /// <summary>
        /// Loads the tree level by level: expenses filtered only by ItemCode, then each expense's
        /// periods filtered by dates, then each period's lines filtered by contract and status. An
        /// expense is kept even when none of its periods match. With 3 expenses of 4 periods each,
        /// this runs 1 + 3 + 12 = 16 queries.
        /// </summary>
        public List<ProductExpense> GetProductExpenseAndLinesBy(ProductExpenseFilter filter)
        {
            var expenses = GetProductExpenseBy(filter);

            foreach (var expense in expenses)
            {
                var periods = GetExpensePeriodBy(filter, expense.Id);
                foreach (var period in periods)
                {
                    var lines = GetPeriodLineBy(filter, period.Id);
                    period.Lines = lines;
                }
                expense.Periods = periods;
            }

            return expenses;
        }

        public List<ProductExpense> GetProductExpenseBy(ProductExpenseFilter filter)
        {
            var expense = DBContractOne.CreateObject<ProductExpense>();

            var query = new TableQuery(expense, true, "T0");
            if (!string.IsNullOrEmpty(filter.ItemCode))
                query.Where.Add(new QueryParam(expense.Collumns[ProductExpense.FieldsName.ItemCode], filter.ItemCode));

            return expense.FillCollection<ProductExpense>(query);
        }

        public List<ProductExpensePeriod> GetExpensePeriodBy(ProductExpenseFilter filter, int expenseId)
        {
            var expensePeriod = DBContractOne.CreateObject<ProductExpensePeriod>();

            var query = new TableQuery(expensePeriod, true, "T1");
            query.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.ProductExpenseId], expenseId));

            // The same rule as in GetProductExpenses applies here: both dates must be set for
            // either bound to be used.
            if (filter.PeriodInitial > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodFinal))
                query.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.PeriodInitial], eCondition.MajorEqual, filter.PeriodInitial));

            if (filter.PeriodFinal > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodInitial))
                query.Where.Add(new QueryParam(expensePeriod.Collumns[ProductExpensePeriod.FieldsName.PeriodFinal], eCondition.MinorEqual, filter.PeriodFinal));

            return expensePeriod.FillCollection<ProductExpensePeriod>(query);
        }

        public List<ProductExpensePeriodLine> GetPeriodLineBy(ProductExpenseFilter filter, int periodId)
        {
            var expensePeriodLine = DBContractOne.CreateObject<ProductExpensePeriodLine>();

            var query = new TableQuery(expensePeriodLine, true, "T2");
            query.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ProductExpensePeriodId], periodId));

            if (!decimal.Zero.Equals(filter.ContractId))
                query.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.ContractId], filter.ContractId));

            // A PeriodStatus of None means no status filter is added.
            if (!ProductExpensePeriodStatusEnum.None.Equals(filter.PeriodStatus))
                query.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Status], filter.PeriodStatus));

            return expensePeriodLine.FillCollection<ProductExpensePeriodLine>(query);
        }

        /// <summary>
        /// This name is shared by the computed count column in the subquery and the outer WHERE
        /// that tests it, so both must stay equal.
        /// </summary>
        private const string QTD = "QTD";
        public List<ProductExpense> GetProductExpensesBySubQuery(ProductExpenseFilter filter)
        {
            var expense = DBContractOne.CreateObject<ProductExpense>();

            var mainQuery = new TableQuery();
            var subQueryExpense = GetProductExpenseSubQuery(filter);

            // The expense subquery becomes the outer query's source under the alias EXP, and the
            // outer query selects the expense columns from it.
            mainQuery.InternalQuery.Add(subQueryExpense);
            mainQuery.Fields.AddRange(expense.Collumns);
            mainQuery.Alias = "EXP";
            // A bare field named QTD lets the outer WHERE refer to the subquery's computed column,
            // so only expenses with a count above zero are returned.
            mainQuery.Where.Add(new QueryParam(new TableAdapterField(QTD, null, System.Data.DbType.Int32), eCondition.Major, decimal.Zero));
            return expense.FillCollection<ProductExpense>(mainQuery);
        }

        private TableQuery GetProductExpenseSubQuery(ProductExpenseFilter filter)
        {
            var expense = DBContractOne.CreateObject<ProductExpense>();

            var query = new TableQuery(expense, false, "T0");

            var fieldQtd = GetFieldExpenseQtd(filter);

            // The subquery selects every expense column plus the QTD field, whose value is the SQL
            // text of a scalar subquery marked eSub.
            query.Fields.AddRange(expense.Collumns);
            query.Fields.Add(fieldQtd);

            return query;
        }

        private TableAdapterField GetFieldExpenseQtd(ProductExpenseFilter filter)
        {
            var queryExpenses = GetProductExpenseFieldQtd(filter);

            return new TableAdapterField(QTD, null, System.Data.DbType.Int32)
            {
                FieldType = eFieldType.eSub,
                Value = queryExpenses
            };
        }

        /// <summary>
        /// Builds the QTD count as a parenthesised SELECT COUNT(*) over expense, period and line.
        /// The leading "(" and the final "))" close both the scalar subquery and the WHERE group
        /// opened with T1.[Status] != 0. The count is tied to the outer row through [TE].[Id] = [T0].[Id].
        /// </summary>
        private string GetProductExpenseFieldQtd(ProductExpenseFilter filter)
        {
            // Filter values are written into the SQL text itself. ItemCode has its quotes doubled,
            // while ContractId and the dates go in as formatted values.
            var sb = new StringBuilder($"(");
            sb.AppendLine($"SELECT COUNT(*)");
            sb.AppendLine($"FROM [{ProductExpense.Definition.TableName}] TE");
            sb.AppendLine($"LEFT JOIN [{ProductExpensePeriod.Definition.TableName}] T1 ON [TE].[Id] =[T1].[ProductExpenseId]");
            sb.AppendLine($"LEFT JOIN [{ProductExpensePeriodLine.Definition.TableName}] T2 ON [T1].[Id] =[T2].[ProductExpensePeriodId]");
            // Only periods whose Status is not 0 are counted.
            sb.AppendLine($"WHERE (T1.[Status] != 0");
            sb.AppendLine($"AND [TE].[Id] = [T0].[Id]");

            if (!string.IsNullOrEmpty(filter.ItemCode))
                sb.AppendLine($"AND [T0].[ItemCode] = '{filter.ItemCode.Replace("'", "''")}'");

            if (!decimal.Zero.Equals(filter.ContractId))
                sb.AppendLine($"AND [T2].[ContractId] = {filter.ContractId}");

            // HANA and SQL Server need different functions to cut the time off a date column, so
            // the date conditions are written per dialect.
            if (SqlFormat.IsHana())
                SetDateFilterByHana(sb, filter);
            else
                SetDateFilterByMsSql(sb, filter);

            sb.AppendLine($"))");
            return SqlFormat.FormatQuery(sb.ToString());
        }

        private void SetDateFilterByMsSql(StringBuilder sb, ProductExpenseFilter filter)
        {
            // Style 111 turns the column into yyyy/mm/dd text, and the cast back to date drops the
            // time of day. A period starting at any hour of the filter day therefore still matches
            // >= that day. The filter date is written as a yyyy-MM-dd literal.
            if (filter.PeriodInitial > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodFinal))
                sb.AppendLine($"AND CAST(CONVERT(varchar, [T1].[PeriodInitial], 111) AS date) >= '{filter.PeriodInitial:yyyy-MM-dd}'");

            if (filter.PeriodFinal > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodInitial))
                sb.AppendLine($"AND CAST(CONVERT(varchar, [T1].[PeriodFinal], 111) AS date) <= '{filter.PeriodFinal:yyyy-MM-dd}'");
        }

        private void SetDateFilterByHana(StringBuilder sb, ProductExpenseFilter filter)
        {
            // TO_VARCHAR with YYYY-MM-DD followed by TO_DATE drops the time of day, as the SQL
            // Server branch does. The same two-date rule decides whether any condition is added.
            if (filter.PeriodInitial > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodFinal))
                sb.AppendLine($"AND TO_DATE(TO_VARCHAR([T1].[PeriodInitial], 'YYYY-MM-DD')) >= '{filter.PeriodInitial:yyyy-MM-dd}'");

            if (filter.PeriodFinal > DateTime.MinValue && !DateTime.MinValue.Equals(filter.PeriodInitial))
                sb.AppendLine($"AND TO_DATE(TO_VARCHAR([T1].[PeriodFinal], 'YYYY-MM-DD')) <= '{filter.PeriodFinal:yyyy-MM-dd}'");
        }

        /// <summary>
        /// Matches ItemCode by equality across all expenses, and the duplicate check relies on
        /// this.
        /// </summary>
        public List<ProductExpense> GetByItemCode(string itemCode)
        {
            return DBContractOne.GetAll<ProductExpense>(
                new KeyValuePair<string, object>(ProductExpense.FieldsName.ItemCode, itemCode));
        }

        public bool IsExpensePeriodLineActive(int periodLineId)
        {
            var expensePeriodLine = DBContractOne.CreateObject<ProductExpensePeriodLine>();

            // Only the Id is selected, aliased to TableAdapterInt's column name so each row fills
            // a TableAdapterInt. The line counts as active when at least one row has this Id and
            // status Active.
            var query = new TableQuery(expensePeriodLine, false, "T0");
            query.Fields.Add(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Id]);
            expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;
            query.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Id], periodLineId));
            query.Where.Add(new QueryParam(expensePeriodLine.Collumns[ProductExpensePeriodLine.FieldsName.Status], ProductExpensePeriodStatusEnum.Active));
            var result = expensePeriodLine.FillCollection<TableAdapterInt>(query);

            return new decimal(result.Count) > decimal.Zero;
        }

        public void Add(ProductExpense expense)
        {
            ValidIfExistExpenseByItemCode(expense);

            // Header, periods and lines are written in one transaction, so a refused period or line leaves nothing.
            using (var tran = TransManager.GetTrans("default", true))
            {
                expense.Add();
                tran.Complete();
            }

            // This runs only after the commit, so if the save throws, the records keep their Add
            // or Update state.
            SetStatusDatabase(expense);
        }

        public void Update(ProductExpense expense)
        {
            ValidIfExistExpenseByItemCode(expense);

            // Header, periods and lines are written in one transaction, so a refused period or line leaves nothing.
            using (var tran = TransManager.GetTrans("default", true))
            {
                expense.Update();
                tran.Complete();
            }

            SetStatusDatabase(expense);
        }

        public void Remove(ProductExpense expense)
        {
            // The record is reloaded from the database by Id, and its periods and lines are filled
            // before Remove. The stored tree, not the caller's copy, is what gets removed.
            var expenseDataBase = DBContractOne.GetByKey<ProductExpense>(expense.Id, "despesa".i18n());

            expenseDataBase.FillPeriods(false);
            expenseDataBase.Periods.ForEach(c => c.FillLines());
            expenseDataBase.Remove();
        }

        /// <summary>
        /// Each listed measurement line's period line is closed first, then every distinct period
        /// touched is checked once. For example, two lines of period 7 and one of period 9 give
        /// three ClosePeriodLine calls and two ClosePeriod calls.
        /// </summary>
        public void ClosePeriodLines(List<MeasurementLineExpense> msrLineExpenses, MeasurementLine measurementLine)
        {
            var periodLines = new List<ProductExpensePeriodLine>();
            foreach (var ex in msrLineExpenses)
                periodLines.Add(ClosePeriodLine(ex.ExpensePeriodLineId, measurementLine));
            ClosePeriod(periodLines);
        }

        private void ClosePeriod(List<ProductExpensePeriodLine> periodLines)
        {
            var groups = periodLines.GroupBy(c => c.ProductExpensePeriodId);
            foreach (var group in groups)
            {
                // All lines in a group share the period Id, so the first one is enough.
                var line = group.FirstOrDefault();
                ClosePeriod(line.ProductExpensePeriodId);
            }
        }

        private void ClosePeriod(int periodId)
        {
            var period = DBContractOne.GetByKey<ProductExpensePeriod>(periodId);
            period.FillLines();

            // A period stays open while any of its lines is still active; it becomes Provisioned
            // only when its last active line is closed.
            if (period.Lines.Any(c => c.IsActive))
                return;

            period.SetModifyState();
            period.ValidWhenEditOrRemove();
            period.IgnoreStatus = true;
            period.StatusEnum = ProductExpensePeriodStatusEnum.Provisioned;
            period.Update();
        }

        private ProductExpensePeriodLine ClosePeriodLine(int periodLineId, MeasurementLine measurementLine)
        {
            var periodLine = DBContractOne.GetByKey<ProductExpensePeriodLine>(periodLineId);

            // Logging is turned off for this line before its state and fields change.
            _tableAdapterHelper.DisableLog(periodLine);
            periodLine.SetModifyState();
            periodLine.ValidWhenEditOrRemove();

            // The period line records which measurement and measurement line consumed it;
            // OpenPeriodLine resets both to 0.
            periodLine.MeasurementId = measurementLine.MeasurementId;
            periodLine.MeasurementLineId = measurementLine.Id;
            periodLine.IgnoreStatus = true;
            periodLine.StatusEnum = ProductExpensePeriodStatusEnum.Provisioned;
            periodLine.Update();

            return periodLine;
        }

        /// <summary>
        /// Lines that are already active are skipped and not passed on, so a period is considered
        /// for reopening only if at least one of its lines changed here.
        /// </summary>
        public void OpenPeriodLines(List<MeasurementLineExpense> msrLineExpenses)
        {
            var periodLines = new List<ProductExpensePeriodLine>();
            foreach (var ex in msrLineExpenses)
            {
                var expenseLine = DBContractOne.GetByKey<ProductExpensePeriodLine>(ex.ExpensePeriodLineId);
                if (expenseLine.IsActive)
                    continue;

                OpenPeriodLine(expenseLine);
                periodLines.Add(expenseLine);
            }
            OpenPeriod(periodLines);
        }

        private void OpenPeriod(List<ProductExpensePeriodLine> periodLines)
        {
            var groups = periodLines.GroupBy(c => c.ProductExpensePeriodId);
            foreach (var group in groups)
            {
                var line = group.FirstOrDefault();
                OpenPeriod(line.ProductExpensePeriodId);
            }
        }

        private void OpenPeriod(int periodId)
        {
            var period = DBContractOne.GetByKey<ProductExpensePeriod>(periodId);

            // An open period is not rewritten; only a period that is not open is set back to
            // Active and updated.
            if (period.IsOpen)
                return;

            period.StatusEnum = ProductExpensePeriodStatusEnum.Active;
            period.SetModifyState();
            period.Update();
        }

        private void OpenPeriodLine(ProductExpensePeriodLine periodLine)
        {
            // Clearing the measurement ids undoes what ClosePeriodLine wrote, so the line no
            // longer points to a measurement.
            periodLine.MeasurementId = 0;
            periodLine.MeasurementLineId = 0;
            periodLine.StatusEnum = ProductExpensePeriodStatusEnum.Active;
            periodLine.SetModifyState();
            periodLine.Update();
        }

        private void ValidIfExistExpenseByItemCode(ProductExpense expense)
        {
            // On Add any existing row with this ItemCode is a duplicate. On Update any row other
            // than the record itself counts as a duplicate. Other states are not checked.
            var expenses = GetByItemCode(expense.ItemCode);
            // For example, adding an expense whose ItemCode already exists throws. Updating
            // expense 10 passes when the only match is row 10 itself, and throws when row 11
            // shares the code.
            if (eState.Add.Equals(expense.StateRecord) && expenses.Any())
                throw new Exception("Já existe despesa cadastrada com o código [{0}]-[{1}]".i18n(expense.ItemCode, expense.ItemName));

            if (eState.Update.Equals(expense.StateRecord) && expenses.Any(c => c.Id != expense.Id))
                throw new Exception("Já existe despesa cadastrada com o código [{0}]-[{1}]".i18n(expense.ItemCode, expense.ItemName));
        }

        /// <summary>
        /// After saving, every line, every period and the header are set to Fill, so the same
        /// objects no longer carry Add or Update state. ValidIfExistExpenseByItemCode then skips
        /// its checks for them.
        /// </summary>
        private void SetStatusDatabase(ProductExpense expense)
        {
            foreach (var period in expense.Periods)
            {
                foreach (var line in period.Lines)
                    line.StateRecord = eState.Fill;

                period.StateRecord = eState.Fill;
            }

            expense.StateRecord = eState.Fill;
        }
    }
}
