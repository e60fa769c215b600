using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > an active contract > Medições > Nova: a click on the Adiantamentos link reaches it. The split scaled with
    /// the form while its panels' controls kept their designed places, so the link, anchored to the totals' bottom right,
    /// lay under the additional expenses' field and link.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementDownPayLinkTests
    {
        private const int CompanyId = 966102;

        [Test]
        public void The_down_payments_link_is_what_a_click_on_it_reaches()
        {
            var tag = AdditivePages.Tag("TLNK");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            string reached = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1 WHERE ""ContractId"" = " + Marker(0), contract));
                AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => System.Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    Pump(300);
                    var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    var link = Find(measurement, "lnkDownPayByMeasur");
                    var centre = new Point(link.Left + link.Width / 2, link.Top + link.Height / 2);
                    reached = link.Parent.ClientRectangle.Contains(link.Bounds) ? link.Parent.GetChildAtPoint(centre, GetChildAtPointSkip.Invisible)?.Name : "outside its panel";
                    measurement.Dispose();
                });
                Assert.That(reached, Is.EqualTo("lnkDownPayByMeasur"), "the control a click on the link's centre reaches");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
