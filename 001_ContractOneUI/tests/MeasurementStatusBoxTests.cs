/*
 * Types and saves a measurement on a new contract, reopens it with Editar, and checks that the
 * header's Status box shows the status as "ID - Description". The expected text is built from the
 * status table joined to the saved measurement, and it must also equal "4 - Aprovado".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Medições > Nova typed and saved (approved with no approval sequence in force), opened again with Editar:
    /// the header's Status box names the status, as Origem and Status do Documento beside it do.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementStatusBoxTests
    {
        [Test]
        public void A_saved_measurement_opened_with_Editar_shows_its_status_by_name()
        {
            string shown = null, expected = null;
            OnNewMeasurement((manager, measurement, tag) =>
            {
                // Row 1 also gets a value, so both lines are measured before OK.
                TypeCell(View(measurement, "grdLine"), 1, "MeasurementValue", 100m);
                BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(measurement, "cmdOK")).PerformClick(); Pump(500); });
                // The measurement is found through its contract's alternate number, which is the
                // tag.
                var id = Scalar(@"SELECT M.""Id"" FROM ""IV_C1_Measurement"" M JOIN ""IV_C1_Contract"" C ON C.""Id"" = M.""ContractId"" WHERE C.""AlternateNumber"" = " + Marker(0), tag);
                // Single requires the join to give exactly one status row for the measurement.
                expected = (string)Rows(@"SELECT CAST(S.""ID"" AS VARCHAR(10)) || ' - ' || S.""Description"" FROM ""IV_C1_MeasurementStatus"" S JOIN ""IV_C1_Measurement"" M ON M.""StatusId"" = S.""ID"" WHERE M.""Id"" = " + Marker(0), id).Single();
                Nav(manager, "navBarItemAllMsr");
                Pump(500);
                var saved = View(manager, "dataGridMsr");
                // Focusing the saved row makes Editar open that measurement.
                saved.FocusedRowHandle = Enumerable.Range(0, saved.RowCount).Single(h => Convert.ToInt32(saved.GetRowCellValue(h, "Id")) == id);
                var reopened = Open<MeasurementForm>(() => Nav(manager, "navBarItemMsrEdit"));
                shown = Find(reopened, "cboStatus").Text;
                reopened.Dispose();
            });
            Assert.That((expected, shown), Is.EqualTo(("4 - Aprovado", "4 - Aprovado")), "the measurement saved approved, its Status box naming it");
        }
    }
}
