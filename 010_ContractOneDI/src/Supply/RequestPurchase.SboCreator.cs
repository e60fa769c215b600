/*
 * Copies a RequestPurchase onto a new SAPbobsCOM purchase-request document, which the repository
 * creates. The header comes first: the requester, project, dates, comments, an optional
 * contract-id user field and the business place read from the request's company record. Then comes
 * one document line per request line, after which the repository sets the document type. The
 * caller adds the returned document.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Obberel.Framework;

namespace ContractOne.DI.Supply;

public class RequestPurchaseSboCreator
{
    private readonly RequestPurchase _requestPurchase;
    /// <summary>
    /// Repository that creates the document object and later stamps its type.
    /// </summary>
    private ISboRepository _sboRepository;

    public RequestPurchaseSboCreator(RequestPurchase requestPurchase)
    {
        _sboRepository = new SboRepository();
        _requestPurchase = requestPurchase;
    }

    public SAPbobsCOM.Documents CreateRequestPurchaseSbo(SAPbobsCOM.Company company)
    {
        var requestSbo = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oPurchaseRequest);
        FillPurchaseRequestSbo(requestSbo);
        return requestSbo;
    }

    private void FillPurchaseRequestSbo(SAPbobsCOM.Documents requestSbo)
    {
        requestSbo.ReqType = 171;

        // The requester is written only when RequestId is neither null nor zero; otherwise the
        // document keeps its default.
        if (!_requestPurchase.RequestId.IsNullOrZero())
            requestSbo.Requester = _requestPurchase.RequestId.To<string>();
        requestSbo.Project = _requestPurchase.PrjCode;
        requestSbo.DocDate = _requestPurchase.DateAdd;
        // DocDate and TaxDate both take the request's creation date.
        requestSbo.TaxDate = _requestPurchase.DateAdd;
        requestSbo.RequriedDate = _requestPurchase.DateNeed;
        requestSbo.Comments = _requestPurchase.Comments;
        requestSbo.DocType = SAPbobsCOM.BoDocumentTypes.dDocument_Items;
        requestSbo.DocObjectCode = SAPbobsCOM.BoObjectTypes.oPurchaseRequest;
        requestSbo.BPL_IDAssignedToInvoice = GetBusinessPlace();

        FillUserFieldsInHeader(requestSbo);

        // The document's line collection already has a current line, so Add is called only before
        // the second and later request lines, and N request lines give N document lines.
        var first = true;

        foreach (var itemLine in _requestPurchase.Lines)
        {
            if (!first)
                requestSbo.Lines.Add();

            FillPurchaseRequestSboLines(requestSbo.Lines, itemLine);
            first = false;
        }

        // Runs after the header and all lines are filled.
        _sboRepository.SetType(requestSbo, DocumentSboTypeEnum.PurchaseRequest);
    }

    private void FillPurchaseRequestSboLines(SAPbobsCOM.Document_Lines lineSbo, RequestPurchaseLine reqLine)
    {
        lineSbo.ItemCode = reqLine.ItemCode;
        lineSbo.ItemDescription = reqLine.ItemName;
        lineSbo.RequiredDate = reqLine.DateNeed;
        lineSbo.FreeText = reqLine.Comments;
        // The document line takes Quantity as a double, so the value is converted.
        lineSbo.Quantity = reqLine.Quantity.To<double>();
        lineSbo.CostingCode = reqLine.OcrCode;
        lineSbo.CostingCode2 = reqLine.OcrCode2;
        lineSbo.CostingCode3 = reqLine.OcrCode3;
        lineSbo.CostingCode4 = reqLine.OcrCode4;
        lineSbo.CostingCode5 = reqLine.OcrCode5;
    }

    private void FillUserFieldsInHeader(SAPbobsCOM.Documents requestSbo)
    {
        // The ContractId user field is written only for a non-null, non-zero contract.
        if (!_requestPurchase.ContractId.IsNullOrZero())
            requestSbo.UserFields.Fields.Item("U_ContractId").Value = _requestPurchase.ContractId;
    }

    private int GetBusinessPlace()
    {
        // Looks up the request's CompanySource by CompanyId and returns its BusinessPlaceId for
        // the document header.
        var company = DBContractOne.GetByKey<CompanySource>(_requestPurchase.CompanyId, "Empresa");
        return company.BusinessPlaceId;
    }
}
