/*
 * Builds an approved provider contract and inserts an approved disagreement for it by SQL. It then
 * sets the contract's status to Disagreement. It constructs DisagreementContractForm directly in
 * edit mode with the loaded contract and disagreement, collects which of the four document and
 * attachment buttons are enabled, and expects none to be.
 */
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using Obberel.UI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A provider contract's approved Distrato opened for edit (as its grid link opens it) once the contract is no longer
    /// approved or active (Distratado): the window opens read-only, its document and attachment buttons disabled.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DisagreementContractModeTests
    {
        /// <summary>
        /// Company id passed to AddProviderContract and written on the disagreement row; the same
        /// value is used again for removal.
        /// </summary>
        private const int CompanyId = 966501;

        [Test]
        public void A_disagreement_of_a_contract_no_longer_active_opens_read_only()
        {
            var tag = AdditivePages.Tag("TDCM");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, CompanyId)));
            try
            {
                var enabled = AddOn.Instance.OnUi(() =>
                {
                    Execute(@"INSERT INTO ""IV_C1_DisagreementContract"" (""ContractId"", ""CompanyId"", ""CardCode"", ""StatusId"", ""TypeId"", ""ContractTypeId"") VALUES ("
                        + Marker(0) + ", " + Marker(1) + ", 'F0001', " + Marker(2) + ", 3, 1)", contract, CompanyId, (int)ContractStatusEnum.Approved);
                    // The status is changed only after the disagreement row exists, so the form
                    // sees an approved disagreement on a contract that is no longer approved or
                    // active.
                    Execute(@"UPDATE ""IV_C1_Contract"" SET ""ContractStatusId"" = " + Marker(0) + @" WHERE ""Id"" = " + Marker(1), (int)ContractStatusEnum.Disagreement, contract);
                    var disagreement = DBContractOne.GetByKey<DisagreementContract>(Scalar(@"SELECT ""Id"" FROM ""IV_C1_DisagreementContract"" WHERE ""ContractId"" = " + Marker(0), contract));
                    // The using block disposes the form as soon as the enabled buttons have been
                    // read.
                    using (var form = new DisagreementContractForm(DBContractOne.GetByKey<Contract>(contract), BoFormMode.fm_EDIT_MODE, disagreement))
                        return new[] { "buttonNewDoc", "buttonRemoveDoc", "buttonNewAttachFile", "buttonRemoveAttachFile" }.Where(b => Find(form, b).Enabled).ToList();
                });
                Assert.That(enabled, Is.Empty, "document and attachment buttons enabled");
            }
            finally
            {
                // Removal uses the same tag and company that were passed when adding, so it runs
                // even if the form or the assert failed.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, CompanyId));
            }
        }
    }
}
