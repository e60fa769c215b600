/*
 * Inserts a provisioned down payment whose DocEntry also keys a closed, fully paid ERP down
 * payment in ODPO. The same number keys a closed credit note in ORPC, whose single RPC1 line has
 * base type 18 and that number as its base entry. The test then presses Cancelar on the all down
 * payments list with the confirmation answered. It expects exactly one error containing "Cancele o
 * documento" and the down payment's status still provisioned.
 */
using System.Linq;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Todos os adiantamentos > a provider contract's provisioned down payment, Cancelar answered Yes, while its
    /// ERP document (paid, closed) still stands and a closed credit note is based on a purchase invoice of the same entry
    /// number: refused, the down payment stays provisioned (the credit note was taken as the down payment's own: cancelled).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DownPaymentCancelTests
    {
        /// <summary>
        /// DocEntry is the down payment's DocEntry, the DocEntry and DocNum of both ERP headers,
        /// and the credit note line's base entry.
        /// </summary>
        private const int CompanyId = 977301, DownPayment = 977302, DocEntry = 977303;

        [Test]
        public void A_down_payment_whose_entry_a_credit_note_of_an_invoice_bases_on_is_not_cancelled()
        {
            var tag = AdditivePages.Tag("TDPC");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            try
            {
                // Because of the && chain, each insert runs only if the one before it returned
                // true.
                AddOn.Instance.OnUi(() =>
                    Execute(@"INSERT INTO ""IV_C1_ContractDownPayment"" (""Id"", ""ContractId"", ""CardCode"", ""DueDate"", ""StatusId"", ""PreInvoiceStatusId"", ""DocEntry"", ""DocTotal"", ""CompanyId"", ""GroupCode"") VALUES ("
                        + Marker(0) + ", " + Marker(1) + ", 'F0001', CURRENT_DATE, " + Marker(2) + ", 0, " + Marker(3) + ", 50, " + Marker(4) + ", 1)", DownPayment, contract, (int)ContractStatusEnum.PaymentProvisioned, DocEntry, CompanyId)
                    && Execute(@"INSERT INTO ""ODPO"" (""DocEntry"", ""DocNum"", ""CardCode"", ""DocStatus"", ""DocTotal"", ""PaidSum"") VALUES (" + Marker(0) + ", " + Marker(0) + ", 'F0001', 'C', 50, 50)", DocEntry)
                    && Execute(@"INSERT INTO ""ORPC"" (""DocEntry"", ""DocNum"", ""CardCode"", ""DocStatus"", ""DocTotal"") VALUES (" + Marker(0) + ", " + Marker(0) + ", 'F0001', 'C', 80)", DocEntry)
                    && Execute(@"INSERT INTO ""RPC1"" (""DocEntry"", ""LineNum"", ""ItemCode"", ""BaseType"", ""BaseEntry"", ""BaseLine"", ""LineStatus"", ""Quantity"", ""Price"", ""LineTotal"") VALUES ("
                        + Marker(0) + ", 0, 'SRV001', 18, " + Marker(0) + ", 0, 'C', 1, 80, 80)", DocEntry));
                var outcome = OnContractManager(contract, manager =>
                {
                    Nav(manager, "navBarItemAllDownPmt");
                    var payments = View(manager, "dataGridDownPayment");
                    // Single requires exactly one grid row carrying the down payment's id.
                    payments.FocusedRowHandle = Enumerable.Range(0, payments.RowCount).Single(h => System.Convert.ToInt32(payments.GetRowCellValue(h, "Id")) == DownPayment);
                    // The cancel item runs inside BeforeWatcher so its confirmation is answered,
                    // and Pump(500) lets the cancellation run.
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { Nav(manager, "navBarItemCancelDownPmt"); Pump(500); });
                });

                // Exactly one error is allowed, and it must be the refusal asking for the document
                // to be cancelled.
                Assert.That(outcome.Errors.Select(e => e.Text), Has.Exactly(1).Items.And.All.Contains("Cancele o documento"), outcome.ToString());
                // The status is read back from the table, so a cancellation that raised no error
                // would still fail here.
                Assert.That(AddOn.Instance.OnUi(() => Scalar(@"SELECT ""StatusId"" FROM ""IV_C1_ContractDownPayment"" WHERE ""Id"" = " + Marker(0), DownPayment)),
                    Is.EqualTo((int)ContractStatusEnum.PaymentProvisioned), "the down payment's status");
            }
            finally
            {
                // Credit note lines go before their header, and the ERP rows go before the
                // contract is removed.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""RPC1"" WHERE ""DocEntry"" = " + Marker(0), DocEntry)
                    && Execute(@"DELETE FROM ""ORPC"" WHERE ""DocEntry"" = " + Marker(0), DocEntry)
                    && Execute(@"DELETE FROM ""ODPO"" WHERE ""DocEntry"" = " + Marker(0), DocEntry)
                    && AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
