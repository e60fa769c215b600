/*
 * Checks that a measured value typed into the measurement line grid is saved as a measurement. It
 * first refuses an OK with no lines and then picks the lines and types 300. The contract is
 * created through the contract screen itself, using a customer type, a fixed company, a new
 * classification and a random alternate number. Its status and lines are then set directly in the
 * database. Grids, nav bar links and edit validation are driven through private fields and
 * protected methods found by reflection. The saved rows are read back after the UI run. RemoveRows
 * deletes everything tied to the alternate number, the classification and the company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > a measured contract > Medições > Nova: an OK with no lines is refused, then the
    /// contract's lines are picked and the measured value typed into the line grid's cell (its editor must open: the
    /// screen's ShowingEditor sets the column's ReadOnly), and OK sends a measurement, not a pre-measurement.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementTypedValueTests
    {
        private const int CompanyId = 936202;
        /// <summary>
        /// Eight hex digits of a new Guid make the alternate number unique per run. All lookups and
        /// the cleanup go through it.
        /// </summary>
        private readonly string _alternate = "MSR-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Test]
        public void A_measured_value_typed_after_a_refused_OK_is_saved_as_a_measurement()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(Contracts.ContractManagerForm));
            // AddRows runs on the UI thread and returns the new classification's id, which the
            // contract and the cleanup both use.
            var classification = AddOn.Instance.OnUi(AddRows);
            try
            {
                var outcome = AddOn.Instance.Click(entry.Uid, manager =>
                {
                    if (!(manager is Contracts.ContractManagerForm)) return;
                    TypeContract(manager, classification);
                    // activated and its service released (other screens' jobs)
                    var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
                    // ContractStatusId 4 and released lines are set directly in the database, as
                    // the comment says these are other screens' jobs.
                    Execute(@"UPDATE ""IV_C1_Contract"" SET ""ContractStatusId"" = 4 WHERE ""Id"" = " + Marker(0), id);
                    Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1 WHERE ""ContractId"" = " + Marker(0), id);

                    // The contract list's GridView is read from the manager's private
                    // gridViewContract field.
                    var contracts = (GridView)manager.GetType().GetField("gridViewContract", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                    Link(manager, "navBarItemContractAll");
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == id);
                    Pump(300);
                    // A snapshot of the open forms; the measurement form is the one new
                    // MeasurementForm after the click.
                    var before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
                    Link(manager, "navBarItemMsrNew");
                    var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().OfType<Measurements.MeasurementForm>().Single(f => !before.Contains(f));
                    try
                    {
                        ((IButtonControl)Find(form, "cmdOK")).PerformClick(); // no lines: refused
                        Pump(300);
                        AddAllContractLines(form);
                        var lines = (GridView)((GridControl)Find(form, "grdLine")).MainView;
                        lines.FocusedRowHandle = 0;
                        // The editor has to open, and its inner TextBox has to be writable. These
                        // are the two conditions the summary says the screen's ShowingEditor
                        // affects.
                        lines.FocusedColumn = lines.Columns.ColumnByFieldName("MeasurementValue");
                        lines.ShowEditor();
                        Assert.That(lines.ActiveEditor, Is.Not.Null, "the measured value cell opens its editor");
                        Assert.That(All(lines.ActiveEditor).OfType<System.Windows.Forms.TextBox>().Select(b => b.ReadOnly), Is.EqualTo(new[] { false }), "the measured value can be typed");
                        // The value is set on the editor and committed by CloseEditor; 300 is the
                        // DocTotal expected below.
                        lines.ActiveEditor.EditValue = 300m;
                        lines.CloseEditor();
                        Pump(100);
                        ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                        Pump(500);
                    }
                    finally
                    {
                        if (!form.IsDisposed) form.Dispose();
                    }
                });

                // Both the status and the total of every measurement on the contract are read.
                var measurement = AddOn.Instance.OnUi(() => Connection.Instance.SqlServerQuery(
                    @"SELECT M.""StatusId"", M.""DocTotal"" FROM ""IV_C1_Measurement"" M JOIN ""IV_C1_Contract"" C ON C.""Id"" = M.""ContractId"" WHERE C.""AlternateNumber"" = " + Marker(0),
                    Parameters(new object[] { _alternate })).Rows.Cast<DataRow>().Select(r => (Convert.ToInt32(r[0]), Convert.ToDecimal(r[1]))).ToList());
                // Exactly one row is expected, because the first OK with no lines was refused.
                Assert.That(measurement.Count, Is.EqualTo(1), "one measurement saved by the second OK; shown: " + outcome);
                Assert.That(measurement[0].Item1, Is.AnyOf(2, 4), "pending approval or approved, not a pre-measurement (9)");
                Assert.That(measurement[0].Item2, Is.EqualTo(300m), "the value typed");
            }
            finally
            {
                // Runs even when an assertion fails, so the contract and its setup rows are
                // removed.
                AddOn.Instance.OnUi(() => RemoveRows(classification));
            }
        }

        /// <summary>A customer contract typed in the contract screen: SRV001 4 x 150, billed by measurement.</summary>
        private void TypeContract(Form manager, int classification)
        {
            var before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            Link(manager, "navBarItemContractNew");
            // Single requires exactly one ContractForm to have opened with the click.
            var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().OfType<Contracts.ContractForm>().Single(f => !before.Contains(f));
            try
            {
                ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                Type(form, "txtCardCode", "C0001");
                Type(form, "txtCompanyId", CompanyId);
                Type(form, "txtClassificationId", classification);
                Type(form, "txtAlternateNumber", _alternate);
                Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                Type(form, "txtDateConclusion", DateTime.Today);
                Type(form, "editTextGroupNum", 1);
                var view = (GridView)((GridControl)Find(form, "grdLine")).MainView;
                // The grid's private Display field exposes a DataGridView. Its current cell is
                // moved to the last row's item code before the editor opens.
                var display = (DataGridView)typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetField("Display", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                display.CurrentCell = display[display.Columns[ContractLine.FieldsName.ItemCode].Index, display.RowCount - 1];
                view.ShowEditor();
                view.ActiveEditor.EditValue = "SRV001";
                view.CloseEditor();
                Pump(300);
                // Each value is typed through the last row's cell editor and committed before the
                // next one. With 4 x 150, SRV001 is worth 600.
                foreach (var cell in new Dictionary<string, object>
                {
                    [ContractLine.FieldsName.Quantity] = 4m, [ContractLine.FieldsName.PriceUnit] = 150m,
                    [ContractLine.FieldsName.BillingType] = (int)BillingTypeEnum.Measurement, [ContractLine.FieldsName.RecurrenceType] = (int)RecurrenceTypeEnum.NoRecurrence,
                    [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1), [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.UsageId] = 9,
                })
                {
                    // The last row is refocused before each cell, so every value goes to the line
                    // that holds SRV001.
                    view.FocusedRowHandle = view.RowCount - 1;
                    view.FocusedColumn = view.Columns.ColumnByFieldName(cell.Key);
                    view.ShowEditor();
                    view.ActiveEditor.EditValue = cell.Value;
                    view.CloseEditor();
                    Pump(50);
                }
                ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                Pump(500);
            }
            finally
            {
                if (!form.IsDisposed) form.Dispose();
            }
        }

        private static void Link(Form manager, string item)
        {
            // The first nav bar holding an item with this name is used. Single requires that name
            // once within it, and the item's first link is clicked.
            var nav = All(manager).OfType<DevExpress.XtraNavBar.NavBarControl>().First(n => n.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Any(i => i.Name == item));
            nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == item).Links.First().PerformClick();
            // A long pump gives the screen the link opens time to load.
            Pump(1000);
        }

        private static void Type(Control form, string name, object value)
        {
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            edit.EditValue = value;
            // IsModified is set so that the edit's validation treats the value as a user change.
            edit.IsModified = true;
            // OnValidating and then OnValidated are called, as focus leaving the edit would raise
            // them. For each, the type chain is walked from the edit's own type upward, and only
            // the first declaration found is invoked.
            foreach (var (method, argument) in new (string, object)[] { ("OnValidating", new System.ComponentModel.CancelEventArgs()), ("OnValidated", EventArgs.Empty) })
                for (var type = edit.GetType(); type != null; type = type.BaseType)
                {
                    // DeclaredOnly checks each type only for its own method, so a protected
                    // override in a subclass is found before the base version.
                    var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                    if (m != null) { m.Invoke(edit, new[] { argument }); break; }
                }
            Pump(100);
        }

        private static int AddRows()
        {
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = "Medicao digitada";
            classification.TypeEnum = ClassificationTypeEnum.Sale;
            // Add stores the classification, and its Id is returned for the contract screen.
            classification.Add();
            // The company row uses the fixed CompanyId typed into the contract, and RemoveRows
            // deletes it.
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Medicao digitada', 1)", CompanyId);
            return classification.Id;
        }

        /// <summary>The contract's rows in every table that keeps a contract id (its measurement among them), the measurement's lines, the contract, its classification and company.</summary>
        private bool RemoveRows(int classification)
        {
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            // When no contract was saved, Scalar gives no positive id, and only the classification
            // and company rows are removed.
            if (id > 0)
            {
                // Measurement lines carry a MeasurementId rather than a ContractId, so they are
                // deleted per measurement before the tables are swept.
                foreach (var msr in Rows(@"SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0), id).Select(Convert.ToInt32))
                    Execute(@"DELETE FROM ""IV_C1_MeasurementLine"" WHERE ""MeasurementId"" = " + Marker(0), msr);
                var schema = Connection.Instance.ConnectionParameter.CompanyDb;
                // Every table in the company schema with a ContractId column is found in
                // TABLE_COLUMNS, and its rows for the contract are deleted. This includes
                // IV_C1_Measurement itself.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                // Log and contract rows are keyed by Id, so they are deleted after the ContractId
                // sweep.
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), classification);
            Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
            // Returns true so the cleanup can be run through AddOn.Instance.OnUi, which takes a
            // function with a result.
            return true;
        }

    }
}
