using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.UI.Measurements;
using ContractOne.UI.ProductExtraCosts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cobranças Extras of a measurement, and Adm. Contratos > Cobranças Extras - Condomínio, show the cost-centre code
    /// column of each dimension the company has active, and no other (the company's first dimension is active, its second
    /// not: the column list hid them all).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ExtraCostDimensionColumnsTests
    {
        [Test]
        public void The_active_dimension_shows_its_code_column_and_an_inactive_one_none()
        {
            var shown = AddOn.Instance.OnUi(() =>
            {
                using (var form = new MeasurementExtraCostsForm(new List<MeasurementExtraCost>()))
                {
                    var view = View(form, "gridCost");
                    return new[] { "OcrCode", "OcrCode2" }.Select(c => view.Columns[c].Visible).ToList();
                }
            });
            Assert.That(shown, Is.EqualTo(new[] { true, false }));
        }

        [Test]
        public void The_condominium_extra_costs_list_shows_the_active_dimension_code_column_and_an_inactive_one_none()
        {
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(ProductExtraCostListForm));
            List<bool> shown = null;
            var outcome = AddOn.Instance.Click(entry.Uid, list =>
            {
                if (!(list is ProductExtraCostListForm)) return;
                var view = View(list, "gridCost");
                shown = new[] { "OcrCode", "OcrCode2" }.Select(c => view.Columns[c].Visible).ToList();
            });

            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(shown, Is.EqualTo(new[] { true, false }));
        }
    }
}
