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
    /// A contract billed by measurement, a measurement saved on Medições > Nova; the contract's balance link opens
    /// 'Extrato do Saldo do Contrato', whose Faturamento (6) row holds the measurement: real clicks on its 'Nº do Documento'
    /// cell and '→' open that measurement in view mode. The '→' of a Medição Inicial (2) row opens its contract.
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
                expected = ClickArrow(manager, 6, out var balance) + " " + Obberel.UI.BoFormMode.fm_VIEW_MODE;
                var shown = Application.OpenForms.OfType<MeasurementForm>().SingleOrDefault(f => f != measurement);
                if (shown != null) opened = Find(shown, "txtId").Text + " " + shown.FormMode;
                foreach (var form in new Form[] { shown, balance }) form?.Dispose();
            });
            Assert.That(opened, Is.EqualTo(expected), "the measurement of the Faturamento row, opened by its '→'");
        }

        [Test]
        public void The_arrow_of_a_Medicao_Inicial_row_opens_its_contract()
        {
            const int companyId = 910901;
            var tag = AdditivePages.Tag("T109");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, companyId, 100m)));
            string opened = "nothing";
            try
            {
                OnContractManager(contract, manager =>
                {
                    ClickArrow(manager, 2, out var balance);
                    var shown = Application.OpenForms.OfType<ContractForm>().SingleOrDefault();
                    if (shown != null) opened = Find(shown, "txtContractNumber").Text + " " + shown.FormMode;
                    foreach (var form in new Form[] { shown, balance }) form?.Dispose();
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, companyId));
            }
            Assert.That(opened, Is.EqualTo(contract + " " + Obberel.UI.BoFormMode.fm_VIEW_MODE), "the contract of the Medição Inicial row, opened by its '→'");
        }

        /// <summary>
        /// The manager moved to the screen's corner (opened after many windows, it cascades past the screen's edge) and its balance link, the
        /// window maximised; real clicks on the 'Nº do Documento' cell of the first row of the type given and on its '→'. The row's BaseId.
        /// </summary>
        private static object ClickArrow(Form manager, int type, out ContractLineBalanceForm balance)
        {
            manager.Location = System.Drawing.Point.Empty;
            balance = Open<ContractLineBalanceForm>(() => Click(Find(manager, "linkedButtonContractBalance")));
            balance.WindowState = FormWindowState.Maximized;
            var rows = View(balance, "amountGrid");
            var row = Enumerable.Range(0, rows.RowCount).First(h => Convert.ToInt32(rows.GetRowCellValue(h, "BaseTypeId")) == type);
            ClickCell(rows, "BaseId", row);
            Click(All(rows.ActiveEditor).OfType<Button>().Single());
            return rows.GetRowCellValue(row, "BaseId");
        }

        /// <summary>A real click (xdotool) at the control's middle.</summary>
        private static void Click(Control control)
        {
            var at = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            Input("mousemove " + at.X + " " + at.Y + " click 1");
        }
    }
}
