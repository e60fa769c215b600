using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.UI.ProductExtraCosts;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Adm. Contratos > Cobranças Extras - Condomínio: a new extra-cost screen's lines offer their product
    /// look-up (it was attached only when a line was focused as the form was built) and their item look-up beside the
    /// item's linked button (the linked button replaced it).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ExtraCostPickerTests
    {
        [Test]
        public void A_new_extra_cost_line_offers_its_product_and_item_look_ups()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductExtraCostListForm));
            int productButtons = -1, itemLookUps = -1;
            var outcome = AddOn.Instance.Click(entry.Uid, list =>
            {
                if (!(list is ProductExtraCostListForm)) return;
                var before = Application.OpenForms.Cast<Form>().ToList();
                var nav = list.Controls.Find("navBarControlSaleReport", true).OfType<DevExpress.XtraNavBar.NavBarControl>().Single();
                nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Single(i => i.Name == "navBarItemAdd").Links.First().PerformClick();
                var form = Application.OpenForms.Cast<Form>().Single(f => f is ProductExtraCostForm && !before.Contains(f));
                var view = (GridView)form.Controls.Find("gridProdExtraCost", true).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                productButtons = (view.Columns[ProductExtraCost.FieldsName.ProductCode].ColumnEdit as RepositoryItemButtonEdit)?.Buttons.Count ?? 0;
                itemLookUps = (view.Columns[ProductExtraCost.FieldsName.ItemCode].ColumnEdit as RepositoryItemButtonEdit)?.Buttons.Count(b => b.Caption != "→") ?? 0;
                form.Dispose();
            });

            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(productButtons, Is.GreaterThan(0), "the product column's look-up");
            Assert.That(itemLookUps, Is.EqualTo(1), "the item column's look-up beside its linked button");
        }
    }
}
