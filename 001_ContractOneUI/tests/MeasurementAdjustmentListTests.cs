/*
 * Seeds an approved measurement on a new provider contract with one measured line per contract
 * line, each worth 150. The first contract line is invoiced straight from the order for 140. The
 * second is received into a goods receipt for 140 and the receipt is then invoiced. With the
 * adjustment setting switched on, the adjustment screen is opened, Listar is pressed, and the grid
 * rows for this measurement are counted, expecting exactly one. The finally block disposes the
 * form, restores the setting and deletes the documents, the measurement and the contract in that
 * order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Settings;
using ContractOne.UI.Measurements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Ajuste de Medições (its setting on), Listar: an approved measurement whose order's SRV001 line was invoiced directly
    /// and its SRV002 line through a goods receipt, both for 140 against 150 measured, is listed once (it was listed by
    /// both searches, twice, to be ticked and adjusted twice).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementAdjustmentListTests
    {
        /// <summary>
        /// Several keys share the value 965001: the company, the order and the measurement.
        /// Measurement lines are numbered Measurement + i, so the first two are 965001 and 965002.
        /// </summary>
        private const int CompanyId = 965001, Measurement = 965001, Order = 965001, Invoice = 965002, Delivery = 965003, DeliveredInvoice = 965004;

        [Test]
        public void A_measurement_billed_directly_and_through_a_delivery_is_listed_once()
        {
            var entry = Entry(typeof(MeasurementAdjustmentForm));
            // The tag marks the contract that AdditivePages creates, and the same tag is passed to
            // AdditivePages.Remove in cleanup.
            var tag = AdditivePages.Tag("T65");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            // was keeps the setting's earlier value so that the finally block can restore it.
            var was = AddOn.Instance.OnUi(() => MenuScreenTests.Switch(nameof(Setting.UseProcessMeasurementAdjustment), true));
            Form form = null;
            try
            {
                // Ordering by LineNum makes lines[0] the contract line invoiced directly and
                // lines[1] the contract line received; the seed below indexes both, so the
                // contract needs at least two lines.
                var lines = AddOn.Instance.OnUi(() => Rows(@"SELECT ""Id"" FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = " + Marker(0) + @" ORDER BY ""LineNum""", contract).Select(Convert.ToInt32).ToList());
                AddOn.Instance.OnUi(() =>
                    Execute(@"INSERT INTO ""IV_C1_Measurement"" (""Id"", ""ContractId"", ""StatusId"", ""PurchaseOrderId"", ""DateAdd"", ""DiscPrcnt"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 4, " + Marker(2) + ", CURRENT_TIMESTAMP, 0)", Measurement, contract, Order)
                    && lines.Select((line, i) => Execute(@"INSERT INTO ""IV_C1_MeasurementLine"" (""Id"", ""MeasurementId"", ""ContractLineId"", ""BillingType"", ""MeasurementTotal"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", 1, 150)", Measurement + i, Measurement, line)).All(done => done)
                    && Execute(@"INSERT INTO ""OPOR"" (""DocEntry"", ""DocStatus"", ""CANCELED"", ""CardCode"", ""DiscPrcnt"") VALUES (" + Marker(0) + ", 'C', 'N', 'F0001', 0)", Order)
                    && Execute(@"INSERT INTO ""POR1"" (""DocEntry"", ""LineNum"", ""TargetType"", ""U_ContractLineId"") VALUES (" + Marker(0) + ", 0, 18, " + Marker(1) + ")", Order, lines[0])
                    && Execute(@"INSERT INTO ""POR1"" (""DocEntry"", ""LineNum"", ""TargetType"", ""U_ContractLineId"") VALUES (" + Marker(0) + ", 1, 20, " + Marker(1) + ")", Order, lines[1])
                    && Execute(@"INSERT INTO ""OPDN"" (""DocEntry"", ""DocStatus"", ""CANCELED"", ""CardCode"", ""DiscPrcnt"") VALUES (" + Marker(0) + ", 'C', 'N', 'F0001', 0)", Delivery)
                    && Execute(@"INSERT INTO ""PDN1"" (""DocEntry"", ""LineNum"", ""TargetType"", ""BaseEntry"", ""BaseType"", ""BaseLine"", ""Quantity"", ""PriceBefDi"") VALUES (" + Marker(0) + ", 0, 18, " + Marker(1) + ", 22, 1, 1, 140)", Delivery, Order)
                    && new[] { (Invoice, Order, 22, 0), (DeliveredInvoice, Delivery, 20, 0) }.All(b =>
                        Execute(@"INSERT INTO ""OPCH"" (""DocEntry"", ""DocStatus"", ""CANCELED"", ""CardCode"", ""DiscPrcnt"") VALUES (" + Marker(0) + ", 'O', 'N', 'F0001', 0)", b.Item1)
                        && Execute(@"INSERT INTO ""PCH1"" (""DocEntry"", ""LineNum"", ""BaseEntry"", ""BaseType"", ""BaseLine"", ""Quantity"", ""PriceBefDi"") VALUES (" + Marker(0) + ", 0, " + Marker(1) + ", " + Marker(2) + ", " + Marker(3) + ", 1, 140)", b.Item1, b.Item2, b.Item3, b.Item4)));

                var listed = AddOn.Instance.OnUi(() =>
                {
                    form = Open<MeasurementAdjustmentForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    ((IButtonControl)Find(form, "buttonList")).PerformClick();
                    Pump(500);
                    var view = View(form, "gridMsrAdjustment");
                    // The count covers only rows whose MeasurementId is 965001, so a measurement
                    // found by both searches would give 2.
                    return Enumerable.Range(0, view.RowCount).Count(h => Convert.ToInt32(view.GetRowCellValue(h, "MeasurementId")) == Measurement);
                });

                Assert.That(listed, Is.EqualTo(1));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    form?.Dispose();
                    MenuScreenTests.Switch(nameof(Setting.UseProcessMeasurementAdjustment), was);
                    // Line tables are deleted before their headers, and the invoices before the
                    // receipt and the order they are based on.
                    foreach (var (table, entry) in new[] { ("PCH1", Invoice), ("OPCH", Invoice), ("PCH1", DeliveredInvoice), ("OPCH", DeliveredInvoice), ("PDN1", Delivery), ("OPDN", Delivery), ("POR1", Order), ("OPOR", Order) })
                        Execute($@"DELETE FROM ""{table}"" WHERE ""DocEntry"" = " + Marker(0), entry);
                    Execute(@"DELETE FROM ""IV_C1_MeasurementLine"" WHERE ""MeasurementId"" = " + Marker(0), Measurement);
                    Execute(@"DELETE FROM ""IV_C1_Measurement"" WHERE ""Id"" = " + Marker(0), Measurement);
                    return AdditivePages.Remove(contract, tag, CompanyId);
                });
            }
        }
    }
}
