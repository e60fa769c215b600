/*
 * Implements IApprovalDocumentService for purchase requisitions. The approval workflow calls it
 * with document and line ids to read the company, the line ids and quantities, and to move the
 * requisition or its lines between RequestStatusEnum values. Reads are single-column TableQuery
 * projections under the alias T0, and each one throws when no row matches. Line changes go through
 * UpdateLineStatus, which loads the line, lets it validate the transition and updates it. Document
 * changes load the requisition by key, return early if it already has the target status, and
 * update it. Each status change that is written is followed by a history entry through AddHist.
 */
using System.Data;
using ContractOne.DI.Supply;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.DI.Historics;

namespace ContractOne.DI.Approvals.Documents
{
    public class ApprovalRequestPurchaseService : IApprovalDocumentService
    {
        /// <summary>
        /// Identifies which approval place this service handles.
        /// </summary>
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.RequestPurchase;

        public int GetCompanyId(int docId)
        {
            var request = Factory.DBContractOne.CreateObject<RequestPurchase>();
            TableQuery query = new TableQuery(request, false, "T0");
            query.Fields.Add(request.Collumns[RequestPurchase.FieldsName.CompanyId]);
            query.Where.Add(new QueryParam(request.Collumns[RequestPurchase.FieldsName.Id], docId));
            var table = request.GetData(query);

            if (table.Rows.Count == 0)
                throw new Exception("Não foi encontrado id da empresa para a requisição [{0}]".Fmt(docId));

            return table.Rows[0].Field<int>(RequestPurchase.FieldsName.CompanyId);
        }

        /// <summary>
        /// Unlike the SetDocTo… methods, this has no early return: it sets every line and the
        /// header to Approved, updates them together through requestPurchase.Update, and always
        /// writes a history entry.
        /// </summary>
        public void SetAllLinesToApprove(int docBaseId, string message)
        {
            var requestPurchase = Factory.DBContractOne.GetByKey<RequestPurchase>(docBaseId, "Requisição");

            foreach (var line in requestPurchase.Lines)
            {
                line.StatusEnum = RequestStatusEnum.Approved;
                line.SetModifyState();
            }

            requestPurchase.StatusEnum = RequestStatusEnum.Approved;

            requestPurchase.Update();
            AddHist(message, docBaseId);
        }

