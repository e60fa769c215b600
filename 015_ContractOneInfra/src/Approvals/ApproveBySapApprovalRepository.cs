/*
 * Switches approval templates over to the ERP's own approval process, both through the ERP
 * approval repository and in the add-on's parameter table. ApproveBySapApprovalService resolves a
 * document's approval request to its template code and activates that template through the DI API
 * first. It then flags the matching parameter rows and returns the DI API response. The two list
 * methods pass each model id to the ERP repository one at a time.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using SAPbobsCOM;
using Document = ContractOne.Domain.Sbo.Documents.Document;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Approvals;
public class ApproveBySapApprovalRepository : BaseRepository<object>, IApproveBySapApprovalRepository {

    private SboCompany _sboCompany;
    private readonly Domain.Sbo.ApprovalsSboRepository.IApprovalSboRepository _approvalsSboRepository;
    public ApproveBySapApprovalRepository(IConnectionControl conn, SboCompany sboCompany, Domain.Sbo.ApprovalsSboRepository.IApprovalSboRepository approvalsSboRepository) : base(conn) {
        _sboCompany = sboCompany;
        _approvalsSboRepository = approvalsSboRepository;
    }


    /// <summary>
    /// The DI API activation runs before the parameter rows are updated, so the rows are flagged
    /// only once that call has returned.
    /// </summary>
    public List<ApprovalTemplate> ApproveBySapApprovalService(Document document, string userCode, string password, Domain.Enums.BoApprovalRequestDecisionEnum decision, string remakes)
    {

        var _wtdCodeOWDD = _approvalsSboRepository.GetWtdCodeOWDD(document.WddCode);
        var approvalsConfigByDiApiResponse = _approvalsSboRepository.ActiveApprovalTemplatesByDiApi(new List<int>() { _wtdCodeOWDD });

        Execute(db =>
        {
            // Every parameter row for the document's model (the approval template its request
            // runs, looked up above) is switched to ERP approval and ERP notification together.
            db.GetTable<IV_C1_APP_PARAM>()
                .Where(x => x.U_ModelId == _wtdCodeOWDD)
                .Set(y => y.U_IsSboApp, true)
                .Set(y => y.U_IsSboAppNotification, true)
                .Update();
        });



        return approvalsConfigByDiApiResponse;
    }

    /// <summary>
    /// The same list comes back unchanged, so the caller gets the ids it asked for rather than a
    /// per-id result.
    /// </summary>
    public List<int> ActiveModelsApproveBySap(List<int> modelsList) {
        foreach (var item in modelsList) {
            _approvalsSboRepository.ActiveDirect(item);
        }
        return modelsList;
    }

    public List<int> DesativeModelsApproveBySap(List<int> modelsList) {
        foreach (var item in modelsList) {
            _approvalsSboRepository.DesactiveDirect(item);
        }
        return modelsList;
    }



    /// <summary>
    /// Nothing is registered because this repository's entity type is object and it keeps no table
    /// of its own.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder) {

    }
}
