/*
 * Builds a quotation fixture for tests and sends it through PurchaseService. GetSetupQuotation
 * first adds and reloads a purchase request. It then persists the quotation header so its Id
 * exists before the lines and a supplier are built from it. The supplier is added only after its
 * lines are priced and accepted. Persisted objects are reloaded with GetByKey and given
 * SetModifyState before further use.
 */
using System.Collections.ObjectModel;

using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;

namespace ContractOneTesteNUnit.SupplyTests.QuotationTests;

internal class QuotationTestBase : RequestPurchaseTestBase
{
    private readonly IAttachmentSboService _attachmentSboService;
    private readonly IQuotationAtachService _quotationAtachService;
    /// <summary>
    /// Services are resolved once per fixture instance through the inherited Resolve and handed to
    /// each PurchaseService.
    /// </summary>
    public QuotationTestBase()
    {
        _attachmentSboService = Resolve<IAttachmentSboService>();
        _quotationAtachService = Resolve<IQuotationAtachService>();
    }

    /// <summary>
    /// The orders from GetPreviewOrders are passed unchanged to Save, so an exception from either
    /// step reaches the caller.
    /// </summary>
    public void Enviar_Cotacao_Para_Aprovacao(Quotation quotation)
    {
        var requestApproval = new PurchaseService(quotation, _attachmentSboService, _quotationAtachService);

        var preview = new List<PurchaseOrder>();
        preview = requestApproval.GetPreviewOrders();

        requestApproval.Save(preview);
    }

    public Quotation GetSetupQuotation()
    {
        var cotacaoCriada = DBContractOne.CreateObject<Quotation>();
        // The request is added and reloaded before its dates and lines are copied into the
        // quotation.
        RequestPurchase requestPurchase = GetSetupRequestPurchase(false);
        requestPurchase.Add();
        requestPurchase.GetByKey();

        cotacaoCriada.Comments = "Teste para cotação";
        cotacaoCriada.StatusEnum = QuotationStatusEnum.OnQuotation;
        cotacaoCriada.DateCreate = requestPurchase.DateAdd;
        cotacaoCriada.DateLimit = requestPurchase.DateNeed;
        // Adding the header first gives the quotation the Id that every line and the supplier are
        // linked to.
        cotacaoCriada.Add();
        cotacaoCriada.GetByKey();
        cotacaoCriada.SetModifyState();
        cotacaoCriada.Lines = Criar_Linha_Da_Cotação(requestPurchase, cotacaoCriada.Id);
        cotacaoCriada.Suppliers = Criar_Cotação_Fornecedor(cotacaoCriada);

        Criar_Linha_Fornecedor(cotacaoCriada);

        return cotacaoCriada;
    }

    /// <summary>
    /// Every supplier line gets unit price 10, acceptance and the quotation's creation date before
    /// the supplier is added; the lines are then reloaded one by one.
    /// </summary>
    private void Criar_Linha_Fornecedor(Quotation quotation)
    {
        foreach (QuotationSupplier supplier in quotation.Suppliers)
        {
            supplier.Lines.ToList().ForEach(c =>
            {
                c.PriceUnit = 10;
                c.Accept = true;
                c.LastDate = quotation.DateCreate;
            });
            supplier.Add();
            supplier.GetByKey();
            supplier.SetModifyState();

            supplier.Lines.ToList().ForEach(c =>
            {
                c.GetByKey();
                c.SetModifyState();
            });
        }
    }


    /// <summary>
    /// Builds a single unsaved supplier tied to the quotation with fixed payment, carrier, CIF
    /// freight, discount, freight and 30-day delivery values; its expiration and due dates equal
    /// the creation date. Its Add is left to Criar_Linha_Fornecedor.
    /// </summary>
    private ObservableCollection<QuotationSupplier> Criar_Cotação_Fornecedor(Quotation quotation)
    {
        var quotationSuppliesers = new ObservableCollection<QuotationSupplier>();
        var quotationSupplier = DBContractOne.CreateObject<QuotationSupplier>();

        quotationSupplier.QuotationId = quotation.Id;
        quotationSupplier.ConditionPayment = 1;
        quotationSupplier.Carrier = "C00001";
        quotationSupplier.CarrierName = "TRANSPORTADORA EXEMPLO LTDA";
        quotationSupplier.IncotermsEnum = TypeFreightEnum.CIF;
        quotationSupplier.DiscountValue = 10;
        quotationSupplier.DaysForDelivery = 30;
        quotationSupplier.FreightValue = 10;
        quotationSupplier.ExpirationDate = quotation.DateCreate;
        quotationSupplier.DueDate = quotation.DateCreate;
        quotationSupplier.SetModifyState();

        quotationSuppliesers.Add(quotationSupplier);
        return quotationSuppliesers;
    }

    private ObservableCollection<QuotationLine> Criar_Linha_Da_Cotação(RequestPurchase requestPurchese, int quotationId)
    {
        var quotationLines = new ObservableCollection<QuotationLine>();
        foreach (RequestPurchaseLine line in requestPurchese.Lines)
        {
            QuotationLine quotationLine = DBContractOne.CreateObject<QuotationLine>();
            quotationLine.ItemCode = line.ItemCode;
            quotationLine.ItemName = line.ItemName;
            quotationLine.Quantity = line.Quantity;
            quotationLine.MeasureUnitId = line.MeasureUnitId;
            quotationLine.QuotationId = quotationId;
            // Each line is saved on its own through a one-item collection, then reloaded by key.
            DBContractOne.SaveLines(new ObservableCollection<QuotationLine> { quotationLine });
            quotationLine.GetByKey();
            quotationLine.SetModifyState();

            quotationLines.Add(quotationLine);
        }

        return quotationLines;
    }
}
