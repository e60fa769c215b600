/*
 * Puts an additive of an active contract into the approval data by hand: a pending additive row,
 * the current user on an approval sequence, and a flow row for the additive on that sequence. It
 * then opens the approval screen, goes to Meus Pendentes and then Aditivos > Pendentes, and looks
 * for the additive's id in the grid. The finally removes the flow and sequence-user rows before
 * the contract.
 */
using System;
using System.Linq;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aprovações: Contratos > Meus Pendentes, then Aditivos > Pendentes: the additives pending approval are listed,
    /// also one whose approval step of the user waits on a lower sequence (not only the user's own pending steps).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractApprovalPendingLinkTests
    {
        /// <summary>
        /// These are the ids for this test's company row and approval sequence; the cleanup deletes
        /// by them.
        /// </summary>
        private const int CompanyId = 966401, SequenceId = 966402;

        [Test]
        public void Pending_additives_after_my_pending_contracts_list_every_pending_additive()
        {
            var tag = AdditivePages.Tag("TCAP");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            var additive = AddOn.Instance.OnUi(() =>
            {
                Execute(@"INSERT INTO ""IV_C1_ContractAdditive"" (""ContractId"", ""CompanyId"", ""StatusId"", ""CardCode"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1, 'F0001')", contract, CompanyId);
                // The contract has only this one additive, so the lookup by ContractId yields its
                // id.
                var id = Scalar(@"SELECT ""Id"" FROM ""IV_C1_ContractAdditive"" WHERE ""ContractId"" = " + Marker(0), contract);
                // The sequence's user is the one logged in, read from the running application.
                Execute(@"INSERT INTO ""IV_C1_ApprovalPatternSeqUser"" (""SequenceId"", ""UserName"") VALUES (" + Marker(0) + ", " + Marker(1) + ")", SequenceId, Obberel.UI.Application.GetInstance().Company.UserName);
                Execute(@"INSERT INTO ""IV_C1_ApprovalFlow"" (""PlaceId"", ""DocId"", ""DocLineId"", ""SequenceId"", ""StatusId"") VALUES (5, " + Marker(0) + ", 0, " + Marker(1) + ", 2)", id, SequenceId);
                return id;
            });
            try
            {
                var listed = false;
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractApprovalForm)), form =>
                {
                    // The click's callback can receive other forms; only the approval screen is
                    // driven.
                    if (!(form is ContractApprovalForm)) return;
                    Nav(form, "navBarItemMyPending");
                    Nav(form, "navBarItemPendingAdditive");
                    var additives = View(form, "dataGridAdditive");
                    // This is true when any row's Id equals the additive inserted above.
                    listed = Enumerable.Range(0, additives.RowCount).Any(h => Convert.ToInt32(additives.GetRowCellValue(h, "Id")) == additive);
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Is.True, "the pending additive, its step waiting on a lower sequence, listed under Aditivos > Pendentes");
            }
            finally
            {
                // && short-circuits, so the sequence-user rows and the contract are removed only
                // when the delete before each reports success.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_ApprovalFlow"" WHERE ""PlaceId"" = 5 AND ""DocId"" = " + Marker(0), additive)
                    && Execute(@"DELETE FROM ""IV_C1_ApprovalPatternSeqUser"" WHERE ""SequenceId"" = " + Marker(0), SequenceId)
                    && AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
