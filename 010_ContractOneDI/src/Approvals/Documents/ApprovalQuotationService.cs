/*
 * Runs the approval workflow for purchase orders made from a quotation: it reads order headers and
 * lines, changes their statuses and writes each change to the purchase request history. A status
 * change on an order line moves upward. UpdateLineStatus calls UpdateQuotationLineByOrderLine,
 * which folds the statuses of every order line tied to one quotation line into that quotation
 * line. When that changes, UpdateQuotationStatusByLines folds the quotation lines into the
 * quotation header. ReopenDocumment and CorrectionDoc go the other way: they cancel every order of
 * a quotation with its lines and approval flows, then reset the quotation and its lines directly.
 * Lookups that find no rows throw instead of returning defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using PurchaseOrder = ContractOne.DI.Supply.Quotations.PurchaseOrder;

namespace ContractOne.DI.Approvals.Documents;

public class ApprovalQuotationService : IApprovalDocumentService
{
    /// <summary>
    /// UpdateStatusApprovalFlow uses this same place value to select approval flow rows that belong
    /// to quotation orders.
    /// </summary>
    public ApprovalPlaceEnum Place => ApprovalPlaceEnum.Quotation;

    /// <summary>
    /// Reads only the company column of the order with this id. A missing order throws rather than
    /// returning zero, and Field&lt;int&gt; also throws if the column holds a database null.
    /// </summary>
    public int GetCompanyId(int docId)
    {
        var table = DBContractOne.CreateObject<PurchaseOrder>();

        var query = new TableQuery(table)
        {
            Fields = { table.Collumns[PurchaseOrder.FieldsName.CompanyId] },
            Where = { new QueryParam(table.Collumns[PurchaseOrder.FieldsName.Id], docId) }
        };
        var data = table.GetData(query);

        if (data.Rows.Count == 0)
            throw new Exception("Não foi encontrado id da empresa para o pedido [{0}]".Fmt(docId));

        return data.Rows[0].Field<int>(PurchaseOrder.FieldsName.CompanyId);
    }

    /// <summary>
    /// Approves the whole order in one pass. Every line and the header are set to Approved in
    /// memory, with lines flagged through SetModifyState before the single header Update. Each
    /// line's quotation line is then re-evaluated, which may in turn move the quotation header.
    /// </summary>
    public void SetAllLinesToApprove(int docBaseId, string message)
    {
        var po = DBContractOne.GetByKey<PurchaseOrder>(docBaseId, "Pedido de Compra");

        foreach (var item in po.Lines)
        {
            item.StatusEnum = QuotationStatusEnum.Approved;
            item.SetModifyState();
        }

        po.StatusEnum = QuotationStatusEnum.Approved;
        po.Update();

        //Atualiza o status da linha da cotação através da linha do pedido 
        foreach (var item in po.Lines)
            UpdateQuotationLineByOrderLine(item.QuotationLineId);

        // History is written once, at header level, and only after all propagation returns. An
        // exception from UpdateQuotationLineByOrderLine leaves the order saved as approved but
        // without this entry.
        AddHist(message, docBaseId);
    }

    /// <summary>
    /// Returns the ids of all lines of an order. An order with no lines throws, so callers never
    /// receive an empty sequence. The Select is evaluated lazily over the already loaded DataTable.
    /// </summary>
    public IEnumerable<int> GetLineIds(int docId)
    {
        var table = DBContractOne.CreateObject<PurchaseOrderLine>();

        var query = new TableQuery(table)
        {
            Fields = { table.Collumns[PurchaseOrderLine.FieldsName.Id] },
            Where = { new QueryParam(table.Collumns[PurchaseOrderLine.FieldsName.PurchaseOrderId], docId) }
        };
        var data = table.GetData(query);

        if (data.Rows.Count == 0)
            throw new Exception("Não foi encontrado itens para o pedido de compra [{0}]".Fmt(docId));

        return data.AsEnumerable().Select(c => c.Field<int>(PurchaseOrderLine.FieldsName.Id));
    }

    /// <summary>
    /// Looks up a single line by its own id, not by the order id, and reads the quantity as
    /// decimal.
    /// </summary>
    public decimal GetQuanity(int docLineId)
    {
        var table = DBContractOne.CreateObject<PurchaseOrderLine>();

        var query = new TableQuery(table)
        {
            Fields = { table.Collumns[PurchaseOrderLine.FieldsName.Quantity] },
            Where = { new QueryParam(table.Collumns[PurchaseOrderLine.FieldsName.Id], docLineId) }
        };
        var data = table.GetData(query);

        if (data.Rows.Count == 0)
            throw new Exception("Não foi encontrado quantidade na linha para o pedido de compra [{0}]"
                .Fmt(docLineId));

        return data.Rows[0].Field<decimal>(PurchaseOrderLine.FieldsName.Quantity);
    }

    /// <summary>
    /// Returns the header's stored DocTotal as it is; no line amounts are summed here.
    /// </summary>
    public decimal GetTotalForAprove(int docBaseId)
    {
        var table = DBContractOne.CreateObject<PurchaseOrder>();

        var query = new TableQuery(table)
        {
            Fields = { table.Collumns[PurchaseOrder.FieldsName.DocTotal] },
            Where = { new QueryParam(table.Collumns[PurchaseOrder.FieldsName.Id], docBaseId) }
        };
        var data = table.GetData(query);

        if (data.Rows.Count == 0)
            throw new Exception(
                "Não foi encontrado total do documento na linha para o pedido de compra [{0}]".Fmt(docBaseId));

        return data.Rows[0].Field<decimal>(PurchaseOrder.FieldsName.DocTotal);
    }

    /// <summary>
    /// The status save and its upward propagation happen in UpdateLineStatus. The comment is then
    /// logged against both the order and the line.
    /// </summary>
    public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment)
    {
        UpdateLineStatus(docLineId, QuotationStatusEnum.RequestCorrection);

        AddHist(comment, docId, docLineId);
    }

    /// <summary>
    /// Moves the header to PendingApproval only when it is not already there, so repeated calls
    /// save and log once. The quotation status is recomputed from its lines on every call
    /// regardless.
    /// </summary>
    public void SetDocToInApproving(int docId, string userName)
    {
        var po = DBContractOne.GetByKey<PurchaseOrder>(docId, "Pedido de Compra");

        if (po.StatusEnum != QuotationStatusEnum.PendingApproval) //verifica se o desenvolvidor foi descuidado para trocar
        {
            po.StatusEnum = QuotationStatusEnum.PendingApproval;
            po.Update();

            AddHist("O pedido de compra foi atualizado para em aprovação", docId);
        }

        //Verificar status da linha.
        UpdateQuotationStatusByLines(po.QuotationId);
    }

    public void SetLineToPending(int docId, int docLineId)
    {
        UpdateLineStatus(docLineId, QuotationStatusEnum.PendingApproval);

        AddHist("A linha do pedido de compra foi atualizado para pendente", docId, docLineId);
    }

    /// <summary>
    /// This is the shared path for every per-line status change: load the line, save the new
    /// status, then re-aggregate its quotation line. Because the save comes first, a throw during
    /// propagation leaves the new line status in place.
    /// </summary>
    private void UpdateLineStatus(int docLineId, QuotationStatusEnum newStatus, decimal quantity = 0)
    {
        var pol = DBContractOne.GetByKey<PurchaseOrderLine>(docLineId, "Linha do Pedido");

        pol.StatusEnum = newStatus;
        pol.Update();

        //Atualiza o status da linha da cotação através da linha do pedido 
        UpdateQuotationLineByOrderLine(pol.QuotationLineId);
    }

    /// <summary>
    /// lineId stays 0 for header-level entries such as the document status changes below.
    /// </summary>
    public void AddHist(string message, int docBaseId, int lineId = 0)
    {
        RequestPurchaseHist.Add(HistSourceEnum.Approval, message, docBaseId, lineId);
    }

    /// <summary>
    /// Reads line statuses through GetLineStatusBy, so an order without lines throws. The lambda
    /// casts the stored integer StatusId back to QuotationStatusEnum and counts Approved and
    /// Disapproved as finished.
    /// </summary>
    public bool WasAllLinesFinished(int docBaseId)
    {
        var data = GetLineStatusBy(docBaseId);

        Func<int, bool> isFinished =
            (statusId) =>
            {
                var status = (QuotationStatusEnum)statusId;
                return status == QuotationStatusEnum.Approved || status == QuotationStatusEnum.Disapproved;
            };
        
        bool valida = data.AsEnumerable().Any(c => isFinished(c.Field<int>(PurchaseOrderLine.FieldsName.StatusId)));
        return valida;
    }

    /// <summary>
    /// Loads only the StatusId column of all lines of an order. Throwing on zero rows matters:
    /// without it, AllByStatus on an empty table would report true for both approved and
    /// disapproved.
    /// </summary>
    private DataTable GetLineStatusBy(int docBaseId)
    {
        var table = DBContractOne.CreateObject<PurchaseOrderLine>();

        var query = new TableQuery(table)
        {
            Fields = { table.Collumns[PurchaseOrderLine.FieldsName.StatusId] },
            Where = { new QueryParam(table.Collumns[PurchaseOrderLine.FieldsName.PurchaseOrderId], docBaseId) }
        };
        var data = table.GetData(query);

        if (data.Rows.Count == 0)
            throw new Exception("Não encontrado linhas para o pedido de compra [{0}]".Fmt(docBaseId));

        return data;
    }

    public bool WasAllLinesApproved(int docBaseId)
    {
        var data = GetLineStatusBy(docBaseId);
        return AllByStatus(data, QuotationStatusEnum.Approved);
    }

    public bool WasAllLinesDisapproved(int docBaseId)
    {
        var data = GetLineStatusBy(docBaseId);
        return AllByStatus(data, QuotationStatusEnum.Disapproved);
    }

    /// <summary>
    /// Compares the enum's integer value with each row's StatusId. For example, rows Approved,
    /// Approved, Disapproved give false for Approved and false for Disapproved.
    /// </summary>
    private static bool AllByStatus(DataTable data, QuotationStatusEnum status)
    {
        return data.AsEnumerable()
            .All(c => status.To<int>() == c.Field<int>(PurchaseOrderLine.FieldsName.StatusId));
    }

    /// <summary>
    /// Returns true as soon as one line holds Approved, whatever the other lines hold.
    /// </summary>
    public bool WasAnyLineApproved(int docBaseId)
    {
        var data = GetLineStatusBy(docBaseId);
        return data.AsEnumerable()
            .Any(c => QuotationStatusEnum.Approved.To<int>() == c.Field<int>(PurchaseOrderLine.FieldsName.StatusId));
    }

    /// <summary>
    /// A null message falls back to the default text. An empty string is kept as it is, because ??
    /// only replaces null.
    /// </summary>
    public void SetLineToDisaprove(int docId, int docLineId, string userName, string message)
    {
        UpdateLineStatus(docLineId, QuotationStatusEnum.Disapproved);

        AddHist(message ?? "A linha do documento foi atualizada reprovado", docId, docLineId);
    }

    /// <summary>
    /// The guard keeps an already disapproved order from being saved or logged again. Inside it,
    /// the quotation status is recomputed from the quotation's lines, not from this order.
    /// </summary>
    public void SetDocToDisaproved(int docBaseId, string userName, string comments)
    {
        var po = DBContractOne.GetByKey<PurchaseOrder>(docBaseId, "Pedido de Compra");

        if (po.StatusEnum != QuotationStatusEnum.Disapproved) //verifica se o desenvolvimento foi descuidado para trocar
        {
            po.StatusEnum = QuotationStatusEnum.Disapproved;
            po.Update();

            //Verificar o status da linha
            UpdateQuotationStatusByLines(po.QuotationId);

            AddHist("O Pedido foi atualizado para reprovada", docBaseId);
        }
    }

    /// <summary>
    /// Works like the disapproval setter, with the same guard, recomputation of the quotation and
    /// single history entry.
    /// </summary>
    public void SetDocToPartialApproved(int docBaseId, string userName, string comments)
    {
        var po = DBContractOne.GetByKey<PurchaseOrder>(docBaseId, "Pedido de Compra");

        if (po.StatusEnum != QuotationStatusEnum.PartialApproved)
        {
            po.StatusEnum = QuotationStatusEnum.PartialApproved;
            po.Update();

            //Verificar o status da linha.
            UpdateQuotationStatusByLines(po.QuotationId);

            AddHist("O pedido foi atualizado para parcialmente aprovado", docBaseId);
        }
    }

    /// <summary>
    /// Follows the same path as the other line setters: status save, upward propagation, then
    /// history, with a null message replaced by the default text.
    /// </summary>
    public void SetLineToApproved(int docId, int docLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "")
    {
        UpdateLineStatus(docLineId, QuotationStatusEnum.Approved, quantityApproved);

        AddHist(message ?? "A linha do pedido de compra foi atualizada para aprovado", docId, docLineId);
    }

    /// <summary>
    /// Canceled lines are filtered out when the quotation line is recomputed. If this was the last
    /// non-canceled order line for its quotation line, UpdateQuotationLineByOrderLine throws after
    /// this line has already been saved.
    /// </summary>
    public void SetLineToCancel(int docId, int docLineId)
    {
        UpdateLineStatus(docLineId, QuotationStatusEnum.Canceled);

        AddHist("A linha do documento foi atualizado para cancelado", docId, docLineId);
    }

    /// <summary>
    /// Unlike the disapproved and partial setters, this method changes only the header and the
    /// history; it does not recompute the quotation.
    /// </summary>
    public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "")
    {
        var po = DBContractOne.GetByKey<PurchaseOrder>(docBaseId, "Pedido de Compra");

        if (po.StatusEnum !=
            QuotationStatusEnum.Approved) //verifica se o desenvolvimento foi descuidado para trocar
        {
            po.StatusEnum = QuotationStatusEnum.Approved;
            po.Update();

            AddHist("O Pedido foi atualizado para aprovado", docBaseId);
        }
    }

    /// <summary>
    /// Método que verifica se todas as linhas deste quotationlineid estão aprovadas e atualiza a
    /// linha da cotação através do quotationlineid.
    /// </summary>
    public void UpdateQuotationLineByOrderLine(int quotationLineId)
    {
        // Gets every order line, across all orders, that was created from this quotation line.
        var orderLines = DBContractOne.GetAll<PurchaseOrderLine>(new KeyValuePair<string, object>(
            PurchaseOrderLine.FieldsName.QuotationLineId, quotationLineId));

        //Canceled não deve interferir no status da linha da cotação e no status da cotação.
        var lines = orderLines.Where(c => c.StatusEnum != QuotationStatusEnum.Canceled).ToList();

        // When every matching order line is canceled, the filtered list is empty and this throws.
        if (lines.IsEmpty())
            throw new Exception(
                "Não foi encontrado nenhuma linha de pedido com o Id da linha da cotação : [{0}]"
                    .Fmt(quotationLineId));

        // Example: order lines Approved, Disapproved and Canceled reduce to Approved and
        // Disapproved. Neither uniform check matches, but the mixed one does, giving
        // PartialApproved. Lines Approved and PendingApproval match nothing and stay
        // PendingApproval. The uniform checks must run before the mixed one, because a uniform
        // list also satisfies it.
        var newStatus = QuotationStatusEnum.PendingApproval;

        if (lines.TrueForAll(c => c.StatusEnum == QuotationStatusEnum.Approved))
        {
            newStatus = QuotationStatusEnum.Approved;
        }
        else if (lines.TrueForAll(c => c.StatusEnum == QuotationStatusEnum.Disapproved))
        {
            newStatus = QuotationStatusEnum.Disapproved;
        }
        else if (lines.TrueForAll(c => c.StatusEnum == QuotationStatusEnum.Canceled))
        {
            newStatus = QuotationStatusEnum.Canceled;
        }
        else if (lines.TrueForAll(c =>
                     c.StatusEnum == QuotationStatusEnum.Approved || c.StatusEnum == QuotationStatusEnum.Disapproved))
        {
            newStatus = QuotationStatusEnum.PartialApproved;
        }

        // The quotation line is saved, and the quotation recomputed, only when the status actually
        // changes, so repeated calls leave unchanged rows alone.
        var line = DBContractOne.GetByKey<QuotationLine>(quotationLineId, "Linha da Cotação");

        if (newStatus != line.StatusEnum)
        {
            line.StatusEnum = newStatus;
            line.Update();

            //Verificar o status da cotação.
            UpdateQuotationStatusByLines(line.QuotationId);
        }
    }

    private void UpdateQuotationStatusByLines(int quotationId)
    {
        // Aggregates over every line of the quotation, canceled ones included. A quotation without
        // lines throws.
        var lines = DBContractOne.GetAll<QuotationLine>(new KeyValuePair<string, object>(
            QuotationLine.FieldsName.QuotationId, quotationId));

        if (lines.IsEmpty())
            throw new Exception("Não foi encontrado nenhuma linha da cotação com o Id : [{0}]".Fmt(quotationId));

        // Example: lines Approved and PartialApproved give PartialApproved, and so do Approved and
        // Disapproved. Any line still PendingApproval, OnQuotation or Canceled leaves the result
        // PendingApproval.
        var newStatus = QuotationStatusEnum.PendingApproval;

        if (lines.TrueForAll(c => c.StatusEnum == QuotationStatusEnum.Approved))
        {
            newStatus = QuotationStatusEnum.Approved;
        }
        else if (lines.TrueForAll(c => c.StatusEnum == QuotationStatusEnum.Disapproved))
        {
            newStatus = QuotationStatusEnum.Disapproved;
        }
        else if (lines.TrueForAll(c =>
                     c.StatusEnum == QuotationStatusEnum.Approved || c.StatusEnum == QuotationStatusEnum.Disapproved ||
                     c.StatusEnum == QuotationStatusEnum.PartialApproved))
        {
            //todos tem que estar aprovados, reprovados ou parcialmente aprovados
            newStatus = QuotationStatusEnum.PartialApproved;
        }

        var quotation = DBContractOne.GetByKey<Quotation>(quotationId, "Linha da Cotação");

        // Skips the save when the computed status already matches.
        if (newStatus == quotation.StatusEnum)
            return;

        quotation.StatusEnum = newStatus;
        quotation.Update();
    }

    /// <summary>
    /// Cancels every order of the quotation with its lines and flows, then returns the quotation
    /// and its lines to OnQuotation. An existing quotation comment is kept, because the comment
    /// passed is empty.
    /// </summary>
    public void ReopenDocumment(int pQuotationId)
    {
        UpdateStatusPurchese(pQuotationId, QuotationStatusEnum.Canceled, "");
        UpdateStatusQotation(pQuotationId, QuotationStatusEnum.OnQuotation, "");
    }

    /// <summary>
    /// Uses the same cancellation as reopening, but the quotation goes to RequestCorrection and its
    /// comment is overwritten with pComment. Each order takes pComment only if its own comment is
    /// empty.
    /// </summary>
    public void CorrectionDoc(int pQuotationId, string pUserName, string pComment)
    {
        UpdateStatusPurchese(pQuotationId, QuotationStatusEnum.Canceled, pComment);
        UpdateStatusQotation(pQuotationId, QuotationStatusEnum.RequestCorrection, pComment);
    }

    /// <summary>
    /// Sets each order of the quotation, and each of its lines, to newStatus with direct saves.
    /// This bypasses UpdateLineStatus, so no quotation line recomputation happens here. The
    /// approval flows of each order are cancelled whatever newStatus is.
    /// </summary>
    public void UpdateStatusPurchese(int pQuotationId, QuotationStatusEnum newStatus, string pComment)
    {
        var headers = DBContractOne.GetAll<PurchaseOrder>(new KeyValuePair<string, object>(
            PurchaseOrder.FieldsName.QuotationId, pQuotationId));

        foreach (var header in headers)
        {
            header.StatusEnum = newStatus;

            if (string.IsNullOrEmpty(header.Comments))
                header.Comments = pComment;

            header.Update();

            var lines = DBContractOne.GetAll<PurchaseOrderLine>(new KeyValuePair<string, object>(
                PurchaseOrderLine.FieldsName.PurchaseOrderId, header.Id));

            foreach (var line in lines)
            {
                line.StatusEnum = newStatus;
                line.Update();
            }

            UpdateStatusApprovalFlow(header.Id, ApprovalFlowStatusEnum.Cancel, pComment);
        }
    }

    /// <summary>
    /// Selects flows by order id and by this service's place, so flows of other document types that
    /// share the same id are untouched.
    /// </summary>
    private void UpdateStatusApprovalFlow(int pOrder, ApprovalFlowStatusEnum newStatus, string pComment)
    {
        var headers = DBContractOne.GetAll<ApprovalFlow>(
            new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, pOrder),
            new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, ApprovalPlaceEnum.Quotation));

        //Valida se tem permissão em alguma linha
        foreach (var header in headers)
        {
            header.StatusEnum = newStatus;

            // The comment becomes the reason only when none exists and the user of the current
            // connection belongs to the flow's sequence. The status changes for every flow either
            // way.
            if (string.IsNullOrEmpty(header.Reason) && UserHasPermissionOnFlow(header, Connection.Instance.ConnectionParameter.UserName))
                header.Reason = pComment;

            header.Update();
        }
    }

    /// <summary>
    /// Returns true when at least one sequence-user row links this user name to the flow's sequence
    /// id.
    /// </summary>
    private bool UserHasPermissionOnFlow(ApprovalFlow line, string userName)
    {
        var userLines = DBContractOne.GetAll<ApprovalPatternSeqUser>(
            new KeyValuePair<string, object>(ApprovalPatternSeqUser.FieldsName.SequenceId, line.SequenceId),
            new KeyValuePair<string, object>(ApprovalPatternSeqUser.FieldsName.UserName, userName));

        return userLines.Any();
    }

    private void UpdateStatusQotation(int pQuotationId, QuotationStatusEnum newStatus, string pComment)
    {
        var header = DBContractOne.GetByKey<Quotation>(pQuotationId);
        header.StatusEnum = newStatus;

        // Only RequestCorrection replaces an existing comment. OnQuotation fills it only when
        // empty, and any other status leaves comments alone.
        switch (newStatus)
        {
            case QuotationStatusEnum.RequestCorrection:
                header.Comments = pComment;
                break;

            case QuotationStatusEnum.OnQuotation:
                if (string.IsNullOrEmpty(header.Comments))
                    header.Comments = pComment;
                break;
        }

        header.Update();

        // Every quotation line is forced to the same status directly, so the line-level outcomes
        // of the earlier approval are discarded rather than recomputed.
        var lines = DBContractOne.GetAll<QuotationLine>(new KeyValuePair<string, object>(
            QuotationLine.FieldsName.QuotationId, header.Id));

        foreach (var line in lines)
        {
            line.StatusEnum = newStatus;
            line.Update();
        }
    }
}
