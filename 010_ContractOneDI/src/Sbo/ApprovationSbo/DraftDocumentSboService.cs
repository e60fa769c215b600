/*
 * Cancels the pending approval request attached to a draft document. It queries OWDD joined to the
 * drafts table by the draft's entry and object type and loads the first match into a
 * DocConfirmation. It then calls the DI API approval requests service only when both statuses are
 * pending.
 */
using Obberel.Framework;
using ContractOne.DI.Contracts;
using SAPbobsCOM;
using System;
using ContractOne.DI.Factory;
using Obberel.DI;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Sbo.ApprovationSbo;

public class DraftDocumentSboService
{
    public void CancelDraftDocument(int draftDocumentId, BoObjectTypes objType)
    {
        DocConfirmation draftDoc = GetDocConfirmationCode(draftDocumentId, objType);
        if (draftDoc == null) throw new Exception($"Documento para confirmação vinculado ao rascunho [{draftDocumentId}] não encontrado");
        // A missing confirmation throws; any other status combination is left alone without error.
        if (draftDoc.IsPending()) CancelApprovalRequest(draftDoc.WddCode);
    }

    private string GetDocConfirmationQuery(int draftDocEntry, BoObjectTypes objType)
    {
        // The ISNULL defaults make empty columns read as 0 or ''. FunctionFormat is given ISNULL
        // and IFNULL as the function names to swap. Only integers and enum values are interpolated
        // into the SQL.
        return SqlFormat.FunctionFormat(SqlFormat.FormatQuery($@"SELECT 
                    ISNULL(T0.[WddCode], 0) AS [WddCode],
                    ISNULL(T0.[Status], '') AS [Status],
                    ISNULL(T0.[ProcesStat], '') AS [ProcesStat]
                    FROM [OWDD] T0
                    INNER JOIN [ODRF] T1 ON T0.[DraftEntry] = T1.[DocEntry]
                    WHERE T0.[DraftType] = {(int)BoObjectTypes.oDrafts}
                      AND T1.[ObjType] = {(int)objType}
                      AND T1.[DocEntry] = {draftDocEntry}"), "ISNULL", "IFNULL");
    }

    private DocConfirmation GetDocConfirmationCode(int draftDocEntry, BoObjectTypes objType)
    {
        var query = GetDocConfirmationQuery(draftDocEntry, objType);
        var dt = Connection.Instance.SqlServerQuery(query);

        // Only the first row is read if several match.
        if (dt.Rows.Count == 0) return null;
        var output = DBContractOne.CreateObject<DocConfirmation>();

        output.WddCode = dt.Rows[0][DocConfirmation.FieldsName.WddCode].To<int>();
        output.Status = dt.Rows[0][DocConfirmation.FieldsName.Status].To<string>();
        output.ProcesStat = dt.Rows[0][DocConfirmation.FieldsName.ProcesStat].To<string>();

        return output;
    }

    private void CancelApprovalRequest(int wddCode)
    {
        Company company = ContractSboService.GetSboCompany();
        var approvalService = company.GetCompanyService().GetBusinessService(ServiceTypes.ApprovalRequestsService) as ApprovalRequestsService;
        var appRequestParams = approvalService.GetDataInterface(ApprovalRequestsServiceDataInterfaces.arsApprovalRequestParams) as ApprovalRequestParams;
        // The request is identified by WddCode, the OWDD internal number.
        appRequestParams.Code = wddCode;
        approvalService.CancelApprovalRequest(appRequestParams);
    }
}
