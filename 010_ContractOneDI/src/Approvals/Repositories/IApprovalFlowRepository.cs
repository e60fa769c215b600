using System.Collections.Generic;

namespace ContractOne.DI.Approvals.Repositories;

/// <summary>
/// Reads approval flows for documents.
/// </summary>
public interface IApprovalFlowRepository
{
    ApprovalFlow Get(int id);

    /// <summary>
    /// Contem as alcadas que ja passaram pelo fluxo de aprovação
    /// </summary>
    /// <param name="docId">Id do documento com aprovação</param>
    /// <param name="place">Tipo de documento</param>
    List<ApprovalFlow> GetApprovalFlowsAsync(int docId, int lineId, ApprovalPlaceEnum place);

    /// <summary>
    /// The overload with a document id checks that document; the other checks any.
    /// </summary>
    bool ExistModelDisagreement(int docId);

    bool ExistModelDisagreement();

    ApprovalFlow GetApprovalDisagreement(int docId);

    ApprovalFlow GetBySequencId(int docId);
}
