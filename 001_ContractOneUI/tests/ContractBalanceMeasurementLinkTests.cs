using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 100: a contract billed by measurement, a measurement saved on Medições > Nova; the contract's balance link opens
    /// 'Extrato do Saldo do Contrato', whose Faturamento (6) row holds the measurement: real clicks on its 'Nº do Documento'
    /// cell and '→' open that measurement in view mode.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractBalanceMeasurementLinkTests
    {
        [Test]
        public void The_arrow_of_a_Faturamento_row_opens_its_measurement()
        {
            string opened = "nothing", expected = null;
            OnNewMeasurement((manager, measurement, tag) =>
            {
                TypeCell(View(measurement, "grdLine"), 1, "MeasurementValue", 100m);
                ((IButtonControl)Find(measurement, "cmdOK")).PerformClick();
                Pump(500);
                var balance = Open<ContractLineBalanceForm>(() => Click(Find(manager, "linkedButtonContractBalance")));
                balance.WindowState = FormWindowState.Maximized;
                var rows = View(balance, "amountGrid");
                var billing = Enumerable.Range(0, rows.RowCount).First(h => Convert.ToInt32(rows.GetRowCellValue(h, "BaseTypeId")) == 6);
                expected = rows.GetRowCellValue(billing, "BaseId") + " " + Obberel.UI.BoFormMode.fm_VIEW_MODE;
                ClickCell(rows, "BaseId", billing);
                Click(All(rows.ActiveEditor).OfType<Button>().Single());
                var shown = Application.OpenForms.OfType<MeasurementForm>().SingleOrDefault(f => f != measurement);
                if (shown != null) opened = Find(shown, "txtId").Text + " " + shown.FormMode;
                foreach (var form in new Form[] { shown, balance }) form?.Dispose();
            });
            Assert.That(opened, Is.EqualTo(expected), "the measurement of the Faturamento row, opened by its '→'");
        }

        /// <summary>A real click (xdotool) at the control's middle.</summary>
        private static void Click(Control control)
        {
            var at = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            Input("mousemove " + at.X + " " + at.Y + " click 1");
        }
    }
}
