/*
 * Checks that on Editar a store code already held by another contract is refused by Atualizar
 * Contrato and is not saved. The test adds two material contracts under two companies, gives the
 * first one a random store code by SQL, and types that code into the second. It presses the form's
 * update button and answers the message box it raises. It then asserts the refusal text and that
 * the edited contract's store stays empty. TearDown removes both contracts' rows, their
 * classifications and the two company sources.
 */
using System;
using System.Linq;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// ContractQuery: Contratos > Editar of a contract, the 'Cód. Loja' of another contract typed and Atualizar
    /// Contrato pressed: refused ('Existe contrato com Cód. Loja'), the store not saved (the check read only the edited contract's
    /// own row, so it never found the other one).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractStoreCodeTests
    {
        /// <summary>
        /// Each contract gets its own company, and TearDown removes both company source rows by
        /// these ids.
        /// </summary>
        private const int CompanyA = 947611, CompanyB = 947612;
        /// <summary>
        /// The tag with "A" or "B" appended is each contract's alternate number, and it is also
        /// matched against classification names in TearDown.
        /// </summary>
        private readonly string _tag = "STORE-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// Random.Next excludes its upper bound, so the store code lies between 700000 and 799998.
        /// </summary>
        private readonly int _store = new Random().Next(700000, 799999);

        [TearDown]
        public void RemoveRows() => AddOn.Instance.OnUi(() =>
        {
            foreach (var tag in new[] { _tag + "A", _tag + "B" })
            {
                // Each contract's id is looked up by its alternate number before its rows in every
                // ContractId table are cleared.
                var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), tag);
                foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Connection.Instance.ConnectionParameter.CompanyDb).Cast<string>())
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
                foreach (var table in new[] { "IV_C1_ContractLog", "IV_C1_Contract" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Id"" = " + Marker(0), id);
                foreach (var table in new[] { "IV_C1_ClassificationLog", "IV_C1_Classification" }) Execute($@"DELETE FROM ""{table}"" WHERE ""Name"" = " + Marker(0), tag);
            }
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" IN (" + Marker(0) + ", " + Marker(1) + ")", CompanyA, CompanyB);
        });

        [Test]
        public void Another_contracts_store_code_is_refused_on_update()
        {
            var other = AddOn.Instance.OnUi(() => AddMaterialContract(_tag + "A", CompanyA, 1, 10m));
            var edited = AddOn.Instance.OnUi(() => AddMaterialContract(_tag + "B", CompanyB, 1, 10m));
            // The store code is written straight into the other contract, so the edited contract's
            // typed code collides with it.
            AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_Contract"" SET ""StoreId"" = " + Marker(0) + @" WHERE ""Id"" = " + Marker(1), _store, other.Id));

            var outcome = OnContract(edited.Id, "navBarItemContractEdit", form =>
            {
                // The edited contract's store box gets the very code the other contract holds.
                Type(form, "txtStoreId", _store);
                // The update button is read from the form's non-public UpdateContract field
                // through reflection and clicked. The first delegate answers the message box that
                // the watcher finds.
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((DevExpress.XtraBars.BarButtonItem)typeof(Contracts.ContractForm).GetField("UpdateContract", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).PerformClick());
                if (!form.IsDisposed) form.Dispose();
            });

            // The refusal counts only if a recorded modal's text contains "Existe contrato com
            // Cód. Loja".
            Assert.That(outcome.Modals.Any(m => m.Text.Contains("Existe contrato com Cód. Loja")), outcome.ToString());
            // COALESCE turns a null store into 0, so an edited contract with no store saved gives
            // 0.
            Assert.That(AddOn.Instance.OnUi(() => Scalar(@"SELECT COALESCE(""StoreId"", 0) FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), edited.Id)), Is.EqualTo(0));
        }
    }
}
