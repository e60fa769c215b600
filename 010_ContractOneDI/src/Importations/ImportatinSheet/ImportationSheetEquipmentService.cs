/*
 * Imports equipment contract documents from spreadsheet data tables, one header row at a time.
 * ImporSheet and ReImporSheet walk the header rows and pair each header with its grouped-item row
 * and with the equipment rows that point at that group. They pass each set to the per-document
 * ImporSheet overload and report progress after every header. That overload fills and saves a
 * DocumentSheet inside a transaction, then checks it through ValidFildsContract and
 * ValidFildsContractLine. An exception there ends only that document and becomes a history entry,
 * so the batch keeps going. DocumentSheets is emptied at the start of each run and gains each
 * document whose checks finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.SalesPersons;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Sbo.Currencies;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.PaymentMethod;
using ContractOne.DI.Sbo.Usages;
using ContractOne.DI.Sbo.WareHouse;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Microsoft.Data.SqlClient;
using ContractOne.DI.Factory;
using Obberel.DI.B1.Itens;

namespace ContractOne.DI.Importations.ImportatinSheet;

public class ImportationSheetEquipmentService : IImportationSheetEquipmentService
{
    private readonly IImportationSheetService _importationSheetService;
    private readonly IPercentageCalculator _percCalc;
    private readonly IContractDocumentImportService _contractDocumentImportService;
    private readonly ICompanySourceService _companySourceService;
    private readonly IBusinessPartnerSboService _businessPartnerSboService;
    private readonly IPaymentTermService _paymentTermService;
    private readonly ISalesPersonService _salesPersonService;
    private readonly IPaymentMethodService _paymentMethodService;
    private readonly ICurrenciesService _currenciesService;
    private readonly IItemService _itemService;
    private readonly ICenterCostsCodeService _centerCostsCodeService;
    private readonly IWarehouseService _iWarehouseService;
    private readonly IUsageService _usageService;
    private readonly IBussinessPartnerPaymentMethodService _bussinessPartnerPaymentMethodService;
    private readonly IProjectService _projectService;

    /// <summary>
    /// Raised only by SetOnStartProcessDoc and SetOnEndProcessDoc, with percentages 0 and 100. The
    /// progress in between is reported through _importationSheetService.SetOnProcessDoc instead.
    /// </summary>
    public event OnProcessDocumentsHandle OnStartProcessDoc;
    public event OnProcessDocumentsHandle OnEndProcessDoc;
    /// <summary>
    /// The same list instance is kept for the service's lifetime: it is created in the constructor,
    /// cleared by each run and filled by the per-document ImporSheet.
    /// </summary>
    public List<DocumentSheet> DocumentSheets { get; private set; }

    public ImportationSheetEquipmentService(IImportationSheetService importationSheetService, IPercentageCalculator percCalc, IContractDocumentImportService contractDocumentImportService, ICompanySourceService companySourceService, IBusinessPartnerSboService businessPartnerSboService, IPaymentTermService paymentTermService, ISalesPersonService salesPersonService, IPaymentMethodService paymentMethodService, ICurrenciesService currenciesService, IItemService itemService, ICenterCostsCodeService centerCostsCodeService, IWarehouseService iWarehouseService, IUsageService usageService, IBussinessPartnerPaymentMethodService bussinessPartnerPaymentMethodService, IProjectService projectService)
    {
        _importationSheetService = importationSheetService;
        _percCalc = percCalc;
        _contractDocumentImportService = contractDocumentImportService;
        _companySourceService = companySourceService;
        _businessPartnerSboService = businessPartnerSboService;
        _paymentTermService = paymentTermService;
        _salesPersonService = salesPersonService;
        _paymentMethodService = paymentMethodService;
        _currenciesService = currenciesService;
        _itemService = itemService;
        _centerCostsCodeService = centerCostsCodeService;
        _iWarehouseService = iWarehouseService;
        _usageService = usageService;
        _bussinessPartnerPaymentMethodService = bussinessPartnerPaymentMethodService;
        _projectService = projectService;
        DocumentSheets = new List<DocumentSheet>();
    }

    /// <summary>
    /// Reads SheetHeader, SheetGrupedIten, SheetEquipment, ContractType and Hists from the
    /// parameter. SheetLine is not read here, so the parameter must be built with the grouped-item
    /// and equipment tables.
    /// </summary>
    public void ImporSheet(IImportationSheetParam importationSheetParam)
    {
        SetOnStartProcessDoc("Importação de documento".i18n());
        var sheetLine = importationSheetParam.SheetEquipment.AsEnumerable();
        var sheetGrupedIten = importationSheetParam.SheetGrupedIten.AsEnumerable();
        // The progress total is the number of header rows. With 4 headers, CalcPercentageProcess
        // receives (1,4), (2,4), (3,4), (4,4), whether a header is skipped or imported.
        int LenghtLineDocTotal = importationSheetParam.SheetHeader.Rows.Count;
        int LenghtLine = 0;
        DocumentSheets.Clear();

        foreach (DataRow docHead in importationSheetParam.SheetHeader.Rows)
        {
            int documentId = docHead[DocumentSheet.FieldsName.Id].To<int>();
            // Each header is paired with the first grouped-item row whose DocumentImportID equals
            // the header Id. If none matches, the header is skipped and counted as processed.
            var sheetGrupedItem = sheetGrupedIten.Where(l => l[GrouperItemSheet.FieldsName.DocumentImportID].To<int>() == documentId).FirstOrDefault();
            if (sheetGrupedItem == null)
            {
                LenghtLine++;
                _importationSheetService.SetOnProcessDoc(_percCalc.CalcPercentageProcess(LenghtLine, LenghtLineDocTotal));
                continue;
            }

            int grouperItemId = sheetGrupedItem[GrouperItemSheet.FieldsName.Id].To<int>();

            // Equipment rows are matched on the grouped-item Id, not the header Id, so equipment
            // links to its header only through the group row. The Where is deferred and runs only
            // when the rows are enumerated further down.
            var linesDoc = sheetLine.Where(l => l[EquipmentSheet.FieldsName.DocumentImportID].To<int>() == grouperItemId);
            // Exceptions for one document are caught inside this overload, so one bad document
            // does not stop the loop or the progress count.
            ImporSheet(docHead, sheetGrupedItem, linesDoc, importationSheetParam.ContractType, importationSheetParam.Hists);
            LenghtLine++;

            _importationSheetService.SetOnProcessDoc(_percCalc.CalcPercentageProcess(LenghtLine, LenghtLineDocTotal));
        }
        SetOnEndProcessDoc();
    }
    /// <summary>
    /// Fills, saves and checks one document. The order matters: the document's fields are set up
    /// for the contract type before the header row fills them, and the equipment lines are saved
    /// before validation reads docImport.Lines.
    /// </summary>
    public void ImporSheet(DataRow docHead, DataRow sheetGrupedIten, EnumerableRowCollection<DataRow> sheetEquipment, ContractTypeEnum contractType, List<SheetDataHist> dataHists)
    {
        // Created outside the try so the catch can still read AlternativeId and ContractTypeEnum.
        // If the failure happens early, those may not yet come from the sheet.
        DocumentSheet docImport = DBContractOne.CreateObject<DocumentSheet>();
      
        try
        {
            // The using declaration disposes the transaction when the try block exits, including
            // when it throws, so disposal happens before the catch runs.
            using var tran = TransManager.GetTrans();

            DateTime serverDate = DataBaseAdapter.GetServerDate();

            _importationSheetService.SetFieldsOfDocument(docImport, contractType);
            _importationSheetService.FillDocumentImport(docImport, docHead);
            _importationSheetService.SaveDocumentsEquipment(docImport, docHead, sheetEquipment, sheetGrupedIten);

            // Validation runs after the save. Besides checking, it can overwrite CardName and the
            // line descriptions with the names held in the business-one data.
            ValidFildsContract(docImport);

            DocumentSheets.Add(docImport);

            // Reached only when filling, saving and validating all returned without throwing.
            tran.Complete();
        }
        catch (Exception e)
        {
            // Records the document's AlternativeId, the line reported by
            // _contractDocumentImportService.LineWithError and the exception message. The entry is
            // added to the caller's history list.
            var dataHist = SheetDataHist.SaveHist(docImport.AlternativeId, _contractDocumentImportService.LineWithError, docImport.ContractTypeEnum, "Criação de contrato não concluída!".i18n(), e.Message);
            dataHists.Add(dataHist);
        }
    }
    /// <summary>
    /// Checks the header fields against the lookups. Any exception thrown here is caught by the
    /// per-document ImporSheet. The company is looked up first because its BusinessPlaceId is
    /// needed later for the warehouse checks on the lines.
    /// </summary>
    private void ValidFildsContract(DocumentSheet docImport)
    {
        Setting setting = Setting.GetSetting();

        var company = _companySourceService.ExistCompanySource(docImport.CompanyID);
        ValidImportationContractFields.ExistCompanySource(company);

        BusinessPartner businessPartner = _businessPartnerSboService.ExistBusinessPartner(docImport.CardCode);
        ValidImportationContractFields.ExistBusinessPartner(businessPartner);
        // The document takes the business partner's name from the lookup, not the name typed in
        // the sheet.
        if (businessPartner.CardName != docImport.CardName) docImport.CardName = businessPartner.CardName;

        ValidImportationContractFields.DateIsValid(docImport.DocDueDate, docImport.DocDate);

        // The ProjectInContract setting decides the project check here and is also passed on, so
        // the same flag governs the line checks.
        if (setting.ProjectInContract)
        {
            var project = _projectService.ExistProject(docImport.Project);
            ValidImportationContractFields.ExistProject(project);
            ValidImportationContractFields.ProjectIsActive(project);
        }

        // An SlpCode of 0 means no sales person, so both the existence and active checks are
        // skipped.
        if (docImport.SlpCode != 0)
        {
            var salesPerson = _salesPersonService.ExistSalesPerson(docImport.SlpCode);
            ValidImportationContractFields.ExistSalesPerson(salesPerson);
            ValidImportationContractFields.SalesPersonIsActive(salesPerson);
        }

        ValidImportationContractFields.ExistGroupNum(_paymentTermService.ExistGroupNum(docImport.GroupNum));
        // A null or empty payment method skips both the method lookup and the check that this
        // partner has the method registered.
        if (docImport.PayMethod != null && docImport.PayMethod != "")
        {
            ValidImportationContractFields.ExistPayMethod(_paymentMethodService.ExistPayMethod(docImport.PayMethod));
            ValidImportationContractFields.ExitRegistrationWithThisPaumentMethod(_bussinessPartnerPaymentMethodService.ExitRegistrationWithThisPaumentMethod(docImport.PayMethod, docImport.CardCode), docImport.PayMethod);
        }

        // When the partner's currency is "##", the document currency is not compared with it.
        if (businessPartner.Currency != "##")
        {
            ValidImportationContractFields.ValidCurrency(businessPartner.Currency, docImport.Currency);
        }

        ValidImportationContractFields.ValidProductSaleReportType(docImport.ProductSaleReportTypeEnum);

        ValidFildsContractLine(docImport.Lines, docImport.IsContractTypeCustomer(), company.BusinessPlaceId, setting.ProjectInContract);
    }
    /// <summary>
    /// Checks each line in turn; the first exception stops the remaining lines and fails the whole
    /// document.
    /// </summary>
    private void ValidFildsContractLine(List<DocumentLineSheet> lines, bool customer, int businessPlaceId, bool projectInContract)
    {
        // Created once per call and shared by every line, including the dimension check inside
        // ValidOcrCode.
        var unitMeasurementService = new UnitMeasurementService(); ;
        var dimensionService = new DimensionService();

        foreach (var docImportLine in lines)
        {
            var Item = _itemService.ExistItemCode(docImportLine.ItemCode);
            ValidImportationContractFields.ExistItemCode(Item);

            // Like CardName on the header, the line description is replaced by the item name from
            // the item lookup.
            if (Item.ItemName != docImportLine.Description) docImportLine.Description = Item.ItemName;

            ValidImportationContractFields.ValidBillingTypeEnum(docImportLine.BillingTypeEnum);
            ValidImportationContractFields.ValidRecurrenceTypeEnum(docImportLine.RecurrenceTypeEnum);
            ValidImportationContractFields.ValidDateLine(docImportLine.BirthdayDate, docImportLine.DueDateBase);
            ValidImportationContractFields.ExistUsageId(_usageService.ExistUsageId(docImportLine.Usage));
            ValidImportationContractFields.GetUnitMeasure(unitMeasurementService.GetUnitMeasure(docImportLine.MeasureUnit));

            // The five dimension codes are checked only when the first one, OcrCode, is filled. If
            // OcrCode is empty and OcrCode2 is "X", nothing is checked. If OcrCode is "A" and
            // OcrCode3 is empty, ValidOcrCode checks dimensions 1, 2, 4 and 5 and skips 3.
            if (!string.IsNullOrEmpty(docImportLine.OcrCode))
            {
                var ocrCodes = new[]
                {
                    new { OcrCode = docImportLine.OcrCode, DimCode = 1 },
                    new { OcrCode = docImportLine.OcrCode2, DimCode = 2 },
                    new { OcrCode = docImportLine.OcrCode3, DimCode = 3 },
                    new { OcrCode = docImportLine.OcrCode4, DimCode = 4 },
                    new { OcrCode = docImportLine.OcrCode5, DimCode = 5 }
                };
                foreach (var item in ocrCodes)
                {
                    var ocrCode = item.OcrCode;
                    var dimCode = item.DimCode;
                    ValidOcrCode(dimensionService, ocrCode, dimCode);
                }
            }

            // The warehouse is checked only for inventory items on customer contracts. The
            // warehouse found must then pass BplidIsValid against the company's business place.
            if (Item.InvntItem == eYesNo.Yes & customer == true)
            {
                var whsCode = _iWarehouseService.ExistWhsCode(docImportLine.WhsCode);
                ValidImportationContractFields.ExistWhsCode(whsCode);
                ValidImportationContractFields.BplidIsValid(whsCode, businessPlaceId);
            }

            // Line projects use ProjectCode and the same active rule as the header project.
            if (projectInContract)
            {
                var project = _projectService.ExistProject(docImportLine.ProjectCode);
                ValidImportationContractFields.ExistProject(project);
                ValidImportationContractFields.ProjectIsActive(project);
            }

            if (docImportLine.SlpCode != 0)
            {
                var salesPerson = _salesPersonService.ExistSalesPerson(docImportLine.SlpCode);
                ValidImportationContractFields.ExistSalesPerson(salesPerson);
                ValidImportationContractFields.SalesPersonIsActive(salesPerson);
            }

            var measurementByEnumSet = new HashSet<MeasurementByEnum>
            {
                MeasurementByEnum.ByValue,
                MeasurementByEnum.ByPercent,
                MeasurementByEnum.ByQuantity
            };
            ValidImportationContractFields.ValidRecurrenceTypeEnum(docImportLine.MeasurementByEnum);

        }
    }
    /// <summary>
    /// Looks up the code and checks that it exists and is active. It then checks that its dimension
    /// matches dimCode and that this dimension is active. An empty code returns without any lookup.
    /// </summary>
    private void ValidOcrCode(DimensionService dimensionService, string ocrCode, int dimCode)
    {
        if (!string.IsNullOrEmpty(ocrCode))
        {
            var _OcrCode = _centerCostsCodeService.ExistOcrCode(ocrCode);
            ValidImportationContractFields.ExistOcrCode(_OcrCode, ocrCode, dimCode);
            ValidImportationContractFields.OcrCodeIsActive(_OcrCode, ocrCode, dimCode);
            ValidImportationContractFields.DimCodeIsValid(_OcrCode, ocrCode, dimCode);
            ValidImportationContractFields.DimCodeIsActive(dimensionService.IsActive(_OcrCode.DimCode), dimCode);
        }
    }

    /// <summary>
    /// Runs the same header-by-header loop as ImporSheet; only the start message differs.
    /// </summary>
    public void ReImporSheet(IImportationSheetParam importationSheetParam)
    {
        SetOnStartProcessDoc("Reimportação de documentos".i18n());
        var sheetLine = importationSheetParam.SheetEquipment.AsEnumerable();
        var sheetGrupedIten = importationSheetParam.SheetGrupedIten.AsEnumerable();
        int LenghtLineDocTotal = importationSheetParam.SheetHeader.Rows.Count;
        int LenghtLine = 0;
        DocumentSheets.Clear();

        foreach (DataRow docHead in importationSheetParam.SheetHeader.Rows)
        {
            int documentId = docHead[DocumentSheet.FieldsName.Id].To<int>();
            var sheetGrupedItem = sheetGrupedIten.Where(l => l[GrouperItemSheet.FieldsName.DocumentImportID].To<int>() == documentId).FirstOrDefault();

            if (sheetGrupedItem == null)
            {
                LenghtLine++;
                _importationSheetService.SetOnProcessDoc(_percCalc.CalcPercentageProcess(LenghtLine, LenghtLineDocTotal));
                continue;
            }
            int grouperItemId = sheetGrupedItem[GrouperItemSheet.FieldsName.Id].To<int>();

            var linesDoc = sheetLine.Where(l => l[EquipmentSheet.FieldsName.DocumentImportID].To<int>() == grouperItemId);
            ImporSheet(docHead, sheetGrupedItem, linesDoc, importationSheetParam.ContractType, importationSheetParam.Hists);
            LenghtLine++;

            _importationSheetService.SetOnProcessDoc(_percCalc.CalcPercentageProcess(LenghtLine, LenghtLineDocTotal));
        }
        SetOnEndProcessDoc();
    }
    /// <summary>
    /// Keeps header rows whose Id appears in sheetIds, in the table's row order. A duplicate Id in
    /// sheetIds does not add a row twice, and an Id with no matching row is ignored.
    /// </summary>
    private List<DataRow> GetDocHeadsToReImport(DataTable sheetHeader, List<int> sheetIds)
    {
        var serieList = new List<DataRow>();
        foreach (DataRow dataRow in sheetHeader.Rows)
            if (sheetIds.Contains(dataRow[DocumentSheet.FieldsName.Id].To<int>()))
                serieList.Add(dataRow);
        return serieList;
    }

    public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
    {
        // With no subscribers, the null-conditional call raises nothing.
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
    }

    public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
    }
}
