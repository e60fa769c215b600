/*
 * Validates a purchase request and then saves it either as a document in the external system or
 * through its own Add. The choice depends on the PurchaseRequestInSAP setting, which is read once
 * per service instance.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using Obberel.DI;

namespace ContractOne.DI.Supply;
public class RequestPurchaseService
{
    private readonly Setting _setting;
    private readonly RequestPurchase _requestPurchase;

    public RequestPurchaseService(RequestPurchase requestPurchasepe)
    {
        _setting = Setting.GetSetting();
        _requestPurchase = requestPurchasepe;
        // Validation runs in the constructor, so an invalid request fails before any save is
        // attempted.
        _requestPurchase.Validate();
    }

    public void SaveRequestPurchase()
    {
        if (_setting.PurchaseRequestInSAP) SaveRequestPurchaseSbo();
        else _requestPurchase.Add();
    }

    public void SaveRequestPurchaseSbo()
    {
        SAPbobsCOM.Company company = ContractSboService.GetSboCompany();
        RequestPurchaseSboCreator creator = new(_requestPurchase);

        SAPbobsCOM.Documents requestSbo = creator.CreateRequestPurchaseSbo(company);

        // The document is built before the transaction scope opens, and only Add runs inside it.
        using var transaction = TransManager.GetTrans();
        // A non-zero return from Add means failure; the error code and text from the company
        // object go into the exception, and Complete is skipped.
        if (requestSbo.Add() != 0)
            throw new Exception($"Erro ao inserir solicitação no SAP.\n" +
                                $"[{company.GetLastErrorCode()}]-[{company.GetLastErrorDescription()}]");

        transaction.Complete();
    }
}
