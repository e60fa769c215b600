using System;
using System.Collections.Generic;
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
    /// Contratos > an active contract: Medições > Nova names the header's company and payment term on opening and a term typed
    /// (both names stayed blank, a term typed was saved unchecked); Adiantamento > Novo names the contract's company (blank).
    /// A click on the measurement's Adiantamentos link reaches it: the split scaled with the form while its panels' controls
    /// kept their designed places, so the link, anchored to the totals' bottom right, lay under the additional expenses' field
    /// and link. A term typed before the contract's lines are added stays and is saved (the lines' refill put the contract's back).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class HeaderCompanyTermTests
    {
        [Test]
        public void The_measurement_and_the_down_payment_name_their_company_and_the_measurement_its_payment_term()
        {
            var shown = new List<string>();
            var tag = OnActiveContract("TMSR", 966101, manager =>
            {
                var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                shown.Add(Find(measurement, "txtCompanyName").Text + " / " + Find(measurement, "txtButtonGroupName").Text);
                Type(measurement, "txtGroupNum", -1);
                shown.Add(Find(measurement, "txtButtonGroupName").Text);
                measurement.Dispose();
                var downPayment = Open<DownPaymentForm>(() => Nav(manager, "navBarItemNewDownPmt"));
                shown.Add(Find(downPayment, "txtCompanyName").Text);
                downPayment.Dispose();
            });
            Assert.That(shown, Is.EqualTo(new[] { tag + " / 30 dias", "A vista", tag }), "measurement on opening, its term typed; the down payment");
        }

        [Test]
        public void The_down_payments_link_is_what_a_click_on_it_reaches()
        {
            string reached = null;
            OnActiveContract("TLNK", 966102, manager =>
            {
                var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                var link = Find(measurement, "lnkDownPayByMeasur");
                var centre = new Point(link.Left + link.Width / 2, link.Top + link.Height / 2);
                reached = link.Parent.ClientRectangle.Contains(link.Bounds) ? link.Parent.GetChildAtPoint(centre, GetChildAtPointSkip.Invisible)?.Name : "outside its panel";
                measurement.Dispose();
            });
            Assert.That(reached, Is.EqualTo("lnkDownPayByMeasur"), "the control a click on the link's centre reaches");
        }

        [Test]
        public void A_term_typed_before_the_contract_lines_are_added_is_saved()
        {
            string shown = null;
            var tag = OnActiveContract("T74", 974101, manager =>
            {
                var contract = View(manager, "dataGridContract").GetFocusedRowCellValue("Id");
                Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""BillingType"" = 1 WHERE ""ContractId"" = " + Marker(0), contract); // billed by measurement
                var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                Type(measurement, "txtGroupNum", -1);
                AddAllContractLines(measurement);
                TypeCell(View(measurement, "grdLine"), 0, "MeasurementValue", 100m);
                shown = Find(measurement, "txtGroupNum").Text;
                ((IButtonControl)Find(measurement, "cmdOK")).PerformClick();
                Pump(500);
                if (!measurement.IsDisposed) measurement.Dispose();
                shown += " / " + string.Join(", ", Rows(@"SELECT ""GroupNum"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0), contract));
            });
            Assert.That(shown, Is.EqualTo("-1 / -1"), "the header's term after the lines were added, the measurement's term saved");
        }

        /// <summary>An active contract of its own company, its lines released, focused on Contratos > Todos; removed after.</summary>
        private static string OnActiveContract(string prefix, int companyId, Action<Form> onManager)
        {
            var tag = AdditivePages.Tag(prefix);
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, companyId, 2, 100m)));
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
                    onManager(manager);
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, companyId));
            }
            return tag;
        }
    }
}
