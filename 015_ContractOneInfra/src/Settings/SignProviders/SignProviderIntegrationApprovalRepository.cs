/*
 * Finds approval flows and attachment integrations that involve signature providers. Each query
 * joins several entity tables under the T0–T4 aliases and maps the rows onto a result type. The
 * flow query joins each flow to its pattern sequence. The two attachment queries follow integrator
 * → attachment → document → contract, and attachment → provider. They differ only in the contract
 * filter: one contract pending approval, or every active contract. Entities are created fresh on
 * each call, so nothing is shared between calls. The two attachment queries repeat the same
 * selection and joins, so a change to one must be copied to the other.
 */
using System.Collections.Generic;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;
using Obberel.DI;

namespace ContractOne.Infra.Settings.SignProviders;

public class SignProviderIntegrationApprovalRepository : ISignProviderIntegrationApprovalRepository
{
    /// <summary>
    /// Returns contract-approval flows whose pattern sequence has UseSignProvider set and whose
    /// status is pending (its own turn or a lower sequence's).
    /// </summary>
    public List<ApprovalFlow> GetApprovalFlowsToSignProvider()
    {
        // flow is the root of the query and also the object whose FillCollection turns the rows
        // into ApprovalFlow instances.
        ApprovalFlow flow = DBContractOne.CreateObject<ApprovalFlow>();
        ApprovalPatternSeq sequence = DBContractOne.CreateObject<ApprovalPatternSeq>();

        // The flow table is aliased T0 and the sequence table T1. Filters on either table refer to
        // these aliases once the join is added.
        TableQuery query = new TableQuery(flow, true, "T0");
        TableQuery sequenceQuery = new TableQuery(sequence, false, "T1");

        // The join matches flow.SequenceId to sequence.Id. Value1Column makes the comparison
        // column to column rather than against a constant.
        query.Joins.Add(new Join(sequenceQuery, new WhereCollection(
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(sequence.Collumns[ApprovalPatternSeq.FieldsName.Id])
                }
            )));

