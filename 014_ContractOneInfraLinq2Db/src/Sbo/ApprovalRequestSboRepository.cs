/*
 * Finds and cancels approval requests raised for SAP Business One draft documents. GetByDraft
 * queries the logged company's database through Linq2Db. CancelApprovalRequest works through the
 * DI API company object passed in, so a caller can look up a request's WddCode and then cancel
 * with that code.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using SAPbobsCOM;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class ApprovalRequestSboRepository: BaseRepository<ApprovalRequestSbo>, IApprovalRequestSboRepository
{
    private readonly ILoggedCompany _loggedCompany;
    public ApprovalRequestSboRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) :
        base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public ApprovalRequestSbo GetByDraft(int draftDocEntry, BoObjectTypes objType)
    {
        // Both enum values become their numeric text because the type columns are compared as
        // strings.
        string draftType = ((int)BoObjectTypes.oDrafts).ToString();
        string draftObjType = ((int)objType).ToString();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Keeps only requests whose draft type is the drafts object, joined to the draft with
            // the given entry and object type.
            var ent = from approvalRequest in GetTable<ApprovalRequestSbo>(db)
                      join draft in GetTable<DraftDocumentSbo>(db)
                        on approvalRequest.DraftEntry equals draft.DocEntry
                      where approvalRequest.DraftType == draftType
                            && draft.ObjType == draftObjType
                            && draft.DocEntry == draftDocEntry
                      select new ApprovalRequestSbo
                      {
                          WddCode = approvalRequest.WddCode,
                          Status = approvalRequest.Status,
                          ProcesStat = approvalRequest.ProcesStat
                      };
            return ent.FirstOrDefault();
        });
    }

    public void CancelApprovalRequest(ICompany company, int wddCode)
    {
        var approvalRequestsService = company.GetCompanyService().GetBusinessService(ServiceTypes.ApprovalRequestsService) as ApprovalRequestsService;
        var approvalRequestParams = approvalRequestsService.GetDataInterface(ApprovalRequestsServiceDataInterfaces.arsApprovalRequestParams) as ApprovalRequestParams;
        // The code picks the request to cancel, for example the WddCode returned by GetByDraft.
        approvalRequestParams.Code = wddCode;
        approvalRequestsService.CancelApprovalRequest(approvalRequestParams);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder) { }
}
