/*
 * Checks that the approval screen's Pendentes lists for retentions and down payments leave out a
 * payment whose only pending approval step belongs to another user. Each test calls Listed with
 * its kind's table stem, payment id, navigation link and grid name. Listed inserts a contract, one
 * payment of that kind and one approval-sequence row for the other user, and opens the approval
 * screen. It follows the link, scans the grid for the payment's Id, and deletes the three rows
 * again in a finally block.
 */
using System;
using System.Linq;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aprovações: Retenção > Pendentes and Adiantamento > Pendentes list the pending payments whose approval step is the
    /// user's: a payment pending only on another user's step is not listed to a user with no pending step of his own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class PendingApprovalListTests
    {
        /// <summary>
        /// Fixed ids for the inserted rows: Contract and SequenceId are used by both tests, and
        /// each test has its own payment id.
        /// </summary>
        private const int Contract = 966611, Payment = 966612, SequenceId = 966613, DownPayment = 966614;

        [Test]
        public void A_payment_pending_on_another_users_step_is_not_listed_to_a_user_with_no_pending_step() =>
            Assert.That(Listed("Retenção", "ContractGuaranteePayment", Payment, "navBarItemPendingGuarantee", "dataGridGuarantee"), Is.False,
                "a payment pending only on another user's step, not under Retenção > Pendentes");

        [Test]
        public void A_down_payment_pending_on_another_users_step_is_not_listed_to_a_user_with_no_pending_step() =>
            Assert.That(Listed("Adiantamento", "ContractDownPayment", DownPayment, "navBarItemPendingAppDownPmt", "dataGridDownPayment"), Is.False,
                "a down payment pending only on another user's step, not under Adiantamento > Pendentes");

        /// <summary>
        /// A contract's payment of the kind (its table IV_C1_{kind}) pending on another user's approval step: whether the
        /// kind's Pendentes link lists it.
        /// </summary>
        private static bool Listed(string contractName, string kind, int payment, string pendingLink, string grid)
        {
            // The inserts are joined with && so each runs only when Execute returned true for the
            // one before; the sequence row puts the payment on step SeqId 1 under a user name
            // other than the one the test runs as.
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 4, 1, 'F0001', 'Construtora Gama Ltda', 1, 'R$')", Contract, contractName + " 9666")
                && Execute($@"INSERT INTO ""IV_C1_{kind}"" (""Id"", ""StatusId"", ""ContractId"", ""DocTotal"", ""CardCode"", ""CardName"") VALUES (" + Marker(0) + ", 1, " + Marker(1) + ", 100, 'F0001', 'Construtora Gama Ltda')", payment, Contract)
                && Execute($@"INSERT INTO ""IV_C1_{kind}ApprovalSequence"" (""{kind}Id"", ""ApprovalSequenceId"", ""SeqId"", ""UserName"", ""StatusId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 'outro9666', 1)", payment, SequenceId));
            // The finally block removes the rows even when the screen reports errors or the
            // assertion fails.
            try
            {
                // Starts true: if the callback never gets the approval form and returns early,
                // Listed reports the payment as listed and the Is.False assertion fails instead of
                // passing by default.
                var listed = true;
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractApprovalForm)), form =>
                {
                    if (!(form is ContractApprovalForm)) return;
                    Nav(form, pendingLink);
                    var payments = View(form, grid);
                    // The payment counts as listed when any row's Id cell converts to its id.
                    listed = Enumerable.Range(0, payments.RowCount).Any(h => Convert.ToInt32(payments.GetRowCellValue(h, "Id")) == payment);
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                return listed;
            }
            finally
            {
                // Deletes child rows before their parents (sequence, payment, contract); a false
                // result from one delete skips those after it.
                AddOn.Instance.OnUi(() => Execute($@"DELETE FROM ""IV_C1_{kind}ApprovalSequence"" WHERE ""{kind}Id"" = " + Marker(0), payment)
                    && Execute($@"DELETE FROM ""IV_C1_{kind}"" WHERE ""Id"" = " + Marker(0), payment)
                    && Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Contract));
            }
        }
    }
}
