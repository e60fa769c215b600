/*
 * Stores a temporary file through ArchiveService, rewrites it and stores it again under the
 * returned id, then reads the stored bytes back as UTF-8. The test expects the same id back and
 * the new text. Each service call runs on the UI thread. Finally removes the archive only when one
 * was stored, and deletes the temporary file.
 */
using System.IO;
using System.Text;
using ContractOne.DI.Archives;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A file attached again under a name already stored replaces the stored content (the stored row kept
    /// the old bytes).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ArchiveReplaceTests
    {
        [Test]
        public void A_file_attached_again_under_its_name_stores_its_new_content()
        {
            var path = Path.Combine(Path.GetTempPath(), "zz-archive-replace-114.txt");
            var id = 0;
            try
            {
                File.WriteAllText(path, "first");
                // The first store is passed id 0; the id it returns is passed to the second store
                // and used for the read.
                id = AddOn.Instance.OnUi(() => ArchiveService.AddOrUpdateBy(path, 0));
                File.WriteAllText(path, "second");
                var again = AddOn.Instance.OnUi(() => ArchiveService.AddOrUpdateBy(path, id));
                var stored = AddOn.Instance.OnUi(() => Encoding.UTF8.GetString(ArchiveService.GetBy(id).File.ToArray()));

                Assert.That((again, stored), Is.EqualTo((id, "second")));
            }
            finally
            {
                // id stays 0 when the first store never returned, and then there is nothing to
                // remove.
                if (id != 0) AddOn.Instance.OnUi(() => { ArchiveService.Remove(id); return true; });
                File.Delete(path);
            }
        }
    }
}
