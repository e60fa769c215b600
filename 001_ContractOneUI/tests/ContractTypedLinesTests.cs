/*
 * Types a customer contract into the Novo contract form as a user would, then checks what the
 * screen's OK saved. AddRows first creates a sale classification and a company row. The click
 * callback opens Novo and fills the header through Type, which sets each editor and calls its
 * validation handlers by reflection. It adds two lines through TypeNewRow and TypeCell and presses
 * OK. The saved rows are then read back by the contract's alternate number, and in the finally
 * block RemoveRows deletes that contract from every table with a ContractId column, together with
 * the classification and the company.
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
    /// A customer contract typed in the contract screen as a user types it: the company chosen in the header
    /// before the lines reaches each line's default apportionment, and each new line's instalments carry its value
    /// (line total / count).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractTypedLinesTests
    {
        /// <summary>
        /// Fixed id of the company row that AddRows inserts and RemoveRows deletes; the same value
        /// is typed into the header and expected on every apportionment row.
        /// </summary>
        private const int CompanyId = 936201;
        /// <summary>
        /// A new value for each instance (TYP- plus eight hex digits of a GUID), so the saved
        /// contract can be found and removed by AlternateNumber without knowing its id.
        /// </summary>
        private readonly string _alternate = "TYP-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Test]
        public void A_typed_contract_has_instalments_with_values_and_apportionments_of_its_company()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(Contracts.ContractManagerForm));
            var classification = AddOn.Instance.OnUi(AddRows);
            try
            {
                AddOn.Instance.Click(entry.Uid, manager =>
                {
                    if (!(manager is Contracts.ContractManagerForm)) return;
                    // The forms open before the click are recorded so the new ContractForm can be
                    // told apart from forms already open; Single fails if the click opened none or
                    // more than one.
                    var before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
                    var nav = manager.Controls.Find("navBarControlContract", true).OfType<DevExpress.XtraNavBar.NavBarControl>().Single();
                    nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == "navBarItemContractNew").Links.First().PerformClick();
                    // Gives the message loop time to show the new form before it is searched for.
                    Pump(1000);
                    var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().OfType<Contracts.ContractForm>().Single(f => !before.Contains(f));
                    try
                    {
                        ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                        // The combo index 2 selected just above is its third item, listed as
                        // Cliente by the names test; the company is typed before any line is
                        // added, so new lines can take it for their apportionment.
                        Type(form, "txtCardCode", "C0001");
                        Type(form, "txtCompanyId", CompanyId);
                        Type(form, "txtClassificationId", classification);
                        Type(form, "txtAlternateNumber", _alternate);
                        Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                        Type(form, "txtDateConclusion", DateTime.Today);
                        Type(form, "editTextGroupNum", 1);
                        var view = (GridView)((GridControl)Find(form, "grdLine")).MainView;
                        // Two lines, each of quantity 3, at 1000 and 2500, with 3 monthly
                        // instalments. Totals of 3000 and 7500 split into three instalments of
                        // 1000 and three of 2500.
                        foreach (var (item, price) in new[] { ("SRV001", 1000m), ("SRV002", 2500m) })
                        {
                            TypeNewRow(view, ContractLine.FieldsName.ItemCode, item);
                            // The row just created by typing into the new-item row is taken to be
                            // the last one.
                            var row = view.RowCount - 1;
                            foreach (var cell in new Dictionary<string, object>
                            {
                                [ContractLine.FieldsName.Quantity] = 3m, [ContractLine.FieldsName.PriceUnit] = price,
                                [ContractLine.FieldsName.BillingType] = (int)BillingTypeEnum.Installment, [ContractLine.FieldsName.InstallmentsTotal] = 3,
                                [ContractLine.FieldsName.RecurrenceType] = (int)RecurrenceTypeEnum.Monthly, [ContractLine.FieldsName.DueDateBase] = DateTime.Today.AddMonths(1),
                                [ContractLine.FieldsName.MeasureUnitId] = "h", [ContractLine.FieldsName.UsageId] = 9,
                            })
                                TypeCell(view, row, cell.Key, cell.Value);
                        }
                        ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                        // Pumping after OK lets the save, and any closing of the form, run before
                        // the finally block.
                        Pump(500);
                    }
                    finally
                    {
                        // OK may already have closed and disposed the form, so it is disposed only
                        // if it is still alive.
                        if (!form.IsDisposed) form.Dispose();
                    }
                });

                var (id, instalments, companies) = AddOn.Instance.OnUi(() =>
                {
                    var contractId = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
                    // Ordering by item code, then by due date, yields SRV001's three values before
                    // SRV002's three, matching the expected array.
                    var values = Rows(@"SELECT ""DocTotal"" FROM ""IV_C1_Installment"" WHERE ""ContractId"" = " + Marker(0) + @" ORDER BY ""ItemCode"", ""DueDate""", contractId).Select(Convert.ToDecimal).ToList();
                    var apportioned = Rows(@"SELECT ""CompanyId"" FROM ""IV_C1_Apportionment"" WHERE ""ContractId"" = " + Marker(0), contractId).Select(Convert.ToInt32).ToList();
                    return (contractId, values, apportioned);
                });
                // The id is looked up by alternate number; a value above zero is taken as the
                // screen's OK having saved the contract.
                Assert.That(id, Is.GreaterThan(0), "saved by the screen's OK");
                Assert.That(instalments, Is.EqualTo(new[] { 1000m, 1000m, 1000m, 2500m, 2500m, 2500m }), "each line's total / 3");
                // One apportionment row per line, and each must carry the company typed in the
                // header.
                Assert.That(companies, Is.EqualTo(new[] { CompanyId, CompanyId }), "the company typed in the header");
            }
            finally
            {
                // Clean-up runs on the UI thread even when the typing or an assert has failed.
                AddOn.Instance.OnUi(() => RemoveRows(classification));
            }
        }

        /// <summary>Types into a header editor and leaves it (its validation runs, as a choose-from-list's).</summary>
        private static void Type(Control form, string name, object value)
        {
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            edit.EditValue = value;
            // The editor is marked modified, as a user's typing would leave it, before its
            // protected validation handlers are called through Invoke.
            edit.IsModified = true;
            Invoke(edit, "OnValidating", new System.ComponentModel.CancelEventArgs());
            Invoke(edit, "OnValidated", EventArgs.Empty);
            // A short pump lets work posted by the validation run before the next field is typed.
            Pump(100);
        }

        /// <summary>A click on the grid's new-item row under the column, then typing into its editor.</summary>
        private static void TypeNewRow(GridView view, string field, object value)
        {
            // The view's private Display field is read by reflection as a WinForms DataGridView;
            // its last row is taken as the new-item row, under the named field's column.
            var display = (DataGridView)typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetField("Display", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            display.CurrentCell = display[display.Columns[field].Index, display.RowCount - 1];
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            view.CloseEditor();
            Pump(300);
        }

        /// <summary>
        /// Walks from the target's runtime type up through its base types and calls the first
        /// method with that name declared at any level, public or not. DeclaredOnly limits each
        /// lookup to one level, so the most derived declaration wins. If no level declares the
        /// method, nothing is called.
        /// </summary>
        private static void Invoke(object target, string method, object argument)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(target, new[] { argument }); return; }
            }
        }

        /// <summary>A sale classification and a company (the main branch's) for the contract.</summary>
        private static int AddRows()
        {
            // Called through OnUi. The classification's id is set by its Add, and the company row
            // is inserted by SQL with the fixed CompanyId and business place 1.
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = "Contrato digitado";
            classification.TypeEnum = ClassificationTypeEnum.Sale;
            classification.Add();
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Contrato digitado', 1)", CompanyId);
            return classification.Id;
        }

        /// <summary>The contract's rows in every table that keeps a contract id, the contract, its classification and company (and their logs).</summary>
        private bool RemoveRows(int classification)
        {
            // If the screen saved nothing, the id is not above zero and only the classification
            // and company rows are deleted.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            if (id > 0)
            {
                var schema = Connection.Instance.ConnectionParameter.CompanyDb;
                // The schema's column catalog lists every table with a ContractId column, so child
                // rows such as instalments and apportionments are deleted before the contract
                // itself.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                // The contract log row is keyed by the contract's Id rather than by ContractId, so
                // the loop above does not reach it.
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            // Each log row is deleted before its own row, and the company inserted by AddRows goes
            // last.
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), classification);
            Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
            return true;
        }

    }
}
