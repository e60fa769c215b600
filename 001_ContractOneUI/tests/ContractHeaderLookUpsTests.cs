/*
 * Checks that the contract header's look-up boxes on Contratos > Novo and Visualizar show the
 * names behind their codes and open lists of records to pick from. The first test seeds a
 * dimension-5 cost centre and a material contract, then saves codes into that contract with SQL.
 * It opens Novo inside the manager's click callback, picks a payment method from its list, reads
 * the company list's columns, and types the remaining codes. It then reopens the seeded contract
 * on Visualizar and reads its name boxes. Values are captured into locals inside the callback and
 * asserted only after it returns. The second test checks that Visualizar disables every looked-up
 * box and that none of them lists anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo / Visualizar: the header's payment term and method, responsible, project, cost centres and
    /// owner are looked up as the partner and classification are: a code typed shows its record's name, "…" lists the ERP's
    /// records to pick from, and Visualizar shows the names of the codes saved (all stayed empty, and "…" listed nothing).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractHeaderLookUpsTests
    {
        /// <summary>
        /// Order matters: the first test compares slices of this array position by position with
        /// Expected. Its first five entries line up with Expected's five names, and the payment
        /// method box is sixth.
        /// </summary>
        private static readonly string[] NameBoxes = { "editTextButtonGroupName", "editTextButtonSlpName", "editTextButtonProjectName", "txtOcrCodeName", "txtOcrCodeName5", "editTextPaymentMethodDesc", "txtProductOwnerName" };
        /// <summary>
        /// Each name belongs to the code typed into, or saved for, the box at the same index of
        /// NameBoxes. For example, group 1 gives "30 dias" and seller -1 gives "-Nenhum vendedor-".
        /// </summary>
        private static readonly string[] Expected = { "30 dias", "-Nenhum vendedor-", "Edificio Central", "Administrativo", "Centro T662" };

        [Test]
        public void Header_codes_typed_or_picked_show_their_names_also_on_Visualizar()
        {
            // The tag names the seeded contract and is handed back to AdditivePages.Remove, so the
            // clean-up finds the same rows.
            var tag = AdditivePages.Tag("T662");
            var contract = AddOn.Instance.OnUi(() =>
            {
                // a cost centre of dimension 5 as the ERP holds it: its code and its profit centre
                Execute(@"INSERT INTO ""OOCR"" (""OcrCode"", ""OcrName"", ""DimCode"") VALUES ('T662', 'Centro T662', 5)");
                // The same code T662 also goes into the profit-centre table, so both tables hold a
                // row for the code saved as OcrCode5.
                Execute(@"INSERT INTO ""OPRC"" (""PrcCode"", ""PrcName"", ""DimCode"") VALUES ('T662', 'Centro T662', 5)");
                // The company number given here must match the one passed to AdditivePages.Remove
                // in the finally block.
                var id = AddMaterialContract(tag, 966201, 1, 100m).Id;
                // These saved codes are what Visualizar later names. BOLETO is expected to show as
                // "Boleto bancario", and PRJ01 as "Edificio Central".
                Execute(@"UPDATE ""IV_C1_Contract"" SET ""PaymentMethod"" = 'BOLETO', ""SlpCode"" = -1, ""ProjectId"" = 'PRJ01', ""OcrCode"" = 'ADM', ""OcrCode5"" = 'T662' WHERE ""Id"" = " + Marker(0), id);
                return id;
            });
            // The lists stay null unless the callback reaches the code that fills them, so an
            // early return fails the assertions instead of passing them.
            List<string> typed = null, listed = null, shown = null, columns = null;
            string picked = null;
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(Contracts.ContractManagerForm)), manager =>
                {
                    // The callback may be handed other forms. Only the manager is acted on, and
                    // any other form returns at once.
                    if (!(manager is Contracts.ContractManagerForm)) return;
                    var form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var methods = (DevExpress.XtraEditors.ButtonEdit)Find(form, "editTextPaymentMethodDesc");
                    // The handler receives the list window that the "…" button opens. It records
                    // every payment method code listed, then leaves only the TED row selected.
                    // ClearSelection runs first so that no other row stays selected alongside it.
                    PickedLookUpCellTests.Answering(() => methods.PerformClick(methods.Properties.Buttons[0]), list =>
                    {
                        var grid = All(list).OfType<DataGridView>().First();
                        listed = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(((DataRowView)r.DataBoundItem)["PayMethCod"])).ToList();
                        grid.ClearSelection();
                        grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)["PayMethCod"]) == "TED").Selected = true;
                    });
                    // The code box and the description are joined with a space, so a pick of TED
                    // reads "TED Transferencia".
                    picked = Find(form, "editTextPaymentMethodCode").Text + " " + methods.Text;
                    var companies = (DevExpress.XtraEditors.ButtonEdit)Find(form, "txtCompanyName");
                    // Only visible columns are collected, by their bound field names. The
                    // assertion expects exactly Id and CompanyName.
                    PickedLookUpCellTests.Answering(() => companies.PerformClick(companies.Properties.Buttons[0]), list =>
                        columns = All(list).OfType<DataGridView>().First().Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.DataPropertyName).ToList());
                    // The codes are mixed ints and strings, so each tuple holds an object. Each
                    // code is typed into its box so that its name box fills.
                    foreach (var (box, code) in new (string, object)[] { ("editTextGroupNum", 1), ("editTextSlpCode", -1), ("editTextPrjectId", "PRJ01"), ("txtOcrCode", "ADM"), ("txtOcrCode5", "T662"), ("txtProductOwnerCode", "F0001") })
                        Type(form, box, code);
                    // The payment method description is left out because it was filled by the
                    // pick, not by typing. That leaves six boxes in NameBoxes order.
                    typed = NameBoxes.Except(new[] { "editTextPaymentMethodDesc" }).Select(n => Find(form, n).Text).ToList();
                    // Novo is closed without OK, so the Visualizar step below reads the seeded
                    // contract, not anything typed here.
                    form.Dispose();
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    // Single throws unless exactly one row carries the seeded id. That row is
                    // focused so Visualizar opens this contract.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    form = Open<Contracts.ContractForm>(() => Nav(manager, "navBarItemContractView"));
                    // Take(6) includes the payment method box but not the product owner box. That
                    // is why Expected here is followed by the payment method's name.
                    shown = NameBoxes.Take(6).Select(n => Find(form, n).Text).ToList();
                    form.Dispose();
                });
                // Six names are expected: the five in Expected plus the owner F0001's name. The
                // outcome text is added to the message to show what the click produced.
                Assert.That(typed, Is.EqualTo(Expected.Concat(new[] { "Construtora Gama Ltda" })), "Novo's names of the codes typed; shown: " + outcome);
                Assert.That(listed, Is.EqualTo(new[] { "BOLETO", "TED" }), "the payment methods listed by \"…\"");
                Assert.That(picked, Is.EqualTo("TED Transferencia"), "the one picked");
                Assert.That(columns, Is.EqualTo(new[] { "Id", "CompanyName" }), "the companies listed by their code and name (not their database user and password)");
                Assert.That(shown, Is.EqualTo(Expected.Concat(new[] { "Boleto bancario" })), "Visualizar's names");
            }
            finally
            {
                // The && chain runs each delete only if the step before it returned true.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 966201) && Execute(@"DELETE FROM ""OOCR"" WHERE ""OcrCode"" = 'T662'") && Execute(@"DELETE FROM ""OPRC"" WHERE ""PrcCode"" = 'T662'"));
            }
        }

        /// <summary>On Visualizar every name box with a look-up is disabled, as the partner's and company's are, and its "…" lists nothing.</summary>
        [Test]
        public void Visualizar_disables_each_looked_up_name_and_its_list()
        {
            var tag = AdditivePages.Tag("T702");
            var contract = AddOn.Instance.OnUi(() => AddMaterialContract(tag, 970201, 1, 100m).Id);
            // Besides the seven header boxes, the classification box and the cost-centre boxes of
            // dimensions 2 to 4 are checked, eleven boxes in all.
            var names = NameBoxes.Concat(new[] { "txtClassificationDesc", "txtOcrCodeName2", "txtOcrCodeName3", "txtOcrCodeName4" }).ToList();
            // listed starts empty rather than null, so only windows actually opened by a "…"
            // button add to it.
            List<string> enabled = null, listed = new List<string>();
            try
            {
                var outcome = OnContract(contract, "navBarItemContractView", form =>
                {
                    enabled = names.Where(n => Find(form, n).Enabled).ToList();
                    // Each name box is cast to ButtonEdit, so a box of another type throws
                    // InvalidCastException here.
                    foreach (var box in names.Select(n => (DevExpress.XtraEditors.ButtonEdit)Find(form, n)))
                        PickedLookUpCellTests.Answering(() => box.PerformClick(box.Properties.Buttons[0]), list => listed.Add(box.Name));
                    form.Dispose();
                });
                Assert.That(enabled, Is.Empty, "the name boxes enabled on Visualizar; " + outcome);
                Assert.That(listed, Is.Empty, "the name boxes whose \"…\" listed records");
            }
            finally
            {
                // The same tag and company number used to create the contract are passed to remove
                // it.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 970201));
            }
        }
    }
}
