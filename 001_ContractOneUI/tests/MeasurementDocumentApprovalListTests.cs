using System;
using System.Linq;
using ContractOne.UI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aprovações: Documentos de Medição > Todos lists a measurement document's attachment whose approval step is the user's,
    /// with its measurement's contract and partner; with contracts restricted by project, only once the user is linked to the
    /// contract's project.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementDocumentApprovalListTests
    {
        private const int Contract = 966511, Measurement = 966512, Document = 966513, Attach = 966514, SequenceId = 966515;
        private const string Project = "PRJ96651";

        [Test]
        public void All_measurement_documents_list_the_attachment_with_its_contract_and_project_users_see_only_their_projects()
        {
            // user is the name of the logged-in company user; it is used for the approval sequence
            // and for the project links.
            var user = AddOn.Instance.OnUi(() => Obberel.UI.Application.GetInstance().Company.UserName);
            // restricted keeps the setting's earlier value for the finally block.
            var restricted = AddOn.Instance.OnUi(() => Scalar(@"SELECT ""RestrictContractByProject"" FROM ""IV_C1_Setting"""));
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""AlternateNumber"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardCode"", ""CardName"", ""GroupNum"", ""Currency"", ""ProjectId"") VALUES (" + Marker(0) + ", 'Documentos 9665', 1, 4, 1, 'F0001', 'Construtora Gama Ltda', 1, 'R$', " + Marker(1) + ")", Contract, Project)
                && Execute(@"INSERT INTO ""IV_C1_Measurement"" (""Id"", ""StatusId"", ""ContractId"", ""CompanyId"", ""CardCode"", ""CardName"") VALUES (" + Marker(0) + ", 1, " + Marker(1) + ", 1, 'F0001', 'Construtora Gama Ltda')", Measurement, Contract)
                && Execute(@"INSERT INTO ""IV_C1_MeasurementDocument"" (""Id"", ""MeasurementId"", ""Description"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 'Nota 9665')", Document, Measurement)
                && Execute(@"INSERT INTO ""IV_C1_MeasurementDocumentAttach"" (""Id"", ""MeasurementDocumentId"", ""FileName"", ""ApprovalStatus"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 'nota.pdf', 1)", Attach, Document)
                && Execute(@"INSERT INTO ""IV_C1_ApprovalPatternSeqUser"" (""SequenceId"", ""UserName"") VALUES (" + Marker(0) + ", " + Marker(1) + ")", SequenceId, user)
                && Execute(@"INSERT INTO ""IV_C1_ApprovalFlow"" (""PlaceId"", ""DocId"", ""DocLineId"", ""SequenceId"", ""StatusId"") VALUES (9, " + Marker(0) + ", 0, " + Marker(1) + ", 1)", Attach, SequenceId));
            try
            {
                // Each element holds one read of the list: before the restriction, with it on but
                // the user not linked, and after the link.
                var listed = new string[3];
                var outcome = AddOn.Instance.Click(Entry(typeof(ContractApprovalForm)), form =>
                {
                    if (!(form is ContractApprovalForm)) return;
                    string List()
                    {
                        Nav(form, "barAprovalDocAll");
                        var documents = View(form, "dataGridMsrDoc");
                        return string.Join(" ", Enumerable.Range(0, documents.RowCount).Where(h => Convert.ToInt32(documents.GetRowCellValue(h, "Id")) == Attach)
                            .Select(h => documents.GetRowCellValue(h, "ContractId") + "/" + documents.GetRowCellValue(h, "CardCode")));
                    }
                    listed[0] = List();
                    // The restriction is turned on while the screen is open; the next List call
                    // navigates again, so the change shows.
                    Execute(@"UPDATE ""IV_C1_Setting"" SET ""RestrictContractByProject"" = 1");
                    // Linking the user only to PRJ96652, and another user only to PRJ96651, checks
                    // that neither a link to a different project nor another user's link shows the
                    // document.
                    Execute(@"INSERT INTO ""IV_C1_UndertakingUser"" (""PrjCode"", ""UserName"") VALUES ('PRJ96652', " + Marker(0) + ")", user);
                    Execute(@"INSERT INTO ""IV_C1_UndertakingUser"" (""PrjCode"", ""UserName"") VALUES (" + Marker(0) + ", 'outro9665')", Project);
                    listed[1] = List();
                    Execute(@"INSERT INTO ""IV_C1_UndertakingUser"" (""PrjCode"", ""UserName"") VALUES (" + Marker(0) + ", " + Marker(1) + ")", Project, user);
                    listed[2] = List();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // For example, with Contract 966511 the expected values are "966511/F0001", then
                // "", then "966511/F0001" again.
                Assert.That(listed, Is.EqualTo(new[] { Contract + "/F0001", "", Contract + "/F0001" }), "listed; restricted by project, not while only another user is linked to the contract's project; once the user is");
            }
            finally
            {
                // Cleanup restores the setting first and then deletes the project links, the
                // approval rows and the records from attachment up to contract. The steps are
                // joined by &&, so a step that returns false skips the ones after it.
                AddOn.Instance.OnUi(() => Execute(@"UPDATE ""IV_C1_Setting"" SET ""RestrictContractByProject"" = " + Marker(0), restricted)
                    && Execute(@"DELETE FROM ""IV_C1_UndertakingUser"" WHERE ""PrjCode"" IN ('PRJ96652', " + Marker(0) + ")", Project)
                    && Execute(@"DELETE FROM ""IV_C1_ApprovalFlow"" WHERE ""PlaceId"" = 9 AND ""DocId"" = " + Marker(0), Attach)
                    && Execute(@"DELETE FROM ""IV_C1_ApprovalPatternSeqUser"" WHERE ""SequenceId"" = " + Marker(0), SequenceId)
                    && Execute(@"DELETE FROM ""IV_C1_MeasurementDocumentAttach"" WHERE ""Id"" = " + Marker(0), Attach)
                    && Execute(@"DELETE FROM ""IV_C1_MeasurementDocument"" WHERE ""Id"" = " + Marker(0), Document)
                    && Execute(@"DELETE FROM ""IV_C1_Measurement"" WHERE ""Id"" = " + Marker(0), Measurement)
                    && Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), Contract));
            }
        }
    }
}
