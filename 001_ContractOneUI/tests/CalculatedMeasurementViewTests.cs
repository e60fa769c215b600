/*
 * Seeds a company, a sale classification, a calculation type, a customer contract with five lines,
 * a product expression and a product expense. It then turns the billing-calculation setting on and
 * releases the contract's lines once through the billing calculation screen; the tests check the
 * measurements this produces. Setup and teardown run once for the whole fixture, so every test
 * reads the same measurements, and the fields carry what the setup made to the tests and to the
 * teardown. OnMeasurement opens one item's measurement for editing, hands it to a test's delegate
 * and disposes it afterwards. Database checks read stored values back through Names.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Undertakings.Products.ProductExpressions;
using ContractOne.UI.Billings;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A customer contract (SRV002 a guaranteed minimum-value instalment of 300, MAT001 calculated by a calculation
    /// type whose script totals 150, SRV001 billed by measurement, MAT002 by the expression [Preço Unitário] of 200, SRV001 again by the spreadsheet of
    /// its expenses, a period of 3) released by Faturamento Calculado's Liberar; the measurements it makes, opened in Medições.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CalculatedMeasurementViewTests
    {
        /// <summary>
        /// Id of the company source row that the contract, the product expression and the
        /// teardown's AdditivePages.Remove refer to.
        /// </summary>
        private const int CompanyId = 989201;
        /// <summary>
        /// Written as the name, description or alternate number of most seeded records, so the
        /// teardown can find them by it.
        /// </summary>
        private readonly string _tag = AdditivePages.Tag("T89");
        /// <summary>
        /// _contract is the id AdditivePages.Activate returns; _calcType is the seeded calculation
        /// type's id, which the teardown deletes by.
        /// </summary>
        private int _contract, _calcType;
        /// <summary>
        /// The setting's value before the setup switched it on; the teardown writes it back.
        /// </summary>
        private bool _was;

        /// <summary>
        /// Builds the data and the menu on the UI thread, then opens the billing calculation screen
        /// from its menu entry. It searches the current month, selects the contract and its item
        /// lines, and presses Liberar while answering its message boxes. Nothing here asserts, so a
        /// setup failure only shows in the tests.
        /// </summary>
        [OneTimeSetUp]
        public void Release()
        {
            var menus = new ContractMenuService();
            AddOn.Instance.OnUi(() =>
            {
                _calcType = AddContract();
                _was = Switch(true);
                // as SettingForm does once the setting is saved on (UnitsProvisionBillingTests)
                if (menus.GetMenuItemBy(ContractMenuService.MnuBillCalcDesc, valid: false) == null)
                    menus.AddMenu<BillingCalculationForm>(menus.GetMenuItemBy(ContractMenuService.MnuContractOneDesc), Obberel.UI.BoMenuType.mt_STRING, ContractMenuService.MnuBillCalcDesc);
                return true;
            });
            AddOn.Instance.Click(AddOn.Instance.OnUi(() => menus.GetMenuItemBy(ContractMenuService.MnuBillCalcDesc).UID), form =>
            {
                if (!(form is BillingCalculationForm)) return;
                // The search runs from the 1st of the current month to its last day: adding a
                // month and going back one day lands on the last day whatever the month's length,
                // 28 to 31.
                Type(form, "txtStartDate", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                Type(form, "txtEndDate", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1));
                Nav(form, "navBarItemBillCalcSearch");
                var contracts = View(form, "gridContract");
                // The contract row is found by id, focused and then selected; Single fails if it
                // is not listed exactly once.
                contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == _contract);
                contracts.SelectRow(contracts.FocusedRowHandle);
                var items = View(form, "gridLine");
                // Every listed item line is selected before Liberar is pressed.
                for (var h = 0; h < items.RowCount; h++) items.SelectRow(h);
                Answering(() => Nav(form, "navBarItemAllowBill"));
            });
        }

        /// <summary>
        /// Deletes the seed children before parents on the UI thread, switches the setting back,
        /// and returns AdditivePages.Remove's result as the delegate's value.
        /// </summary>
        [OneTimeTearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            Execute(@"DELETE FROM ""IV_C1_MeasurementLineCalcTypeScript"" WHERE ""CalculationTypeId"" = " + Marker(0), _calcType);
            Execute(@"DELETE FROM ""IV_C1_CalculationType"" WHERE ""ID"" = " + Marker(0), _calcType);
            // Removes the DPI15 rows OnMeasurement inserts for a corrected measurement, found
            // through the contract's down payments.
            Execute(@"DELETE FROM ""DPI15"" WHERE ""DocEntry"" IN (SELECT ""DocEntry"" FROM ""IV_C1_ContractDownPayment"" WHERE ""ContractId"" = " + Marker(0) + ")", _contract);
            // Expression fields and expenses of measurement lines are reached through those lines,
            // so they are deleted before the lines are.
            foreach (var table in new[] { "IV_C1_MeasurementLineExpressionField", "IV_C1_MeasurementLineExpense" })
                Execute($@"DELETE FROM ""{table}"" WHERE ""MeasurementLineId"" IN (SELECT L.""Id"" FROM ""IV_C1_MeasurementLine"" L JOIN ""IV_C1_Measurement"" M ON M.""Id"" = L.""MeasurementId"" WHERE M.""ContractId"" = " + Marker(0) + ")", _contract);
            // Expense periods are found through the expense's tagged item name, so they are
            // deleted before the expense itself.
            Execute(@"DELETE FROM ""IV_C1_ProductExpensePeriod"" WHERE ""ProductExpenseId"" IN (SELECT ""Id"" FROM ""IV_C1_ProductExpense"" WHERE ""ItemName"" = " + Marker(0) + ")", _tag);
            Execute(@"DELETE FROM ""IV_C1_ProductExpense"" WHERE ""ItemName"" = " + Marker(0), _tag);
            // Expression lines and expressions are found through the product expression's tagged
            // description, so the product expression is deleted last of the three; deleting it
            // first would leave these subqueries matching nothing.
            Execute(@"DELETE FROM ""IV_C1_DocumentExpressionLine"" WHERE ""DocumentExpressionId"" IN (SELECT ""DocumentExpressionId"" FROM ""IV_C1_ProductExpression"" WHERE ""Description"" = " + Marker(0) + ")", _tag);
            Execute(@"DELETE FROM ""IV_C1_DocumentExpression"" WHERE ""Id"" IN (SELECT ""DocumentExpressionId"" FROM ""IV_C1_ProductExpression"" WHERE ""Description"" = " + Marker(0) + ")", _tag);
            Execute(@"DELETE FROM ""IV_C1_ProductExpression"" WHERE ""Description"" = " + Marker(0), _tag);
            Execute(@"DELETE FROM ""IV_C1_MeasurementLine"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", _contract);
            Switch(_was);
            return AdditivePages.Remove(_contract, _tag, CompanyId);
        });

        /// <summary>
        /// The MAT001 measurement's value arrow opens the calculation script window, then 999 is
        /// typed into the value cell. The value read back must still be 150, the script's total,
        /// and the script window must be the only modal shown.
        /// </summary>
        [Test]
        public void A_measurement_opened_for_viewing_opens_its_lines_calculation_and_keeps_its_value()
        {
            object value = null;
            var outcome = OnMeasurement("MAT001", measurement =>
            {
                var lines = PressValueArrow(measurement);
                TypeCell(lines, 0, "MeasurementValue", 999m);
                value = lines.GetRowCellValue(0, "MeasurementValue");
            });
            // The modal type names and the value are compared as one tuple, so a wrong value or an
            // extra modal both fail, with the outcome printed.
            Assert.That((outcome.Modals.Select(m => m.Type.Name).ToList(), Convert.ToDecimal(value)), Is.EqualTo((new[] { nameof(MeasurementLineCalcTypeScriptForm) }.ToList(), 150m)), outcome.ToString());
        }

        /// <summary>
        /// The script row kept for MAT001's measurement line must hold DocTotal 150, the total the
        /// calculation type's query returns; Names yields text, which is parsed here as decimals.
        /// </summary>
        [Test]
        public void The_calculated_measurement_keeps_the_script_its_value_came_from() =>
            Assert.That(Names(@"SELECT S.""DocTotal"" FROM ""IV_C1_MeasurementLineCalcTypeScript"" S JOIN ""IV_C1_MeasurementLine"" L ON L.""Id"" = S.""MeasurementLineId"" WHERE L.""ItemCode"" = 'MAT001' AND L.""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", _contract)
                .Select(decimal.Parse), Is.EqualTo(new[] { 150m }));

        /// <summary>
        /// SRV002's line must carry 300, one instalment of quantity 1 at 300; COALESCE turns a
        /// missing instalment value into 0, which fails the comparison.
        /// </summary>
        [Test]
        public void The_minimum_value_measurement_keeps_the_instalment_value() =>
            Assert.That(Names(@"SELECT COALESCE(""InstallmentDocTotal"", 0) FROM ""IV_C1_MeasurementLine"" WHERE ""ItemCode"" = 'SRV002' AND ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", _contract)
                .Select(decimal.Parse), Is.EqualTo(new[] { 300m }));

        /// <summary>
        /// With the SRV002 measurement under correction and a paid down payment of 20 on the
        /// contract, 15 is typed against that down payment in the measurement's down-payment window
        /// and both windows are confirmed. The paid sum and the measurement's down-payment total
        /// must then both be 15.
        /// </summary>
        [Test]
        public void Adiantamentos_of_a_measurement_being_corrected_saves_the_down_payment_typed_with_it()
        {
            var outcome = OnMeasurement("SRV002", measurement =>
            {
                ((Obberel.UI.LinkedButton)Find(measurement, "lnkDownPayByMeasur")).PerformClick();
                Pump(500);
                var window = Application.OpenForms.OfType<DownPaymentMeasurForm>().Single();
                var view = View(window, "grdDownPaymentMeasur");
                // The row is found by its balance of 20, the down payment OnMeasurement made;
                // Single fails if there is no such row or more than one.
                TypeCell(view, Enumerable.Range(0, view.RowCount).Single(h => Convert.ToDecimal(view.GetRowCellValue(h, "Balance")) == 20m), "PaidSum", 15m);
                ((IButtonControl)Find(window, "cmdOk")).PerformClick();
                Pump(300);
                Answering(() => ((IButtonControl)Find(measurement, "cmdOK")).PerformClick());
            }, correcting: true);
            // UNION ALL keeps both rows even when they are equal; under UNION the expected { 15,
            // 15 } would collapse to a single 15.
            Assert.That(Names(@"SELECT ""PaidSum"" FROM ""IV_C1_MeasurementDownPayment"" WHERE ""ContractId"" = " + Marker(0) + @" UNION ALL SELECT ""DownPaymentTotal"" FROM ""IV_C1_Measurement"" WHERE ""DownPaymentTotal"" <> 0 AND ""ContractId"" = " + Marker(0), _contract)
                .Select(decimal.Parse), Is.EqualTo(new[] { 15m, 15m }), outcome.ToString());
        }

        /// <summary>
        /// Opens MAT002's and then SRV001's measurement, catches the window each value arrow opens,
        /// and collects one column of its grid. The values must be the expression's field
        /// description and the spreadsheet's quantity of 3, as seeded.
        /// </summary>
        [Test]
        public void A_saved_measurements_expression_and_spreadsheet_windows_list_its_stored_rows()
        {
            var shown = new System.Collections.Generic.List<object>();
            // The local function drops OnMeasurement's outcome; only the collected values are
            // asserted.
            void Listed<T>(string item, string grid, string field) where T : Form => OnMeasurement(item, measurement =>
            {
                // WhenShown is set up before the arrow is pressed so the window is caught as it
                // opens; each window is closed after its rows are copied.
                WhenShown<T>(measurement, window => { var rows = View(window, grid); shown.AddRange(Enumerable.Range(0, rows.RowCount).Select(h => rows.GetRowCellValue(h, field))); window.Close(); });
                PressValueArrow(measurement);
            });
            Listed<MeasurementLineExpressionForm>("MAT002", "gridExpressionField", "DocFieldDescription");
            Listed<MeasurementLineExpenseForm>("SRV001", "gridMsrLineExpense", "Quantity");
            Assert.That(shown, Is.EqualTo(new object[] { "[Preço Unitário]", 3m }), "the field of MAT002's expression and the period of SRV001's spreadsheet, as stored");
        }

        /// <summary>The measurement's first line: its measured value's editor opened and its '→' pressed.</summary>
        private static GridView PressValueArrow(Form measurement)
        {
            var lines = View(measurement, "grdLine");
            lines.FocusedRowHandle = 0;
            // The first line's MeasurementValue cell is focused and its editor shown. The active
            // editor must be a ButtonEdit for the cast to hold, and the first of its buttons
            // captioned '→' is pressed; Pump gives the window it opens 500 ms.
            lines.FocusedColumn = lines.Columns.ColumnByFieldName("MeasurementValue");
            lines.ShowEditor();
            var edit = (ButtonEdit)lines.ActiveEditor;
            edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().First(b => b.Caption == "→"));
            Pump(500);
            return lines;
        }

        /// <summary>Contratos, the contract, Medições > Todas, the measurement of the item (put under correction first, as a reviewer does, with a paid down payment of 20 of the contract), Editar.</summary>
        private ClickOutcome OnMeasurement(string item, Action<Form> test, bool correcting = false)
        {
            // The id is the highest among the contract's measurements that have a line of the
            // item, so the newest one is picked if there are several.
            var id = AddOn.Instance.OnUi(() => Scalar(@"SELECT MAX(M.""Id"") FROM ""IV_C1_Measurement"" M JOIN ""IV_C1_MeasurementLine"" L ON L.""MeasurementId"" = M.""Id"" WHERE M.""ContractId"" = " + Marker(0) + @" AND L.""ItemCode"" = " + Marker(1), _contract, item));
            // under correction (its balances given back) with its approval flow asking for it, as Aprovações > Correção leaves them
            if (correcting) AddOn.Instance.OnUi(() =>
            {
                var msr = DBContractOne.GetByKey<Measurement>(id, "Medição");
                msr.CorrectionRequest(); msr.Update();
                return Execute(@"INSERT INTO ""IV_C1_ApprovalFlow"" (""PlaceId"", ""DocId"", ""DocLineId"", ""SeqId"", ""StatusId"") VALUES (3, " + Marker(0) + ", 0, 1, 3)", id);
            });
            return AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
            {
                if (!(manager is ContractManagerForm)) return;
                Nav(manager, "navBarItemContractAll");
                var contracts = View(manager, "dataGridContract");
                contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == _contract);
                Pump(300);
                if (correcting)
                {
                    // A down payment of 20, due in 10 days, is typed and confirmed; the window is
                    // disposed only if confirming left it open.
                    var downPayment = Open<DownPaymentForm>(() => Nav(manager, "navBarItemNewDownPmt"));
                    Type(downPayment, "txtDocTotal", 20m);
                    Type(downPayment, "txtDueDate", DateTime.Today.AddDays(10));
                    Answering(() => ((IButtonControl)Find(downPayment, "cmdOk")).PerformClick());
                    if (!downPayment.IsDisposed) downPayment.Dispose();
                    // Provisionar makes the ERP down payment; the customer's payment of it is the ERP's (DPI15, the document closed as paid)
                    Nav(manager, "navBarItemAllDownPmt");
                    var downPayments = View(manager, "dataGridDownPayment");
                    // Last picks the final listed down payment of the contract, the one just
                    // saved.
                    downPayments.FocusedRowHandle = Enumerable.Range(0, downPayments.RowCount).Last(h => Convert.ToInt32(downPayments.GetRowCellValue(h, "ContractId")) == _contract);
                    Answering(() => Nav(manager, "navBarItemProvisioneDownPmt"));
                    // DocEntry > 0 limits this to down payments that provisioning gave an ERP
                    // document. Each of them gets a DPI15 row paying its full DocTotal, and the
                    // next statement closes the matching ODPI documents as fully paid.
                    Execute(@"INSERT INTO ""DPI15"" (""DocEntry"", ""PaidNet"", ""PaidNetFc"", ""DpApplNet"", ""DpApplNetF"") SELECT ""DocEntry"", ""DocTotal"", 0, 0, 0 FROM ""IV_C1_ContractDownPayment"" WHERE ""DocEntry"" > 0 AND ""ContractId"" = " + Marker(0), _contract);
                    Execute(@"UPDATE ""ODPI"" SET ""DocStatus"" = 'C', ""PaidToDate"" = ""DocTotal"", ""PaidSum"" = ""DocTotal"" WHERE ""DocEntry"" IN (SELECT ""DocEntry"" FROM ""IV_C1_ContractDownPayment"" WHERE ""ContractId"" = " + Marker(0) + ")", _contract);
                }
                // All measurements are listed, and Pump gives the grid 500 ms before the
                // measurement row is looked up by id.
                Nav(manager, "navBarItemAllMsr");
                Pump(500);
                var saved = View(manager, "dataGridMsr");
                saved.FocusedRowHandle = Enumerable.Range(0, saved.RowCount).Single(h => Convert.ToInt32(saved.GetRowCellValue(h, "Id")) == id);
                var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrEdit"));
                // The test delegate runs inside try so that any open down-payment windows and the
                // measurement are disposed even when it throws.
                try { test(measurement); }
                finally { foreach (var f in Application.OpenForms.OfType<DownPaymentMeasurForm>().ToList()) f.Dispose(); measurement.Dispose(); }
            });
        }

        /// <summary>The press, its message boxes answered Yes (the last modal window shown).</summary>
        private static void Answering(Action press) => BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { press(); Pump(500); });

        /// <summary>The calculation type (its script totals 150) and the active contract with its company, classification and main representative; the type's id.</summary>
        private int AddContract()
        {
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", CompanyId, _tag);
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = _tag; classification.TypeEnum = ClassificationTypeEnum.Sale;
            classification.Add();
            // The calculation type is saved before the contract so its ID exists for MAT001's
            // CalculationTypeId. Its query returns a base value of 100 and a total of 150, the
            // total the script test expects.
            var calcType = DBContractOne.CreateObject<CalculationType>();
            calcType.Description = _tag; calcType.Query = @"SELECT CAST(100 AS DECIMAL(19,6)) AS ""base_value"", CAST(150 AS DECIMAL(19,6)) AS ""total""";
            new ContractOne.DI.Contracts.Billings.Services.CalculationTypeService(new ContractOne.Infra.Billings.CalculationTypeRepository()).Add(calcType);
            var contract = DBContractOne.CreateObject<Contract>();
            contract.CardCode = "C0001"; contract.CardName = "Loja Alfa Ltda"; contract.ContractTypeEnum = ContractTypeEnum.Customer; contract.ClassificationId = classification.Id;
            // The chained assignment sets both DateEnd and DateConclusion to a year ahead.
            contract.AlternateNumber = _tag; contract.Currency = "R$"; contract.GroupNum = 1; contract.CompanyId = CompanyId; contract.DateStart = DateTime.Today; contract.DateEnd = contract.DateConclusion = DateTime.Today.AddMonths(12);
            contract.Representatives = new System.Collections.ObjectModel.ObservableCollection<ContractRepresentative> { new ContractRepresentative { CardCode = "F0001", CardName = "Construtora Gama Ltda", Main = true } };
            // SRV002: one guaranteed minimum-value instalment of 1 × 300 = 300, monthly from
            // today.
            var instalment = new ContractLine
            {
                LineNum = 1, ItemCode = "SRV002", Quantity = 1, PriceUnit = 300m, MeasureUnitId = "h", UsageId = 9, MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Installment,
                RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly, DueDateBase = DateTime.Today, InstallmentsTotal = 1, CalculationTypeEnum = CalculationTypeEnum.MinimumValue, Guaranteed = true
            };
            contract.Lines.Add(instalment);
            instalment.RefreshInstallments();
            // MAT001 is billed by calculation through the seeded calculation type, with its
            // reference date a month back.
            contract.Lines.Add(new ContractLine
            {
                LineNum = 2, ItemCode = "MAT001", Quantity = 1, PriceUnit = 500m, MeasureUnitId = "h", UsageId = 9, WhsCode = "01", MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Calculation,
                RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly, DueDateBase = DateTime.Today, BirthdayDate = DateTime.Today.AddMonths(12), ReferenceDate = DateTime.Today.AddMonths(-1), CalculationTypeId = calcType.ID
            });
            // a line billed by measurement leaves the contract a balance for a down payment
            contract.Lines.Add(new ContractLine
            {
                LineNum = 3, ItemCode = "SRV001", Quantity = 1, PriceUnit = 1000m, MeasureUnitId = "h", UsageId = 9, MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Measurement,
                RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence, DueDateBase = DateTime.Today
            });
            foreach (var (item, calculation, by) in new[] { ("MAT002", CalculationTypeEnum.Expression, MeasurementByEnum.ByValue), ("SRV001", CalculationTypeEnum.SpreadSheet, MeasurementByEnum.ByQuantity) })
                contract.Lines.Add(new ContractLine
                {
                    LineNum = contract.Lines.Count + 1, ItemCode = item, Quantity = 1, PriceUnit = 200m, MeasureUnitId = "h", UsageId = 9, WhsCode = "01", MeasurementByEnum = by, BillingTypeEnum = BillingTypeEnum.Calculation,
                    RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly, DueDateBase = DateTime.Today, BirthdayDate = DateTime.Today.AddMonths(12), ReferenceDate = DateTime.Today.AddMonths(-1), CalculationTypeEnum = calculation
                });
            // ValidFields runs against the current setting before the contract service adds the
            // contract; Activate then returns the id kept in _contract.
            contract.ValidFields(ContractOne.DI.Settings.Setting.GetSetting());
            AppContractOneKernel.Resolve<IContractService>(new object()).Add(contract);
            _contract = AdditivePages.Activate(contract);
            // MAT002's expression (Expressões: the contract line's unit price) and SRV001's expenses of the contract (a period of 3 in the month billed)
            var expression = DBContractOne.CreateObject<DocumentExpression>();
            expression.Expression = "[Preço Unitário]";
            expression.Lines.Add(new DocumentExpressionLine { SourceEnum = DocumentExpressionLineSourceEnum.ContractLine, TypeEnum = DocumentExpressionLineTypeEnum.Value, DocTableName = "IV_C1_ContractLine", DocFieldName = "PriceUnit", DocFieldDescription = "[Preço Unitário]" });
            // The expression is saved first so its Id exists for the product expression that links
            // it to MAT002 and the company.
            expression.Add();
            var productExpression = DBContractOne.CreateObject<ProductExpression>();
            productExpression.Description = _tag; productExpression.CompanyId = CompanyId; productExpression.ItemCode = "MAT002"; productExpression.DocumentExpressionId = expression.Id; productExpression.SourceEnum = ProductExpressionSourceEnum.ProductCharge;
            productExpression.Add();
            var expense = DBContractOne.CreateObject<ProductExpense>();
            expense.ItemCode = "SRV001"; expense.ItemName = _tag;
            // The expense period runs from a month ago to ten days after that, and its one active
            // line gives the contract a quantity of 3.
            var period = new ProductExpensePeriod { PeriodInitial = DateTime.Today.AddMonths(-1), PeriodFinal = DateTime.Today.AddMonths(-1).AddDays(10), StatusEnum = ProductExpensePeriodStatusEnum.Active };
            period.Lines.Add(new ProductExpensePeriodLine { ContractId = _contract, ContractAlternateNumber = _tag, Quantity = 3m, StatusEnum = ProductExpensePeriodStatusEnum.Active });
            expense.Periods.Add(period);
            expense.Add();
            return calcType.ID;
        }

        /// <summary>The company setting UseBillingCalculation switched (UnitsProvisionBillingTests); its former value.</summary>
        private static bool Switch(bool on)
        {
            var setting = ContractOne.DI.Settings.Setting.GetSetting();
            var was = setting.UseBillingCalculation;
            setting.UseBillingCalculation = on;
            // GetUpdateStatment returns the SQL and its parameters as a pair, executed as Item1
            // and Item2.
            var update = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetUpdateStatment(setting);
            Obberel.DI.Connection.Instance.SqlServerExecute(update.Item1, update.Item2);
            return was;
        }
    }
}
