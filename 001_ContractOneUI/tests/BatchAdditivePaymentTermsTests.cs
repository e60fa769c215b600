/*
 * Inserts a customer contract and a provider contract by SQL, then drives the batch additive
 * screen. Executar is pressed first with nothing ticked, then with both contracts ticked and new
 * payment terms typed. Afterwards the test reads the two contracts' additives and adjustments, and
 * their error log. It expects one '-1' adjustment per contract and no logged errors. Cleanup finds
 * every table in the company schema with a ContractAdditiveId or ContractId column and deletes the
 * two contracts' rows from them, clearing the additives' dependent rows first.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aditivo em Lote: new payment terms typed make an additive with those terms for every contract ticked, a
    /// customer's as a provider's; Executar with none ticked is refused.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BatchAdditivePaymentTermsTests
    {
        /// <summary>
        /// Ids of the inserted contracts; they are also the keys that the cleanup deletes by.
        /// </summary>
        private const int Customer = 953201, Provider = 953202;

        [Test]
        public void New_payment_terms_make_an_additive_for_a_customer_and_a_provider_contract()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractManagerForm));
            try
            {
                AddOn.Instance.OnUi(AddRows);
                var outcome = AddOn.Instance.Click(entry.Uid, manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    RetentionScreen.Link(manager, "navBarAddBatchAdditive");
                    var form = Application.OpenForms.OfType<ContractAdditiveBatchForm>().Single(f => !f.IsDisposed);
                    try
                    {
                        // Pressed with no row ticked, to raise the refusal that is asserted below.
                        RetentionScreen.Press(form, "btnExecut"); // none ticked: refused
                        var view = (DevExpress.XtraGrid.Views.Grid.GridView)RetentionScreen.Field(form, "gridViewContract");
                        foreach (var id in new[] { Customer, Provider })
                            RetentionScreen.ClickCell(view, RetentionScreen.CheckColumn(view, null), Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Id")) == id));
                        var terms = (CheckBox)Find(form, "chkPaymentTerms");
                        // Invoking the protected OnClick by reflection runs the box's click
                        // handling as a user click would, which toggles it while AutoCheck is on
                        // and raises its Click handlers.
                        typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(terms, new object[] { EventArgs.Empty });
                        Type(form, "txtNewPaymentTerms", "-1");
                        RetentionScreen.Press(form, "btnExecut");
                    }
                    finally { form.Dispose(); }
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // The refusal is recognised by its message text among the modal windows the
                // outcome recorded.
                Assert.That(outcome.Modals.Select(m => m.Text), Has.Some.Contains("Selecione pelo menos um contrato"), "Executar with none ticked is refused");

                // ORDER BY ContractId puts Customer (953201) before Provider (953202), the order
                // of the expected list.
                var additives = AddOn.Instance.OnUi(() => Connection.Instance.SqlServerQuery(
                    @"SELECT A.""ContractId"", M.""NewPaymentTerms"" FROM ""IV_C1_ContractAdditive"" A JOIN ""IV_C1_ContractAdditiveMultipleAdjustment"" M ON M.""ContractAdditiveId"" = A.""Id"" WHERE A.""ContractId"" IN ("
                    + Marker(0) + ", " + Marker(1) + @") ORDER BY A.""ContractId""", Parameters(new object[] { Customer, Provider }))
                    .Rows.Cast<DataRow>().Select(r => $"{r[0]}: {r[1]}").ToList());
                // Any row in the adjustment history for either contract is treated as a logged
                // error.
                var logged = AddOn.Instance.OnUi(() => Rows(@"SELECT ""ErrorMessage"" FROM ""IV_C1_ContractAdditiveMultipleAdjustmentHistoric"" WHERE ""ContractId"" IN (" + Marker(0) + ", " + Marker(1) + ")", Customer, Provider));
                Assert.That(logged, Is.Empty, "no contract logged as an error");
                Assert.That(additives, Is.EqualTo(new[] { $"{Customer}: -1", $"{Provider}: -1" }));
            }
            finally
            {
                AddOn.Instance.OnUi(RemoveRows);
            }
        }

        /// <summary>An active customer contract (C0001) and an active provider contract (F0002), both on 30 days' terms.</summary>
        private static bool AddRows()
        {
            // The two rows differ only in id, contract type, card code and name; both share
            // AlternateNumber 'Lote 53', company 1, GroupNum 1 and currency 'R$'.
            foreach (var (id, type, card, name) in new[] { (Customer, 2, "C0001", "Loja Alfa Ltda"), (Provider, 1, "F0002", "Servicos Delta ME") })
                Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"") VALUES ("
                    + Marker(0) + ", 'Lote 53', " + Marker(1) + ", 4, 1, " + Marker(2) + ", " + Marker(3) + ", 1, 'R$')", id, type, card, name);
            // Returns true only so that OnUi has a result.
            return true;
        }

        /// <summary>The additives made on the contracts (their adjustments), the contracts' rows and logs, the contracts.</summary>
        private static bool RemoveRows()
        {
            // The company database name is used as the schema to search in the TABLE_COLUMNS
            // catalogue view.
            var schema = Connection.Instance.ConnectionParameter.CompanyDb;
            // Lists every table in that schema that has the given column.
            string[] Tables(string column) => Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = " + Marker(1), schema, column).Cast<string>().ToArray();
            foreach (var id in new[] { Customer, Provider })
            {
                // Additive ids are read first so their dependent rows go before the contract-keyed
                // pass removes the additives themselves.
                foreach (var additive in Rows(@"SELECT ""Id"" FROM ""IV_C1_ContractAdditive"" WHERE ""ContractId"" = " + Marker(0), id).Select(Convert.ToInt32))
                    foreach (var table in Tables("ContractAdditiveId"))
                        Execute($@"DELETE FROM ""{table}"" WHERE ""ContractAdditiveId"" = " + Marker(0), additive);
                foreach (var table in Tables("ContractId"))
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                // The contract log is keyed by the contract id in its Id column.
                Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
                // The contract row is deleted last, after everything that refers to it.
                Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            }
            // Returns true whatever the individual deletes returned.
            return true;
        }
    }
}
