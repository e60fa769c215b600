/*
 * Creates and cancels SAP Business One purchase orders for a rent-measurement beneficiary, and
 * keeps a local RentMeasurementOrder record that points at each order's DocEntry.
 * SaveRentMeasurementOrder runs SavePurchaseOrder, which builds the document in
 * CreatePurchaseOrder (header, header user fields, then one line per beneficiary item) and hands
 * it to AddPurchaseOrder to add and read back the new key. The _msrPurchaseOrderServ field is set
 * inside CreatePurchaseOrder and then read by CreateLines, so lines can only be built after the
 * header step has set it. Cancellation goes the other way: it cancels the SAP order first, then
 * marks the local record cancelled.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Linq;

namespace ContractOne.DI.Provisions.RentMeasurements.Services;

public class RentMeasurementOrderService( ISboRepository sboRepository
                                        , ICancelDocumentSboService cancelDocSboService
                                        , ICompanySourceService companySourceService ) : IRentMeasurementOrderService
{
    private ISboRepository _sboRepository = sboRepository;
    private ICancelDocumentSboService _cancelDocSboService = cancelDocSboService;
    private ICompanySourceService _compSourceServ = companySourceService;
    /// <summary>
    /// Set again on every CreatePurchaseOrder call for the measurement's own SBO company, and used
    /// by CreateLines to set line ship dates, so each call replaces the value from the previous
    /// one.
    /// </summary>
    private Contracts.Measurements.MeasurementPurchaseOrderService _msrPurchaseOrderServ;
    private UserFieldHelper _userFieldHelper = new UserFieldHelper();
    /// <summary>
    /// The SAP order is added first because its new key becomes the local record's DocEntry.
    /// DocTotal is the beneficiary's RentTotal, which is the sum of its item prices. The return
    /// value is the local record's Id, not the SAP DocEntry.
    /// </summary>
    public int SaveRentMeasurementOrder(RentMeasurementBeneficiary beneficiary
                                      , Contracts.Contract contract
                                      , Measurements.Measurement measurement
                                      , int rentMsrId
                                      , Contracts.Billings.BillingCalcParams billCalcParams
                                      , DimensionService dimensionService )
    {
        int docEntry = SavePurchaseOrder(beneficiary, contract, measurement, billCalcParams, dimensionService);
        var rentMsrOrder = DBContractOne.CreateObject<RentMeasurementOrder>();
        rentMsrOrder.DocEntry = docEntry;
        rentMsrOrder.CardCode = beneficiary.CardCode;
        rentMsrOrder.CardName = beneficiary.CardName;
        rentMsrOrder.DocTotal = beneficiary.RentTotal;
        rentMsrOrder.RentMeasurementId = rentMsrId;
        rentMsrOrder.Add();
        return rentMsrOrder.Id;
    }
    private int SavePurchaseOrder( RentMeasurementBeneficiary beneficiary
                                 , Contracts.Contract contract
                                 , Measurements.Measurement measurement
                                 , Contracts.Billings.BillingCalcParams billCalcParams
                                 , DimensionService dimensionService )
    {
        var purchaseOrder = CreatePurchaseOrder(beneficiary, contract, measurement, billCalcParams, dimensionService);
        return AddPurchaseOrder(purchaseOrder);
    }
    /// <summary>
    /// The key is read from the repository after the add and does not depend on the document
    /// object, so the document can be released as a COM object first.
    /// </summary>
    private int AddPurchaseOrder(Documents purchaseOrder)
    {
        _sboRepository.Add(purchaseOrder, "Erro ao criar pedido de compra no SAP.");
        ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(purchaseOrder);
        return _sboRepository.GetNewObjectKey();
    }
    private Documents CreatePurchaseOrder( RentMeasurementBeneficiary beneficiary
                                         , Contracts.Contract contract
                                         , Measurements.Measurement measurement
                                         , Contracts.Billings.BillingCalcParams billCalcParams
                                         , DimensionService dimensionService )
    {
        // The current connection's company database is passed to ValidMultiFilial with the
        // measurement's company before any header field is written.
        string currComp = Connection.Instance.ConnectionParameter.CompanyDb;
        Company purchaseOrderCompany = measurement.GetSboCompany();
        CompanySource pCompany = measurement.GetCompany(measurement.CompanyId);

        var pDoc = _sboRepository.CreateDocument( BoObjectTypes.oPurchaseOrders );
        _msrPurchaseOrderServ = new Contracts.Measurements.MeasurementPurchaseOrderService(purchaseOrderCompany, measurement);

        _compSourceServ.ValidMultiFilial(pCompany, currComp);

        // The branch is taken from the business place of the measurement's company, not from the
        // current connection.
        pDoc.BPL_IDAssignedToInvoice = pCompany.BusinessPlaceId;
        pDoc.CardCode = beneficiary.CardCode;
        pDoc.CardName = beneficiary.CardName;

        SetDocDateAndTaxDate(pDoc, billCalcParams);

        pDoc.DocDueDate = measurement.DueDate;
        pDoc.DocType = BoDocumentTypes.dDocument_Items;
        pDoc.Comments = measurement.GetComments();
        pDoc.DocCurrency = measurement.Currency;

        // The optional header fields below are written only when they carry a value, so a zero or
        // empty source leaves the field as SAP sets it. GroupNum is a decimal cast to int, so for
        // example 3 becomes payment group 3.
        if (measurement.DiscPrcnt != decimal.Zero)
            pDoc.DiscountPercent = measurement.DiscPrcnt.To<double>();

        if (!string.IsNullOrEmpty(contract.ProjectId))
            pDoc.Project = contract.ProjectId;

        if (measurement.GroupNum != decimal.Zero)
            pDoc.PaymentGroupCode = (int)measurement.GroupNum;

        if (!string.IsNullOrEmpty(contract.PaymentMethod))
            pDoc.PaymentMethod = contract.PaymentMethod;

        if (!string.IsNullOrEmpty(contract.PayToCode))
            pDoc.PayToCode = contract.PayToCode;

        // Header user fields are filled before the lines are added, while the document still sits
        // on its header.
        SetUserFields(pDoc, measurement);
        CreateLines(pDoc, pCompany, beneficiary, measurement, dimensionService);

        // The document is tagged as PreProvision before it is returned, so the tag is already set
        // when AddPurchaseOrder adds it.
        _sboRepository.SetType(pDoc, DocumentSboTypeEnum.PreProvision);
        return pDoc;
    }
    /// <summary>
    /// SAP's Lines collection already holds one empty line, so Add is called only from the second
    /// item on. Each item is matched to its measurement line by MeasurementLineId, and that line's
    /// contract line supplies the project code.
    /// </summary>
    private void CreateLines( Documents pDoc, CompanySource pCompany, RentMeasurementBeneficiary beneficiary
                            , Measurements.Measurement measurement, DimensionService dimensionService )
    {
        bool isFirstLine = true;
        foreach (var beneficiaryItem in beneficiary.Items)
        {
            if (isFirstLine) isFirstLine = false;
            else pDoc.Lines.Add();

            var measurementLine = measurement.Lines.FirstOrDefault(c => c.Id == beneficiaryItem.MeasurementLineId);
            var contractLine = new Contracts.Queries.ContractQuery().GetContractLineById(measurementLine.ContractLineId);
            
            // Lines always points at the line just added, so every assignment below goes to the
            // current item's line.
            pDoc.Lines.ItemCode = measurementLine.ItemCode;
            pDoc.Lines.ItemDescription = measurementLine.ItemName;
            // Quantity is fixed at 1, so the line total equals the beneficiary's share for that
            // item. The price is rounded to 4 places, for example 125.123456 becomes 125.1235.
            pDoc.Lines.Quantity = decimal.One.To<double>();
            pDoc.Lines.UnitPrice = Math.Round(beneficiaryItem.PriceUnit.To<double>(), 4);

            dimensionService.FillDimensionLineByMeasurementLine(pDoc.Lines, measurementLine);
            _msrPurchaseOrderServ.SetShipDateIfNecessary(pDoc.Lines, measurement, measurementLine);

            // Usage, warehouse and project are written only when the source has a value.
            if (measurementLine.UsageId != decimal.Zero) 
                pDoc.Lines.Usage = measurementLine.UsageId.To<string>();

            if (!string.IsNullOrEmpty(measurementLine.WhsCode))
                pDoc.Lines.WarehouseCode = measurementLine.WhsCode;
            if (!string.IsNullOrEmpty(contractLine.PrjCode))
                pDoc.Lines.ProjectCode = contractLine.PrjCode;

            SetUserFields(pDoc, measurementLine, measurement);
        }
    }
    /// <summary>
    /// Both dates come either from the billing calculation or from the server date. The server-date
    /// branch sets DocDate and TaxDate to the same value.
    /// </summary>
    private void SetDocDateAndTaxDate(Documents document, Contracts.Billings.BillingCalcParams billCalcParams)
    {
        if (billCalcParams.UseDatesFromBillCalc)
        {
            document.DocDate = billCalcParams.CalculationDocDate;
            document.TaxDate = billCalcParams.CalculationTaxDate;
        }
        else
            document.TaxDate = document.DocDate = DataBaseAdapter.GetServerDate();
    }
    /// <summary>
    /// The header gets the measure and contract ids, then the contract's user fields, and last,
    /// only when the flag is set, the measurement's own user fields.
    /// </summary>
    private void SetUserFields(Documents document, Measurements.Measurement measurement)
    {
        document.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.MeasureId).Value = measurement.Id;
        document.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.ContractId).Value = measurement.ContractId;

        _userFieldHelper.FillUserFieldsInDocumentByContract(document, measurement.ContractId);

        if (measurement.SetUserFieldsByMeasurement)
            _userFieldHelper.FillDocumentByUserFields(document, measurement.UserFields);
    }
    /// <summary>
    /// Works on the current line only. It writes the contract and measurement line ids and the item
    /// description, then the contract line's fields, then, when the flag is set, the measurement
    /// line's own fields.
    /// </summary>
    private void SetUserFields(Documents document, Measurements.MeasurementLine line, Measurements.Measurement measurement)
    {
        document.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.ContractLineId).Value = line.ContractLineId;
        document.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.MeasurementLineId).Value = line.Id;
        document.Lines.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.LineItemDesc).Value = line.ContractLineItemDesc;

        _userFieldHelper.FillUserFieldsInDocumentLineByCntLine(document.Lines, line.ContractLineId);

        if (measurement.SetUserFieldsByMeasurement)
            _userFieldHelper.FillDocumentByUserFields(document.Lines, line.UserFields);
    }
    /// <summary>
    /// The SAP order is cancelled before the local record is marked cancelled and saved.
    /// </summary>
    public void CancelRentMeasurementOrder(RentMeasurementOrder rentMsrOrder)
    {
        CancelPurchaseOrder(rentMsrOrder.DocEntry);
        rentMsrOrder.SetCanceled();
        rentMsrOrder.SetModifyState();
        rentMsrOrder.Update();
    }
    private void CancelPurchaseOrder(int purchaseOrderId)
    {
        // Passes both the SBO object type and the framework's purchase-order document type for the
        // same DocEntry.
        _cancelDocSboService.CancelOrder(BoObjectTypes.oPurchaseOrders, Obberel.DI.B1.Documents.eDocumentObjectType.PurchaseOrders, purchaseOrderId);
    }
}