        // This filter reads the joined sequence table, so it only works because the join above is
        // in place.
        query.Where.Add(new QueryParam(sequence.Collumns[ApprovalPatternSeq.FieldsName.UseSignProvider], true));
        // Restricts results to flows attached to contracts, which leaves out approval flows at
        // other places.
        query.Where.Add(new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.PlaceId], ApprovalPlaceEnum.Contract));
        // The status conditions sit in their own WhereCollection so the Or stays grouped, giving
        // (Pending or PengingSeq) rather than or-ing against the conditions added with Where.
        query.Wheres.Add(new WhereCollection
            {
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Pending),
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.PengingSeq)
                {
                    Relationship = eRelationship.Or
                }
            }
        );

        // Gives an empty list when no flow meets every condition.
        return flow.FillCollection<ApprovalFlow>(query);
    }
    
    /// <summary>
    /// Lists attachments of one contract that were generated and integrated with a provider of the
    /// given type, limited to contracts pending approval (the only ones the signature approves).
    /// </summary>
    public List<SignProviderIntegrationApproval> GetIntegrationApprovals(int contractId, SignProviderTypeEnum providerType)
    {
        // approval takes no part in building the query. It only supplies FillCollection, which
        // maps the joined rows into SignProviderIntegrationApproval, so the selected column names
        // must match that type's fields.
        SignProviderIntegrationApproval approval = DBContractOne.CreateObject<SignProviderIntegrationApproval>();
        ContractDocumentAttachIntegrator integrator = DBContractOne.CreateObject<ContractDocumentAttachIntegrator>();
        ContractDocumentAttach attach = DBContractOne.CreateObject<ContractDocumentAttach>();
        ContractDocument document = DBContractOne.CreateObject<ContractDocument>();
        Contract contract = DBContractOne.CreateObject<Contract>();
        SignProvider provider = DBContractOne.CreateObject<SignProvider>();

        // The query is rooted at the integrator table (T0). The attachment, document, contract and
        // provider tables are joined as T1–T4.
        TableQuery query = new TableQuery(integrator, false, "T0");
        TableQuery attachQuery = new TableQuery(attach, false, "T1");
        TableQuery documentQuery = new TableQuery(document, false, "T2");
        TableQuery contractQuery = new TableQuery(contract, false, "T3");
        TableQuery providerQuery = new TableQuery(provider, false, "T4");

        // Renames the attachment's Status column to AttachStatus, so the selected status fills the
        // result's AttachStatus field.
        attach.Collumns[ContractDocumentAttach.FieldsName.Status].Alias = SignProviderIntegrationApproval.FieldsName.AttachStatus;

        // Seven columns are selected: three from the integrator, three from the attachment, and
        // ContractId from the document. The contract and provider tables are joined only to
        // filter.
        query.Fields.Add(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.DocumentIntegrationId]);
        query.Fields.Add(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.DocumentKey]);
        query.Fields.Add(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.ContractDocumentAttachId]);
        query.Fields.Add(attach.Collumns[ContractDocumentAttach.FieldsName.SignProviderId]);
        query.Fields.Add(attach.Collumns[ContractDocumentAttach.FieldsName.FileName]);
        query.Fields.Add(attach.Collumns[ContractDocumentAttach.FieldsName.Status]);
        query.Fields.Add(document.Collumns[ContractDocument.FieldsName.ContractId]);

        // Links each integrator row to its attachment, then each attachment to its document, then
        // each document to its contract. Each join uses a column from a table already joined
        // earlier.
        query.Joins.Add(new Join(attachQuery, new WhereCollection(
                new QueryParam(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.ContractDocumentAttachId])
                {
                    Value1Column = new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Id])
                }
            )));
        query.Joins.Add(new Join(documentQuery, new WhereCollection(
                new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.ContractDocumentId])
                {
                    Value1Column = new QueryParam(document.Collumns[ContractDocument.FieldsName.Id])
                }
            )));
        query.Joins.Add(new Join(contractQuery, new WhereCollection(
                new QueryParam(document.Collumns[ContractDocument.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                }
            )));
        // The provider is reached through the attachment's SignProviderId. This makes the
        // ProviderType filter below possible.
        query.Joins.Add(new Join(providerQuery, new WhereCollection(
                new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.SignProviderId])
                {
                    Value1Column = new QueryParam(provider.Collumns[SignProvider.FieldsName.Id])
                }
            )));

        // Keeps only attachments with Sent status whose source is a draft document.
        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Status],   ContractDocumentAttachStatusEnum.Sent));
        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Source],   ContractDocumentAttachSourceEnum.DraftDocument));
        // Narrows the results to the requested contract. The filter reads the joined contract's
        // Id, which the join makes equal to the document's ContractId.
        query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));
        // Only attachments whose provider has the requested type pass.
        query.Where.Add(new QueryParam(provider.Collumns[SignProvider.FieldsName.ProviderType], providerType));
        // Grouped like the flow status filter.
        query.Wheres.Add(new WhereCollection
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.PendingApproval)
            }
        );

        // Gives an empty list when the contract has no matching attachment or is not pending
        // approval.
        return approval.FillCollection<SignProviderIntegrationApproval>(query);
    }

    /// <summary>
    /// Same selection as GetIntegrationApprovals but across all contracts, filtered to Active
    /// contracts instead of those pending approval.
    /// </summary>
    public List<SignProviderIntegrationApproval> GetIntegrationApprovalsByActiveContracts(SignProviderTypeEnum providerType)
    {
        // Builds a fresh set of entities, so the alias change below affects only this call's
        // objects.
        SignProviderIntegrationApproval approval = DBContractOne.CreateObject<SignProviderIntegrationApproval>();
        ContractDocumentAttachIntegrator integrator = DBContractOne.CreateObject<ContractDocumentAttachIntegrator>();
        ContractDocumentAttach attach = DBContractOne.CreateObject<ContractDocumentAttach>();
        ContractDocument document = DBContractOne.CreateObject<ContractDocument>();
        Contract contract = DBContractOne.CreateObject<Contract>();
        SignProvider provider = DBContractOne.CreateObject<SignProvider>();

        TableQuery query = new TableQuery(integrator, false, "T0");
        TableQuery attachQuery = new TableQuery(attach, false, "T1");
        TableQuery documentQuery = new TableQuery(document, false, "T2");
        TableQuery contractQuery = new TableQuery(contract, false, "T3");
        TableQuery providerQuery = new TableQuery(provider, false, "T4");

        // Same rename as in GetIntegrationApprovals, needed for the AttachStatus mapping.
        attach.Collumns[ContractDocumentAttach.FieldsName.Status].Alias = SignProviderIntegrationApproval.FieldsName.AttachStatus;

        query.Fields.Add(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.DocumentIntegrationId]);
        query.Fields.Add(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.DocumentKey]);
        query.Fields.Add(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.ContractDocumentAttachId]);
        query.Fields.Add(attach.Collumns[ContractDocumentAttach.FieldsName.SignProviderId]);
        query.Fields.Add(attach.Collumns[ContractDocumentAttach.FieldsName.FileName]);
        query.Fields.Add(attach.Collumns[ContractDocumentAttach.FieldsName.Status]);
        query.Fields.Add(document.Collumns[ContractDocument.FieldsName.ContractId]);

        query.Joins.Add(new Join(attachQuery, new WhereCollection(
                new QueryParam(integrator.Collumns[ContractDocumentAttachIntegrator.FieldsName.ContractDocumentAttachId])
                {
                    Value1Column = new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Id])
                }
            )));
        query.Joins.Add(new Join(documentQuery, new WhereCollection(
                new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.ContractDocumentId])
                {
                    Value1Column = new QueryParam(document.Collumns[ContractDocument.FieldsName.Id])
                }
            )));
        query.Joins.Add(new Join(contractQuery, new WhereCollection(
                new QueryParam(document.Collumns[ContractDocument.FieldsName.ContractId])
                {
                    Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                }
            )));
        query.Joins.Add(new Join(providerQuery, new WhereCollection(
                new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.SignProviderId])
                {
                    Value1Column = new QueryParam(provider.Collumns[SignProvider.FieldsName.Id])
                }
            )));

        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Status],   ContractDocumentAttachStatusEnum.Sent));
        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Source],   ContractDocumentAttachSourceEnum.DraftDocument));
        // There is no contractId filter here, so the rows can span many contracts. The selected
        // ContractId column tells which contract each row belongs to.
        query.Where.Add(new QueryParam(provider.Collumns[SignProvider.FieldsName.ProviderType], providerType));
        // Active takes the place of PendingApproval. The rest of the selection matches the
        // single-contract query.
        query.Wheres.Add(new WhereCollection
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active)
            }
        );
        
        // Gives an empty list when no active contract has a sent draft attachment for this
        // provider type.
        return approval.FillCollection<SignProviderIntegrationApproval>(query);
    }
}
