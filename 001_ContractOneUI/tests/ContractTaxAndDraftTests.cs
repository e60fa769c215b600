using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos (issue 84): the Descontos/Impostos page shows its Impostos grid beside Descontos.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractTaxAndDraftTests
    {
        [Test]
        public void The_discounts_page_shows_its_taxes_grid() => OnNewContract(form =>
        {
            var shown = AddOn.Instance.OnUi(() =>
            {
                var pages = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblContract");
                pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageDiscount");
                Pump(300);
                return Find(form, "grdTax").Visible && Find(form, "grdDiscount").Visible;
            });
            Assert.That(shown, Is.True, "Impostos beside Descontos");
        });
    }
}
