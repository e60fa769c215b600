/*
 * Stores a company source and a sale classification, both named by a random alternate number.
 * Through the contract manager, the test fills a new contract form and saves it with OK. The
 * contract has partner C0001, that company and classification, the alternate number, dates,
 * payment term 1 and one MAT001 line of 2 at 100. It then activates the contract from the approved
 * list. On the all contracts list it opens a new down payment twice, with 150 and then 60. It
 * expects one balance refusal and a single saved row carrying the partner and payment term.
 * RemoveRows cleans up afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > an active contract > Adiantamento > Novo opens the down payment screen (its payment term was
    /// read from a partner looked up by an empty code: NullReferenceException), an amount typed is saved by OK with the
    /// contract's partner and that partner's payment term, and one that passes the contract's balance is refused.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DownPaymentNewTests
    {
        /// <summary>
        /// This id serves as the inserted company source's id and is typed into the contract's
        /// company field.
        /// </summary>
        private const int CompanyId = 952301;
        /// <summary>
        /// The random suffix differs per fixture instance. Rows left by earlier runs then do not
        /// match the Single lookups by alternate number.
        /// </summary>
        private readonly string _alternate = "DWN-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Test]
        public void A_down_payment_typed_on_an_active_contract_is_saved_and_one_over_its_balance_refused()
        {
            // This is the Uid of the only menu entry that opens the contract manager.
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractManagerForm)).Uid;
            var classification = AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", CompanyId, _alternate);
                var c = DBContractOne.CreateObject<Classification>();
                c.Name = _alternate;
                c.TypeEnum = ClassificationTypeEnum.Sale;
                c.Add();
                return c.Id;
            });
            try
            {
                var refusals = new List<Shown>();
                var outcome = AddOn.Instance.Click(entry, manager =>
                {
                    // Click may hand over other forms, and only the contract manager is driven.
                    if (!(manager is ContractManagerForm)) return;
                    var form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Select(2);
                    Type(form, "txtCardCode", "C0001");
                    Type(form, "txtCompanyId", CompanyId);
                    Type(form, "txtClassificationId", classification);
                    Type(form, "txtAlternateNumber", _alternate);
                    Type(form, "txtEndDate", DateTime.Today.AddMonths(12));
                    Type(form, "txtDateConclusion", DateTime.Today);
                    Type(form, "editTextGroupNum", 1);
                    var lines = View(form, "grdLine");
                    var display = Display(lines);
                    // The last grid row is focused on its ItemCode column, the new row, so the
                    // item can be typed through the editor.
                    display.CurrentCell = display[display.Columns["ItemCode"].Index, display.RowCount - 1];
                    lines.ShowEditor();
                    lines.ActiveEditor.EditValue = "MAT001";
                    lines.CloseEditor();
                    // Pumping lets the item's entry settle before the other cells are typed.
                    Pump(300);
                    // Quantity 2 times unit price 100 gives the contract total of 200, the balance
                    // noted below.
                    var cells = new Dictionary<string, object> { ["Quantity"] = 2m, ["PriceUnit"] = 100m, ["UsageId"] = 9, ["BillingType"] = 2, ["InstallmentsTotal"] = 1, ["RecurrenceType"] = 2,
                        ["MeasureUnitId"] = "h", ["WhsCode"] = "01", ["DueDateBase"] = DateTime.Today.AddMonths(1) };
                    foreach (var cell in cells)
                        TypeCell(lines, lines.RowCount - 1, cell.Key, cell.Value);
                    Answering(() => ((IButtonControl)Find(form, "cmdOK")).PerformClick());
                    // A disposed form is taken as the contract saved by OK.
                    Assert.That(form.IsDisposed, "the contract saved by OK");

                    var contracts = View(manager, "dataGridContract");
                    Nav(manager, "navBarItemContractApproved");
                    // Single requires exactly one row with this alternate number in the approved
                    // list.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Equals(contracts.GetRowCellValue(h, "AlternateNumber"), _alternate));
                    Answering(() => Nav(manager, "navBarItemContractActivate"));
                    // After activation the contract is sought again in the all contracts list, and
                    // the focus is set anew there.
                    Nav(manager, "navBarItemContractAll");
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Equals(contracts.GetRowCellValue(h, "AlternateNumber"), _alternate));
                    Pump(300);

                    // 150 fits the balance of 200, leaving 50. 60 then passes those 50 and is
                    // refused.
                    foreach (var amount in new[] { 150m, 60m }) // the contract's balance is 200
                    {
                        var downPayment = Open<DownPaymentForm>(() => Nav(manager, "navBarItemNewDownPmt"));
                        Type(downPayment, "txtDocTotal", amount);
                        Type(downPayment, "txtDueDate", DateTime.Today.AddDays(10));
                        Answering(() => ((IButtonControl)Find(downPayment, "cmdOk")).PerformClick());
                        // A refused down payment form stays open and is disposed here.
                        if (!downPayment.IsDisposed) downPayment.Dispose();
                    }
                });

                var id = AddOn.Instance.OnUi(() => Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate));
                Assert.That(outcome.Errors.Select(e => e.Text), Has.Exactly(1).Items.And.All.Contains("Não há saldo disponível para novos adiantamentos"), outcome.ToString());
                // Each row renders as total, partner and payment term joined by slashes, with the
                // total showing the six decimals the query returns. Only the 150 row may exist.
                Assert.That(AddOn.Instance.OnUi(() => Rows(@"SELECT ""DocTotal"" || '/' || ""CardCode"" || '/' || ""GroupCode"" FROM ""IV_C1_ContractDownPayment"" WHERE ""ContractId"" = " + Marker(0), id).Select(Convert.ToString).ToList()),
                    Is.EqualTo(new[] { "150.000000/C0001/1" }), "the down payment saved with the contract's partner and its payment term; the one over the balance not");
            }
            finally
            {
                // Cleanup runs even when the contract was never saved.
                AddOn.Instance.OnUi(() => RemoveRows(classification));
            }
        }

        /// <summary>Runs the action answering its message boxes Yes (or OK) as a user does; the add-on's watcher closes and records every other modal window.</summary>
        private static void Answering(Action press) => BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { press(); Pump(500); });

        /// <summary>The contract's rows (every table's that keeps a contract id), the classification and the company.</summary>
        private bool RemoveRows(int classification)
        {
            // The contract rows are deleted only when a positive id is found for the alternate
            // number.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            if (id > 0)
            {
                // The company database name is the schema searched for tables with a ContractId
                // column.
                var schema = Connection.Instance.ConnectionParameter.CompanyDb;
                // Every table in that schema with a ContractId column has the contract's rows
                // deleted before the contract itself.
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                // The log and contract tables are keyed by Id rather than ContractId, so they are
                // deleted separately, last.
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), classification);
            // The result of the last delete is the result of the cleanup lambda.
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
        }
    }
}
