using System.IO;
using System.Text;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.Factory;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A supplier quotation's stored attachment marked removed and saved, as the supplier's save does with each of its
    /// attachments: its stored file goes with it (the row went, its archive stayed behind).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationAttachmentRemovalTests
    {
        private const int Document = 977401;

        [Test]
        public void A_removed_attachment_takes_its_stored_file_with_it()
        {
            var archive = 0;
            try
            {
                var left = AddOn.Instance.OnUi(() =>
                {
                    var attach = DBContractOne.CreateObject<QuotationSupplyAttach>();
                    attach.QuotationSupplyId = Document;
                    attach.Archive = new MemoryStream(Encoding.UTF8.GetBytes("cotacao"));
                    attach.FileName = "cotacao.txt";
                    attach.ExtensionFile = ".txt";
                    attach.Save();
                    archive = attach.ArchiveId;

                    var stored = DBContractOne.GetByKey<QuotationSupplyAttach>(attach.Id);
                    stored.StateRecord = eState.Removed;
                    stored.Save();
                    return (Scalar(@"SELECT COUNT(*) FROM ""IV_C1_QuotationSupplyAttach"" WHERE ""QuotationSupplyId"" = " + Marker(0), Document),
                        Scalar(@"SELECT COUNT(*) FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
                });

                Assert.That(left, Is.EqualTo((0, 0)), "attachment rows, archive rows");
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_QuotationSupplyAttach"" WHERE ""QuotationSupplyId"" = " + Marker(0), Document)
                    && Execute(@"DELETE FROM ""IV_C1_Archive"" WHERE ""Id"" = " + Marker(0), archive));
            }
        }
    }
}
