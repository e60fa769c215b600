/*
 * Drives the contract manager screen through its navigation bar. It adds a material contract,
 * opens Novo and reads the items of the type combo. It then focuses that contract's row under the
 * all-contracts item, opens Visualizar and reads the type and status texts. The expected status is
 * the description joined in the database by the contract's status id, so the check holds for
 * whatever status the contract was saved with. The contract is removed in the finally block,
 * whatever the asserts find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo lists the contract types by name, and Visualizar of a customer contract shows its type and
    /// status by name (both showed numbers, and Visualizar's type showed 0).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractTypeNamesTests
    {
        [Test]
        public void The_contract_screen_shows_and_lists_type_and_status_by_name()
        {
            var tag = AdditivePages.Tag("T634");
            var contract = AddOn.Instance.OnUi(() => AddMaterialContract(tag, 963401, 1, 100m).Id);
            // These are filled only inside the click callback; they stay null if the screen that
            // opened is not the contract manager, and then the asserts fail with the outcome in
            // their message.
            List<string> listed = null;
            string type = null, status = null;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
                {
                    if (!(manager is Contracts.ContractManagerForm)) return;
                    var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    listed = ((Obberel.UI.ComboBox)Find(form, "cboContractType")).Properties.Items.Cast<object>().Select(Convert.ToString).ToList();
                    form.Dispose();
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    // Single throws unless the added contract's id is in the grid exactly once, so
                    // a missing or repeated row fails here instead of focusing another contract.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractView"));
                    (type, status) = (Find(form, "cboContractType").Text, Find(form, "cboStatus").Text);
                    form.Dispose();
                });
                Assert.That(listed, Is.EqualTo(new[] { "Não Definido", "Fornecedor", "Cliente" }), "Novo's types; shown: " + outcome);
                Assert.That(new[] { type, status }, Is.EqualTo(new[] { "Cliente" }.Concat(Names(@"SELECT s.""Description"" FROM ""IV_C1_Contract"" c JOIN ""IV_C1_ContractStatus"" s ON s.""ID"" = c.""ContractStatusId"" WHERE c.""Id"" = " + Marker(0), contract))), "Visualizar's type and status");
            }
            finally
            {
                // Removal runs on the UI thread with the same tag and number that were used to add
                // the contract.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 963401));
            }
        }
    }
}
