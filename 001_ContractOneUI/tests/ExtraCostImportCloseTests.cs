using System.Reflection;
using System.Windows.Forms;
using ContractOne.UI.ProductExtraCosts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cobranças Extras - Condomínio: Importar Planilha opens the import wizard; the list closed first, closing the wizard
    /// leaves the closed list alone (its grid was reloaded on the disposed list, outside any error handling).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ExtraCostImportCloseTests
    {
        [Test]
        public void The_wizard_closed_after_its_list_does_not_reload_the_closed_list()
        {
            var entry = Entry(typeof(ProductExtraCostListForm));
            Form list = null, wizard = null;
            try
            {
                var (closed, rowsBefore, rowsAfter) = AddOn.Instance.OnUi(() =>
                {
                    list = Open<ProductExtraCostListForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    wizard = Open<ProductExtraCostWizard>(() => Nav(list, "navBarItemImportSheet"));
                    var grid = (DevExpress.XtraGrid.GridControl)typeof(ProductExtraCostListForm).GetField("gridCost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                    list.Close();
                    var rows = grid.DataSource;
                    wizard.Close();
                    Pump(300);
                    return (list.IsDisposed, rows, grid.DataSource);
                });

                Assert.That(closed, Is.True, "the list closed");
                Assert.That(rowsAfter, Is.SameAs(rowsBefore), "the closed list's rows not reloaded");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { wizard?.Dispose(); list?.Dispose(); return true; });
            }
        }
    }
}
