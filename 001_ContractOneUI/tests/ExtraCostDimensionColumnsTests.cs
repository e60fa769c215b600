using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Cobranças Extras of a measurement shows the cost-centre code column of each dimension the company has active, and
    /// no other (the company's first dimension is active, its second not: the column list hid them all).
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
    }
}
