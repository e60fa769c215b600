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
        private const int Contract = 966611, Payment = 966612, SequenceId = 966613, DownPayment = 966614;

        [Test]
        public void A_payment_pending_on_another_users_step_is_not_listed_to_a_user_with_no_pending_step()
        {
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"") VALUES (" + Marker(0) + ", 'Retenção 9666', 1, 4, 1, 'F0001', 'Construtora Gama Ltda', 1, 'R$')", Contract)
                && Execute(@"INSERT INTO ""IV_C1_ContractGuaranteePayment"" (""Id"", ""StatusId"", ""ContractId"", ""DocTotal"", ""CardCode"", ""CardName"") VALUES (" + Marker(0) + ", 1, " + Marker(1) + ", 100, 'F0001', 'Construtora Gama Ltda')", Payment, Contract)
                && Execute(@"INSERT INTO ""IV_C1_ContractGuaranteePaymentApprovalSequence"" (""ContractGuaranteePaymentId"", ""ApprovalSequenceId"", ""SeqId"", ""UserName"", ""StatusId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 'outro9666', 1)", Payment, SequenceId));
            try
            {
                var listed = true;
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractApprovalForm)), form =>
                {
                    if (!(form is ContractApprovalForm)) return;
                    Nav(form, "navBarItemPendingGuarantee");
                    var payments = View(form, "dataGridGuarantee");
                    listed = Enumerable.Range(0, payments.RowCount).Any(h => Convert.ToInt32(payments.GetRowCellValue(h, "Id")) == Payment);
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Is.False, "a payment pending only on another user's step, not under Retenção > Pendentes");
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_ContractGuaranteePaymentApprovalSequence"" WHERE ""ContractGuaranteePaymentId"" = " + Marker(0), Payment)
                    && Execute(@"DELETE FROM ""IV_C1_ContractGuaranteePayment"" WHERE ""Id"" = " + Marker(0), Payment)
                    && Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Contract));
            }
        }

        [Test]
        public void A_down_payment_pending_on_another_users_step_is_not_listed_to_a_user_with_no_pending_step()
        {
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"") VALUES (" + Marker(0) + ", 'Adiantamento 9666', 1, 4, 1, 'F0001', 'Construtora Gama Ltda', 1, 'R$')", Contract)
                && Execute(@"INSERT INTO ""IV_C1_ContractDownPayment"" (""Id"", ""StatusId"", ""ContractId"", ""DocTotal"", ""CardCode"", ""CardName"") VALUES (" + Marker(0) + ", 1, " + Marker(1) + ", 100, 'F0001', 'Construtora Gama Ltda')", DownPayment, Contract)
                && Execute(@"INSERT INTO ""IV_C1_ContractDownPaymentApprovalSequence"" (""ContractDownPaymentId"", ""ApprovalSequenceId"", ""SeqId"", ""UserName"", ""StatusId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 'outro9666', 1)", DownPayment, SequenceId));
            try
            {
                var listed = true;
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractApprovalForm)), form =>
                {
                    if (!(form is ContractApprovalForm)) return;
                    Nav(form, "navBarItemPendingAppDownPmt");
                    var payments = View(form, "dataGridDownPayment");
                    listed = Enumerable.Range(0, payments.RowCount).Any(h => Convert.ToInt32(payments.GetRowCellValue(h, "Id")) == DownPayment);
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Is.False, "a down payment pending only on another user's step, not under Adiantamento > Pendentes");
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_ContractDownPaymentApprovalSequence"" WHERE ""ContractDownPaymentId"" = " + Marker(0), DownPayment)
                    && Execute(@"DELETE FROM ""IV_C1_ContractDownPayment"" WHERE ""Id"" = " + Marker(0), DownPayment)
                    && Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Contract));
            }
        }
    }
}
