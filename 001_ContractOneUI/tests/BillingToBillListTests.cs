/*
 * Seeds a contract with two apportionments of different status, lists the bill tab of the standard
 * billing screen for the days around them, and collects the Id of every listed row for the
 * assertions. The class's own Type and Execute are the ones called here, not the helper members of
 * the same name, because members of the class are found before those brought in by the using
 * static directive. Execute binds each value to a parameter by its position. The seed and its
 * removal both run on the UI thread through OnUi.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Billings;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Faturamento > Faturamento Padrão, tab "Faturar": Listar lists a customer contract's released
    /// apportionment (billing allowed) and leaves out the one already billed. The screen's hidden status combo, filled by
    /// Obberel.UI's FillValues, must open on its first entry (its index is the status filter; -1 listed nothing).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BillingToBillListTests
    {
        /// <summary>
        /// Released holds the same value as the contract and classification id; Billed is the next
        /// value.
        /// </summary>
        private const int Id = 936301, Released = 936301, Billed = 936302;
        private static readonly DateTime Day = new DateTime(2093, 3, 15);

        [Test]
        public void The_bill_tab_lists_the_released_apportionment_and_not_the_billed_one()
        {
            // Single fails if the billing screen has no menu entry or more than one.
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(BillingForm));
            AddOn.Instance.OnUi(AddRows);
            var listed = new List<int>();
            try
            {
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    if (!(form is BillingForm)) return;
                    var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblBilling");
                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageBill");
                    Type(form, "txtStartDate", Day.AddDays(-1));
                    Type(form, "txtEndDate", Day.AddDays(1));
                    ((IButtonControl)Find(form, "buttonList")).PerformClick();
                    var view = (GridView)typeof(BillingForm).GetField("gridViewBill", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    // GetDataRow reads each row's Id from the DataRow the grid is bound to;
                    // handles run from 0 to RowCount - 1.
                    for (var h = 0; h < view.RowCount; h++) listed.Add(Convert.ToInt32(view.GetDataRow(h)["Id"]));
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Does.Contain(Released).And.Not.Contain(Billed));
            }
            finally
            {
                AddOn.Instance.OnUi(RemoveRows);
            }
        }

        /// <summary>Types into a header editor and leaves it (its validation runs).</summary>
        private static void Type(Control form, string name, object value)
        {
            // The editor's value is set and flagged as modified, then OnValidating and OnValidated
            // are raised in that order, as leaving the editor raises them.
            var edit = (DevExpress.XtraEditors.BaseEdit)Find(form, name);
            edit.EditValue = value;
            edit.IsModified = true;
            // For each event the type chain is walked from the editor's runtime type toward
            // object. DeclaredOnly makes each step see only its own members, so the first
            // declaration found is the one nearest the editor, and the break stops the walk there.
            foreach (var (method, argument) in new (string, object)[] { ("OnValidating", new System.ComponentModel.CancelEventArgs()), ("OnValidated", EventArgs.Empty) })
                for (var type = edit.GetType(); type != null; type = type.BaseType)
                {
                    var m = type.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
                    if (m != null) { m.Invoke(edit, new[] { argument }); break; }
                }
        }

        /// <summary>A sale classification billed by the add-on, an active customer contract, and two of its apportionments: one released, one billed.</summary>
        private static bool AddRows()
        {
            Execute(@"INSERT INTO ""IV_C1_Classification"" (""Id"", ""Name"", ""TypeId"", ""AllowBillingByC1"") VALUES (" + Marker(0) + ", 'Faturar', 2, 1)", Id);
            Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""ClassificationId"", ""CompanyId"", ""CardCode"") VALUES ("
                    + Marker(0) + ", 2, 4, " + Marker(1) + ", 1, 'C0001')", Id, Id);
            // Status 3 goes to the row named Released and status 5 to the one named Billed; both
            // rows have DocTotal 1000 and the date Day.
            foreach (var (id, status) in new[] { (Released, 3), (Billed, 5) })
                Execute(@"INSERT INTO ""IV_C1_MeasurementApportionment"" (""Id"", ""StatusId"", ""ContractId"", ""CompanyId"", ""CardCode"", ""ItemCode"", ""DocTotal"", ""DateAdd"", ""DueDate"") VALUES ("
                        + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", 1, 'C0001', 'SRV001', 1000, " + Marker(3) + ", " + Marker(4) + ")", id, status, Id, Day, Day);
            return true;
        }

        private static bool RemoveRows()
        {
            // Children first: the apportionments, then the contract, then its classification.
            Execute(@"DELETE FROM ""IV_C1_MeasurementApportionment"" WHERE ""ContractId"" = " + Marker(0), Id);
            Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Id);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), Id);
            return true;
        }

        /// <summary>
        /// Value i becomes parameter p{i} under the dialect's i-th parameter name. DateTime values
        /// are typed DbType.DateTime and all others Int32, so (936301, 3, 936301, Day, Day) binds
        /// three Int32 parameters and two DateTime ones.
        /// </summary>
        private static void Execute(string sql, params object[] values) => Connection.Instance.SqlServerExecute(sql,
            values.Select((v, i) => new TableAdapterField("p" + i, null, v is DateTime ? DbType.DateTime : DbType.Int32)
            { Value = v, ParameterName = SqlDialectFactory.Generator.ParameterName(i) }).ToList());
    }
}
