using System;
using ContractOne.UI.Provisions;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A split whose fixed panel is Panel2 opens with that panel at its SplitterPosition, scaled as the form is
    /// (Provisão Padrão's bar of OK and totals opened 25 px tall: the inner splitter, clamped while the screen was laid out,
    /// wrote its clamped place back), its controls where designed (OK, anchored while the panel still had the stand-in's
    /// default size, sat at y=-142).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SplitFixedPanelTests
    {
        [Test]
        public void The_provisions_bar_of_ok_and_totals_opens_at_its_designed_height()
        {
            int height = 0, designed = -1;
            bool okInside = false;
            AddOn.Instance.Click(Entry(typeof(ProvisionForm)), form =>
            {
                if (!(form is ProvisionForm provision)) return;
                Pump(300);
                var bar = ((SplitContainerControl)Find(form, "spliContainer2")).Panel2;
                height = bar.Height;
                okInside = bar.ClientRectangle.Contains(Find(form, "cmdOk").Bounds); // placed in the panel by the designer's code
                designed = (int)Math.Round(42 * provision.CurrentAutoScaleDimensions.Height / 12f); // SplitterPosition 42 at 6x12
            });
            Assert.That(height, Is.EqualTo(designed));
            Assert.That(okInside, "OK lies inside the bar");
        }
    }
}
