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
    /// Issue 96.2: Medições > Nova typed and saved (approved with no approval sequence in force), opened again with Editar:
    /// the header's Status box names the status, as Origem and Status do Documento beside it do.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementStatusBoxTests
    {
        [Test]
        public void A_saved_measurement_opened_with_Editar_shows_its_status_by_name()
        {
            const int companyId = 996202;
            var tag = AdditivePages.Tag("T96");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, companyId)));
            string shown = null, expected = null;
            object outcome = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_ContractLine"" SET ""Liberated"" = 1, ""BillingType"" = 1 WHERE ""ItemCode"" = 'SRV001' AND ""ContractId"" = " + Marker(0), contract));
                outcome = AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    Pump(500);
                    var contracts = View(manager, "dataGridContract");
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    Pump(300);
                    var measurement = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrNew"));
                    AddAllContractLines(measurement);
                    Pump(500);
                    TypeCell(View(measurement, "grdLine"), 0, "MeasurementValue", 100m);
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(measurement, "cmdOK")).PerformClick(); Pump(500); });
                    if (!measurement.IsDisposed) measurement.Dispose();
                    var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0), contract);
                    expected = (string)Rows(@"SELECT CAST(S.""ID"" AS VARCHAR(10)) || ' - ' || S.""Description"" FROM ""IV_C1_MeasurementStatus"" S JOIN ""IV_C1_Measurement"" M ON M.""StatusId"" = S.""ID"" WHERE M.""Id"" = " + Marker(0), id).Single();
                    Nav(manager, "navBarItemAllMsr");
                    Pump(500);
                    var saved = View(manager, "dataGridMsr");
                    saved.FocusedRowHandle = Enumerable.Range(0, saved.RowCount).Single(h => Convert.ToInt32(saved.GetRowCellValue(h, "Id")) == id);
                    var reopened = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrEdit"));
                    shown = Find(reopened, "cboStatus").Text;
                    reopened.Dispose();
                });
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_MeasurementLine"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", contract)
                    && Execute(@"DELETE FROM ""IV_C1_MeasurementHist"" WHERE ""MeasurementId"" IN (SELECT ""Id"" FROM ""IV_C1_Measurement"" WHERE ""ContractId"" = " + Marker(0) + ")", contract)
                    && AdditivePages.Remove(contract, tag, companyId));
            }
            Assert.That((expected, shown), Is.EqualTo(("4 - Aprovado", "4 - Aprovado")), "the measurement saved approved, its Status box naming it; shown: " + outcome);
        }
    }
}
