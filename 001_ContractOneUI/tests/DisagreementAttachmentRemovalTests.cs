using System.IO;
using System.Text;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A disagreement document's stored attachment marked deleted and saved, as the document's save does with each of
    /// its attachments: its stored file goes with it (the row went, its archive stayed behind).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DisagreementAttachmentRemovalTests
    {
        private const int Document = 977201;

        [Test]
        public void A_removed_attachment_takes_its_stored_file_with_it()
        {
            var archive = 0;
            try
            {
                var left = AddOn.Instance.OnUi(() =>
                {
                    var attach = DBContractOne.CreateObject<DisagreementContractDocumentAttach>();
                    attach.DisagreementDocumentId = Document;
                    attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("termo"));
                    attach.FileName = "termo.txt";
                    attach.ExtensionFile = ".txt";
                    attach.Save();
                    archive = attach.ArchiveId;

                    var stored = DBContractOne.GetByKey<DisagreementContractDocumentAttach>(attach.Id);
                    stored.StateRecord = eState.Delete;
                    stored.Save();
                    return (Scalar(@"SELECT COUNT(*) FROM ""IV_C1_DisagreementContractDocumentAttach"" WHERE ""DisagreementDocumentId"" = " + Marker(0), Document),
                        Scalar(@"SELECT COUNT(*) FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
                });

                Assert.That(left, Is.EqualTo((0, 0)), "attachment rows, archive rows");
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_DisagreementContractDocumentAttach"" WHERE ""DisagreementDocumentId"" = " + Marker(0), Document)
                    && Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
            }
        }
    }
}
