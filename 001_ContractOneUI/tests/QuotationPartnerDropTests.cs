using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cotações > Nova, Novo PN: partner F0002 dragged from the partner search over the quotation's grid is not a
    /// supplier until it is dropped there, and then is one (the partners were added on every move over the grid).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class QuotationPartnerDropTests
    {
        [Test]
        public void A_partner_dragged_over_the_quotation_becomes_a_supplier_only_when_dropped()
        {
            int over = -1, dropped = -1;
            OnNewQuotation(101501, quotation =>
            {
                PickRequestAndAddF0001(quotation, 101501);
                var view = View(quotation, "QuotationGrid");
                int Bands() => Display(view).Columns.Cast<DataGridViewColumn>().Count(c => c.Visible && c.Name == "F0002PriceUnit");
                WhenShown<ContractOne.UI.Supply.QuotationBusinessPartnerSearchForm>(quotation, partners =>
                {
                    // what the grid under the mouse is given while the partner's code is dragged over it, and then dropped
                    var data = new DataObject(new[] { "F0002" });
                    void Drag(string step) => typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Display(view), new object[] { new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.Copy) });
                    Drag("OnDragEnter");
                    Drag("OnDragOver");
                    Drag("OnDragOver");
                    Pump(300);
                    over = Bands();
                    Drag("OnDragDrop");
                    Pump(300);
                    dropped = Bands();
                    partners.Close();
                });
                ((IButtonControl)Find(quotation, "AddBusinessParnterButton")).PerformClick();
                ((IButtonControl)Find(quotation, "cancelButton")).PerformClick();
            });
            Assert.That(over, Is.EqualTo(0), "F0002's price columns while it is only dragged over the grid");
            Assert.That(dropped, Is.EqualTo(1), "F0002's price columns once it is dropped");
        }
    }
}
