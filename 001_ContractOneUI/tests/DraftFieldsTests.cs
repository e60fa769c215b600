/*
 * Runs an end-to-end test that builds a draft template with data-source fields and then fills it
 * from a contract. AddRows saves a classification, a customer contract with one line, and a draft
 * with no template yet. Driven through the template screen, the editor's context menu inserts two
 * contract fields and the line total, and the template is saved. The test then reads back the
 * stored archive. Next the contract manager opens the same draft over the contract, and the test
 * captures the editor's text and the PDF bytes. The assertions run after both screens are closed,
 * and RemoveRows deletes everything again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Drafts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Gerar Minuta: a contract template made in Cadastro de Minutas with fields picked from the draft editor's
    /// data-source menu keeps its fields, and Contratos > Gerar Minuta > Selecionar opens the editor with the contract's
    /// values in their place, in the editor and in the PDF it writes for signature.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DraftFieldsTests
    {
        /// <summary>
        /// The key is unique per fixture instance: "DRF-" plus the first 8 hex digits of a new
        /// Guid, e.g. "DRF-1a2b3c4d". It is the contract's alternate number and the draft name's
        /// suffix, and both the screens and the cleanup find the rows by it.
        /// </summary>
        private readonly string _alternate = "DRF-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Test]
        public void Gerar_minuta_puts_the_contracts_values_in_the_templates_fields()
        {
            var (classification, draftId) = AddOn.Instance.OnUi(AddRows);
            try
            {
                // These are filled inside the screen callbacks and checked only after the windows
                // are gone.
                string stored = null, shown = null, pdf = null;
                AddOn.Instance.Click(AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(DraftDocumentForm)).Uid, form =>
                {
                    // The callback can be handed other forms; only the template screen is driven.
                    if (!(form is DraftDocumentForm)) return;
                    Focus(form, "Name", "Minuta " + _alternate);
                    var editor = Opened(() => Press(form, "buttonEdit"));
                    // The editor's text box is the RichTextBox inside snapControl1, found at any
                    // depth.
                    var box = editor.Controls.Find("snapControl1", true).Single().Controls.OfType<RichTextBox>().Single();
                    // Inserts CardName, then " / ", then the alternate number and a line break,
                    // and finally the line total from the Itens submenu.
                    Pick(box, "Contrato", "Nome do Parceiro");
                    box.SelectedText = " / ";
                    Pick(box, "Contrato", "Nº Alternativo");
                    box.SelectedText = "\n";
                    Pick(box, "Contrato", "Itens", "Total da Linha");
                    ((DevExpress.XtraBars.BarItem)Field(editor, "btnSave")).PerformClick();
                    editor.Close();
                    Press(form, "buttonOK");
                });
                stored = AddOn.Instance.OnUi(() =>
                {
                    // The draft is reloaded by id, and GetArchive is called before its
                    // ArchiveStream is read.
                    var draft = DBContractOne.GetByKey<DraftDocument>(draftId);
                    draft.GetArchive();
                    return Encoding.UTF8.GetString(draft.ArchiveStream.ToArray());
                });

                AddOn.Instance.Click(AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ContractManagerForm)).Uid, manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    // The all-contracts list is shown first so that the alternate-number row can
                    // be focused.
                    Nav(manager, "navBarItemContractAll");
                    Focus(manager, Contract.FieldsName.AlternateNumber, _alternate);
                    var selection = Opened(() => Nav(manager, "navBarItemDraft"));
                    Focus(selection, "Name", "Minuta " + _alternate);
                    var editor = Opened(() => Press(selection, "buttonSelect"));
                    shown = editor.Controls.Find("snapControl1", true).Single().Controls.OfType<RichTextBox>().Single().Text;
                    // The PDF is read from the selection form's private _document, not from a
                    // file.
                    var document = (DraftDocuments.Documents.DocumentSnap)Field(selection, "_document");
                    // Code page 1252 maps each byte to one character, so PDF operators such as Tj
                    // and T* can be matched as text.
                    pdf = Encoding.GetEncoding(1252).GetString(document.TextStreamPdf.ToArray());
                    editor.Dispose();
                    selection.Dispose();
                });

                // The stored text's second line (index 1) is Base64 of the native template,
                // decoded as UTF-8. With fewer than two lines this indexing throws.
                var native = Encoding.UTF8.GetString(Convert.FromBase64String(stored.Split('\n')[1]));
                Assert.That(native, Does.Contain("{SNTEXT Contrato.CardName} / {SNTEXT Contrato.AlternateNumber}"), "the template keeps its fields");
                Assert.That(shown, Does.Contain("Loja Alfa Ltda / " + _alternate), "the editor shows the contract's values");
                // The first PDF text line is shown with Tj, T* moves to the next line, and that
                // line starts with the line total: quantity 2 at 10 gives 20.
                Assert.That(pdf, Does.Contain("(Loja Alfa Ltda / " + _alternate + ") Tj T*\n(20"), "and writes them in the PDF, the line's total in the list");
            }
            finally
            {
                // Cleanup runs on the UI thread whatever the test's outcome.
                AddOn.Instance.OnUi(() => RemoveRows(classification, draftId));
            }
        }

        /// <summary>What a click opens: the new window.</summary>
        private static Form Opened(Action click)
        {
            // The open forms are recorded before the click so the new one can be told apart.
            var before = Application.OpenForms.Cast<Form>().ToList();
            click();
            Pump(800);
            // Single needs exactly one new non-modal form; none or several throw.
            return Application.OpenForms.Cast<Form>().Single(f => !before.Contains(f) && !f.Modal);
        }

        /// <summary>A click on the row of the screen's grid (the one showing the field) whose field holds the value.</summary>
        private static void Focus(Form form, string field, object value)
        {
            // The first grid whose column for the field is visible is used. A missing column
            // yields null, which is not true, so that grid is skipped.
            var view = Controls(form).OfType<GridControl>().Select(g => g.MainView).OfType<GridView>().First(v => v.Columns.ColumnByFieldName(field)?.Visible == true);
            // Both sides are compared as strings, so an int id matches an int value and a text
            // matches a string.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, field)) == Convert.ToString(value));
            Pump(300);
        }

        private static void Press(Form form, string button) => ((IButtonControl)form.Controls.Find(button, true).Single()).PerformClick();

        /// <summary>
        /// Yields every descendant depth first, each parent before its children.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>A right click in the editor and a pick in its data-source menu.</summary>
        private static void Pick(RichTextBox box, params string[] path)
        {
            // The menu is shown as a right click would show it before its items are walked.
            box.ContextMenuStrip.Show(box, new System.Drawing.Point(10, 10));
            var items = box.ContextMenuStrip.Items;
            ToolStripMenuItem item = null;
            // Each caption must match exactly one item at its level and then descends into that
            // item's submenu; the last item found is the one clicked.
            foreach (var caption in path) { item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption); items = item.DropDownItems; }
            item.PerformClick();
            box.ContextMenuStrip.Close();
            Pump(200);
        }

        private static void Nav(Control form, string item)
        {
            var nav = form.Controls.Find("navBarControlContract", true).OfType<DevExpress.XtraNavBar.NavBarControl>().Single();
            // The item is clicked through its first link.
            nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == item).Links.First().PerformClick();
            Pump(800);
        }

        private static object Field(object target, string name)
        {
            // Walks the type and its base types, since a private field of a base class is not
            // returned by the derived type's GetField; returns null if no level has the field.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(target);
            }
            return null;
        }

        /// <summary>A customer contract saved as the contract screen saves it, and a contract draft with no template yet.</summary>
        private (int, int) AddRows()
        {
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = "Minuta";
            classification.TypeEnum = ClassificationTypeEnum.Sale;
            classification.Add();
            var contract = DBContractOne.CreateObject<Contract>();
            contract.CardCode = "C0001";
            contract.CardName = "Loja Alfa Ltda";
            contract.ContractTypeEnum = ContractTypeEnum.Customer;
            contract.ClassificationId = classification.Id;
            contract.AlternateNumber = _alternate;
            contract.DateStart = DateTime.Today;
            contract.DateEnd = DateTime.Today.AddMonths(12);
            contract.DateConclusion = DateTime.Today;
            contract.GroupNum = 1;
            contract.CompanyId = 0;
            // One line with quantity 2 at 10 each, the source of the 20 the PDF check expects.
            contract.Lines.Add(new ContractLine
            {
                LineNum = 1, ItemCode = "SRV001", Quantity = 2, PriceUnit = 10m, MeasureUnitId = "UN", UsageId = 12, BillingTypeEnum = BillingTypeEnum.Installment,
                RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly, DueDateBase = DateTime.Today.AddMonths(1), InstallmentsTotal = 1
            });
            // The installments are refreshed before the contract is saved.
            contract.Lines[0].RefreshInstallments();
            using (var transaction = TransManager.GetTrans())
            {
                // The contract is saved through the contract service, as the contract screen saves
                // it, inside a transaction completed after the add.
                AppContractOneKernel.Resolve<IContractService>(this).Add(contract);
                transaction.Complete();
            }
            // The draft gets a name only; its archive is created when the template is saved on the
            // screen.
            var draft = DBContractOne.CreateObject<DraftDocument>();
            draft.Name = "Minuta " + _alternate;
            draft.Type = 1;
            draft.FileExtensionType = 1;
            draft.Add();
            return (classification.Id, draft.Id);
        }

        private bool RemoveRows(int classification, int draftId)
        {
            // The archive id is read before the draft row that holds it is deleted.
            var archive = Scalar(@"SELECT ""archiveID"" FROM ""IV_C1_DraftDocument"" WHERE ""Id"" = " + Marker(0), draftId);
            Execute(@"DELETE FROM ""IV_C1_DraftDocument"" WHERE ""Id"" = " + Marker(0), draftId);
            Execute(@"DELETE FROM ""IV_C1_DraftDocumentLog"" WHERE ""Id"" = " + Marker(0), draftId);
            Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive);
            Execute(@"DELETE FROM ""IV_C1_ArchiveLog"" WHERE ""Id"" = " + Marker(0), archive);
            // The contract id is found again by the unique alternate number.
            var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), _alternate);
            var schema = Connection.Instance.ConnectionParameter.CompanyDb;
            // Every table in the company schema with a ContractId column is purged of this
            // contract, found through the TABLE_COLUMNS catalog.
            foreach (DataRow table in Connection.Instance.SqlServerQuery("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", Parameters(new object[] { schema })).Rows)
                Execute($@"DELETE FROM ""{table[0]}"" WHERE ""ContractId"" = " + Marker(0), id);
            Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
            // The contract goes after its child rows, and the classification last.
            Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Id"" = " + Marker(0), classification);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Id"" = " + Marker(0), classification);
            return true;
        }

        /// <summary>
        /// Returns the first column of the first row as an int, or 0 when no row comes back.
        /// </summary>
        private static int Scalar(string sql, params object[] values) =>
            Connection.Instance.SqlServerQuery(sql, Parameters(values)).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).FirstOrDefault();

    }
}
