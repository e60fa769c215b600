using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// What the screen tests share: a form's controls found by name or listed, the add-on's UI let run a while, and
    /// statements on the company database with their values passed as parameters (Marker(n) stands for the n-th).
    /// </summary>
    internal static class ScreenTestHelpers
    {
        internal static Control Find(Control form, string name) => form.Controls.Find(name, true).Single();

        internal static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        internal static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>The menu entry that opens the screen.</summary>
        internal static string Entry(Type screen) => AddOn.Instance.MenuEntries().Single(e => e.Screen == screen).Uid;

        /// <summary>The screen of the type that the action opens.</summary>
        internal static T Open<T>(Action press) where T : Form
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            press();
            Pump(1000);
            return Application.OpenForms.Cast<Form>().OfType<T>().Single(f => !before.Contains(f));
        }

        /// <summary>Cotação: Novo, the purchase request's line picked in the search (request and company numbered alike); Novo PN: F0001 searched and added.</summary>
        internal static void PickRequestAndAddF0001(Form quotation, int request)
        {
            WhenShown<ContractOne.UI.Supply.Quotations.QuotationRequestSboSearchForm>(quotation, search =>
            {
                ((IButtonControl)Find(search, "SearchButton")).PerformClick();
                Pump(1000);
                var lines = View(search, "RequestGrid");
                lines.ClearSelection();
                lines.SelectRow(Enumerable.Range(0, lines.RowCount).Single(h => Convert.ToInt32(lines.GetRowCellValue(h, "DocNum")) == request && Convert.ToInt32(lines.GetRowCellValue(h, "CompanyId")) == request));
                ((IButtonControl)Find(search, "OKButton")).PerformClick();
            });
            ((IButtonControl)Find(quotation, "NewItemButton")).PerformClick();
            AddSupplier(quotation, "F0001");
        }

        /// <summary>Cotação: Novo PN, the partner searched by its code and added.</summary>
        internal static void AddSupplier(Form quotation, string code)
        {
            WhenShown<ContractOne.UI.Supply.QuotationBusinessPartnerSearchForm>(quotation, partners =>
            {
                Type(partners, "searchTxt", code);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(partners, "searchTxt"), new object[] { new KeyEventArgs(Keys.Enter) });
                View(partners, "businessPartnerGrd").SelectRow(0);
                ((IButtonControl)Find(partners, "OKButton")).PerformClick();
            });
            ((IButtonControl)Find(quotation, "AddBusinessParnterButton")).PerformClick();
        }

        /// <summary>
        /// An ERP purchase request with a MAT002 line (request and company numbered alike); Cotações > Nova, OK: the quotation window
        /// is handed to <paramref name="filled"/>, every other modal window first to <paramref name="seen"/>, message boxes answered Sim.
        /// The request, its company and the quotations made from it are removed afterwards.
        /// </summary>
        internal static void OnNewQuotation(int request, Action<Form> filled, Action<Form> seen = null)
        {
            var entry = Entry(typeof(ContractOne.UI.Quotations.QuotationsForm));
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Cotacao " + request + @"', 1)", request)
                    && Execute(@"INSERT INTO ""OPRQ"" (""DocEntry"", ""DocNum"", ""ObjType"", ""DocStatus"", ""BPLId"") VALUES (" + Marker(0) + ", " + Marker(0) + ", '1470000113', 'O', 1)", request)
                    && Execute(@"INSERT INTO ""PRQ1"" (""DocEntry"", ""LineNum"", ""ObjType"", ""LineStatus"", ""ItemCode"", ""Dscription"", ""Quantity"", ""OpenQty"", ""WhsCode"", ""UomCode"", ""unitMsr"") VALUES (" + Marker(0) + ", 0, '1470000113', 'O', 'MAT002', 'Material 2', 4, 4, '01', 'Manual', 'UN')", request));
                AddOn.Instance.OnUi(() =>
                {
                    var quotations = Open<ContractOne.UI.Quotations.QuotationsForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    WhenShown<ContractOne.UI.Quotations.QuotationHeaderForm>(quotations, header => ((IButtonControl)Find(header, "cmdOk")).PerformClick());
                    BeforeWatcher(() =>
                    {
                        var modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        AnswerMessageBox(modal);
                        if (modal is ContractOne.UI.Supply.QuotationForm shown && filled != null) { var fill = filled; filled = null; shown.BeginInvoke((Action)(() => fill(shown))); }
                        else if (modal != null) seen?.Invoke(modal);
                        return modal == null;
                    }, () => Nav(quotations, "NewQuotationNavBarItem"));
                    quotations.Dispose();
                    return true;
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    foreach (var id in Rows(@"SELECT ""QuotationId"" FROM ""IV_C1_QuotationLine"" WHERE ""DocEntry"" = " + Marker(0), request).Select(Convert.ToInt32).ToList())
                    {
                        foreach (var table in new[] { "IV_C1_QuotationSupplierLine", "IV_C1_QuotationLineItens", "IV_C1_QuotationSupplier", "IV_C1_QuotationLine" }) Execute($@"DELETE FROM ""{table}"" WHERE ""QuotationId"" = " + Marker(0), id);
                        Execute(@"DELETE FROM ""IV_C1_Quotation"" WHERE ""Id"" = " + Marker(0), id);
                    }
                    return Execute(@"DELETE FROM ""PRQ1"" WHERE ""DocEntry"" = " + Marker(0), request) && Execute(@"DELETE FROM ""OPRQ"" WHERE ""DocEntry"" = " + Marker(0), request)
                        && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), request);
                });
            }
        }

        /// <summary>Cotações > Nova with the request's line and F0001, the window maximised; test gets its grid's view and the supplier window shown since it last asked.</summary>
        internal static string OnQuotation(int request, Func<DevExpress.XtraGrid.Views.Grid.GridView, Func<string>, string> test)
        {
            string seen = null, data = "no supplier data";
            OnNewQuotation(request, quotation =>
            {
                PickRequestAndAddF0001(quotation, request);
                var prices = View(quotation, "QuotationGrid");
                quotation.WindowState = FormWindowState.Maximized;
                Pump(500);
                seen = test(prices, () => { var shown = data; data = "no supplier data"; return shown; });
                ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
            }, modal => { if (modal is ContractOne.UI.Supply.QuotationSupplierDataForm window) { data = window.Text; window.Close(); } });
            return seen;
        }

        /// <summary>A real click (or the given xdotool clicks) on the row's cell of the column, or on its band header (row -1).</summary>
        internal static void ClickCell(DevExpress.XtraGrid.Views.Grid.GridView view, string field, int row, string clicks = "click 1")
        {
            var grid = Display(view);
            var r = grid.RectangleToScreen(grid.GetCellDisplayRectangle(grid.Columns[field].Index, row, false));
            Input("mousemove " + (r.X + r.Width / 2) + " " + (row < 0 ? r.Y + 4 : r.Y + r.Height / 2) + " " + clicks);
        }

        /// <summary>Real clicks and keys (xdotool), dealt out by the add-on's loop here.</summary>
        internal static void Input(string args)
        {
            System.Diagnostics.Process.Start("xdotool", args).WaitForExit();
            Pump(1000);
        }

        /// <summary>A click on the form's nav-bar link of the item.</summary>
        internal static void Nav(Control form, string item) => All(form).OfType<DevExpress.XtraNavBar.NavBarControl>()
            .SelectMany(n => n.Items.Cast<DevExpress.XtraNavBar.NavBarItem>()).Single(i => i.Name == item).Links.First().PerformClick();

        internal static DevExpress.XtraGrid.Views.Grid.GridView View(Control form, string grid) =>
            (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)Find(form, grid)).MainView;

        /// <summary>The grid that shows the view's rows (the new item row is its last).</summary>
        internal static DataGridView Display(DevExpress.XtraGrid.Views.Base.ColumnView view) =>
            (DataGridView)typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetField("Display", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        /// <summary>Types into a header editor and leaves it (its validation runs, as a choose-from-list's).</summary>
        internal static void Type(Control form, string name, object value)
        {
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            edit.EditValue = value;
            edit.IsModified = true;
            foreach (var (method, argument) in new (string, object)[] { ("OnValidating", new System.ComponentModel.CancelEventArgs()), ("OnValidated", EventArgs.Empty) })
                typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new[] { argument });
            Pump(100);
        }

        /// <summary>The query's first column, each value as text.</summary>
        internal static List<string> Names(string sql, params object[] values) => AddOn.Instance.OnUi(() => Rows(sql, values).Select(Convert.ToString).ToList());

        /// <summary>
        /// Runs the action with the add-on's watcher (AddOn), which closes every modal window unanswered, asking answer first
        /// at each of its ticks: answer deals with the windows as a user does and tells whether the watcher then runs. The
        /// watcher's timer is found in Mono's X11 queue of the thread.
        /// </summary>
        internal static void BeforeWatcher(Func<bool> answer, Action press)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            var tick = typeof(System.Windows.Forms.Timer).GetField("Tick", flags);
            var queues = (System.Collections.Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("MessageQueues", flags).GetValue(null);
            var queue = queues[System.Threading.Thread.CurrentThread];
            var watchers = ((System.Collections.ArrayList)queue.GetType().GetField("timer_list", flags).GetValue(queue)).Cast<System.Windows.Forms.Timer>()
                .Select(t => (timer: t, handler: tick.GetValue(t) as EventHandler)).Where(w => w.handler?.Target is AddOn).ToList();
            foreach (var (timer, handler) in watchers)
                tick.SetValue(timer, (EventHandler)((s, e) => { if (answer()) handler(s, e); }));
            try { press(); }
            finally { foreach (var (timer, handler) in watchers) tick.SetValue(timer, handler); }
        }

        /// <summary>The modal window shown, if any.</summary>
        internal static Form Modal() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);

        /// <summary>A message box answered Yes (or OK); any other window is left.</summary>
        internal static void AnswerMessageBox(Form modal)
        {
            if (modal != null && modal.GetType().Name.Contains("MessageBox"))
                All(modal).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "&Yes", "Sim", "&Sim", "OK", "&OK" }.Contains(b.Text))?.PerformClick();
        }

        /// <summary>The action on the window of the type as soon as it shows (a modal one before the modal watcher closes it), looked for again on the invoker's loop until then.</summary>
        internal static void WhenShown<T>(Control invoker, Action<T> act) where T : Form
        {
            var tries = 0;
            Action wait = null;
            wait = () =>
            {
                var shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (shown == null) { if (++tries < 5000) invoker.BeginInvoke(wait); return; }
                act(shown);
            };
            invoker.BeginInvoke(wait);
        }

        /// <summary>
        /// A released provider contract (its lines billed by measurement), the contracts' manager on it, Medições > Nova with its lines, the
        /// first measured 100; test gets the manager, the measurement and the contract's tag. The contract and its measurements are removed after.
        /// </summary>
        internal static void OnNewMeasurement(Action<Form, Form, string> test)
        {
            const int companyId = 978601;
            var tag = AdditivePages.Tag("T86");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, companyId)));
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1, ""BillingType"" = 1 WHERE ""ContractId"" = " + Marker(0), contract));
                OnContractManager(contract, manager =>
                {
                    var measurement = Open<ContractOne.UI.Measurements.MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    try
                    {
                        AddAllContractLines(measurement);
                        Pump(500);
                        TypeCell(View(measurement, "grdLine"), 0, "MeasurementValue", 100m);
                        test(manager, measurement, tag);
                    }
                    finally
                    {
                        if (!measurement.IsDisposed) measurement.Dispose();
                    }
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() => new[] { "IV_C1_MeasurementProduct", "IV_C1_MeasurementLine", "IV_C1_MeasurementHist" }.All(table =>
                    Execute($@"DELETE FROM ""{table}"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", contract)));
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, companyId));
            }
        }

        /// <summary>A measurement's "Adicionar Linhas do Contrato" pressed, its picker answered as it shows: all lines ticked, OK.</summary>
        internal static void AddAllContractLines(Form measurement)
        {
            WhenShown<ContractOne.UI.Contracts.ContractLinesSelectionForm>(measurement, pick =>
            {
                ((DevExpress.XtraGrid.Views.Grid.GridView)All(pick).OfType<DevExpress.XtraGrid.GridControl>().First().MainView).SelectAll();
                ((IButtonControl)Find(pick, "cmdOk")).PerformClick();
            });
            ((IButtonControl)Find(measurement, "btnCtrLines")).PerformClick();
        }

        /// <summary>Contratos > Novo as the add-on opens it (the manager, then its Novo), handed to the test; both closed after.</summary>
        internal static void OnNewContract(Action<Form> test)
        {
            var entry = Entry(typeof(ContractOne.UI.Contracts.ContractManagerForm));
            Form manager = null, form = null;
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractOne.UI.Contracts.ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractOne.UI.Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    return true;
                });
                test(form);
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        /// <summary>Contratos > Todos with the contract focused, handed to the test.</summary>
        internal static ClickOutcome OnContractManager(int contract, Action<Form> test) => AddOn.Instance.Click(Entry(typeof(ContractOne.UI.Contracts.ContractManagerForm)), manager =>
        {
            if (!(manager is ContractOne.UI.Contracts.ContractManagerForm)) return;
            Nav(manager, "navBarItemContractAll");
            var contracts = View(manager, "dataGridContract");
            contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
            Pump(300);
            test(manager);
        });

        /// <summary>Contratos > Todos, the contract focused, opened with the navigation link given.</summary>
        internal static ClickOutcome OnContract(int contract, string nav, Action<Form> test) =>
            OnContractManager(contract, manager => test(Open<ContractOne.UI.Contracts.ContractForm>(() => Nav(manager, nav))));

        /// <summary>The editor's drop opened: what it shows (the list, the calendar).</summary>
        internal static Control ShowDrop(DevExpress.XtraEditors.PopupBaseEdit editor)
        {
            editor.ShowPopup();
            var drop = (ToolStripDropDown)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
            return ((ToolStripControlHost)drop.Items[0]).Control;
        }

        /// <summary>Keys as the keyboard gives them (xdotool: a posted key carries no modifier), the pointer put over the control first, as this X server gives the keys to the window under it.</summary>
        internal static void KeyboardKeys(Func<Control> over, string keys)
        {
            var at = AddOn.Instance.OnUi(() => { var c = over(); return c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2)); });
            System.Diagnostics.Process.Start("xdotool", $"mousemove {at.X} {at.Y}").WaitForExit();
            System.Threading.Thread.Sleep(300);
            System.Diagnostics.Process.Start("xdotool", "key " + keys).WaitForExit();
        }

        /// <summary>Typing into a row's cell through its editor and leaving it.</summary>
        internal static void TypeCell(DevExpress.XtraGrid.Views.Grid.GridView view, int row, string field, object value)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
            Pump(50);
        }

        /// <summary>A contract's new line as a user types it: SRV001 in the new row's item cell, then the cells given.</summary>
        internal static void TypeServiceLine(DevExpress.XtraGrid.Views.Grid.GridView lines, Dictionary<string, object> cells)
        {
            var display = Display(lines);
            display.CurrentCell = display[display.Columns[ContractLine.FieldsName.ItemCode].Index, display.RowCount - 1];
            lines.ShowEditor();
            lines.ActiveEditor.EditValue = "SRV001";
            lines.CloseEditor();
            foreach (var cell in cells)
                TypeCell(lines, lines.RowCount - 1, cell.Key, cell.Value);
        }

        /// <summary>
        /// A customer contract of C0001 with one MAT001 line (warehouse 01, one monthly instalment), added through the contract
        /// service as its screen adds it, on a company row of its own; its sales classification lets a sales order go to delivery.
        /// </summary>
        internal static Contract AddMaterialContract(string tag, int companyId, int quantity, decimal price)
        {
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", companyId, tag);
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = tag; classification.TypeEnum = ClassificationTypeEnum.Sale; classification.AllowInsertSalesOrderToDelivery = true;
            classification.Add();
            var contract = DBContractOne.CreateObject<Contract>();
            contract.CardCode = "C0001"; contract.CardName = "Loja Alfa Ltda"; contract.ContractTypeEnum = ContractTypeEnum.Customer; contract.ClassificationId = classification.Id;
            contract.AlternateNumber = tag; contract.Currency = "R$"; contract.GroupNum = 1; contract.CompanyId = companyId; contract.DateStart = DateTime.Today; contract.DateEnd = contract.DateConclusion = DateTime.Today.AddMonths(12);
            contract.Lines.Add(new ContractLine
            {
                LineNum = 1, ItemCode = "MAT001", ItemName = "Cimento 50kg", Quantity = quantity, PriceUnit = price, MeasureUnitId = "UN", UsageId = 9, WhsCode = "01",
                MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Installment, RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly,
                DueDateBase = DateTime.Today.AddMonths(1), InstallmentsTotal = 1
            });
            contract.Lines[0].RefreshInstallments();
            contract.ValidFields(ContractOne.DI.Settings.Setting.GetSetting());
            AppContractOneKernel.Resolve<IContractService>(new object()).Add(contract);
            return contract;
        }

        internal static string Marker(int index) => SqlDialectFactory.Generator.ParameterMarker(index);

        internal static bool Execute(string sql, params object[] values) { Connection.Instance.SqlServerExecute(sql, Parameters(values)); return true; }

        internal static int Scalar(string sql, params object[] values) => Rows(sql, values).Select(Convert.ToInt32).FirstOrDefault();

        internal static List<object> Rows(string sql, params object[] values) =>
            Connection.Instance.SqlServerQuery(sql, Parameters(values)).Rows.Cast<DataRow>().Select(r => r[0]).ToList();

        internal static List<TableAdapterField> Parameters(object[] values) =>
            values.Select((v, i) => new TableAdapterField("p" + i, null, v is int ? DbType.Int32 : DbType.String)
            { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList();
    }
}