        /// <summary>
        /// Throws when the requisition has no lines, so callers never receive an empty sequence.
        /// The ids come from a query that runs at call time, while the projection itself is lazy.
        /// </summary>
        public IEnumerable<int> GetLineIds(int docId)
        {
            var requestLine = Factory.DBContractOne.CreateObject<RequestPurchaseLine>();
            TableQuery query = new TableQuery(requestLine, false, "T0");
            query.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Id]);
            query.Where.Add(new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.RequestId], docId));
            var table = requestLine.GetData(query);

            if (table.Rows.Count == 0)
                throw new Exception("Não foi encontrado itens para a Requisição [{0}]".Fmt(docId));

            return table.AsEnumerable().Select(c => c.Field<int>(RequestPurchaseLine.FieldsName.Id));
        }

        /// <summary>
        /// Returns the approved quantity when one is set, otherwise the requested one. For example,
        /// with Quantity 10 and QuantityApproval 0 it returns 10; with QuantityApproval 4 it
        /// returns 4.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            var requestLine = Factory.DBContractOne.CreateObject<RequestPurchaseLine>();
            TableQuery query = new TableQuery(requestLine, false, "T0");
            query.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.Quantity]);
            query.Fields.Add(requestLine.Collumns[RequestPurchaseLine.FieldsName.QuantityApproval]);
            query.Where.Add(new QueryParam(requestLine.Collumns[RequestPurchaseLine.FieldsName.Id], docLineId));
            var table = requestLine.GetData(query);

            if (table.Rows.Count == 0)
                throw new Exception(
                    "Não foi encontrado quantidade na linha para a requisição [{0}]".Fmt(docLineId));

            return QuantityIsZeroOrDbNull(table) ? table.Rows[0].Field<decimal>(RequestPurchaseLine.FieldsName.Quantity) : table.Rows[0].Field<decimal>(RequestPurchaseLine.FieldsName.QuantityApproval);
        }

        /// <summary>
        /// Reads only the first row; the caller has already checked that one exists.
        /// </summary>
        private bool QuantityIsZeroOrDbNull(DataTable data)
        {
            return data.Rows[0][RequestPurchaseLine.FieldsName.QuantityApproval].To<int>() == 0;
        }

        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment)
        {
            UpdateLineStatus(docLineId, RequestStatusEnum.RequestCorrection);
            AddHist(comment, docId, docLineId);
        }

        public void SetDocToInApproving(int docId, string userName)
        {
            var request = Factory.DBContractOne.GetByKey<RequestPurchase>(docId, "Requisição");

            if (request.StatusEnum == RequestStatusEnum.InApproving)
                return;

            request.StatusEnum = RequestStatusEnum.InApproving;
            request.Update();
            AddHist("A requisição foi atualizada para em aprovação", docId);
        }

        public void SetLineToPending(int docId, int docLineId)
        {
            UpdateLineStatus(docLineId, RequestStatusEnum.Pending);
            AddHist("A linha do documento foi atualizada para pendente", docId, docLineId);
        }

        /// <summary>
        /// A quantity of zero, the default, leaves QuantityApproval unchanged. So SetLineToApproved
        /// with 0 keeps whatever approved quantity the line already has. ValidateStatus runs before
        /// any field is changed.
        /// </summary>
        private static void UpdateLineStatus(int docLineId, RequestStatusEnum newStatus, decimal quantity = decimal.Zero)
        {
            var line = Factory.DBContractOne.GetByKey<RequestPurchaseLine>(docLineId, "Linha da Requisição");
            line.ValidateStatus(newStatus);

            line.StatusEnum = newStatus;

            if (quantity != decimal.Zero)
                line.QuantityApproval = quantity;

            line.Update();
        }

        /// <summary>
        /// lineId 0 is the default, used for history entries about the whole document rather than
        /// one line.
        /// </summary>
        public void AddHist(string message, int docBaseId, int lineId = 0)
        {
            RequestPurchaseHist.Add(HistSourceEnum.Approval, message, docBaseId, lineId);
        }

        /// <summary>
        /// A line counts as finished when it is Approved or Disapproved. By LINQ's All rule, a
        /// requisition with no line rows counts as finished.
        /// </summary>
        public bool WasAllLinesFinished(int docBaseId)
        {
            var data = GetLineStatusBy(docBaseId);

            Func<int, bool> isFinished = (statusId) =>
            {
                var status = (RequestStatusEnum)statusId;
                return status == RequestStatusEnum.Approved ||
                       status == RequestStatusEnum.Disapproved;
            };

            return data.AsEnumerable().All(c => isFinished(c.Field<int>(RequestPurchaseLine.FieldsName.StatusId)));
        }

        private DataTable GetLineStatusBy(int docBaseId)
        {
            var request = Factory.DBContractOne.CreateObject<RequestPurchase>();
            return request.GetLineStatusBy(docBaseId);
        }

        public bool WasAllLinesApproved(int docBaseId)
        {
            var data = GetLineStatusBy(docBaseId);
            return AllByStatus(data, RequestStatusEnum.Approved);
        }

        public bool WasAllLinesDisapproved(int docBaseId)
        {
            var data = GetLineStatusBy(docBaseId);
            return AllByStatus(data, RequestStatusEnum.Disapproved);
        }

        /// <summary>
        /// Same All rule: an empty status table returns true, so WasAllLinesApproved and
        /// WasAllLinesDisapproved are both true for a requisition without lines.
        /// </summary>
        private static bool AllByStatus(DataTable data, RequestStatusEnum status)
        {
            return data.AsEnumerable()
                .All(c => status.To<int>() == c.Field<int>(RequestPurchaseLine.FieldsName.StatusId));
        }

        /// <summary>
        /// Returns false for a requisition without lines, since Any finds nothing.
        /// </summary>
        public bool WasAnyLineApproved(int docBaseId)
        {
            var data = GetLineStatusBy(docBaseId);

            return data.AsEnumerable()
                .Any(c => RequestStatusEnum.Approved.To<int>() == c.Field<int>(RequestPurchaseLine.FieldsName.StatusId));
        }

        /// <summary>
        /// A null comment is replaced by the default message, but an empty string is kept as given.
        /// </summary>
        public void SetLineToDisaprove(int docId, int docLineId, string userName, string comment)
        {
            UpdateLineStatus(docLineId, RequestStatusEnum.Disapproved);
            AddHist(comment ?? "A linha do documento foi atualizada reprovado", docId, docLineId);
        }

        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            var requestPurchase = Factory.DBContractOne.GetByKey<RequestPurchase>(docBaseId, "Requisição");

            if (requestPurchase.StatusEnum == RequestStatusEnum.Disapproved)
                return;

            requestPurchase.StatusEnum = RequestStatusEnum.Disapproved;
            requestPurchase.Update();
            AddHist(comments ?? "A requisição foi atualizada para reprovada", docBaseId);
        }

        public void SetDocToPartialApproved(int docBaseId, string userName, string comments)
        {
            var requestPurchase = Factory.DBContractOne.GetByKey<RequestPurchase>(docBaseId, "Requisição");

            if (requestPurchase.StatusEnum == RequestStatusEnum.PartialApproved)
                return;

            requestPurchase.StatusEnum = RequestStatusEnum.PartialApproved;
            requestPurchase.Update();
            AddHist(comments ?? "A requisição foi atualizada para parcialmente aprovada", docBaseId);
        }

        public void SetLineToApproved(int docId, int docLineId, decimal quantityApproved, string userName, string comment, string accountMeasurement = "")
        {
            UpdateLineStatus(docLineId, RequestStatusEnum.Approved, quantityApproved);
            AddHist(comment ?? "A linha do documento foi atualizada para aprovado", docId, docLineId);
        }

        public void SetLineToCancel(int docId, int docLineId)
        {
            UpdateLineStatus(docLineId, RequestStatusEnum.Canceled);
            AddHist("A linha do documento foi atualizado para cancelado", docId, docLineId);
        }

        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "")
        {
            var requestPurchase = Factory.DBContractOne.GetByKey<RequestPurchase>(docBaseId, "Requisição");

            if (requestPurchase.StatusEnum == RequestStatusEnum.Approved)
                return;

            requestPurchase.StatusEnum = RequestStatusEnum.Approved;
            requestPurchase.Update();
            AddHist(comments ?? "A requisição foi atualizada para aprovada", docBaseId);
        }

        // Requisitions have no value range and are never reopened or sent back as a whole (quotation
        // members), so these members, as in ApprovalMeasurementService, are not implemented.
        public void CorrectionDoc(int lines, string pUserName, string pComment) => throw new NotImplementedException();
        public decimal GetTotalForAprove(int docBaseId) => throw new NotImplementedException();
        public void ReopenDocumment(int pDocId) => throw new NotImplementedException();
    }
}
