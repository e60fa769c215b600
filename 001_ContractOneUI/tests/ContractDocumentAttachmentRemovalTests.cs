using System.IO;
using System.Text;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A contract document's stored attachment marked deleted and saved, as the contract window's Remover and the
    /// document's save do with it: its stored file goes with it (the row went, its archive stayed behind).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractDocumentAttachmentRemovalTests
    {
        private const int Document = 977501;

        [Test]
        public void A_removed_attachment_takes_its_stored_file_with_it()
        {
            var archive = 0;
            try
            {
                var left = AddOn.Instance.OnUi(() =>
                {
                    var attach = DBContractOne.CreateObject<ContractDocumentAttach>();
                    attach.ContractDocumentId = Document;
                    attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("contrato"));
                    attach.FileName = "contrato.txt";
                    attach.ExtensionFile = ".txt";
                    attach.Save();
                    archive = attach.ArchiveId;

                    var stored = DBContractOne.GetByKey<ContractDocumentAttach>(attach.Id);
                    stored.StateRecord = eState.Delete;
                    stored.Save();
                    return (Scalar(@"SELECT COUNT(*) FROM ""IV_C1_ContractDocumentAttach"" WHERE ""ContractDocumentId"" = " + Marker(0), Document),
                        Scalar(@"SELECT COUNT(*) FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
                });

                Assert.That(left, Is.EqualTo((0, 0)), "attachment rows, archive rows");
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_ContractDocumentAttach"" WHERE ""ContractDocumentId"" = " + Marker(0), Document)
                    && Execute(@"DELETE FROM ""IV_C1_ContractDocumentAttachHist"" WHERE ""ContractDocumentId"" = " + Marker(0), Document)
                    && Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
            }
        }
    }
}
