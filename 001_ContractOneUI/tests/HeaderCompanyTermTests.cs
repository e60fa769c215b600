using System.Collections.Generic;
using System.Linq;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > an active contract: Medições > Nova names the header's company and payment term on opening and a term typed
    /// (both names stayed blank, a term typed was saved unchecked); Adiantamento > Novo names the contract's company (blank).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class HeaderCompanyTermTests
    {
        private const int CompanyId = 966101;

        [Test]
        public void The_measurement_and_the_down_payment_name_their_company_and_the_measurement_its_payment_term()
        {
            var tag = AdditivePages.Tag("TMSR");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, CompanyId, 2, 100m)));
            var shown = new List<string>();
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
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
