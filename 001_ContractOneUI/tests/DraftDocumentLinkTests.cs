/*
 * Runs an end-to-end UI test that removes one saved contract document in the document pick, picks
 * another, and checks the database afterwards. On the UI thread it first adds a provider contract
 * with two contract documents, a sign provider, a contact flagged to sign and a draft template
 * tied to that provider. Through the contract manager it selects the draft and the signer, closes
 * the editor and answers the save prompt. In the pick form that follows it deletes "Removido" with
 * a posted Delete key and confirms "Mantido" with OK. The finally block deletes every added row,
 * children before parents.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Drafts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Gerar Minuta with a draft linked to a sign provider, the partner's contact ticked to sign: the editor closed
    /// and the save confirmed, the contract's documents are offered; a saved one removed there (Del, Sim) and another picked
    /// with OK is deleted as the draft is saved on the picked one.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DraftDocumentLinkTests
    {
        /// <summary>
        /// Fixed ids. Company is at once the contract's company, the sign provider's Id and the
        /// contact's CntctCode; Kept and Removed are the two contract documents' Ids.
        /// </summary>
        private const int Company = 912641, Kept = 912642, Removed = 912643;

        [Test]
        public void A_saved_document_removed_in_the_pick_is_deleted()
        {
            // The tag names the sign provider and the template and is the local part of the
            // signer's e-mail, so the test can find its own rows by it.
            var tag = AdditivePages.Tag("T64");
            var (contract, draft) = AddOn.Instance.OnUi(() =>
            {
                var id = AdditivePages.AddProviderContract(tag, Company).Id;
                // Marker(n) is bound to the n-th value after the SQL, so Marker(2) here is the
                // contract id shared by both documents.
                Execute(@"INSERT INTO ""IV_C1_ContractDocument"" (""Id"", ""ContractId"", ""Description"", ""NeedAttach"", ""NeedAttachInTheLastMeasurement"") VALUES ("
                    + Marker(0) + ", " + Marker(2) + ", 'Mantido', 0, 0), (" + Marker(1) + ", " + Marker(2) + ", 'Removido', 0, 0)", Kept, Removed, id);
                Execute(@"INSERT INTO ""IV_C1_SignProvider"" (""Id"", ""Name"", ""ProviderType"", ""Enviroment"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 2, 1)", Company, tag);
                // This e-mail is the one the signer grid is searched for below.
                Execute(@"INSERT INTO ""OCPR"" (""CntctCode"", ""CardCode"", ""Name"", ""E_MailL"", ""Active"", ""U_SendToSignature"") VALUES (" + Marker(0) + ", 'F0001', 'Assinante', " + Marker(1) + ", 'Y', 'Y')", Company, tag + "@example.com");
                var template = DBContractOne.CreateObject<DraftDocument>();
                // SignProviderId = Company ties the template to the provider inserted just above,
                // which is what brings up the signer list.
                template.Name = tag; template.Type = 1; template.FileExtensionType = 1; template.SignProviderId = Company; template.SignProviderName = tag;
                template.ArchiveStream = new MemoryStream(Encoding.UTF8.GetBytes("Minuta"));
                template.Add();
                // template.Id is read after Add, so the id comes from the saved row.
                return (id, template.Id);
            });
            // The try/finally runs the cleanup even when a step or an assert throws.
            try
            {
                var outcome = OnContractManager(contract, manager =>
                {
                    var selection = Open<DraftsSelectionForm>(() => Nav(manager, "navBarItemDraft"));
                    try
                    {
                        var drafts = View(selection, "dataGrid");
                        // Single throws when the draft's row is missing or appears twice in the
                        // grid.
                        drafts.FocusedRowHandle = Enumerable.Range(0, drafts.RowCount).Single(h => System.Convert.ToInt32(drafts.GetRowCellValue(h, "Id")) == draft);
                        var signers = View(selection, "gridSigner");
                        signers.SelectRow(Enumerable.Range(0, signers.RowCount).Single(h => (string)signers.GetRowCellValue(h, "E_MailL") == tag + "@example.com"));
                        // The editor opens on the draft with the focused row and ticked signer.
                        var editor = Open<DraftDocuments.DraftEditorForm>(() => ((IButtonControl)Find(selection, "buttonSelect")).PerformClick());
                        // The first delegate answers any modal message box that comes up, such as
                        // the save confirmation and the Sim after Delete; the second drives the
                        // steps.
                        BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () =>
                        {
                            editor.Close();
                            // The pump lets the close run its prompts before the pick form is
                            // looked for.
                            Pump(1500);
                            var pick = Application.OpenForms.OfType<DraftDocumentSelectCntDocForm>().Single();
                            var documents = View(pick, "gridDocument");
                            documents.FocusedRowHandle = Row(documents, "Removido");
                            // The Delete key goes to the grid's display as a queued key-down, with
                            // a repeat count of 1, as the keyboard would give it.
                            DropDownPickKeysTests.Post(Display(documents), DropDownPickKeysTests.WmKeyDown, (int)Keys.Delete, 1);
                            Pump(1500);
                            // Focus has to move to the kept row before OK, since the draft is
                            // saved on the focused document.
                            documents.FocusedRowHandle = Row(documents, "Mantido");
                            ((IButtonControl)Find(pick, "cmdOk")).PerformClick();
                            Pump(1500);
                        });
                    }
                    finally { if (!selection.IsDisposed) selection.Dispose(); }
                });

                // The outcome's text becomes the failure message, so any screen errors show up in
                // the report.
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Only "Mantido" should remain for the contract.
                Assert.That(Names(@"SELECT ""Description"" FROM ""IV_C1_ContractDocument"" WHERE ""ContractId"" = " + Marker(0), contract), Is.EqualTo(new[] { "Mantido" }), "the removed document deleted");
                // Exactly one attachment row on Kept shows that the draft was saved there.
                Assert.That(AddOn.Instance.OnUi(() => Scalar(@"SELECT COUNT(*) FROM ""IV_C1_ContractDocumentAttach"" WHERE ""ContractDocumentId"" = " + Marker(0), Kept)), Is.EqualTo(1), "the draft saved on the picked one");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // The subquery text is shared by the two child-table deletes below.
                    var attachments = @"(SELECT ""Id"" FROM ""IV_C1_ContractDocumentAttach"" WHERE ""ContractDocumentId"" IN (" + Marker(0) + ", " + Marker(1) + "))";
                    // Archives are deleted while the attachment rows still exist, since the
                    // subquery finds the archives through those rows.
                    Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" IN (SELECT ""ArchiveId"" FROM ""IV_C1_ContractDocumentAttach"" WHERE ""ContractDocumentId"" IN (" + Marker(0) + ", " + Marker(1) + "))", Kept, Removed);
                    foreach (var table in new[] { "IV_C1_ContractDocumentAttachSigner", "IV_C1_ContractDocumentAttachHist" })
                        Execute($@"DELETE FROM ""{table}"" WHERE ""ContractDocumentAttachId"" IN " + attachments, Kept, Removed);
                    Execute(@"DELETE FROM ""IV_C1_ContractDocumentAttach"" WHERE ""ContractDocumentId"" IN (" + Marker(0) + ", " + Marker(1) + ")", Kept, Removed);
                    // The template's archive goes before the template row, whose archiveID the
                    // subquery reads.
                    Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" IN (SELECT ""archiveID"" FROM ""IV_C1_DraftDocument"" WHERE ""Id"" = " + Marker(0) + ")", draft);
                    Execute(@"DELETE FROM ""IV_C1_DraftDocument"" WHERE ""Id"" = " + Marker(0), draft);
                    Execute(@"DELETE FROM ""IV_C1_SignProvider"" WHERE ""Id"" = " + Marker(0), Company);
                    Execute(@"DELETE FROM ""OCPR"" WHERE ""CntctCode"" = " + Marker(0), Company);
                    // AdditivePages.Remove's result is OnUi's return value.
                    return AdditivePages.Remove(contract, tag, Company);
                });
            }
        }

        /// <summary>
        /// Returns the handle of the row whose Description matches; Single throws on no match or
        /// several.
        /// </summary>
        private static int Row(DevExpress.XtraGrid.Views.Grid.GridView view, string description) =>
            Enumerable.Range(0, view.RowCount).Single(h => (string)view.GetRowCellValue(h, "Description") == description);
    }
}
