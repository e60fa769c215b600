/*
 * Checks that the editor opened from the contract manager offers the installment fields. Contract,
 * line, installment and draft rows are inserted directly with fixed ids. The draft is first opened
 * in the template screen's editor and saved with no changes. The contract manager then opens that
 * draft over the contract, and the test reads the captions under Contrato > Parcela in the
 * editor's context menu. Cleanup deletes the archive and its log through the draft's archiveID,
 * then the rows children first.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.UI.Contracts.Drafts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Gerar Minuta > Selecionar: the editor opened with the contract's data offers the installment fields in
    /// its data-source menu (Contrato > Parcela), as the template's editor in Cadastro de Minutas does.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DraftGeneratedInstallmentFieldsTests
    {
        /// <summary>
        /// Fixed ids for the inserted rows; the same values are used in the cleanup.
        /// </summary>
        private const int Contract = 966711, Line = 966712, Installment = 966713, Draft = 966714;
        /// <summary>
        /// The draft's name, which Select uses to find its row, and also the contract's alternate
        /// number.
        /// </summary>
        private const string Name = "Minuta 9667";

        [Test]
        public void The_generated_drafts_editor_offers_the_installment_fields()
        {
            // The inserts are chained with &&, so a false result from one Execute skips the later
            // inserts.
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 2, 4, 0, 'C0001', 'Loja Alfa Ltda', 1, 'R$')", Contract, Name)
                && Execute(@"INSERT INTO ""IV_C1_ContractLine"" (""Id"", ""ContractId"", ""LineNum"", ""ItemCode"", ""Quantity"", ""PriceUnit"", ""LineTotal"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 'SRV001', 2, 10, 20)", Line, Contract)
                && Execute(@"INSERT INTO ""IV_C1_Installment"" (""Id"", ""InstallmentStatusId"", ""ContractId"", ""ContractLineId"", ""DocTotal"", ""Sequence"") VALUES (" + Marker(0) + ", 1, " + Marker(1) + ", " + Marker(2) + ", 20, 1)", Installment, Contract, Line)
                && Execute(@"INSERT INTO ""IV_C1_DraftDocument"" (""Id"", ""Name"", ""Type"", ""FileExtensionType"", ""SignProviderId"", ""UseQuery"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 1, 0, 0)", Draft, Name));
            try
            {
                // The callback can be handed other forms; only the template screen is driven.
                AddOn.Instance.Click(Entry(typeof(DraftDocumentForm)), form =>
                {
                    if (!(form is DraftDocumentForm)) return;
                    // Saving the draft once in the template editor gives it an archive before the
                    // contract manager opens it.
                    var editor = Select(form, "buttonEdit");
                    ((DevExpress.XtraBars.BarItem)editor.GetType().GetField("btnSave", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).PerformClick();
                    editor.Close();
                    ((IButtonControl)Find(form, "buttonOK")).PerformClick();
                });
                // Filled inside the contract manager callback and asserted after it returns.
                string fields = null;
                var outcome = OnContractManager(Contract, manager =>
                {
                    var selection = Open<DraftsSelectionForm>(() => Nav(manager, "navBarItemDraft"));
                    var editor = Select(selection, "buttonSelect");
                    var box = Find(editor, "snapControl1").Controls.OfType<RichTextBox>().Single();
                    // The menu is shown as a right click would show it before its submenus are
                    // read.
                    box.ContextMenuStrip.Show(box, new System.Drawing.Point(10, 10));
                    var contract = box.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Contrato");
                    // Joins the captions under Contrato > Parcela; Single throws if either level
                    // is missing or repeated.
                    fields = string.Join(", ", contract.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Parcela").DropDownItems.OfType<ToolStripItem>().Select(i => i.Text));
                    box.ContextMenuStrip.Close();
                    editor.Dispose();
                    selection.Dispose();
                });
                // The outcome's text becomes the failure message if screen errors were recorded.
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Checks two of the offered captions, the due date and the installment total.
                Assert.That(fields, Does.Contain("Vencimento").And.Contain("Total da Parcela"), "Contrato > Parcela offers the installment's fields");
            }
            finally
            {
                // All stops at the first failing delete. The archive rows go first because the
                // subquery reads the draft row that the next delete removes.
                AddOn.Instance.OnUi(() => new[] { "IV_C1_ArchiveLog", "IV_C1_Archive" }.All(table => Execute(@"DELETE FROM """ + table + @""" WHERE ""Id"" IN (SELECT ""archiveID"" FROM ""IV_C1_DraftDocument"" WHERE ""Id"" = " + Marker(0) + ")", Draft))
                    && Execute(@"DELETE FROM ""IV_C1_DraftDocumentLog"" WHERE ""Id"" = " + Marker(0), Draft)
                    && Execute(@"DELETE FROM ""IV_C1_DraftDocument"" WHERE ""Id"" = " + Marker(0), Draft)
                    && Execute(@"DELETE FROM ""IV_C1_Installment"" WHERE ""Id"" = " + Marker(0), Installment)
                    && Execute(@"DELETE FROM ""IV_C1_ContractLine"" WHERE ""Id"" = " + Marker(0), Line)
                    && Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Contract));
            }
        }

        /// <summary>The draft's row clicked in the screen's list, then the button that opens the editor: the editor.</summary>
        private static Form Select(Form form, string button)
        {
            var drafts = View(form, "dataGrid");
            // The row is focused by the draft's Name; Single throws on no match or several.
            drafts.FocusedRowHandle = Enumerable.Range(0, drafts.RowCount).Single(h => Convert.ToString(drafts.GetRowCellValue(h, "Name")) == Name);
            Pump(300);
            // The open forms are recorded before the click so the editor can be picked out as the
            // single new non-modal form.
            var before = Application.OpenForms.Cast<Form>().ToList();
            ((IButtonControl)Find(form, button)).PerformClick();
            Pump(1000);
            return Application.OpenForms.Cast<Form>().Single(f => !before.Contains(f) && !f.Modal);
        }
    }
}
