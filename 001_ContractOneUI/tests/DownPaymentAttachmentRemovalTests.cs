/*
 * Both tests run RemoveOnScreen and differ only in the tag prefix and the remove button pressed.
 * RemoveOnScreen activates a provider contract and inserts a pending-approval down payment for it.
 * It then stores one document with one attachment whose content is a short text stream, and
 * records the document and archive ids. On the contract manager it opens the pending down
 * payments, focuses the row and opens the down payment form. On the document tab it presses the
 * remove button, then OK with the confirmation answered, and asserts no errors, no attachment rows
 * and no archive row. Cleanup deletes the archive, attachments, document and contract.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using DevExpress.XtraTab;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Adiantamentos pendentes > a down payment opened, its document's attachment (or the document) removed
    /// and OK answered Yes: the attachment's stored file goes with it (the row went, its archive stayed behind; a removed
    /// document left its attachments and their files behind).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DownPaymentAttachmentRemovalTests
    {
        /// <summary>
        /// DownPayment is both the down payment row's id and the document's
        /// ContractDownPaymentDocumentId. The document cleanup deletes by it.
        /// </summary>
        private const int CompanyId = 977101, DownPayment = 977102;

        [Test]
        public void A_removed_attachment_takes_its_stored_file_with_it() => RemoveOnScreen("TDPA", "buttonRemoveAttachFile");

        [Test]
        public void A_removed_document_takes_its_attachments_and_their_stored_files_with_it() => RemoveOnScreen("TDPD", "buttonRemoveDoc");

        private static void RemoveOnScreen(string tagPrefix, string removeButton)
        {
            var tag = AdditivePages.Tag(tagPrefix);
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            // Both stay 0 until the setup lambda returns, and cleanup uses whatever value they
            // hold by then.
            int document = 0, archive = 0;
            try
            {
                // The lambda returns the archive id, read after doc.Add, which stores the
                // attachment added to the document.
                archive = AddOn.Instance.OnUi(() =>
                {
                    // Pending-approval status is what lists the row under the pending down
                    // payments item opened below.
                    Execute(@"INSERT INTO ""IV_C1_ContractDownPayment"" (""Id"", ""ContractId"", ""CardCode"", ""DueDate"", ""StatusId"", ""DocTotal"", ""CompanyId"", ""GroupCode"") VALUES ("
                        + Marker(0) + ", " + Marker(1) + ", 'F0001', CURRENT_DATE, " + Marker(2) + ", 50, " + Marker(3) + ", 1)", DownPayment, contract, (int)ContractStatusEnum.PendingApproval, CompanyId);
                    var doc = DBContractOne.CreateObject<ContractDownPaymentDocument>();
                    doc.ContractDownPaymentDocumentId = DownPayment;
                    doc.Description = tag;
                    var attach = DBContractOne.CreateObject<ContractDownPaymentDocumentAttach>();
                    attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("nota"));
                    attach.FileName = "nota.txt";
                    attach.ExtensionFile = ".txt";
                    doc.Attachments.Add(attach);
                    doc.Add();
                    document = doc.Id;
                    return attach.ArchiveId;
                });
                var outcome = OnContractManager(contract, manager =>
                {
                    Nav(manager, "navBarItemPendingAppDownPmt");
                    var payments = View(manager, "dataGridDownPayment");
                    // Single requires exactly one grid row carrying the down payment's id.
                    payments.FocusedRowHandle = Enumerable.Range(0, payments.RowCount).Single(h => System.Convert.ToInt32(payments.GetRowCellValue(h, "Id")) == DownPayment);
                    var form = Open<DownPaymentForm>(() => Nav(manager, "navBarItemShowDownPmt"));
                    var tabs = (XtraTabControl)Find(form, "tabControl1");
                    tabs.SelectedTabPage = tabs.TabPages.Single(p => p.Name == "pageDocument");
                    // Handle 0 is the only document, and the next line focuses its only
                    // attachment.
                    View(form, "gridDoc").FocusedRowHandle = 0;
                    View(form, "gridAttach").FocusedRowHandle = 0;
                    ((IButtonControl)Find(form, removeButton)).PerformClick();
                    // OK is pressed inside BeforeWatcher so its confirmation is answered.
                    // Pump(500) gives the save time to finish.
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(form, "cmdOk")).PerformClick(); Pump(500); });
                    // A form still open after OK is disposed here.
                    if (!form.IsDisposed) form.Dispose();
                });

                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Both counts are read in one UI call and compared as the tuple (0, 0).
                Assert.That(AddOn.Instance.OnUi(() => (Scalar(@"SELECT COUNT(*) FROM ""IV_C1_ContractDownPaymentDocumentAttach"" WHERE ""ContractDownPaymentDocumentId"" = " + Marker(0), document),
                    Scalar(@"SELECT COUNT(*) FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive))), Is.EqualTo((0, 0)), "attachment rows, archive rows");
            }
            finally
            {
                // Because of the && chain, each delete runs only if the one before it returned
                // true.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive)
                    && Execute(@"DELETE FROM ""IV_C1_ContractDownPaymentDocumentAttach"" WHERE ""ContractDownPaymentDocumentId"" = " + Marker(0), document)
                    && Execute(@"DELETE FROM ""IV_C1_ContractDownPaymentDocument"" WHERE ""ContractDownPaymentDocumentId"" = " + Marker(0), DownPayment)
                    && AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
