using System.Collections.Generic;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;
using Obberel.DI;

namespace ContractOne.Infra.Settings.SignProviders;

/// <summary>
/// Queries behind the e-signature integration: approval flows that route to a sign provider, and
/// generated contract attachments already sent to a provider.
/// </summary>
public class SignProviderIntegrationApprovalRepository : ISignProviderIntegrationApprovalRepository
{
    /// <summary>
    /// Returns contract-approval flows whose pattern sequence has UseSignProvider set and whose
    /// status is Revision or Wait.
    /// </summary>
    public List<ApprovalFlow> GetApprovalFlowsToSignProvider()
    {
        ApprovalFlow flow = DBContractOne.CreateObject<ApprovalFlow>();
        ApprovalPatternSeq sequence = DBContractOne.CreateObject<ApprovalPatternSeq>();

        // T0 is the flow table and T1 the pattern sequence; the flags passed differ (true here,
        // false for T1), and rows are filled as ApprovalFlow.
        TableQuery query = new TableQuery(flow, true, "T0");
        TableQuery sequenceQuery = new TableQuery(sequence, false, "T1");

        // The join links a flow to its sequence through SequenceId, so a flow without a matching
        // sequence row cannot pass the UseSignProvider filter.
        query.Joins.Add(new Join(sequenceQuery, new WhereCollection(
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.SequenceId])
                {
                    Value1Column = new QueryParam(sequence.Collumns[ApprovalPatternSeq.FieldsName.Id])
                }
            )));

        query.Where.Add(new QueryParam(sequence.Collumns[ApprovalPatternSeq.FieldsName.UseSignProvider], true));
        query.Where.Add(new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.PlaceId], ApprovalPlaceEnum.ContractApproval));
        // The status conditions sit in their own WhereCollection so the Or stays grouped, giving
        // (Revision or Wait) rather than or-ing against the conditions added with Where.
        query.Wheres.Add(new WhereCollection
            {
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Revision),
                new QueryParam(flow.Collumns[ApprovalFlow.FieldsName.StatusId], ApprovalFlowStatusEnum.Wait)
                {
                    Relationship = eRelationship.Or
                }
            }
        );

        return flow.FillCollection<ApprovalFlow>(query);
    }
    
    /// <summary>
    /// Lists attachments of one contract that were generated and integrated with a provider of the
    /// given type, limited to Active or RecalledByAmendment contracts.
    /// </summary>
    public List<SignProviderIntegrationApproval> GetIntegrationApprovals(int contractId, SignProviderTypeEnum providerType)
    {
        SignProviderIntegrationApproval approval = DBContractOne.CreateObject<SignProviderIntegrationApproval>();
        ContractDocumentAttachIntegrator integrator = DBContractOne.CreateObject<ContractDocumentAttachIntegrator>();
        ContractDocumentAttach attach = DBContractOne.CreateObject<ContractDocumentAttach>();
        ContractDocument document = DBContractOne.CreateObject<ContractDocument>();
        Contract contract = DBContractOne.CreateObject<Contract>();
        SignProvider provider = DBContractOne.CreateObject<SignProvider>();

        // The query starts from the integrator table, so an attachment with no integrator row is
        // never returned.
        TableQuery query = new TableQuery(integrator, false, "T0");
        TableQuery attachQuery = new TableQuery(attach, false, "T1");
        TableQuery documentQuery = new TableQuery(document, false, "T2");
        TableQuery contractQuery = new TableQuery(contract, false, "T3");
        TableQuery providerQuery = new TableQuery(provider, false, "T4");

        // The attachment status is aliased to AttachStatus so FillCollection maps it onto
        // SignProviderIntegrationApproval; without the alias the selected column name would not
        // match that field.
        attach.Collumns[ContractDocumentAttach.FieldsName.Status].Alias = SignProviderIntegrationApproval.FieldsName.AttachStatus;

        // Only these seven columns are selected; any other property of the returned objects stays
        // unfilled.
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
        // The provider join exists only so the ProviderType filter below can be applied.
        query.Joins.Add(new Join(providerQuery, new WhereCollection(
                new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.SignProviderId])
                {
                    Value1Column = new QueryParam(provider.Collumns[SignProvider.FieldsName.Id])
                }
            )));

        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Status],   ContractDocumentAttachStatusEnum.Integrated));
        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Source],   ContractDocumentAttachSourceEnum.Generated));
        query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));
        query.Where.Add(new QueryParam(provider.Collumns[SignProvider.FieldsName.ProviderType], providerType));
        // Grouped like the flow status filter so the Or covers just the two contract statuses.
        query.Wheres.Add(new WhereCollection
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active),
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.RecalledByAmendment)
                {
                    Relationship = eRelationship.Or
                }
            }
        );

        return approval.FillCollection<SignProviderIntegrationApproval>(query);
    }

    /// <summary>
    /// Same selection as GetIntegrationApprovals but across all contracts, filtered to contracts in
    /// Revision status instead of Active or RecalledByAmendment.
    /// </summary>
    public List<SignProviderIntegrationApproval> GetIntegrationApprovalsByActiveContracts(SignProviderTypeEnum providerType)
    {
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

        // Same alias as in GetIntegrationApprovals; the two queries must stay in step so both fill
        // AttachStatus.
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

        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Status],   ContractDocumentAttachStatusEnum.Integrated));
        query.Where.Add(new QueryParam(attach.Collumns[ContractDocumentAttach.FieldsName.Source],   ContractDocumentAttachSourceEnum.Generated));
        query.Where.Add(new QueryParam(provider.Collumns[SignProvider.FieldsName.ProviderType], providerType));
        // A single condition is still wrapped in its own collection, matching the shape of the
        // other status filters.
        query.Wheres.Add(new WhereCollection
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Revision)
            }
        );
        
        return approval.FillCollection<SignProviderIntegrationApproval>(query);
    }
}
