using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Informativo de Venda > Novo, tab Anexos: a real click on Anexar opens the file dialog (the attachments' grid lay
    /// over the tab's buttons, so the click fell on the grid).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SaleReportAttachmentTabTests
    {
        [Test]
        public void Anexar_on_the_attachments_tab_takes_a_click()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductSaleReportListForm));
            var outcome = AddOn.Instance.Click(entry.Uid, form =>
            {
                if (!(form is ProductSaleReportListForm)) return;
                var screen = Open<ProductSaleReportForm>(() => Nav(form, "navBarItemAddSaleReport"));
                ((DevExpress.XtraTab.XtraTabControl)Find(screen, "tabControl1")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Find(screen, "pageAttachment");
                screen.Activate();
                Pump(500);
                var add = Find(screen, "addAtachButton");
                var centre = add.PointToScreen(new System.Drawing.Point(add.Width / 2, add.Height / 2));
                Input("mousemove " + centre.X + " " + centre.Y + " click 1");
                screen.Dispose();
            });
            Assert.That(outcome.Modals.Select(m => m.Type.FullName), Has.Some.Contains("CommonDialog"), "the windows shown: " + outcome);
        }
    }
}
