/*
 * Checks, for four kinds of document attachment, that saving an attachment marked for removal
 * deletes both its row and its stored archive. Each test gives a factory for an unsaved attachment
 * with its own document id and a small text stream. It also passes accessors for the attachment's
 * id and archive id, the removal state that kind uses, and the table and document column to count.
 * The shared helper saves the attachment, reloads it by key, marks it, saves it again and counts
 * what remains, all on the UI thread. It then deletes any leftovers in finally, including a
 * history table when one is given.
 */
using System;
using System.IO;
using System.Text;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Factory;
using ContractOne.DI.Supply.Quotations;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A document's stored attachment marked deleted (a quotation supplier's: removed) and saved, as the windows' Remover
    /// and the documents' saves do with it: its stored file goes with it (the row went, its archive stayed behind).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AttachmentRemovalTests
    {
        /// <summary>
        /// The document id set here is the same value passed to the helper as the document to count
        /// and clean.
        /// </summary>
        [Test]
        public void A_removed_disagreement_attachment_takes_its_stored_file_with_it()
        {
            AssertRemovedWithItsFile(() =>
            {
                var attach = DBContractOne.CreateObject<DisagreementContractDocumentAttach>();
                attach.DisagreementDocumentId = 977201;
                attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("termo"));
                attach.FileName = "termo.txt";
                attach.ExtensionFile = ".txt";
                return attach;
            }, a => a.Id, a => a.ArchiveId, eState.Delete, "IV_C1_DisagreementContractDocumentAttach", "DisagreementDocumentId", 977201);
        }

        [Test]
        public void A_removed_additive_attachment_takes_its_stored_file_with_it()
        {
            AssertRemovedWithItsFile(() =>
            {
                var attach = DBContractOne.CreateObject<ContractAdditiveDocumentAttach>();
                attach.AdditiveDocumentId = 977301;
                attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("aditivo"));
                attach.FileName = "aditivo.txt";
                attach.ExtensionFile = ".txt";
                return attach;
            }, a => a.Id, a => a.ArchiveId, eState.Delete, "IV_C1_ContractAdditiveDocumentAttach", "AdditiveDocumentId", 977301);
        }

        /// <summary>
        /// Quotation supplier attachments are marked with eState.Removed, where the other kinds use
        /// eState.Delete.
        /// </summary>
        [Test]
        public void A_removed_quotation_supplier_attachment_takes_its_stored_file_with_it()
        {
            AssertRemovedWithItsFile(() =>
            {
                var attach = DBContractOne.CreateObject<QuotationSupplyAttach>();
                attach.QuotationSupplyId = 977401;
                attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("cotacao"));
                attach.FileName = "cotacao.txt";
                attach.ExtensionFile = ".txt";
                return attach;
            }, a => a.Id, a => a.ArchiveId, eState.Removed, "IV_C1_QuotationSupplyAttach", "QuotationSupplyId", 977401);
        }

        /// <summary>
        /// Only the contract attachment passes a history table, which the cleanup also clears by
        /// the same document column.
        /// </summary>
        [Test]
        public void A_removed_contract_attachment_takes_its_stored_file_with_it()
        {
            AssertRemovedWithItsFile(() =>
            {
                var attach = DBContractOne.CreateObject<ContractDocumentAttach>();
                attach.ContractDocumentId = 977501;
                attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("contrato"));
                attach.FileName = "contrato.txt";
                attach.ExtensionFile = ".txt";
                return attach;
            }, a => a.Id, a => a.ArchiveId, eState.Delete, "IV_C1_ContractDocumentAttach", "ContractDocumentId", 977501, "IV_C1_ContractDocumentAttachHist");
        }

        /// <summary>The attachment made and saved, read back, marked removed and saved: no row of its document and no archive left.</summary>
        private static void AssertRemovedWithItsFile<T>(Func<T> make, Func<T, int> id, Func<T, int> archiveOf, eState removed, string table, string documentColumn, int document, string historyTable = null) where T : TableAdapter, new()
        {
            // Kept outside the lambda so the finally can delete the archive even when a save or
            // the assertion fails; it stays 0 if the first save throws.
            var archive = 0;
            try
            {
                var left = AddOn.Instance.OnUi(() =>
                {
                    var attach = make();
                    attach.Save();
                    // The archive id is read after the first save, so it names the archive that
                    // save stored.
                    archive = archiveOf(attach);

                    // The attachment is reloaded by key, so the removal goes through a freshly
                    // read object and not the one just saved.
                    var stored = DBContractOne.GetByKey<T>(id(attach));
                    stored.StateRecord = removed;
                    stored.Save();
                    // Both counts are taken after the second save. For example, a removed row
                    // whose archive stayed would give (0, 1) against the expected (0, 0).
                    return (Scalar($@"SELECT COUNT(*) FROM ""{table}"" WHERE ""{documentColumn}"" = " + Marker(0), document),
                        Scalar(@"SELECT COUNT(*) FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
                });

                Assert.That(left, Is.EqualTo((0, 0)), "attachment rows, archive rows");
            }
            finally
            {
                // A null history table makes the || true and skips that delete; the && chain stops
                // at the first delete that returns false.
                AddOn.Instance.OnUi(() => Execute($@"DELETE FROM ""{table}"" WHERE ""{documentColumn}"" = " + Marker(0), document)
                    && (historyTable == null || Execute($@"DELETE FROM ""{historyTable}"" WHERE ""{documentColumn}"" = " + Marker(0), document))
                    && Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
            }
        }
    }
}
