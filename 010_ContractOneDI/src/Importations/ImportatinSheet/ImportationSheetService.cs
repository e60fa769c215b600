/*
 * Reads contract import workbooks into DataTables, validates every row and turns each header row,
 * with its lines, sales information, undertakings and products, into a saved DocumentSheet import
 * record that becomes either a new contract or an additive to an existing one. The constructor
 * builds the expected column lists, which callers can pass to ValidSheetColumns before importing.
 * ImporSheet and ReImporSheet group the child sheets by header Id and call the per-document
 * ImporSheet. That method fills, validates and saves one document inside its own transaction, and
 * records a failure as a SheetDataHist entry instead of rethrowing it. DocumentSheets,
 * IdsToReimport and the import service's LineWithError hold state between calls, and the three
 * process events report progress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Helpers.Validations;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Sbo.Currencies;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.PaymentMethod;
using ContractOne.DI.Sbo.Usages;
using ContractOne.DI.Sbo.WareHouse;
using ContractOne.DI.SalesPersons;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using OfficeOpenXml;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.DI.Importations.ValidImportationContractFields;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    /// <summary>
    /// Instances keep state between calls: DocumentSheets collects the results of the last run and
    /// IdsToReimport drives row filtering in GetSpreadsheet, so one instance should not serve two
    /// imports at once.
    /// </summary>
    public class ImportationSheetService : IImportationSheetService
    {
        private const int ZERO = 0;

        #region Services

        /// <summary>
        /// Used only to build additives in CreateContractAdditiveByDocumentSheet. The fill calls
        /// and the LineWithError marker go through _contractDocumentImportService, a separately
        /// injected parameter of the same interface.
        /// </summary>
        private readonly IContractDocumentImportService _service;
        private readonly ICompanySourceService _companySourceService;
        /// <summary>
        /// Looks up the partner named by CardCode in ValidFildsContract; the partner's stored name
        /// then replaces the sheet's CardName, and the partner's currency is checked against the
        /// document currency.
        /// </summary>
        private readonly IBusinessPartnerSboService _businessPartnerSboService;
        private readonly IPaymentTermService _paymentTermService;
        private readonly ISalesPersonService _salesPersonService;
        private readonly IPaymentMethodService _paymentMethodService;
        private readonly ICurrenciesService _currenciesService;
        private readonly IItemService _itemService;
        private readonly ICenterCostsCodeService _centerCostsCodeService;
        /// <summary>
        /// Consulted only for inventory items on customer contracts, where the line warehouse must
        /// exist and belong to the company's business place.
        /// </summary>
        private readonly IWarehouseService _iWarehouseService;
        private readonly IUsageService _usageService;
        /// <summary>
        /// Confirms that the partner has the header's payment method registered; this check runs
        /// only when PayMethod is not empty.
        /// </summary>
        private readonly IBussinessPartnerPaymentMethodService _bussinessPartnerPaymentMethodService;
        /// <summary>
        /// Header and line projects are checked through this service only when the
        /// ProjectInContract setting is on.
        /// </summary>
        private readonly IProjectService _projectService;
        private readonly IClassificationService _classificationService;

        #endregion Services

        #region Init

        /// <summary>
        /// Stores every collaborator, creates the empty column and result lists, reads the settings
        /// once and then fills the expected column names. The lists must exist before
        /// FillQtdColumnsContract runs, because it appends to them.
        /// </summary>
        public ImportationSheetService(IPercentageCalculator percCalc,
            IDirectoryHelper directoryHelper,
            IContractDocumentImportService contractDocumentImportService,
            IContractService contractService,
            IUndertakingProductService undertakingProductService,
            IUndertakingService undertakingService,
            IProductRevenueTypeService productRevenueTypeService,
            IContractEquipmentService contractEquipmentService,
            IContractDocumentImportService service,
            ICompanySourceService companySourceService,
            IBusinessPartnerSboService businessPartnerSboService,
            IPaymentTermService paymentTermService,
            ISalesPersonService salesPersonService,
            IPaymentMethodService paymentMethodService,
            ICurrenciesService currenciesService,
            IItemService itemService,
            ICenterCostsCodeService centerCostsCodeService,
            IWarehouseService iWarehouseService,
            IUsageService usageService,
            IBussinessPartnerPaymentMethodService bussinessPartnerPaymentMethodService,
            IProjectService projectService,
            IClassificationService classificationService
            )
        {
            // These lists are created before FillQtdColumnsContract is called at the end of the
            // constructor; calling it earlier would dereference null lists.
            ContractFields = new List<string>();
            LineFields = new List<string>();
            GrouperItem = new List<string>();
            Equipment = new List<string>();
            ContractSalesInformationFields = new List<string>();
            ContractEnterprisesFields = new List<string>();
            ProductFields = new List<string>();
            _percCalc = percCalc;
            _directoryHelper = directoryHelper;
            _contractDocumentImportService = contractDocumentImportService;
            _contractService = contractService;
            _undertakingProductService = undertakingProductService;
            _undertakingService = undertakingService;
            _productRevenueTypeService = productRevenueTypeService;
            _contractEquipmentService = contractEquipmentService;
            _service = service;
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
            _classificationService = classificationService;
            // Created here rather than injected, and it must be assigned before
            // FillQtdColumnsContract, which reads user-field definitions through it.
            _userFieldHelper = new UserFieldHelper();
            DocumentSheets = new List<DocumentSheet>();
            // The settings object is fetched once, and the same reference is read later for
            // ProjectInContract and the equipment serial-number query flag.
            _setting = Setting.GetSetting();
            FillQtdColumnsContract();
        }

        /// <summary>
        /// Builds the column names each sheet must contain. Fixed names come from SheetHelper, and
        /// the names of user fields defined for contracts are appended: header user fields go to
        /// ContractFields and line user fields go to LineFields. For example, a header user field
        /// named U_X makes ContractFields contain every fixed header column plus U_X. The order
        /// only affects the list, because ValidSheetColumns checks membership.
        /// </summary>
        private void FillQtdColumnsContract()
        {
            List<UserFieldD> userFieldsHeader = _userFieldHelper.GetUserFieldsDBy(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);
            List<UserFieldD> userFieldsLine = _userFieldHelper.GetUserFieldsDBy(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
            ContractFields.AddRange(SheetHelper.HeaderColumnsContract);
            ContractFields.AddRange(userFieldsHeader.Select(c => c.FieldName));
            LineFields.AddRange(SheetHelper.LineColumnsCntLine);
            GrouperItem.AddRange(SheetHelper.GrouperItemColumns);
            Equipment.AddRange(SheetHelper.EquipmentColumns);
            ContractSalesInformationFields.AddRange(SheetHelper.ColumnsCntSalesInformation);
            ContractEnterprisesFields.AddRange(SheetHelper.ColumnsCntEnterprise);
            ProductFields.AddRange(SheetHelper.ProductColumns);
            // Line user fields are appended after the fixed line columns, so the fixed names
            // always come first in LineFields.
            LineFields.AddRange(userFieldsLine.Select(c => c.FieldName));
        }

        #endregion Init

        #region Variables

        /// <summary>
        /// Turns a processed count, or a list and its current element, into the percentage raised
        /// through OnProcessDoc.
        /// </summary>
        private IPercentageCalculator _percCalc;
        private IDirectoryHelper _directoryHelper;
        private IContractDocumentImportService _contractDocumentImportService;
        private IContractService _contractService;
        private IUndertakingProductService _undertakingProductService;
        private IUndertakingService _undertakingService;
        private IProductRevenueTypeService _productRevenueTypeService;
        private IContractEquipmentService _contractEquipmentService;
        private Setting _setting;
        /// <summary>
        /// Must be assigned before GetSpreadsheet is called with ReimportHeader or ReimportLine,
        /// because AddRow filters rows by these ids. ImportSheet mode never reads it.
        /// </summary>
        public List<int> IdsToReimport { get; set; }
        /// <summary>
        /// Expected header column names: the fixed header columns plus the contract header user
        /// fields.
        /// </summary>
        public List<string> ContractFields { get; private set; }
        public List<string> ContractSalesInformationFields { get; private set; }
        public List<string> LineFields { get; private set; }
        public List<string> GrouperItem { get; private set; }
        public List<string> Equipment { get; private set; }
        /// <summary>
        /// Cleared at the start of ImporSheet and ReImporSheet. It gains one entry for each
        /// document whose transaction reached the save step without throwing.
        /// </summary>
        public List<DocumentSheet> DocumentSheets { get; private set; }
        public List<string> ContractEnterprisesFields { get; private set; }
        public List<string> ProductFields { get; private set; }

        #endregion Variables

        #region Import Sheet

        private UserFieldHelper _userFieldHelper;

        /// <summary>
        /// Opens the workbook with EPPlus and returns the worksheet names in workbook order; the
        /// package is disposed when the method returns.
        /// </summary>
        public List<string> GetSheetNames(string fileName)
        {
            List<string> sheetNames = new List<string>();
            using (ExcelPackage xlPackage = new ExcelPackage(new FileInfo(fileName)))
            {
                foreach (ExcelWorksheet s in xlPackage.Workbook.Worksheets) sheetNames.Add(s.Name);
                return sheetNames;
            }
        }

        /// <summary>
        /// Converts one worksheet into a DataTable. Row 1 supplies the column names and the data
        /// rows start after the used range's first row. Columns whose header cell is empty are
        /// skipped in every row. For example, headers Id, CardCode and an empty C1 with data in
        /// rows 2 to 4 give a table with columns Id and CardCode and at most three rows. Rows can
        /// be fewer because AddRow drops rows without an Id and, when reimporting, rows not in
        /// IdsToReimport.
        /// </summary>
        public DataTable GetSpreadsheet(string fileName, string sheetName, ImportSpreadSheetType importType = ImportSpreadSheetType.ImportSheet)
        {
            using (ExcelPackage xlPackage = new ExcelPackage(new FileInfo(fileName)))
            {
                ExcelWorksheet myWorksheet = xlPackage.Workbook.Worksheets[sheetName];
                DataTable tbl = new DataTable(myWorksheet.Name);
                bool hasHeader = true;
                for (int i = myWorksheet.Dimension.Start.Row + 1; i <= myWorksheet.Dimension.End.Row; i++)
                {
                    var row = tbl.NewRow();
                    for (int j = myWorksheet.Dimension.Start.Column; j <= myWorksheet.Dimension.End.Column; j++)
                    {
                        // An empty header cell means the whole column is ignored, data included.
                        if (myWorksheet.Cells[1, j].Value == null) continue;
                        string cellValue = myWorksheet.Cells[1, j].Value.ToString();
                        var valueCell = myWorksheet.Cells[i, j].Value;
                        // Columns are only created while the first data row is read. If two header
                        // cells share the same text, one column is created and the cell further
                        // right overwrites the value in each row.
                        if (hasHeader && !tbl.Columns.Contains(cellValue)) tbl.Columns.Add(cellValue);
                        row[cellValue] = valueCell;
                    }

                    AddRow(tbl, row, importType);
                    // Cleared after the first data row whether or not AddRow kept it, because the
                    // columns already exist by then.
                    hasHeader = false;
                }

                return tbl;
            }
        }

        /// <summary>
        /// Decides whether a parsed row enters the table. A row whose Id cell is empty is always
        /// dropped, so every sheet read here must have a column named like the header's Id field,
        /// or the indexer throws. ReimportHeader keeps rows whose own Id is in IdsToReimport, and
        /// ReimportLine keeps rows whose DocumentImportId is in it. For example, with IdsToReimport
        /// [3], line rows pointing to documents 3 and 4 keep only the first. Any other import type
        /// adds nothing.
        /// </summary>
        private void AddRow(DataTable table, DataRow newRow, ImportSpreadSheetType importType)
        {
            if (String.IsNullOrEmpty(newRow[DocumentSheet.FieldsName.Id].To<string>())) return;
            switch (importType)
            {
                case ImportSpreadSheetType.ImportSheet:
                    table.Rows.Add(newRow);
                    break;
                case ImportSpreadSheetType.ReimportHeader:
                    if (IdsToReimport.Contains(newRow[DocumentSheet.FieldsName.Id].To<int>())) table.Rows.Add(newRow);
                    break;
                case ImportSpreadSheetType.ReimportLine:
                    if (IdsToReimport.Contains(newRow[DocumentLineSheet.FieldsName.DocumentImportId].To<int>())) table.Rows.Add(newRow);
                    break;
            }
        }

        #endregion Import Sheet

        #region Validates Fields

        /// <summary>
        /// Each check throws on the first failing field, so the user sees one missing header field
        /// at a time. The classification column is the Classification field name with "Id"
        /// appended.
        /// </summary>
        private void ValidateMandatoryHeaderFields(DataRow docSbo)
        {
            ValidFields(docSbo, DocumentSheet.FieldsName.CompanyID, DbType.Int32);
            ValidFields(docSbo, DocumentSheet.FieldsName.CardCode, DbType.String);
            ValidFields(docSbo, DocumentSheet.FieldsName.CardName, DbType.String);
            ValidFields(docSbo, DocumentSheet.FieldsName.DocDate, DbType.DateTime);
            ValidFields(docSbo, DocumentSheet.FieldsName.DocDueDate, DbType.DateTime);
            ValidFields(docSbo, DocumentSheet.FieldsName.Classification + "Id", DbType.Int32);
        }

        /// <summary>
        /// Quantity is checked as Decimal, and ValidFields rejects zero, so a line with quantity 0
        /// fails. ItemName is addressed by a literal column name.
        /// </summary>
        private void ValidateMandatoryLineFields(DataRow docLineSbo)
        {
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.Id, DbType.Int32);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.DocumentImportId, DbType.Int32);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.ItemCode, DbType.String);
            ValidFields(docLineSbo, "ItemName", DbType.String);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.Quantity, DbType.Decimal);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.MeasureUnit, DbType.String);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.MeasurementById, DbType.Int32);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.BillingType, DbType.Int32);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.RecurrenceType, DbType.Int32);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.DueDateBase, DbType.DateTime);
            ValidFields(docLineSbo, DocumentLineSheet.FieldsName.ReferenceDate, DbType.DateTime);
        }

        /// <summary>
        /// An enterprise row needs its own Id, the header Id it belongs to, a code and a non-zero
        /// distribution percentage.
        /// </summary>
        private void ValidateMandatoryDocumentLineSheetEnterpriseFields(DataRow row)
        {
            ValidFields(row, DocumentLineSheetEnterprise.FieldsName.Id, DbType.Int32);
            ValidFields(row, DocumentLineSheetEnterprise.FieldsName.DocumentImportId, DbType.Int32);
            ValidFields(row, DocumentLineSheetEnterprise.FieldsName.EnterpriseCode, DbType.String);
            ValidFields(row, DocumentLineSheetEnterprise.FieldsName.DistributionPercentage, DbType.Decimal);
        }

        /// <summary>
        /// DocumentImportID on a product row holds the Id of its enterprise row, not the header Id.
        /// </summary>
        private void ValidateMandatoryDocumentUndertakingProductSheetFields(DataRow row)
        {
            ValidFields(row, DocumentUndertakingProductSheet.FieldsName.Id, DbType.Int32);
            ValidFields(row, DocumentUndertakingProductSheet.FieldsName.DocumentImportID, DbType.Int32);
            ValidFields(row, DocumentUndertakingProductSheet.FieldsName.ProductCode, DbType.String);
        }

        /// <summary>
        /// The sheet currency must be non-empty, at most three characters long and equal to a code
        /// returned by GetCurrencies. The comparison uses string.Equals, which is ordinal and
        /// case-sensitive, so "brl" fails when only "BRL" exists.
        /// </summary>
        private void ValidCurrency(CurrenciesService currenciesServ, DataRow docSbo)
        {
            string currency = docSbo[DocumentSheet.FieldsName.Currency]?.To<string>() ?? string.Empty;
            if (String.IsNullOrEmpty(currency)) throw new Exception(i18n("Moeda não informada."));
            if (currency.Length > 3) throw new Exception(i18n("Campo \"Currency\" possui mais que 3 caracteres."));
            var currencies = currenciesServ.GetCurrencies();
            if (!currencies.Any(c => c.CurrCode.Equals(currency))) throw new Exception(i18n("Moeda [{0}] não encontrada.", currency));
        }

        #endregion Validates Fields

        #region Fill Objects

        /// <summary>
        /// Fills the import header from one header row. The Id is validated and stored as
        /// AlternativeId before anything else can throw, so the catch in the per-document
        /// ImporSheet can log the error against the sheet Id. The method then checks mandatory
        /// fields, the currency and the sale report type, and copies the values. Optional cells
        /// fall back to 0 or empty text.
        /// </summary>
        public void FillDocumentImport(DocumentSheet docImport, DataRow docSbo)
        {
            // A local CurrenciesService serves both the currency validation and the partner-based
            // currency lookup.
            CurrenciesService currenciesService = new CurrenciesService();
            ValidFields(docSbo, DocumentSheet.FieldsName.Id, DbType.Int32);
            docImport.AlternativeId = docSbo[DocumentSheet.FieldsName.Id].To<int>();
            ValidateMandatoryHeaderFields(docSbo);
            ValidCurrency(currenciesService, docSbo);
            // An absent sale report type becomes 0, and the value must be a defined
            // ProductSaleReportTypeEnum member or the row is rejected.
            int productSaleReportType = docSbo[DocumentSheet.FieldsName.ProductSaleReportType]?.To<int>() ?? 0;
            string currency = docSbo[DocumentSheet.FieldsName.Currency]?.To<string>() ?? string.Empty;
            if (!Enum.IsDefined(typeof(ProductSaleReportTypeEnum), productSaleReportType))
                throw new Exception(i18n("Informativo de Venda Padrão inválido"));

            // The record stays in this waiting status until UpdateDocSheet or
            // UpdateDocSheetContractAdditive marks it Imported after the save.
            docImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
            docImport.CompanyID = docSbo[DocumentSheet.FieldsName.CompanyID].To<int>();
            docImport.CardCode = docSbo[DocumentSheet.FieldsName.CardCode].To<string>();
            docImport.CardName = docSbo[DocumentSheet.FieldsName.CardName].To<string>();
            docImport.DocDate = docSbo[DocumentSheet.FieldsName.DocDate].To<DateTime>();
            docImport.DocDueDate = docSbo[DocumentSheet.FieldsName.DocDueDate].To<DateTime>();
            docImport.SlpCode = docSbo[DocumentSheet.FieldsName.SlpCode]?.To<int>() ?? 0;
            docImport.GroupNum = docSbo[DocumentSheet.FieldsName.GroupNum]?.To<short>() ?? 0;
            docImport.Classification = docSbo[DocumentSheet.FieldsName.Classification + "Id"].To<int>();
            // The sheet's DocEntry column becomes ContractOriginId. When additives are being
            // created, SaveDocuments uses it to find an existing contract by alternative number.
            docImport.ContractOriginId = docSbo[DocumentSheet.FieldsName.DocEntry]?.To<string>() ?? string.Empty;
            docImport.ObjectOfTheContract = docSbo[DocumentSheet.FieldsName.ObjectOfTheContract]?.To<string>() ?? string.Empty;
            docImport.PayMethod = docSbo[Obberel.DI.B1.Documents.Document.FieldsName.PeyMethod]?.To<string>() ?? string.Empty;
            docImport.Comments = docSbo[Obberel.DI.B1.Documents.Document.FieldsName.Comments]?.To<string>() ?? string.Empty;
            docImport.Project = docSbo[DocumentSheet.FieldsName.Project]?.To<string>() ?? string.Empty;
            // Only a cell whose value converts to 1 turns these flags on; an empty cell gives
            // false.
            docImport.AllowChangePartner = GetValueBoolean(docSbo[DocumentSheet.FieldsName.AllowChangePartner]);
            // The stored currency may differ from the validated sheet value, because the service
            // can replace it based on the partner's CardCode.
            docImport.Currency = currenciesService.GetCurrencyFromPartnerIfNecessary(currency, docImport.CardCode);
            docImport.AvailableProduct = GetValueBoolean(docSbo[DocumentSheet.FieldsName.AvailableProduct]);
            docImport.ProductSaleReportTypeEnum = (ProductSaleReportTypeEnum)productSaleReportType;
        }

        /// <summary>
        /// Fills one import line. Mandatory fields are checked first. Each enum code, taken as 0
        /// when the cell is absent, must be a defined member of its enum, otherwise the line is
        /// rejected with a message naming the field. After that the values are copied, and two
        /// rules depend on the billing type: installment lines need InstallmentsTotal, and
        /// recurrence or measured-installment lines need BirthdayDate.
        /// </summary>
        public void FillDocumentImportLine(DocumentLineSheet documentImportLine, DataRow docLineSbo)
        {
            ValidateMandatoryLineFields(docLineSbo);
            int measurementBy = docLineSbo[DocumentLineSheet.FieldsName.MeasurementById]?.To<int>() ?? 0;
            int billingType = docLineSbo[DocumentLineSheet.FieldsName.BillingType]?.To<int>() ?? 0;
            int recurrenceType = docLineSbo[DocumentLineSheet.FieldsName.RecurrenceType]?.To<int>() ?? 0;
            int readjustmentValueType = docLineSbo[DocumentLineSheet.FieldsName.ReadjustmentValueType]?.To<int>() ?? 0;
            int saleReportValueSource = docLineSbo[DocumentLineSheet.FieldsName.SaleReportValueSource]?.To<int>() ?? 0;
            int saleRepRangeType = docLineSbo[DocumentLineSheet.FieldsName.SaleRepRangeType]?.To<int>() ?? 0;
            int condominiumIndexType = docLineSbo[DocumentLineSheet.FieldsName.CondominiumIndexTypeId]?.To<int>() ?? 0;

            // Enum.IsDefined checks the exact integer, so a code such as 99 fails even when the
            // cell is filled, and 0 passes only if the enum defines 0.
            if (!Enum.IsDefined(typeof(MeasurementByEnum), measurementBy))
                throw new Exception(i18n("Tipo de medição inválido"));
            if (!Enum.IsDefined(typeof(BillingTypeEnum), billingType))
                throw new Exception(i18n("Tipo de faturamento inválido"));
            if (!Enum.IsDefined(typeof(RecurrenceTypeEnum), recurrenceType))
                throw new Exception(i18n("Tipo de recorrência inválido"));
            if (!Enum.IsDefined(typeof(ReadjustmentValueTypeEnum), readjustmentValueType))
                throw new Exception(i18n("Tipo do valor do reajuste inválido"));
            if (!Enum.IsDefined(typeof(SaleReportValueSourceEnum), saleReportValueSource))
                throw new Exception(i18n("Origem do valor do inf. de venda inválido na linha do item"));
            if (!Enum.IsDefined(typeof(SaleRepRangeTypeEnum), saleRepRangeType))
                throw new Exception(i18n("Tipo de intervalo de valor inválido na linha do item"));
            if (!Enum.IsDefined(typeof(CondominiumIndexTypeEnum), condominiumIndexType))
                throw new Exception(i18n("Índice de cálculo do condomínio inválido na linha do item"));

            documentImportLine.AlternativeId = docLineSbo[DocumentLineSheet.FieldsName.Id].To<int>();
            documentImportLine.AlternativeDocImportId = docLineSbo[DocumentLineSheet.FieldsName.DocumentImportId].To<int>();
            documentImportLine.ItemCode = docLineSbo[DocumentLineSheet.FieldsName.ItemCode].To<string>();
            documentImportLine.Description = docLineSbo["ItemName"].To<string>();
            documentImportLine.Quantity = docLineSbo[DocumentLineSheet.FieldsName.Quantity].To<decimal>();
            documentImportLine.PriceUnit = docLineSbo[DocumentLineSheet.FieldsName.PriceUnit].To<decimal>();
            documentImportLine.Usage = docLineSbo[DocumentLineSheet.FieldsName.Usage]?.To<int>() ?? 0;
            documentImportLine.MeasureUnit = docLineSbo[DocumentLineSheet.FieldsName.MeasureUnit].To<string>();
            documentImportLine.OcrCode = docLineSbo[DocumentLineSheet.FieldsName.OcrCode]?.To<string>() ?? string.Empty;
            documentImportLine.OcrCode2 = docLineSbo[DocumentLineSheet.FieldsName.OcrCode2]?.To<string>() ?? string.Empty;
            documentImportLine.OcrCode3 = docLineSbo[DocumentLineSheet.FieldsName.OcrCode3]?.To<string>() ?? string.Empty;
            documentImportLine.OcrCode4 = docLineSbo[DocumentLineSheet.FieldsName.OcrCode4]?.To<string>() ?? string.Empty;
            documentImportLine.OcrCode5 = docLineSbo[DocumentLineSheet.FieldsName.OcrCode5]?.To<string>() ?? string.Empty;
            documentImportLine.LineNum = docLineSbo[DocumentLineSheet.FieldsName.LineNum]?.To<int>() ?? 0;
            documentImportLine.QtdHired = docLineSbo[DocumentLineSheet.FieldsName.QtdHired]?.To<decimal>() ?? 0;
            documentImportLine.ProjectCode = docLineSbo[DocumentLineSheet.FieldsName.ProjectCode]?.To<string>() ?? string.Empty;
            documentImportLine.FinancialIndexId = docLineSbo[DocumentLineSheet.FieldsName.FinancialIndexId]?.To<int>() ?? 0;
            documentImportLine.MeasurementByEnum = (MeasurementByEnum)measurementBy;
            documentImportLine.BillingTypeEnum = (BillingTypeEnum)billingType;
            documentImportLine.RecurrenceTypeEnum = (RecurrenceTypeEnum)recurrenceType;

            // Installment billing makes InstallmentsTotal mandatory and non-zero; for other
            // billing types a blank total becomes 0.
            if (docLineSbo[DocumentLineSheet.FieldsName.BillingType].To<int>() == (int)BillingTypeEnum.Installment)
                ValidFields(docLineSbo, DocumentLineSheet.FieldsName.InstallmentsTotal, DbType.Int32);
            documentImportLine.InstallmentsTotal = docLineSbo[DocumentLineSheet.FieldsName.InstallmentsTotal]?.To<int>() ?? 0;
            documentImportLine.DueDateBase = docLineSbo[DocumentLineSheet.FieldsName.DueDateBase].To<DateTime>();

            // When DateBillingBase is blank, the line's DueDateBase is used in its place.
            object dateBillingBase = docLineSbo[DocumentLineSheet.FieldsName.DateBillingBase];
            documentImportLine.DateBillingBase = String.IsNullOrEmpty(dateBillingBase?.To<string>())
                ? docLineSbo[DocumentLineSheet.FieldsName.DueDateBase].To<DateTime>()
                : dateBillingBase.To<DateTime>();

            // Recurrence and MeasuredInstallment billing require a valid BirthdayDate, which is
            // checked before the value is read below.
            if (docLineSbo[DocumentLineSheet.FieldsName.BillingType].To<int>() == (int)BillingTypeEnum.Recurrence || docLineSbo[DocumentLineSheet.FieldsName.BillingType].To<int>() == (int)BillingTypeEnum.MeasuredInstallment)
                ValidFields(docLineSbo, DocumentLineSheet.FieldsName.BirthdayDate, DbType.DateTime);
            // BirthdayDate is left unassigned when the cell is DBNull. A non-DBNull value that
            // Verify.IsStringNull treats as null falls back to the current local time.
            if (!DBNull.Value.Equals(docLineSbo[DocumentLineSheet.FieldsName.BirthdayDate]))
                documentImportLine.BirthdayDate = !Verify.IsStringNull(docLineSbo[DocumentLineSheet.FieldsName.BirthdayDate])
                    ? docLineSbo[DocumentLineSheet.FieldsName.BirthdayDate].To<DateTime>()
                    : DateTime.Now;

            documentImportLine.InicialBalance = docLineSbo[DocumentLineSheet.FieldsName.InicialBalance]?.To<decimal>() ?? 0;
            documentImportLine.WhsCode = docLineSbo[DocumentLineSheet.FieldsName.WhsCode]?.To<string>() ?? string.Empty;
            documentImportLine.SlpCode = docLineSbo[DocumentLineSheet.FieldsName.SlpCode]?.To<int>() ?? 0;
            documentImportLine.ReadjustmentValueTypeEnum = (ReadjustmentValueTypeEnum)readjustmentValueType;
            documentImportLine.DueDateBaseDay = docLineSbo[DocumentLineSheet.FieldsName.DueDateBaseDay]?.To<int>() ?? 0;
            documentImportLine.DateBillingBaseDay = docLineSbo[DocumentLineSheet.FieldsName.DateBillingBaseDay]?.To<int>() ?? 0;
            documentImportLine.TypeCalculation = docLineSbo[DocumentLineSheet.FieldsName.TypeCalculation]?.To<int>() ?? 0;
            // ReferenceDate was already checked in ValidateMandatoryLineFields, so the conversion
            // here receives a valid date.
            documentImportLine.ReferenceDate = docLineSbo[DocumentLineSheet.FieldsName.ReferenceDate].To<DateTime>();
            documentImportLine.SaleReportValueBase = docLineSbo[DocumentLineSheet.FieldsName.SaleReportValueBase]?.To<decimal>() ?? 0;
            documentImportLine.SaleReportValueSourceEnum = (SaleReportValueSourceEnum)saleReportValueSource;
            documentImportLine.SaleRepRangeTypeEnum = (SaleRepRangeTypeEnum)saleRepRangeType;
            documentImportLine.CondominiumIndexTypeEnum = (CondominiumIndexTypeEnum)condominiumIndexType;
            documentImportLine.GrossUpPercent = docLineSbo[DocumentLineSheet.FieldsName.GrossUpPercent]?.To<decimal>() ?? 0;
            documentImportLine.UseListItems = docLineSbo[DocumentLineSheet.FieldsName.UseListItems]?.To<int>() ?? 0;
        }

        /// <summary>
        /// Resolves the enterprise code to an undertaking, which must exist and pass
        /// ValidIfAvailable, and stores the database Id and code rather than the sheet text.
        /// AlternativeId is set before the product loop because AddDocUndertakingProduct compares
        /// each product row's DocumentImportID with it.
        /// </summary>
        private void FillDocumentLineSheetEnterprise(DocumentLineSheetEnterprise docLineSheetEnterprise, DataRow lineEnterprise, EnumerableRowCollection<DataRow> sheetProducts)
        {
            string enterpriseCode = lineEnterprise[DocumentLineSheetEnterprise.FieldsName.EnterpriseCode]?.To<string>() ?? "";
            Undertaking undertaking = _undertakingService.GetByCode(enterpriseCode);
            if (undertaking == null) throw new Exception(i18n("Empreendimento com código [{0}] não encontrado.", enterpriseCode));
            undertaking.ValidIfAvailable();

            docLineSheetEnterprise.AlternativeId = lineEnterprise[DocumentLineSheetEnterprise.FieldsName.Id]?.To<int>() ?? 0;
            docLineSheetEnterprise.AlternativeDocImportId = lineEnterprise[DocumentLineSheetEnterprise.FieldsName.DocumentImportId]?.To<int>() ?? 0;
            docLineSheetEnterprise.EnterpriseId = undertaking.Id;
            docLineSheetEnterprise.EnterpriseCode = undertaking.Code;
            docLineSheetEnterprise.DistributionPercentage = lineEnterprise[DocumentLineSheetEnterprise.FieldsName.DistributionPercentage]?.To<decimal>() ?? 0;

            // Every product row of the document is passed in; AddDocUndertakingProduct keeps only
            // rows that point to this enterprise row's Id.
            foreach (DataRow rowProduct in sheetProducts) AddDocUndertakingProduct(docLineSheetEnterprise, rowProduct);
        }

        /// <summary>
        /// Looks up the product by the already-resolved EnterpriseId and the sheet code, so the
        /// enterprise must be filled first. The product then goes through ValidProductToImport and
        /// its own availability check before its Id and code are stored.
        /// </summary>
        private void FillDocumentUndertakingProductSheet(DocumentUndertakingProductSheet docProduct, DataRow rowProduct, DocumentLineSheetEnterprise docUndertaking)
        {
            string productCode = rowProduct[DocumentUndertakingProductSheet.FieldsName.ProductCode]?.To<string>() ?? "";
            UndertakingProduct product = _undertakingProductService.GetByUndertakingIdAndCode(docUndertaking.EnterpriseId, productCode);
            if (product == null) throw new Exception(i18n("Produto com código [{0}] não encontrado.", productCode));
            ValidProductToImport(docUndertaking, product);
            product.ValidIfAvailable();

            docProduct.AlternativeId = rowProduct[DocumentUndertakingProductSheet.FieldsName.Id]?.To<int>() ?? 0;
            docProduct.AlternativeDocImportUndertakingId = rowProduct[DocumentUndertakingProductSheet.FieldsName.DocumentImportID]?.To<int>() ?? 0;
            docProduct.ProductId = product.Id;
            docProduct.ProductCode = product.Code;
        }

        /// <summary>
        /// Applies three rules in order: the product must belong to the document's undertaking, it
        /// must pass the service's check for links to a contract, and it must be Postable. Each
        /// failure throws with the product Id and code in the message.
        /// </summary>
        private void ValidProductToImport(DocumentLineSheetEnterprise docUndertaking, UndertakingProduct product)
        {
            int productId = product.Id;
            string productCode = product.Code;
            if (docUndertaking.EnterpriseId != product.UndertakingId)
                throw new Exception(i18n("O produto [{0}]-[{1}] não está vinculado ao empreendimento [{2}]-[{3}]{4} Verifique o vínculo entre empreendimento e produto.",
                    productId, productCode, docUndertaking.EnterpriseId, docUndertaking.EnterpriseCode, Environment.NewLine));

            _undertakingProductService.ValidIfLinkedAtContract(productId, productCode);

            if (!product.Postable)
                throw new Exception(i18n("Produto [{0}]-[{1}] não é ativo. Somente produto ativo pode ser vinculado a um contrato.", productId, productCode));
        }

        #region Import Sheet

        /// <summary>
        /// OnStartProcessDoc is raised with 0 percent, OnProcessDoc once per processed document,
        /// and OnEndProcessDoc with 100 percent.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        /// <summary>
        /// Imports every header row. A missing sales information, undertaking or product table
        /// becomes an empty sequence, so a workbook with only header and line sheets still works;
        /// SheetHeader and SheetLine must be present. The child rows of each header are selected
        /// with deferred LINQ queries that run inside the per-document ImporSheet. A failing
        /// document is logged to Hists and the loop moves on.
        /// </summary>
        public void ImporSheet(IImportationSheetParam importationSheetParam, bool isCreatingAdditives)
        {
            SetOnStartProcessDoc(ContractOne.Common.Localizations.LanguageExtension.i18n("Importação de documento"));

            EnumerableRowCollection<DataRow> sheetLine = importationSheetParam.SheetLine.AsEnumerable();
            EnumerableRowCollection<DataRow> sheetSelasInformation = (importationSheetParam.SheetSalesInformation?.AsEnumerable() ?? new DataTable().AsEnumerable());
            EnumerableRowCollection<DataRow> sheetEnterprise = (importationSheetParam.SheetUndertaking?.AsEnumerable() ?? new DataTable().AsEnumerable());
            EnumerableRowCollection<DataRow> sheetProduct = (importationSheetParam.SheetProduct?.AsEnumerable() ?? new DataTable().AsEnumerable());
            int rowCountOfDocSheet = importationSheetParam.SheetHeader.Rows.Count;
            int count = 0;
            // Results from the previous run are dropped, so DocumentSheets describes only this
            // run.
            DocumentSheets.Clear();
            foreach (DataRow docSbo in importationSheetParam.SheetHeader.Rows)
            {
                int documentId = docSbo[DocumentSheet.FieldsName.Id].To<int>();
                var lines = sheetLine.Where(docLine => docLine[DocumentLineSheet.FieldsName.DocumentImportId].To<int>() == documentId);
                var linesSheetIds = lines.Select(l => l[DocumentLineSheet.FieldsName.Id].To<int>());
                var linesSheetSelaInformation = sheetSelasInformation.Where(s => linesSheetIds.Contains(s[DocumentLineSheetSalesInfomation.FieldsName.LineId].To<int>()));
                var linesEnterprise = sheetEnterprise.Where(docLine => docLine[DocumentLineSheetEnterprise.FieldsName.DocumentImportId].To<int>() == documentId);
                var undertakingSheetIds = linesEnterprise.Select(undk => undk[DocumentLineSheetEnterprise.FieldsName.Id].To<int>());
                // Product rows point to enterprise rows, so they are selected by the Ids of this
                // document's enterprise rows.
                var products = sheetProduct.Where(prod => undertakingSheetIds.Contains(prod[DocumentUndertakingProductSheet.FieldsName.DocumentImportID].To<int>()));
                ImporSheet(docSbo, lines, linesSheetSelaInformation, linesEnterprise, products, importationSheetParam.ContractType, importationSheetParam.Hists, isCreatingAdditives);
                count++;
                // count is the number of header rows processed so far. With four headers, the
                // second call passes 2 and 4 to CalcPercentageProcess.
                SetOnProcessDoc(_percCalc.CalcPercentageProcess(count, rowCountOfDocSheet), true);
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Works like ImporSheet but only for header rows whose Id appears in SheetIds. Progress is
        /// computed from the selected list and the current row rather than a running count.
        /// </summary>
        public void ReImporSheet(IImportationSheetParam importationSheetParam, bool isCreatingAdditives)
        {
            SetOnStartProcessDoc(ContractOne.Common.Localizations.LanguageExtension.i18n("Reimportação de documentos"));

            EnumerableRowCollection<DataRow> sheetLine = importationSheetParam.SheetLine.AsEnumerable();
            EnumerableRowCollection<DataRow> sheetSelasInformation = (importationSheetParam.SheetSalesInformation?.AsEnumerable() ?? new DataTable().AsEnumerable());
            EnumerableRowCollection<DataRow> sheetEnterprise = (importationSheetParam.SheetUndertaking?.AsEnumerable() ?? new DataTable().AsEnumerable());
            EnumerableRowCollection<DataRow> sheetProduct = (importationSheetParam.SheetProduct?.AsEnumerable() ?? new DataTable().AsEnumerable());

            List<DataRow> docSheetsBefore = GetDocHeadsToReImport(importationSheetParam.SheetHeader, importationSheetParam.SheetIds);
            DocumentSheets.Clear();
            foreach (DataRow docSbo in docSheetsBefore)
            {
                int documentId = docSbo[DocumentSheet.FieldsName.Id].To<int>();
                var lines = sheetLine.Where(docLine => docLine[DocumentLineSheet.FieldsName.DocumentImportId].To<int>() == documentId);
                var linesSheetIds = lines.Select(l => l[DocumentLineSheet.FieldsName.Id].To<int>());
                var linesSheetSelaInformation = sheetSelasInformation.Where(s => linesSheetIds.Contains(s[DocumentLineSheetSalesInfomation.FieldsName.LineId].To<int>()));
                var linesEnterprise = sheetEnterprise.Where(docLine => docLine[DocumentLineSheetEnterprise.FieldsName.DocumentImportId].To<int>() == documentId);
                var undertakingSheetIds = linesEnterprise.Select(undk => undk[DocumentLineSheetEnterprise.FieldsName.Id].To<int>());
                var products = sheetProduct.Where(prod => undertakingSheetIds.Contains(prod[DocumentUndertakingProductSheet.FieldsName.DocumentImportID].To<int>()));
                ImporSheet(docSbo, lines, linesSheetSelaInformation, linesEnterprise, products, importationSheetParam.ContractType, importationSheetParam.Hists, isCreatingAdditives);
                SetOnProcessDoc(_percCalc.CalcPercentageProcess(docSheetsBefore, docSbo));
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Keeps the sheet order. Repeating an id in sheetIds does not duplicate a row, but two
        /// header rows with the same Id are both returned.
        /// </summary>
        private List<DataRow> GetDocHeadsToReImport(DataTable sheetHeader, List<int> sheetIds)
        {
            List<DataRow> row = new List<DataRow>();
            foreach (DataRow docSbo in sheetHeader.Rows)
                if (sheetIds.Contains(docSbo[DocumentSheet.FieldsName.Id].To<int>()))
                    row.Add(docSbo);
            return row;
        }

        /// <summary>
        /// Imports one document atomically. The DocumentSheet is created outside the try so the
        /// catch can still read its AlternativeId and contract type. The order matters: the type is
        /// set first for the error record, the header is filled and the classification checked,
        /// lines are added before sales information, because that step searches docImport.Lines,
        /// and enterprises with their products come before the save. trans.Complete runs only after
        /// a successful save and the add to DocumentSheets.
        /// </summary>
        public void ImporSheet(DataRow docHead,
            EnumerableRowCollection<DataRow> sheetLines,
            EnumerableRowCollection<DataRow> sheetLinesSelasInfomation,
            EnumerableRowCollection<DataRow> sheetLinesEnterprises,
            EnumerableRowCollection<DataRow> sheetProducts,
            ContractTypeEnum contractType,
            List<SheetDataHist> dataHists,
            bool isCreatingAdditives)
        {
            DocumentSheet docImport = DBContractOne.CreateObject<DocumentSheet>();
            try
            {
                using (TransManager trans = TransManager.GetTrans())
                {
                    DateTime now = DataBaseAdapter.GetServerDate();
                    SetFieldsOfDocument(docImport, contractType);
                    FillDocumentImport(docImport, docHead);
                    // Passes whether this document has any product rows at all; AllowLinkedProduct
                    // on the classification is required only in that case.
                    ValidClassificationToImportProduct(docHead, sheetProducts.Any(), contractType);
                    foreach (DataRow row in sheetLines) AddDocLineAndValid(docImport, row);
                    foreach (DataRow selaInfomation in sheetLinesSelasInfomation) AddDocLineSelasInfomationAndValid(docImport, selaInfomation);

                    foreach (DataRow lineEnterprise in sheetLinesEnterprises)
                    {
                        int docUndertakingId = lineEnterprise[DocumentLineSheetEnterprise.FieldsName.Id].To<int>();
                        // Narrows the document's products to those whose DocumentImportID equals
                        // this enterprise row's Id.
                        var products = sheetProducts.Where(p => p[DocumentUndertakingProductSheet.FieldsName.DocumentImportID].To<int>() == docUndertakingId);
                        AddDocLineEnterprise(docImport, lineEnterprise, products);
                    }

                    // Persists the import record and then the contract or additive; any exception
                    // here skips trans.Complete below.
                    SaveDocuments(docImport, docHead, isCreatingAdditives, sheetLines);
                    DocumentSheets.Add(docImport);
                    trans.Complete();
                }
            }
            catch (Exception ex)
            {
                // The failure is recorded with the sheet Id and the import service's
                // LineWithError, which holds whichever line or sales-information row id was set
                // last by AddDocLineAndValid or AddDocLineSelasInfomationAndValid. The exception
                // is not rethrown, so callers find failures only in dataHists.
                SheetDataHist errorException = SheetDataHist.SaveHist(docImport.AlternativeId,
                    _contractDocumentImportService.LineWithError,
                    docImport.ContractTypeEnum,
                    i18n("Criação de contrato não concluída!"),
                    ex.Message);
                dataHists.Add(errorException);
            }
        }

        #endregion Import Sheet

        /// <summary>
        /// Loads the header's classification by Id and enforces the rules tying it to the contract
        /// type. Provider contracts need a Buy classification and Customer contracts must not use
        /// one. When the document has product rows, the classification must also allow linked
        /// products. For example, a Customer document with a Buy classification throws before any
        /// line is read.
        /// </summary>
        private void ValidClassificationToImportProduct(DataRow docHead, bool sheetProducts, ContractTypeEnum contractType)
        {
            int classificationId = docHead[DocumentSheet.FieldsName.Classification + "Id"].To<int>();
            Classification classification = DBContractOne.GetByKey<Classification>(classificationId, "classificação");

            if (ContractTypeEnum.Provider == contractType && !(classification.TypeEnum == ClassificationTypeEnum.Buy))
            {
                throw new Exception(i18n("Somente é possivel vincular um contrato de Fornecedor para uma classificação de compra"));
            }
            if (ContractTypeEnum.Customer == contractType && classification.TypeEnum == ClassificationTypeEnum.Buy)
            {
                throw new Exception(i18n("Não é possível vincular um contrato de Cliente a uma classificação de compra"));
            }
            if (sheetProducts)
            {
                if (!classification.AllowLinkedProduct) throw new Exception(i18n("Não é possível vincular produtos a contratos com a classificação [{0}]. Parâmetro [{1}] não está habilitado na classificação.", classification.Name, Classification.FieldsDescription.AllowLinkedProduct));
            }
        }

        /// <summary>
        /// Validates that the enterprise row names a document. Rows belonging to another document
        /// are ignored even though ImporSheet already filters them by document. The remaining rows
        /// are fully validated, filled with their products and added to Enterprises.
        /// </summary>
        private void AddDocLineEnterprise(DocumentSheet docImport, DataRow lineEnterprise, EnumerableRowCollection<DataRow> sheetProducts)
        {
            ValidFields(lineEnterprise, DocumentLineSheetEnterprise.FieldsName.DocumentImportId, DbType.Int32);
            int documentImportId = lineEnterprise[DocumentLineSheetEnterprise.FieldsName.DocumentImportId].To<int>();
            if (docImport.AlternativeId != documentImportId) return;

            ValidateMandatoryDocumentLineSheetEnterpriseFields(lineEnterprise);
            var docUndertaking = DBContractOne.CreateObject<DocumentLineSheetEnterprise>();
            FillDocumentLineSheetEnterprise(docUndertaking, lineEnterprise, sheetProducts);
            docImport.Enterprises.Add(docUndertaking);
        }

        /// <summary>
        /// A product row is attached only when its DocumentImportID equals the enterprise row's
        /// sheet Id, which FillDocumentLineSheetEnterprise stores as AlternativeId.
        /// </summary>
        private void AddDocUndertakingProduct(DocumentLineSheetEnterprise docUndertaking, DataRow rowProduct)
        {
            ValidFields(rowProduct, DocumentUndertakingProductSheet.FieldsName.DocumentImportID, DbType.Int32);
            int documentImportId = rowProduct[DocumentUndertakingProductSheet.FieldsName.DocumentImportID].To<int>();
            if (docUndertaking.AlternativeId != documentImportId) return;

            ValidateMandatoryDocumentUndertakingProductSheetFields(rowProduct);
            var docProduct = DBContractOne.CreateObject<DocumentUndertakingProductSheet>();
            FillDocumentUndertakingProductSheet(docProduct, rowProduct, docUndertaking);
            docUndertaking.Products.Add(docProduct);
        }

        /// <summary>
        /// A sales information row is used only when the document has a line with the same sheet Id
        /// whose TypeCalculation is Report; any other row is skipped without an error.
        /// LineWithError is set to the row's Id before filling, so a validation failure is logged
        /// against this row.
        /// </summary>
        private void AddDocLineSelasInfomationAndValid(DocumentSheet docImport, DataRow selaInfomation)
        {
            ValidFields(selaInfomation, DocumentLineSheetSalesInfomation.FieldsName.DocumentImportId, DbType.Int32);
            int salesInformationLineId = selaInfomation[DocumentLineSheetSalesInfomation.FieldsName.LineId].To<int>();

            if (!docImport.Lines.Exists(l => l.TypeCalculation == (int)CalculationTypeEnum.Report && l.AlternativeId == salesInformationLineId))
                return;

            _contractDocumentImportService.LineWithError = selaInfomation[DocumentLineSheetSalesInfomation.FieldsName.Id].To<int>();
            FillDocumentImportLineSelasInfomation(docImport, selaInfomation);
        }

        /// <summary>
        /// The revenue type must exist before anything is copied. The sheet's LineId is stored both
        /// as the alternative line reference and as LineId.
        /// </summary>
        private void FillDocumentImportLineSelasInfomation(DocumentSheet docImport, DataRow rowSelaInfomation)
        {
            ValidateMandatoryLineSalesInfomationFields(rowSelaInfomation);
            DocumentLineSheetSalesInfomation salesInfomation = DBContractOne.CreateObject<DocumentLineSheetSalesInfomation>();
            int revenueTypeId = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.RevenueTypeId]?.To<int>() ?? 0;
            ValidIfRevenueTypeExist(revenueTypeId);

            salesInfomation.AlternativeId = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.Id]?.To<int>() ?? 0;
            salesInfomation.AlternativeDocLineImportId = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.LineId]?.To<int>() ?? 0;
            salesInfomation.LineId = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.LineId]?.To<int>() ?? 0;
            salesInfomation.EffectiveDataFinal = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.EffectiveDataFinal]?.To<DateTime>();
            salesInfomation.EffectiveDataInicial = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.EffectiveDataInicial]?.To<DateTime>();
            salesInfomation.InitialValue = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.InitialValue]?.To<decimal>() ?? 0;
            salesInfomation.Percent = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.Percent]?.To<decimal>() ?? 0;
            salesInfomation.EndValue = rowSelaInfomation[DocumentLineSheetSalesInfomation.FieldsName.EndValue]?.To<decimal>() ?? 0;
            salesInfomation.RevenueTypeId = revenueTypeId;
            docImport.SalesInfomation.Add(salesInfomation);
        }

        private void ValidateMandatoryLineSalesInfomationFields(DataRow rowSelaInfomation)
        {
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.LineId, DbType.Int32);
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.EffectiveDataFinal, DbType.DateTime);
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.EffectiveDataInicial, DbType.DateTime);
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.InitialValue, DbType.Decimal);
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.Percent, DbType.Decimal);
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.EndValue, DbType.Decimal);
            ValidFields(rowSelaInfomation, DocumentLineSheetSalesInfomation.FieldsName.RevenueTypeId, DbType.Int32);
        }

        /// <summary>
        /// Lines of other documents are skipped. For a matching line the Id is validated and
        /// recorded in LineWithError before filling, so any later exception points to this line.
        /// </summary>
        private void AddDocLineAndValid(DocumentSheet docImport, DataRow line)
        {
            if (!docImport.AlternativeId.Equals(line[DocumentLineSheet.FieldsName.DocumentImportId].To<int>())) return;

            ValidFields(line, DocumentLineSheet.FieldsName.Id, DbType.Int32);
            _contractDocumentImportService.LineWithError = line[DocumentLineSheet.FieldsName.Id].To<int>();
            DocumentLineSheet docLine = DBContractOne.CreateObject<DocumentLineSheet>();
            FillDocumentImportLine(docLine, line);
            docImport.Lines.Add(docLine);
        }

        /// <summary>
        /// Saves the import record first. When additives are requested and a contract with the
        /// document's ContractOriginId as alternative number exists, an additive is built from the
        /// first match and the method returns early, skipping contract validation and user fields.
        /// Otherwise, including when no match is found, the header and lines are validated, a new
        /// contract is filled, given the header row's user fields and added, and the import record
        /// is updated with the result.
        /// </summary>
        public void SaveDocuments(DocumentSheet docImport, DataRow docHead, bool isCreatingAdditives, EnumerableRowCollection<DataRow> sheetLines = null, DataRow sheetGrupedIten = null)
        {
            docImport.Add();

            Contract contract = DBContractOne.CreateObject<Contract>();
            if (isCreatingAdditives)
            {
                var contractsByAlternativeNumber =
                    contract.GetContractsByAlternativeNumber(docImport.ContractOriginId, docImport.ContractTypeEnum);

                if (contractsByAlternativeNumber.Count != 0)
                {
                    ContractAdditive additive = CreateContractAdditiveByDocumentSheet(contractsByAlternativeNumber.FirstOrDefault(), docImport, sheetLines, isCreatingAdditives);
                    UpdateDocSheetContractAdditive(docImport, additive);
                    return;
                }
            }

            ValidFildsContract(docImport);
            FillContractByDocumentSheet(contract, docImport, sheetLines, sheetGrupedIten);
            contract.FillUserFieldsByDocument(docHead);
            _contractService.Add(contract);
            UpdateDocSheet(docImport, contract);
        }

        /// <summary>
        /// Runs the header checks in order and throws at the first failure. Company source and
        /// business partner must exist, and the partner's name overwrites CardName. The dates are
        /// checked, the project only when ProjectInContract is set, and the salesperson only when
        /// SlpCode is not 0. The payment term is always checked, and the payment method only when
        /// given. The currency is compared unless the partner's currency is "##". Finally the sale
        /// report type, the active classification and the lines are checked.
        /// </summary>
        private void ValidFildsContract(DocumentSheet docImport)
        {
            CompanySource companySource = _companySourceService.ExistCompanySource(docImport.CompanyID);
            ExistCompanySource(companySource);
            BusinessPartner businessPartner = _businessPartnerSboService.ExistBusinessPartner(docImport.CardCode);
            ExistBusinessPartner(businessPartner);
            if (businessPartner.CardName != docImport.CardName) docImport.CardName = businessPartner.CardName;
            DateIsValid(docImport.DocDueDate, docImport.DocDate);
            if (_setting.ProjectInContract)
            {
                ProjectAdapter project = _projectService.ExistProject(docImport.Project);
                ExistProject(project);
                ProjectIsActive(project);
            }
            if (!(docImport.SlpCode == 0))
            {
                SalesPerson salesPerson = _salesPersonService.ExistSalesPerson(docImport.SlpCode);
                ExistSalesPerson(salesPerson);
                SalesPersonIsActive(salesPerson);
            }
            ExistGroupNum(_paymentTermService.ExistGroupNum(docImport.GroupNum));
            if (!String.IsNullOrEmpty(docImport.PayMethod))
            {
                ExistPayMethod(_paymentMethodService.ExistPayMethod(docImport.PayMethod));
                ExitRegistrationWithThisPaumentMethod(_bussinessPartnerPaymentMethodService.ExitRegistrationWithThisPaumentMethod(docImport.PayMethod, docImport.CardCode), docImport.PayMethod);
            }
            // The partner currency is compared with the document currency only when it differs
            // from "##".
            if (businessPartner.Currency != "##")
            {
                ValidImportationContractFields.ValidCurrency(businessPartner.Currency, docImport.Currency);
            }
            ValidProductSaleReportType(docImport.ProductSaleReportTypeEnum);
            Classification classification = _classificationService.GetClassificationById(docImport.Classification);
            IsActiveClassification(classification.NotActive);
            // The customer flag and the company source's business place decide whether line
            // warehouses are validated.
            ValidFildsContractLine(docImport.Lines, docImport.IsContractTypeCustomer(), companySource.BusinessPlaceId, _setting.ProjectInContract);
        }

        /// <summary>
        /// Checks each line against the master data. The item must exist and its stored name
        /// replaces the line description. The billing and recurrence types, dates, usage and unit
        /// of measure follow, then the cost-center codes, the warehouse for inventory items on
        /// customer contracts, the project when required and the salesperson when not 0.
        /// </summary>
        private void ValidFildsContractLine(List<DocumentLineSheet> lines, bool customer, int businessPlaceId, bool projectInContract)
        {
            UnitMeasurementService unitMeasurementService = new UnitMeasurementService();
            DimensionService dimensionService = new DimensionService();
            foreach (DocumentLineSheet docLine in lines)
            {
                Item item = _itemService.ExistItemCode(docLine.ItemCode);
                ExistItemCode(item);
                if (item.ItemName != docLine.Description) docLine.Description = item.ItemName;
                ValidBillingTypeEnum(docLine.BillingTypeEnum);
                ValidRecurrenceTypeEnum(docLine.RecurrenceTypeEnum);
                ValidDateLine(docLine.BirthdayDate, docLine.DueDateBase);
                ExistUsageId(_usageService.ExistUsageId(docLine.Usage));
                GetUnitMeasure(unitMeasurementService.GetUnitMeasure(docLine.MeasureUnit));
                // The five cost-center codes are checked only when the first one is filled. For
                // example, an empty OcrCode with a filled OcrCode2 checks none of them;
                // ValidOcrCode itself skips the empty entries.
                if (!String.IsNullOrEmpty(docLine.OcrCode))
                {
                    var ocrs = new[]
                    {
                        new {Ocr = docLine.OcrCode, DimCode = 1},
                        new {Ocr = docLine.OcrCode2, DimCode = 2},
                        new {Ocr = docLine.OcrCode3, DimCode = 3},
                        new {Ocr = docLine.OcrCode4, DimCode = 4},
                        new {Ocr = docLine.OcrCode5, DimCode = 5}
                    };
                    foreach (var ocr in ocrs)
                    {
                        string code = ocr.Ocr;
                        int dimCode = ocr.DimCode;
                        ValidOcrCode(dimensionService, code, dimCode);
                    }
                }
                // The warehouse must exist and belong to the company's business place only for
                // inventory items on customer contracts.
                if (item.InvntItem == eYesNo.Yes & customer)
                {
                    Warehouse warehouse = _iWarehouseService.ExistWhsCode(docLine.WhsCode);
                    ExistWhsCode(warehouse);
                    BplidIsValid(warehouse, businessPlaceId);
                }
                if (projectInContract)
                {
                    ProjectAdapter projectLine = _projectService.ExistProject(docLine.ProjectCode);
                    ExistProject(projectLine);
                    ProjectIsActive(projectLine);
                }
                if (!(docLine.SlpCode == 0))
                {
                    SalesPerson salesPerson = _salesPersonService.ExistSalesPerson(docLine.SlpCode);
                    ExistSalesPerson(salesPerson);
                    SalesPersonIsActive(salesPerson);
                }

                HashSet<MeasurementByEnum> measurementByEnumsRecurrence = new HashSet<MeasurementByEnum>()
                {
                    MeasurementByEnum.ByValue, MeasurementByEnum.ByPercent, MeasurementByEnum.ByQuantity
                };

                ValidRecurrenceTypeEnum(docLine.MeasurementByEnum);
            }
        }

        /// <summary>
        /// An empty code is accepted. A filled code must exist, be active and belong to dimension
        /// dimCode, and that dimension must be active. The checks run in this order, so the first
        /// failing one gives the message.
        /// </summary>
        private void ValidOcrCode(DimensionService dimensionService, string ocrCode, int dimCode)
        {
            if (!String.IsNullOrEmpty(ocrCode))
            {
                CenterCostsCode centerCostsCode = _centerCostsCodeService.ExistOcrCode(ocrCode);
                ExistOcrCode(centerCostsCode, ocrCode, dimCode);
                OcrCodeIsActive(centerCostsCode, ocrCode, dimCode);
                DimCodeIsValid(centerCostsCode, ocrCode, dimCode);
                DimCodeIsActive(dimensionService.IsActive(centerCostsCode.DimCode), dimCode);
            }
        }

        /// <summary>
        /// Equipment variant of the save: there is no additive branch and no ValidFildsContract
        /// call. The equipment list is built while the contract is filled, the contract is added,
        /// and only then are the equipments saved with that contract, before the import record is
        /// updated.
        /// </summary>
        public void SaveDocumentsEquipment(DocumentSheet docImport, DataRow docHead, EnumerableRowCollection<DataRow> sheetLines = null, DataRow sheetGrupedIten = null)
        {
            docImport.Add();

            Contract contract = DBContractOne.CreateObject<Contract>();
            var contractEquipment = FillContractByDocumentSheetEquipemnt(contract, docImport, sheetLines, sheetGrupedIten);
            contract.FillUserFieldsByDocument(docHead);
            _contractService.Add(contract);
            _contractEquipmentService.SaveEquipments(contractEquipment, contract, _setting.CreateQuerySearchingForSapStandardItemSerialNumber);
            UpdateDocSheet(docImport, contract);
        }

        /// <summary>
        /// Customer maps to the customer integration source; every other contract type maps to the
        /// provider source.
        /// </summary>
        public void SetFieldsOfDocument(DocumentSheet docImport, ContractTypeEnum type)
        {
            docImport.ContractTypeEnum = type;
            docImport.IntegrationSourceEnum = type == ContractTypeEnum.Customer
                ? IntegrationSourceEnum.ContractsEntryCustomer
                : IntegrationSourceEnum.ContractsEntryProvider;
        }

        /// <summary>
        /// Links each import line to the contract line whose DocumentLineSheetId equals the import
        /// line's Id, so the import lines must already carry their saved Ids. Lines without a match
        /// keep their previous DocEntry. The header then records the contract Id, the Imported
        /// status and the Contract place, and is updated.
        /// </summary>
        public void UpdateDocSheet(DocumentSheet docImport, Contract contract)
        {
            foreach (var docLine in docImport.Lines)
            {
                foreach (var line in contract.Lines)
                {
                    if (line.DocumentLineSheetId == docLine.Id)
                    {
                        docLine.DocEntry = line.Id;
                        docLine.StateRecord = eState.Update;
                    }
                }
            }
            docImport.DocEntry = contract.Id;
            docImport.StatusImportEnum = ImportStatusEnum.Imported;
            docImport.StateRecord = eState.Update;
            docImport.PlaceId = ApprovalPlaceEnum.Contract.To<int>();
            docImport.Update();
        }

        /// <summary>
        /// Links lines by position, not by Id: the n-th import line gets the n-th additive line.
        /// With three import lines and two additive lines, the third import line is left unchanged.
        /// The header is marked Imported with the ContractAdditive place.
        /// </summary>
        public void UpdateDocSheetContractAdditive(DocumentSheet docImport, ContractAdditive contractAdditive)
        {
            int lineIndex = 0;
            foreach (var docLine in docImport.Lines)
            {
                var line = contractAdditive.Lines.ElementAtOrDefault(lineIndex++);
                if (line != null)
                {
                    docLine.DocEntry = line.Id;
                    docLine.StateRecord = eState.Update;
                }
            }
            docImport.DocEntry = contractAdditive.Id;
            docImport.StatusImportEnum = ImportStatusEnum.Imported;
            docImport.StateRecord = eState.Update;
            docImport.PlaceId = ApprovalPlaceEnum.ContractAdditive.To<int>();
            docImport.Update();
        }

        /// <summary>
        /// Fills the contract header before its lines, because the line fill receives the same
        /// contract.
        /// </summary>
        public void FillContractByDocumentSheet(Contract contract, DocumentSheet docImport,
            EnumerableRowCollection<DataRow> sheetLines, DataRow sheetGrupedIten = null)
        {
            _contractDocumentImportService.FillContractByDocImportSheet(contract, docImport);
            _contractDocumentImportService.FillContractLineByDocImportSheet(contract, docImport, sheetLines);
        }

        /// <summary>
        /// Metodo responsável por verificar os contratos do document import sheet e retornar em forma de ContractAdditive
        /// </summary>
        /// <param name="contract"></param>
        /// <param name="docImport"></param>
        /// <param name="sheetLines"></param>
        public ContractAdditive CreateContractAdditiveByDocumentSheet(Contract contract, DocumentSheet docImport,
            EnumerableRowCollection<DataRow> sheetLines, bool isCreatingAdditives)
        {
            // Copies the sheet document into a plain DocumentImport, builds its lines from the
            // sheet lines and passes both to the import service to create an additive for the
            // given contract. The additive gets the server date as CreateDate and is added before
            // being returned, so UpdateDocSheetContractAdditive can read its saved line Ids.
            var docImportBase = new DocumentImport();

            bool createAdditive = true;
            docImportBase = FillDocumentImportByDocumentSheet(docImportBase, docImport);
            docImportBase.Lines = FillDocumentImportLineByDocumentSheetLine(docImportBase, docImport, sheetLines);

            ContractAdditive additive = _service.CreateAdditiveFromDocImport(docImportBase, contract.Id, isCreatingAdditives, createAdditive);
            additive.CreateDate = ServerDate.GetServerDate();
            additive.Add();

            return additive;
        }

        /// <summary>
        /// Copies the header field by field. A property added to DocumentSheet does not reach the
        /// additive unless it is also assigned here.
        /// </summary>
        private DocumentImport FillDocumentImportByDocumentSheet(DocumentImport document, DocumentSheet docImport)
        {
            document.StatusImportId = docImport.StatusImportId;
            document.IntegrationSource = docImport.IntegrationSource;
            document.DocEntry = docImport.DocEntry;
            document.DocType = docImport.DocType;
            document.CANCELED = docImport.CANCELED;
            document.ContactCode = docImport.ContactCode;
            document.DocDate = docImport.DocDate;
            document.DocRefDate = docImport.DocRefDate;
            document.DocTime = docImport.DocTime;
            document.TaxDate = docImport.TaxDate;
            document.DocDueDate = docImport.DocDueDate;
            document.Reserve = docImport.Reserve;
            document.CardCode = docImport.CardCode;
            document.CardName = docImport.CardName;
            document.BPDiscount = docImport.BPDiscount;
            document.ShipToCode = docImport.ShipToCode;
            document.PayToCode = docImport.PayToCode;
            document.PayMethod = docImport.PayMethod;
            document.Installmnt = docImport.Installmnt;
            document.OwnerCode = docImport.OwnerCode;
            document.SlpCode = docImport.SlpCode;
            document.DocTotal = docImport.DocTotal;
            document.Profitability = docImport.Profitability;
            document.BeforeDiscount = docImport.BeforeDiscount;
            document.DiscPrcnt = docImport.DiscPrcnt;
            document.DiscSum = docImport.DiscSum;
            document.TotalExpns = docImport.TotalExpns;
            document.Tax = docImport.Tax;
            document.Carrier = docImport.Carrier;
            document.Incoterms = docImport.Incoterms;
            document.Comments = docImport.Comments;
            document.GroupNum = docImport.GroupNum;
            document.CompanyID = docImport.CompanyID;
            document.Agreement = docImport.Agreement;
            document.ContractCode = docImport.ContractCode;
            document.Source = docImport.Source;
            document.SplIDSeparation = docImport.SplIDSeparation;
            document.PrintedIn = docImport.PrintedIn;
            document.ObjType = docImport.ObjType;
            document.DocNum = docImport.DocNum;
            document.NfRef = docImport.NfRef;
            document.Programed = docImport.Programed;
            document.Header = docImport.Header;
            document.Footer = docImport.Footer;
            document.DiscountTaxValue = docImport.DiscountTaxValue;
            document.DiscountPrcCondPayment = docImport.DiscountPrcCondPayment;
            document.DocRef = docImport.DocRef;
            document.FileName = docImport.FileName;
            document.DateTimeStartImportation = docImport.DateTimeStartImportation;
            document.DateTimeEndImportation = docImport.DateTimeEndImportation;
            document.StatusIntegration = docImport.StatusIntegration;
            document.StatusIntegrationId = docImport.StatusIntegrationId;
            document.VersionLayout = docImport.VersionLayout;
            document.CpfCnpjClient = docImport.CpfCnpjClient;
            document.EmailClient = docImport.EmailClient;
            document.CpfCnpjDistributor = docImport.CpfCnpjDistributor;
            document.CodeReanson = docImport.CodeReanson;
            document.IsFinalized = docImport.IsFinalized;
            document.SiglaIndustry = docImport.SiglaIndustry;
            document.TermNegotiated = docImport.TermNegotiated;
            document.TypeSale = docImport.TypeSale;
            document.Margin = docImport.Margin;
            document.TypeOrder = docImport.TypeOrder;
            document.RecalculationDiscount = docImport.RecalculationDiscount;
            document.IndicatedCpfOrCnpj = docImport.IndicatedCpfOrCnpj;
            document.PointCommercial = docImport.PointCommercial;
            document.ArchiveId = docImport.ArchiveId;
            document.Project = docImport.Project;
            document.Classification = docImport.Classification;
            document.ContractOriginId = docImport.ContractOriginId;
            document.ProBonoRelationShip = docImport.ProBonoRelationShip;
            document.ExpensesRefund = docImport.ExpensesRefund;
            document.ObjectOfTheContract = docImport.ObjectOfTheContract;
            document.Fine = docImport.Fine;
            document.AllowAdvance = docImport.AllowAdvance;
            document.Royalties = docImport.Royalties;
            document.RoyaltiesDesc = docImport.RoyaltiesDesc;
            document.DocRefTypeId = docImport.DocRefTypeId;
            document.ProductSaleReportType = docImport.ProductSaleReportType;
            return document;
        }

        /// <summary>
        /// Builds one DocumentImportLine per sheet line, in the order of docImport.Lines, which
        /// UpdateDocSheetContractAdditive relies on when it matches lines by position. UnitMsr and
        /// MeasureUnit both receive the sheet's MeasureUnit.
        /// </summary>
        private List<DocumentImportLine> FillDocumentImportLineByDocumentSheetLine(DocumentImport document, DocumentSheet docImport, EnumerableRowCollection<DataRow> sheetLines)
        {
            List<DocumentImportLine> lines = new List<DocumentImportLine>();
            foreach (DocumentLineSheet docImportSheetLine in docImport.Lines)
            {
                DocumentImportLine line = new DocumentImportLine();
                line.DocumentImportId = docImportSheetLine.DocumentImportId;
                line.DocEntry = docImportSheetLine.DocEntry;
                line.AcctCode = docImportSheetLine.AcctCode;
                line.ItemCode = docImportSheetLine.ItemCode;
                line.Description = docImportSheetLine.Description;
                line.TaxCode = docImportSheetLine.TaxCode;
                line.WhsCode = docImportSheetLine.WhsCode;
                line.Usage = docImportSheetLine.Usage;
                line.Stock = docImportSheetLine.Stock;
                line.Quantity = docImportSheetLine.Quantity;
                line.PriceBase = docImportSheetLine.PriceBase;
                line.PriceMin = docImportSheetLine.PriceMin;
                line.PriceMax = docImportSheetLine.PriceMax;
                line.Profitability = docImportSheetLine.Profitability;
                line.IncrPrcnt = docImportSheetLine.IncrPrcnt;
                line.IncrValue = docImportSheetLine.IncrValue;
                line.DiscPrcnt = docImportSheetLine.DiscPrcnt;
                line.DiscValue = docImportSheetLine.DiscValue;
                line.PriceUnit = docImportSheetLine.PriceUnit;
                line.PriceUnitBeforeDisc = docImportSheetLine.PriceUnitBeforeDisc;
                line.LineTotal = docImportSheetLine.LineTotal;
                line.BaseEntry = docImportSheetLine.BaseEntry;
                line.BaseType = docImportSheetLine.BaseType;
                line.BaseDocumentSaleLine = docImportSheetLine.BaseDocumentSaleLine;
                line.TaxOnly = docImportSheetLine.TaxOnly;
                line.LineStatus = docImportSheetLine.LineStatus;
                line.SalPackUn = docImportSheetLine.SalPackUn;
                line.DiscountTaxValue = docImportSheetLine.DiscountTaxValue;
                line.UnitMsr = docImportSheetLine.MeasureUnit;
                line.FreeTxt = docImportSheetLine.FreeTxt;
                line.PurPackUn = docImportSheetLine.PurPackUn;
                line.MarkId = docImportSheetLine.MarkId;
                line.MarkName = docImportSheetLine.MarkName;
                line.SlpCode = docImportSheetLine.SlpCode;
                line.TermItem = docImportSheetLine.TermItem;
                line.ItemMonitored = docImportSheetLine.ItemMonitored;
                line.CodeReanson = docImportSheetLine.CodeReanson;
                line.ItemEAN = docImportSheetLine.ItemEAN;
                line.OcrCode = docImportSheetLine.OcrCode;
                line.OcrCode2 = docImportSheetLine.OcrCode2;
                line.OcrCode3 = docImportSheetLine.OcrCode3;
                line.OcrCode4 = docImportSheetLine.OcrCode4;
                line.OcrCode5 = docImportSheetLine.OcrCode5;
                line.TreeType = docImportSheetLine.TreeType;
                line.MeasureUnit = docImportSheetLine.MeasureUnit;
                line.QtdHired = docImportSheetLine.QtdHired;
                line.LineNum = docImportSheetLine.LineNum;
                line.ProjectCode = docImportSheetLine.ProjectCode;
                line.Segment = docImportSheetLine.Segment;
                line.FinancialIndexId = docImportSheetLine.FinancialIndexId;
                line.MeasurementById = docImportSheetLine.MeasurementById;
                line.BillingType = docImportSheetLine.BillingType;
                line.RecurrenceType = docImportSheetLine.RecurrenceType;
                line.InstallmentsTotal = docImportSheetLine.InstallmentsTotal;
                line.DueDateBase = docImportSheetLine.DueDateBase;
                line.DueDateBaseDay = docImportSheetLine.DueDateBaseDay;
                line.DateBillingBaseDay = docImportSheetLine.DateBillingBaseDay;
                line.BirthdayDate = docImportSheetLine.BirthdayDate;
                line.InicialBalance = docImportSheetLine.InicialBalance;
                line.ReferenceDate = docImportSheetLine.ReferenceDate;
                line.SaleReportValueBase = docImportSheetLine.SaleReportValueBase;
                line.SaleReportValueSource = docImportSheetLine.SaleReportValueSource;
                line.SaleRepRangeType = docImportSheetLine.SaleRepRangeType;
                // Attaches the raw sheet row whose Id equals the line's AlternativeId; it is null
                // when no row matches.
                line.LineSheet = sheetLines.FirstOrDefault(c => c[DocumentLineSheet.FieldsName.Id].To<int>() == docImportSheetLine.AlternativeId);
                lines.Add(line);
            }

            return lines;
        }

        /// <summary>
        /// Fills the contract header, then turns each sheet line into a ContractEquipment using the
        /// company database name and the serial-number setting. The grouper row supplies the single
        /// grouped item line, and the contract total comes from the resulting lines.
        /// sheetGrupedIten must be supplied, because its fields are indexed directly.
        /// </summary>
        public List<ContractEquipment> FillContractByDocumentSheetEquipemnt(Contract contract, DocumentSheet docImport,
            EnumerableRowCollection<DataRow> sheetLines, DataRow sheetGrupedIten = null)
        {
            Contract equipment = _contractDocumentImportService.FillContractByDocImportSheet(contract, docImport);
            List<ContractEquipment> contractEquipments = new List<ContractEquipment>();
            ContractEquipment contractEquipment = new ContractEquipment();
            string database = Connection.Instance.ConnectionParameter.CompanyDb;

            foreach (DataRow docLine in sheetLines)
            {
                contractEquipment = _contractEquipmentService.CreateEquipment(docLine, database, _setting.CreateQuerySearchingForSapStandardItemSerialNumber);
                contractEquipments.Add(contractEquipment);
            }

            // The grouper row must contain the Id, item code, name, unit, birthday date and usage
            // columns; a missing column makes the indexer throw.
            int groupItenId = sheetGrupedIten[GrouperItemSheet.FieldsName.Id].To<int>();
            string groupItenCode = sheetGrupedIten[GrouperItemSheet.FieldsName.ItemCode].To<string>();
            string groupItenName = sheetGrupedIten[GrouperItemSheet.FieldsName.ItemName].To<string>();
            string groupItemMeasureUnitId = sheetGrupedIten[GrouperItemSheet.FieldsName.MeasureUnitId].To<string>();
            DateTime itemGroupBirthDayDate = sheetGrupedIten[GrouperItemSheet.FieldsName.BirthdayDate].To<DateTime>();
            int itenGroupUsageId = sheetGrupedIten[GrouperItemSheet.FieldsName.UsageId].To<int>();

            _contractEquipmentService.SetDateAndToralAmount(contractEquipments);
            var contractLine = _contractEquipmentService.GroupItem(sheetLines.Count(), groupItenCode, groupItenName, groupItemMeasureUnitId,
                itemGroupBirthDayDate, itenGroupUsageId, equipment);
            _contractEquipmentService.FillContractLine(equipment.Lines, contractLine);
            // Balance and DocTotal both become the sum of LineTotalBalance; for example, lines of
            // 100 and 50 give 150 for each.
            equipment.Balance = equipment.DocTotal = equipment.Lines.Sum(x => x.LineTotalBalance);

            return contractEquipments;
        }

        #endregion Fill Objects

        #region Excluison document

        /// <summary>
        /// Returns each distinct DocRef found in the error history, in the order groups first
        /// appear. For example, entries with DocRef 5, 5 and 8 give [5, 8]. An empty history throws
        /// instead of returning an empty list.
        /// </summary>
        public List<int> GetDocImportIds()
        {
            var listDocIds = new List<int>();
            var result = from row in DBContractOne.GetAll<SheetDataHist>()
                         group row by row.DocRef into docGroup
                         select docGroup;
            foreach (var row in result) listDocIds.Add(row.Key);

            if (listDocIds.IsEmpty()) throw new Exception(i18n("Nenhum histórico de erro encontrado"));
            return listDocIds;
        }

        #endregion Excluison document

        #region Save file in directory

        /// <summary>
        /// The file name is the localized template title plus ".xlsx", and the content is the
        /// embedded contract template resource.
        /// </summary>
        public void SaveSheetInDirectory(string targetPath)
        {
            string fileName = i18n("Planilha de Contrato");
            string fileNameComplete = fileName + ".xlsx";
            _directoryHelper.SaveFileInDirectory(targetPath, fileNameComplete, Properties.Resources.Planilha_de_Contrato);
        }

        /// <summary>
        /// Unlike the contract template, this file name is fixed and not localized.
        /// </summary>
        public void SaveSheetEquipmentInDirectory(string targetPath)
        {
            string fileName = "Contrato_Equipamento";
            string fileNameComplete = fileName + ".xlsx";
            _directoryHelper.SaveFileInDirectory(targetPath, fileNameComplete, Properties.Resources.Contrato_Equipamento);
        }

        #endregion Save file in directory

        #region Validates Fields

        /// <summary>
        /// Only a value that converts to 1 is true: null becomes 0 and gives false, and 2 also
        /// gives false.
        /// </summary>
        public bool GetValueBoolean(object row) => (row != null ? row.To<int>() : 0).Equals(1);

        private void ValidIfRevenueTypeExist(int id)
        {
            ProductRevenueType productRevenueType = _productRevenueTypeService.Get(id);
            if (productRevenueType == null)
                throw new Exception(i18n("Tipo de receita com código [{0}] não encontrado", id));
        }

        /// <summary>
        /// Throws when a mandatory cell fails its type rule. Any value Verify.IsStringNull rejects
        /// fails first. Then strings must be non-empty, Int32 and Decimal values must be non-zero,
        /// and DateTime values must be non-DBNull valid dates. Other DbType values get only the
        /// null check. For example, an Int32 cell holding 0 fails with the "zero" message. A column
        /// missing from the row makes the DataRow indexer throw before any check.
        /// </summary>
        public void ValidFields(DataRow row, string fieldName, DbType type)
        {
            object value = row[fieldName];
            if (Verify.IsStringNull(value)) throw new Exception(i18n("Campo [{0}] não informado", fieldName));
            if (type == DbType.String && Verify.IsNullOrEmpty(value.To<string>())) throw new Exception(i18n("Campo [{0}] não pode ser vazio", fieldName));
            if (type == DbType.Int32 && Verify.IsNullOrZero(value.To<int>())) throw new Exception(i18n("Campo [{0}] não informado ou igual a zero", fieldName));
            if (type == DbType.Decimal && Verify.IsNullOrZero(value.To<decimal>())) throw new Exception(i18n("Campo [{0}] não informado ou igual a zero", fieldName));
            if (type == DbType.DateTime)
                if (value is DBNull || !Verify.IsValidDate(value.To<DateTime>()))
                    throw new Exception(i18n("Campo [{0}] não informado ou com data inválida", fieldName));
        }

        public void ValidFile(string fileName)
        {
            if (!File.Exists(fileName)) throw new Exception(i18n("Arquivo não encontrado"));
        }

        /// <summary>
        /// Reports only expected columns that are missing; extra sheet columns are allowed. Names
        /// must match exactly, including case. For example, expecting Id and CardCode against a
        /// sheet with Id and cardcode lists CardCode in the error.
        /// </summary>
        public void ValidSheetColumns(DataTable sheet, List<string> tableFields)
        {
            List<string> sheetColumnNames = new List<string>();
            List<string> incorrectFields = new List<string>();

            StringBuilder errors = new StringBuilder(i18n("Planilha [{0}] não está no formato correto{1}", sheet.TableName, Environment.NewLine));
            foreach (DataColumn column in sheet.Columns) sheetColumnNames.Add(column.ColumnName);

            incorrectFields.AddRange(tableFields.Where(tf => !sheetColumnNames.Any(c => c.Equals(tf))));
            FillStringBuilder(incorrectFields, errors, i18n("As seguintes colunas (campos) não foram informados na planilha:"));

            if (incorrectFields.Any()) throw new Exception(errors.ToString());
        }

        /// <summary>
        /// Writes the heading, one missing name per line and a blank line, and writes nothing when
        /// the list is empty.
        /// </summary>
        private void FillStringBuilder(List<string> incorrectFields, StringBuilder sb, string msg)
        {
            if (incorrectFields.Any())
            {
                sb.AppendLine(msg);
                incorrectFields.ForEach(c => sb.AppendLine(c));
                sb.AppendLine();
            }
        }

        /// <summary>
        /// A null table or one without rows is rejected, which also covers a sheet whose every row
        /// AddRow dropped.
        /// </summary>
        public void ValidSheet(DataTable sheet)
        {
            if (Verify.IsNull(sheet) || Verify.IsNullOrZero(sheet.Rows.Count))
                throw new Exception(i18n("Planilha não contêm dados."));
        }

        #endregion Validates Fields

        #region Events Process Bar

        /// <summary>
        /// Always reports 0 percent, together with the given description.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
        }

        /// <summary>
        /// Always reports 100 percent, marking the end of the run.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
        }

        /// <summary>
        /// Raises the progress event with the given percentage and an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar));
        }

        #endregion Events Process Bar
    }
}
