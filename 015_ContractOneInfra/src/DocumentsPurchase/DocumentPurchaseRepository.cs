/*
 * Builds, changes, closes and reads purchase marketing documents through DI API (SAPbobsCOM)
 * business objects and a linq2db data connection. Writes share the field _document:
 * FillDocumentMarketing, Add(measurement, …) and Update build it, ActiveApprovalTemplates and
 * SetApprovalTemplate read it, and the parameterless Add saves it, so those calls must run in that
 * order on one instance. Write methods open a transaction with connectionControl.StartTrans and
 * call Complete only after the DI call returns 0; on any other result they throw with the last DI
 * error or a message. Reads build SQL text with the SQLDocumentsSap92/SQLDocumentsSap93 helpers,
 * pass it through ToSQLAnsi and map the rows to domain types; a few methods ask the version
 * repository which query set to use.
 */
using ContractOne.DI.Contracts;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.Common;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Sbo;
using ContractOne.Domain.Services.Settings.Validation;
using ContractOne.Domain.Users;
using ContractOne.Common.Verifications;
using ContractOne.Infra.Archives;
using ContractOne.Infra.DocumentsPurchases.Selects;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.Sbo.ApprovalRequests;
using MeasurementLine = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine;
using Setting = ContractOne.Domain.Settings.Setting;
using SourceApplicationEnum = ContractOne.Domain.Contracts.SourceApplicationEnum;
using Contract = ContractOne.Domain.Contracts.Contract;
using Document = ContractOne.Domain.Sbo.Documents.Document;
using ObjectType = ContractOne.Domain.Enums.ObjectType;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;

namespace ContractOne.Infra.DocumentsPurchase;

/// <summary>
/// Uses the connectionControl and the Get/Execute helpers of BaseRepository: each query runs inside
/// a lambda that receives the open data connection.
/// </summary>
public class DocumentPurchaseRepository : BaseRepository<Domain.DocumentsPurchase.DocumentPurchase>,
    IDocumentPurchaseRepository
{
    private ICompanySourceRepository _companySourceRepository;
    private readonly IDbConnectionString _dbConnectionString;
    private IEmployeeRepository _employeeRepository;
    private readonly IUserValidationService _userValidationService;
    private readonly ICompanySourceService _companySourceService;

    private IArchiveRepository _archiveRepository;

    private ISboVersionRepository _sboVersionRepository;
    private ISboRepository _sboRepository;
    private readonly IScriptApprovalRepository _scriptApprovalRepository;
    private readonly IScriptApprovalQuery _scriptApprovalQuery;

    private readonly ISettingRepository _settingRepository;
    private IUserRepository _userRepository;
    private IItemRepository _itemRepository;
    /// <summary>
    /// Holds the DI document currently being built or edited. FillDocumentMarketing,
    /// Add(measurement, …) and Update replace it; ActiveApprovalTemplates, SetApprovalTemplate and
    /// Add() work on whatever it holds. One instance therefore carries one document at a time.
    /// </summary>
    private Documents _document;
    private IAllowedMarketingDocumentsRepository _allowedMarketingDocumentsRepository;
    private IDocumentTempRepository _docTempRepository;
    private IBusinessPlaceRepository _businessPlaceRepository;
    private IAttachmentSboService _attachmentSboService;
    /// <summary>
    /// Supplies every DI business object created here. After an Add, it also returns the last error
    /// text, the new key and the new object type.
    /// </summary>
    private SboCompany _sboCompany;
    private IContractDownPaymentRepository _contractDownPaymentRepository;
    private IPaymentMethodsRepository _paymentMethodsRepository;
    private IApprovalSboRepository _approvalsSboRepository;

    public DocumentPurchaseRepository(IConnectionControl connectionControl,
        ICompanySourceRepository companySourceRepository, ISboRepository sboRepository,
        IEmployeeRepository employeeRepository, ISboVersionRepository sboVersionRepository,
        IScriptApprovalRepository scriptApprovalRepository, IApprovalSboRepository approvalSboRepository,
        IScriptApprovalQuery scriptApprovalQuery, ISettingRepository settingRepository,
        IUserRepository userRepository, IAllowedMarketingDocumentsRepository allowedMarketingDocumentsRepository,
        IItemRepository itemRepository, IDocumentTempRepository documentTempRepository,
        IBusinessPlaceRepository businessPlaceRepository, IAttachmentSboService attachmentSboService,
        SboCompany sboCompany, IPaymentMethodsRepository paymentMethodsRepository, IDbConnectionString dbConnectionString, IArchiveRepository archiveRepository,
        IContractDownPaymentRepository contractDownPaymentRepository, IUserValidationService userValidationService,
        ICompanySourceService companySourceService) :
        base(connectionControl)
    {
        _companySourceRepository = companySourceRepository;
        _sboRepository = sboRepository;
        _employeeRepository = employeeRepository;
        _sboVersionRepository = sboVersionRepository;
        _scriptApprovalRepository = scriptApprovalRepository;
        _approvalsSboRepository = approvalSboRepository;
        _scriptApprovalQuery = scriptApprovalQuery;

        _settingRepository = settingRepository;

        _allowedMarketingDocumentsRepository = allowedMarketingDocumentsRepository;
        _userRepository = userRepository;
        _itemRepository = itemRepository;
        _docTempRepository = documentTempRepository;
        _businessPlaceRepository = businessPlaceRepository;
        _attachmentSboService = attachmentSboService;
        _sboCompany = sboCompany;
        _paymentMethodsRepository = paymentMethodsRepository;
        _dbConnectionString = dbConnectionString;
        _archiveRepository = archiveRepository;
        _contractDownPaymentRepository = contractDownPaymentRepository;
        _userValidationService = userValidationService;
        _companySourceService = companySourceService;
    }

    /// <summary>
    /// Loads a fresh DI object of type DocObjectCode into _document and copies header, lines and
    /// attachments into it, but does not add it. A caller then saves it with Add() or passes it to
    /// ActiveApprovalTemplates, which snapshots _document.
    /// </summary>
    public void FillDocumentMarketing(Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();
        // The settings are read once. They drive the warehouse choice for every line below.
        Setting setting = _settingRepository.GetSetting();

        // The domain object code is cast to the ObjectType enum to pick the DI object. The result
        // is cast to Documents, so it only works for marketing-document types.
        _document = _sboCompany.GetBusinessObject((ObjectType)documentPurchase.DocObjectCode) as Documents;

        // When CompanyId is null or zero, BusinessPLace stays an empty instance rather than null.
        // The warehouse fallbacks in the line loop can still read DflWhs from it.
        BusinessPlace businessPLace = new BusinessPlace();
        if (!Verify.IsNullOrZero(documentPurchase.CompanyId))
        {
            businessPLace = _businessPlaceRepository.GetBusinessPlace((int)documentPurchase.CompanyId);

            // A lifted comparison on a null value gives false. A null or negative CompanyId
            // therefore leaves BPL_IDAssignedToInvoice unset.
            if (
                    (decimal?)documentPurchase.CompanyId > 0)
                _document.BPL_IDAssignedToInvoice = (int)(documentPurchase.CompanyId);
        }

        // U_ContractId is written only for a positive contract id, so the user field keeps its DI
        // default otherwise.
        if (
                (decimal?)documentPurchase.ContractId > 0)
            _document.UserFields.Fields.Item("U_ContractId").Value = documentPurchase.ContractId;

        if (documentPurchase.ProcessId > 0)
            _document.UserFields.Fields.Item("U_ProcessId").Value = documentPurchase.ProcessId;

        // criterio para solicitação de compras
        if ((int)BoObjectTypes.oPurchaseRequest == documentPurchase.DocObjectCode)
        {
            // The ?? operator falls back only on null. An empty RequesterCode is still used as the
            // requester.
            _document.Requester = documentPurchase.RequesterCode ?? documentPurchase.RequesterName;

            if (documentPurchase.RequesterDepartament is not null)
                _document.RequesterDepartment = (documentPurchase.RequesterDepartament).To<int>();
        }
        else
        {
            // Every document type other than a purchase request takes the business partner from
            // CardCode and CardName.
            _document.CardCode = documentPurchase.CardCode;
            _document.CardName = documentPurchase.CardName;
        }

        if (documentPurchase.GroupNum is not null)
            _document.PaymentGroupCode = (documentPurchase.GroupNum).To<int>();

        // The document and tax dates are always set to now, whatever dates the source carries.
        _document.DocDate = System.DateTime.Now;
        _document.TaxDate = System.DateTime.Now;

        _document.DocObjectCode = (BoObjectTypes)documentPurchase.DocObjectCode;

        // With no DateNeed, the due date becomes one month after now. With a DateNeed, both the
        // due date and the required date take it.
        _document.DocDueDate = documentPurchase.DateNeed ?? System.DateTime.Now.AddMonths(1);
        // When DateNeed is null, the lifted comparison is false, so RequriedDate keeps its DI
        // default.
        if (
                (documentPurchase.DateNeed > System.DateTime.MinValue))
            _document.RequriedDate = (documentPurchase.DateNeed).Value;

        if (!Verify.IsNullOrZero(documentPurchase.PrjCode))
            _document.Project = documentPurchase.PrjCode;

        // Joins the header remarks with the comments. For example, Remarkers "A" and Comments "B"
        // give "A B". Only the joined form is cut to 254 characters. When one of the two is null,
        // the other passes through whole, and when both are null the result is null.
        string temp = "";
        string remarkers = "";
        if (documentPurchase.Comments == null)
        {
            temp = documentPurchase.Remarkers;
            remarkers = temp;
        }
        else if (documentPurchase.Remarkers == null)
        {
            temp = documentPurchase.Comments;
            remarkers = temp;
        }
        else
        {
            temp = documentPurchase.Remarkers + " " + documentPurchase.Comments;
            remarkers = temp.Length > 254 ? temp.Substring(0, 254) : temp;
        }

        _document.Comments = remarkers;
        // The document is always item-based, so the lines below set ItemCode rather than service
        // accounts.
        _document.DocType = BoDocumentTypes.dDocument_Items;
        _document.UserFields.Fields.Item("U_WorkPlanId").Value = documentPurchase.WorkPlanId;
        _document.DocumentsOwner = documentPurchase.OwnerCode;

        // Marks the document as created by this application through the U_CreatedBy user field.
        _document.UserFields.Fields.Item("U_CreatedBy").Value = SourceApplicationEnum.ContractPlus;

        // PeyMethod holds a payment-method description. SelectPayment turns it into the code that
        // the DI object expects.
        if (!Verify.IsNullOrZero(documentPurchase.PeyMethod))
        {
            _document.PaymentMethod = SelectPayment(documentPurchase.PeyMethod);
        }

        // Only purchase invoices take the contact person, vendor reference, currency, numbering
        // and series from the source.
        if (((BoObjectTypes)documentPurchase.DocObjectCode).Equals(BoObjectTypes.oPurchaseInvoices))
        {
            _document.ContactPersonCode = documentPurchase.CntctCode;
            _document.NumAtCard = documentPurchase.NumAtCard;
            _document.DocCurrency = documentPurchase.CurSource;
            _document.DocNum = documentPurchase.DocNum;
            _document.SequenceSerial = documentPurchase.SeqCode;
            _document.Series = documentPurchase.Series;
        }

        // A new DI Documents object already holds one empty line. Add is called only before the
        // second and later lines. For example, three source lines lead to two Add calls, and each
        // pass fills the current line.
        var primeraLinha = true;
        foreach (var line in documentPurchase.Lines)
        {
            if (primeraLinha == false)
                _document.Lines.Add();

            _document.Lines.ItemDescription = line.ItemName;
            _document.Lines.ItemCode = line.ItemCode;
            // Quantity and price are converted from the domain's numeric types to the double
            // values the DI line fields use.
            _document.Lines.Quantity = (line.Quantity).To<double>();
            _document.Lines.FreeText = line.Comments;
            _document.Lines.ProjectCode = line.ProjectCode;

            _document.Lines.UnitPrice = (line.Price).To<double>();
            // An empty or missing NeedImpact is stored as "N", so the user field is always filled.
            _document.Lines.UserFields.Fields.Item("U_IV_C1_NeedImpact").Value =
                string.IsNullOrEmpty(line.NeedImpact) ? "N" : line.NeedImpact;
            // On a purchase request, the header has no business partner, so a given CardCode
            // becomes each line's preferred vendor instead.
            if ((int)BoObjectTypes.oPurchaseRequest == documentPurchase.DocObjectCode)
                if (!string.IsNullOrEmpty(documentPurchase.CardCode))
                    _document.Lines.LineVendor = documentPurchase.CardCode;

            // Picks the warehouse in this order. With UseDflWhsBranch off and a line warehouse
            // given, the line warehouse is used. With UseDflWhsBranch on, the branch default is
            // used even if the line has one. With it off and a default set in the settings, that
            // default is used. Otherwise the branch default is used, which comes from an empty
            // BusinessPlace when CompanyId was null or zero.
            if (!string.IsNullOrEmpty(line.DfltWH) && !setting.UseDflWhsBranch)
                _document.Lines.WarehouseCode = line.DfltWH;
            else if (setting.UseDflWhsBranch)
                _document.Lines.WarehouseCode = businessPLace.DflWhs;
            else if (!string.IsNullOrEmpty(setting.WhsCodeDefault) && !setting.UseDflWhsBranch)
                _document.Lines.WarehouseCode = setting.WhsCodeDefault;
            else
                _document.Lines.WarehouseCode = businessPLace.DflWhs;

            // A UomEntry of -1 tells this code to set the unit by MeasureUnitId. Any other value
            // is written as the numeric UoMEntry.
            if (line.UomEntry == -1)
            {
                _document.Lines.MeasureUnit = line.MeasureUnitId;
            }
            else
            {
                _document.Lines.UoMEntry = line.UomEntry;
            }

            // This replaces the FreeText assigned from line.Comments above. The DI line keeps the
            // value written last.
            _document.Lines.FreeText = line.FreeText;


            // A line without its own need date gets now as its required date, not the header date.
            if (line.DateNeed is not null)
                _document.Lines.RequiredDate = (line.DateNeed).Value;
            else
                _document.Lines.RequiredDate = System.DateTime.Now;

            // All five costing codes are copied as they are, nulls included.
            _document.Lines.CostingCode = line.OcrCode;
            _document.Lines.CostingCode2 = line.OcrCode2;
            _document.Lines.CostingCode3 = line.OcrCode3;
            _document.Lines.CostingCode4 = line.OcrCode4;
            _document.Lines.CostingCode5 = line.OcrCode5;

            // The project code was already written above. This repeats it only for a non-empty
            // code.
            if (!Verify.IsNullOrEmpty(line.ProjectCode))
            {
                _document.Lines.ProjectCode = line.ProjectCode;
            }

            _document.Lines.UserFields.Fields.Item("U_WorkPlanLineItemId").Value = line.WorkPlanItemLineId;
            // U_ContractLineId is set only for a positive contract line id; null or zero leaves it
            // unset.
            if ((decimal?)line.ContractLineId > 0)
                _document.Lines.UserFields.Fields.Item("U_ContractLineId").Value = line.ContractLineId;
            // A UsageId of 0 leaves the DI usage unset. Any other id is written as its decimal
            // text.
            if (line.UsageId != 0)
            {
                _document.Lines.Usage = (line.UsageId).ToString();
            }

            if (!string.IsNullOrEmpty(line.AcctCode))
            {
                _document.Lines.AccountCode = line.AcctCode;
            }

            // After the first pass, every later line first calls Lines.Add.
            primeraLinha = false;
        }

        // Attachments are added to the document that is still unsaved, so they go out together
        // with the later Add.
        _attachmentSboService.AddAttachmentInDocSbo(_document, documentPurchase.Archives);

        // Completes the transaction opened at the top. If an exception is thrown earlier, this
        // line is never reached.
        cc.Complete();
    }

    /// <summary>
    /// Looks up the payment method by its description and returns its PayMethCod. The result is
    /// read directly, so the description must match a stored method.
    /// </summary>
    private string SelectPayment(string peyMethod)
    {
        PaymentMethod returnData = _paymentMethodsRepository.GetByDescription(peyMethod);
        return returnData.PayMethCod;
    }

    /// <summary>
    /// Writes purchase-request header fields into the given DI document. The owner comes from
    /// User.USERID. The due date is always one month ahead. DateNeed.Value is read without a check,
    /// so DateNeed must be set before this is called.
    /// </summary>
    private void UpdateRequestHeader(User documentsOwner, Documents oDocuments,
        Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        // The pattern "is not null and > 0" skips both null and non-positive ids.
        if (documentPurchase.CompanyId is not null and > 0)
            oDocuments.BPL_IDAssignedToInvoice = (int)(documentPurchase.CompanyId);

        if (documentPurchase.ContractId is not null and > 0)
            oDocuments.UserFields.Fields.Item("U_ContractId").Value = documentPurchase.ContractId;

        // The requester code and name are written only when non-empty, so empty values keep what
        // the DI document already holds.
        if (!string.IsNullOrEmpty(documentPurchase.RequesterCode))
            oDocuments.Requester = documentPurchase.RequesterCode;

        if (!string.IsNullOrEmpty(documentPurchase.RequesterName))
            oDocuments.RequesterName = documentPurchase.RequesterName;

        oDocuments.DocumentsOwner = documentsOwner.USERID;

        oDocuments.DocObjectCode = BoObjectTypes.oPurchaseRequest;

        oDocuments.DocDate = System.DateTime.Now;
        oDocuments.DocDueDate = System.DateTime.Now.AddMonths(1);
        oDocuments.RequriedDate = documentPurchase.DateNeed.Value;

        oDocuments.TaxDate = System.DateTime.Now;

        oDocuments.DocType = BoDocumentTypes.dDocument_Items;

        oDocuments.RequesterDepartment = Convert.ToInt32(documentPurchase.RequesterDepartament);
        oDocuments.Project = documentPurchase.PrjCode;
        // The comments go to both Comments and ClosingRemarks.
        oDocuments.Comments = documentPurchase.Comments;
        oDocuments.ClosingRemarks = documentPurchase.Comments;
    }

    /// <summary>
    /// Reports a DI line as removed when no update line has the same ItemCode. For example, update
    /// items "A" and "B" and a DI line "C" give true. The match uses the item code, not the line
    /// number.
    /// </summary>
    private static bool ItemLineHasRemoved(Document_Lines Line,
        List<Domain.DocumentsPurchase.DocumentPurchaseLine> linesForUpdate)
    {
        return linesForUpdate.Any(x => x.ItemCode.Equals(Line.ItemCode)) is false;
    }

    /// <summary>
    /// Each line to remove is found by its stored LineNum and then deleted from the DI line
    /// collection.
    /// </summary>
    private static void RemoveLines(Documents oDocuments,
        List<Domain.DocumentsPurchase.DocumentPurchaseLine> linesForRemove)
    {
        foreach (Domain.DocumentsPurchase.DocumentPurchaseLine item in linesForRemove)
        {
            oDocuments.Lines.SetCurrentLine(item.LineNum);
            oDocuments.Lines.Delete();
        }
    }

    /// <summary>
    /// Finds each existing DI line by LineNum, overwrites its item, price, quantity, costing codes,
    /// project and account, and sets it back to open. A line without DateNeed takes the header's
    /// RequriedDate.
    /// </summary>
    private static void UpdateLines(Documents oDocuments,
        List<Domain.DocumentsPurchase.DocumentPurchaseLine> linesForUpdate)
    {
        foreach (Domain.DocumentsPurchase.DocumentPurchaseLine item in linesForUpdate)
        {
            oDocuments.Lines.SetCurrentLine(item.LineNum);
            oDocuments.Lines.LineStatus = BoStatus.bost_Open;
            oDocuments.Lines.ItemDescription = item.ItemName;
            oDocuments.Lines.ItemCode = item.ItemCode;
            oDocuments.Lines.FreeText = item.Comments;
            oDocuments.Lines.UnitPrice = (item.Price).To<double>();
            oDocuments.Lines.Quantity = Convert.ToDouble(item.Quantity);
            oDocuments.Lines.CostingCode = item.OcrCode;
            oDocuments.Lines.CostingCode2 = item.OcrCode2;
            oDocuments.Lines.CostingCode3 = item.OcrCode3;
            oDocuments.Lines.MeasureUnit = item.MeasureUnitId;
            oDocuments.Lines.CostingCode4 = item.OcrCode4;
            oDocuments.Lines.CostingCode5 = item.OcrCode5;
            oDocuments.Lines.ProjectCode = item.ProjectCode;
            oDocuments.Lines.UserFields.Fields.Item("U_WorkPlanLineItemId").Value = item.WorkPlanItemLineId;
            oDocuments.Lines.AccountCode = item.AcctCode;
            oDocuments.Lines.UserFields.Fields.Item("U_IV_C1_NeedImpact").Value =
                string.IsNullOrEmpty(item.NeedImpact) ? "N" : item.NeedImpact;
            if (item.UsageId != 0)
            {
                oDocuments.Lines.Usage = (item.UsageId).ToString();
            }

            // Falls back to the header's required date, unlike AddLines, which uses now.
            if (item.DateNeed.HasValue)
                oDocuments.Lines.RequiredDate = item.DateNeed.Value;
            else
                oDocuments.Lines.RequiredDate = oDocuments.RequriedDate;
        }
    }

    /// <summary>
    /// Loads a draft by DocEntry into a new DI draft object. It throws SapDIException with the
    /// not-found message when GetByKey returns false, so callers always receive a loaded draft.
    /// </summary>
    private Documents GetSboDraft(int draftDocEntry, SboCompany sboCompany)
    {
        Documents sboDraft = sboCompany.GetBusinessObject(ObjectType.oDrafts) as Documents;
        if (!sboDraft.GetByKey(draftDocEntry))
            throw new SapDIException(MessageService.Message(MessageSystem.ApprovalDocumentNotFound));

        return sboDraft;
    }

    /// <summary>
    /// Snapshots each DI line into a LineTemp tagged with the process id and the header object
    /// type. LineTotal is computed as Quantity × Price, for example 3 × 12.5 = 37.5, so it ignores
    /// discounts held on the DI line.
    /// </summary>
    private List<LineTemp> GetLinesTemp(Documents mktDocument, int processId)
    {
        List<LineTemp> linesTemp = new List<LineTemp>();
        // Lines acts as a cursor. SetCurrentLine(i) moves it, and `line` refers to the same
        // cursor, so each pass reads the i-th line.
        for (int i = 0; i < mktDocument.Lines.Count; i++)
        {
            mktDocument.Lines.SetCurrentLine(i);
            Document_Lines line = mktDocument.Lines;

            var lineTemp = new LineTemp();

            lineTemp.ProcessId = processId;
            lineTemp.ItemCode = line.ItemCode;
            lineTemp.ItemDescription = line.ItemDescription;
            lineTemp.Quantity = (line.Quantity).To<decimal>();
            lineTemp.ProjectCode = line.ProjectCode;
            lineTemp.Price = (line.UnitPrice).To<decimal>();
            lineTemp.LineTotal = lineTemp.Quantity * lineTemp.Price;
            lineTemp.RequiredDate = line.RequiredDate;
            lineTemp.CostingCode = line.CostingCode;
            lineTemp.CostingCode2 = line.CostingCode2;
            lineTemp.CostingCode3 = line.CostingCode3;
            lineTemp.CostingCode4 = line.CostingCode4;
            lineTemp.CostingCode5 = line.CostingCode5;
            lineTemp.FreeText = line.FreeText;

            lineTemp.ObjType = (int)mktDocument.DocObjectCode;

            linesTemp.Add(lineTemp);
        }

        return linesTemp;
    }

    /// <summary>
    /// Appends a DI line for each new domain line and then moves the cursor to item.LineNum before
    /// writing. The fields written are a subset of those in UpdateLines: there is no account,
    /// NeedImpact or warehouse.
    /// </summary>
    private static void AddLines(Documents oDocuments,
        List<Domain.DocumentsPurchase.DocumentPurchaseLine> newLines)
    {
        foreach (Domain.DocumentsPurchase.DocumentPurchaseLine item in newLines)
        {
            oDocuments.Lines.Add();
            oDocuments.Lines.SetCurrentLine(item.LineNum);
            oDocuments.Lines.ItemDescription = item.ItemName;
            oDocuments.Lines.ItemCode = item.ItemCode;
            oDocuments.Lines.FreeText = item.Comments;
            oDocuments.Lines.ProjectCode = item.ProjectCode;
            oDocuments.Lines.LineStatus = BoStatus.bost_Open;
            oDocuments.Lines.Quantity = Convert.ToDouble(item.Quantity);
            oDocuments.Lines.MeasureUnit = item.MeasureUnitId;
            oDocuments.Lines.UnitPrice = (item.Price).To<double>();

            if (item.DateNeed.HasValue)
            {
                oDocuments.Lines.RequiredDate = (item.DateNeed).Value;
            }
            else
                oDocuments.Lines.RequiredDate = System.DateTime.Now;

            oDocuments.Lines.CostingCode = item.OcrCode;
            oDocuments.Lines.CostingCode2 = item.OcrCode2;
            oDocuments.Lines.CostingCode3 = item.OcrCode3;
            oDocuments.Lines.CostingCode4 = item.OcrCode4;
            oDocuments.Lines.CostingCode5 = item.OcrCode5;
            oDocuments.Lines.UserFields.Fields.Item("U_WorkPlanLineItemId").Value = item.WorkPlanItemLineId;
            if (item.UsageId != 0)
            {
                oDocuments.Lines.Usage = (item.UsageId).ToString();
            }
        }
    }

    /// <summary>
    /// Copies header data from a DI document into a DocumentTemp for the given process and user. It
    /// uses requester fields for purchase requests and business-partner fields otherwise, as
    /// FillDocumentMarketing does, and fills LinesTemp through GetLinesTemp.
    /// </summary>
    private DocumentTemp GetDocTemp(Documents mktDocument, int processId, string currentUserCode)
    {
        DocumentTemp documentTemp = new DocumentTemp();

        if ((int)BoObjectTypes.oPurchaseRequest == (int)mktDocument.DocObjectCode)
        {
            documentTemp.Requester = mktDocument.Requester;
            documentTemp.RequesterDepartment = mktDocument.RequesterDepartment;
        }
        else
        {
            documentTemp.CardCode = mktDocument.CardCode;
            documentTemp.CardName = mktDocument.CardName;
        }

        documentTemp.ObjType = (int)mktDocument.DocObjectCode;
        documentTemp.ProcessId = processId;
        documentTemp.UserCode = currentUserCode;

        documentTemp.DocumentsOwner = mktDocument.DocumentsOwner;
        documentTemp.DocObjectCode = (int)mktDocument.DocObjectCode;
        documentTemp.DocDate = mktDocument.DocDate;
        documentTemp.DocDueDate = mktDocument.DocDueDate;
        documentTemp.RequiredDate = DBNull.Value.Equals(mktDocument.RequriedDate)
            ? new DateTime(0, 0, 0)
            : mktDocument.RequriedDate;
        documentTemp.TaxDate = mktDocument.TaxDate;


        documentTemp.Project = mktDocument.Project;

        documentTemp.LinesTemp = GetLinesTemp(mktDocument, processId);

        return documentTemp;
    }

    /// <summary>
    /// The measurement's purchase order: Add with the measurement's contract and its comments.
    /// </summary>
    public void CreateMeasurementPurchaseOrder(Measurement measurement)
    {
        // FirstOrDefault gives null when no contract has this id. Add then reads contract members,
        // so the measurement's contract must exist.
        Contract contract = Get(db => GetTable<Contract>(db, null).FirstOrDefault(c => c.Id == measurement.ContractId));
        Add(measurement, contract, measurement.Comments);
    }

    /// <summary>
    /// Builds a purchase order from a measurement and its contract and adds it to the DI company.
    /// The header comes from the measurement, contract and settings, the lines from the measurement
    /// lines, and the attachments from the measurement's archives. It activates the approval
    /// templates the stored procedure names, adds the document, and disables those templates again.
    /// It returns the new DocEntry, the object type and whether an approval template applied.
    /// </summary>
    public ResultDocument Add(Measurement measurement, Contract contract, string comments)
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();
        Setting setting = _settingRepository.GetSetting();
        _document = _sboCompany.GetBusinessObject(ObjectType.oPurchaseOrders) as Documents;

        // The branch comes from the measurement's company source. Its validation runs with the
        // multi-branch setting before the branch is loaded.
        CompanySourceBplIdDTO businessPlaceCompanySource =
            _companySourceService.GetSourceBplIdDTO(measurement.CompanyId);
        businessPlaceCompanySource.ValidBplIfIsMultiBranch(setting.SapMultiBranchEnabled,
            businessPlaceCompanySource.Id, businessPlaceCompanySource.CompanyName);

        BusinessPlace businessPLace =
            _businessPlaceRepository.GetBusinessPlace(businessPlaceCompanySource.BusinessPlaceId);

        // The branch is assigned only when the business place was found and its BPLId is positive.
        if (!Verify.IsNull(businessPLace) && (decimal?)businessPLace.BPLId > 0)
            _document.BPL_IDAssignedToInvoice = businessPLace.BPLId;

        if (
                (decimal?)measurement.ContractId > 0)
            _document.UserFields.Fields.Item("U_ContractId").Value = measurement.ContractId;

        // U_MeasureId and U_InstallmentId link the order back to the measurement and installment,
        // but only for positive ids.
        if ((decimal?)measurement.Id > 0)
            _document.UserFields.Fields.Item("U_MeasureId").Value = measurement.Id;

        if (
                (decimal?)measurement.InstallmetId > 0)
        {
            _document.UserFields.Fields.Item("U_InstallmentId").Value = measurement.InstallmetId;
        }

        _document.CardCode = measurement.CardCode;
        _document.CardName = measurement.CardName;

        // Chooses the payment terms. With no measurement value, the contract's value is used if it
        // has one. With a measurement value and UseGroupNumFromMeasurement on, the measurement's
        // value is used. Otherwise the contract's value is used. For example, measurement 5,
        // contract 3 and the setting off give 3; with the setting on they give 5.
        if (measurement.GroupNum.IsZeroOrNull())
        {
            if (!contract.GroupNum.IsZeroOrNull())
                _document.PaymentGroupCode = contract.GroupNum.To<int>();
        }
        else if (setting.UseGroupNumFromMeasurement)
        {
            _document.PaymentGroupCode = measurement.GroupNum.To<int>();
        }
        else if (!contract.GroupNum.IsZeroOrNull())
        {
            _document.PaymentGroupCode = (contract.GroupNum).To<int>();
        }

        // The measurement's DateAdd becomes the document and tax date only when that setting is
        // on; otherwise now is used.
        if (setting.UseMsrDateAddAsPurchaseOrderDocDate)
        {
            _document.DocDate = measurement.DateAdd;
            _document.TaxDate = measurement.DateAdd;
        }
        else
        {
            _document.DocDate = System.DateTime.Now;
            _document.TaxDate = System.DateTime.Now;
        }

        // A null payment method is sent as an empty string.
        _document.PaymentMethod = measurement.PaymentMethod is null
            ? ""
            : measurement.PaymentMethod;

        // A discount is applied only when it is non-zero (null counts as zero) and the contract is
        // not participation-based. In that case the participation prices computed per line are
        // used as they are.
        if ((measurement.DiscPrcnt).IsNullDecimalToZero() != 0 && contract.IsAccountsForParticipation() is false)
            _document.DiscountPercent = (measurement.DiscPrcnt).To<double>();
        _document.DocDueDate = measurement.DueDate;
        _document.RequriedDate = measurement.DateAdd;

        // Whatever is set here is overwritten a few lines below by comments2.
        if (!ValidateFieldHelper.IsNull(measurement.Comments)) _document.Comments = measurement.Comments;

        _document.DocType = BoDocumentTypes.dDocument_Items;

        _document.UserFields.Fields.Item("U_CreatedBy").Value = SourceApplicationEnum.ContractPlus;

        // Builds the remark text from the measurement and contract ids. For example, measurement
        // 12, contract 5 and comments "x" give "Baseado na Medição[12] do Contrato[5]. x". With a
        // remark "y" the text becomes "… x y" and is cut to 200 characters. Without a remark it is
        // not cut at all.
        int startIndex = 0;
        int maxComprimento = 200;

        string comments2 = "";
        string remark2 =
            ValidateFieldHelper.IsNull(measurement.Comments) ? string.Empty : measurement.Comments;
        if (Verify.IsNullOrEmpty(remark2))
        {
            comments2 = $"Baseado na Medição[{measurement.Id}] do Contrato[{contract.Id}]. {comments}";
        }
        else
        {
            comments2 =
                $"Baseado na Medição[{measurement.Id}] do Contrato[{contract.Id}]. {comments} {remark2}";
            comments2 = comments2.Length > maxComprimento
                ? comments2.Substring(startIndex, maxComprimento)
                : comments2;
        }

        _document.Comments = comments2;
        // The contract's Header and Footer go into the order's opening and closing remarks.
        _document.OpeningRemarks = contract.Header;
        _document.ClosingRemarks = contract.Footer;

        // The owner is set only when EmpId is neither null nor zero. Otherwise the DI default
        // owner stays.
        if (!measurement.EmpId.IsZeroOrNull())
            _document.DocumentsOwner = measurement.EmpId;

        // Same first-line rule as in FillDocumentMarketing: the DI object starts with one empty
        // line.
        var primeraLinha = true;

        foreach (var line in measurement.Lines)
        {
            if (primeraLinha == false)
                _document.Lines.Add();

            _document.Lines.ItemDescription = line.ItemName;
            _document.Lines.ItemCode = line.ItemCode;
            // Quantity and unit price depend on the measurement mode and on participation (see
            // SetQuantityAndUnitPrice).
            SetQuantityAndUnitPrice(_document, line, contract.IsAccountsForParticipation());
            // Line notes are cut to their first 100 characters. Null or empty notes leave FreeText
            // unset.
            int maxLength = 100;
            int startIndex2 = 0;

            string meaFreeText = "";
            if (line.Notes != null)
            {
                meaFreeText = line.Notes.Length > maxLength
                    ? line.Notes.Substring(startIndex2, maxLength)
                    : line.Notes;
            }

            if (!string.IsNullOrEmpty(meaFreeText)) _document.Lines.FreeText = meaFreeText;

            // Same warehouse order as FillDocumentMarketing, with two differences: it guards
            // against a null business place, and when no rule applies it leaves the warehouse
            // unset.
            if (!string.IsNullOrEmpty(line.WhsCode) && !setting.UseDflWhsBranch)
                _document.Lines.WarehouseCode = line.WhsCode;
            else if (setting.UseDflWhsBranch && businessPLace is not null)
                _document.Lines.WarehouseCode = businessPLace.DflWhs;
            else if (!string.IsNullOrEmpty(setting.WhsCodeDefault) && !setting.UseDflWhsBranch)
                _document.Lines.WarehouseCode = setting.WhsCodeDefault;
            else if (businessPLace is not null)
                _document.Lines.WarehouseCode = businessPLace.DflWhs;

            _document.Lines.MeasureUnit = line.UnitMeasureId;

            // Each costing code is written only when non-empty, so missing codes keep the DI
            // defaults rather than being cleared.
            if (!string.IsNullOrEmpty(line.OcrCode))
                _document.Lines.CostingCode = line.OcrCode;
            if (!string.IsNullOrEmpty(line.OcrCode2))
                _document.Lines.CostingCode2 = line.OcrCode2;
            if (!string.IsNullOrEmpty(line.OcrCode3))
                _document.Lines.CostingCode3 = line.OcrCode3;
            if (!string.IsNullOrEmpty(line.OcrCode4))
                _document.Lines.CostingCode4 = line.OcrCode4;
            if (!string.IsNullOrEmpty(line.OcrCode5))
                _document.Lines.CostingCode5 = line.OcrCode5;
            if ((string.IsNullOrEmpty(line.PrjCode)) == false)
            {
                _document.Lines.ProjectCode = line.PrjCode;
            }

            // The matching contract line's project, when non-empty, overrides the measurement
            // line's project. For example, measurement "P1" with contract line "P2" gives "P2".
            // With no matching contract line, "P1" stays.
            var item = contract.Lines.Where(cLine => cLine.Id == line.ContractLineId).FirstOrDefault()?.PrjCode;


            if ((string.IsNullOrEmpty(item)) == false)
            {
                _document.Lines.ProjectCode = item;
            }


            if (
                    line.UsageId != 0)
            {
                _document.Lines.Usage = (line.UsageId).ToString();
            }

            if (
                    (decimal?)line.ContractLineId > 0)
            {
                _document.Lines.UserFields.Fields.Item("U_ContractLineId").Value = line.ContractLineId;
            }


            // U_MeasurementLineId and U_LineItemDesc tie each order line back to its measurement
            // line and contract item description, and are set only when present.
            if ((decimal?)line.Id > 0)
                _document.Lines.UserFields.Fields.Item("U_MeasurementLineId").Value = line.Id;

            if (!line.ContractLineItemDesc.IsNullorEmpty())
                _document.Lines.UserFields.Fields.Item("U_LineItemDesc").Value = line.ContractLineItemDesc;


            primeraLinha = false;
        }

        // Attachments are read by measurement id through GetArquive and added to the unsaved
        // order.
        List<Archive> archives = new List<Archive>();
        archives = GetArquive(measurement.Id);
        _attachmentSboService.AddAttachmentInDocSbo(_document, archives);


        // The template ids are computed through the stored procedure before the DI transaction
        // starts.
        var modelsId = GetApprovalTemplatesCodeAuthorizations(measurement);

        try
        {
            // Starts the DI-side transaction on the company. The catch below rolls the scope back
            // when any later step throws.
            connectionControl.StartTransactionSbo(_sboCompany);
            ResultDocument result = new ResultDocument();

            // Activates the listed templates and keeps the returned list, so exactly those can be
            // disabled after the add.
            List<ApprovalTemplate> approvalTemplates = _approvalsSboRepository.ActiveApprovalTemplatesByDiApi(modelsId);

            // Checked before Add, on the document as built, so the result shows whether any
            // template matched it.
            result.HasApprovalTemplate = HasApprovalTemplate(_document);

            // A non-zero return from Add means failure. The last DI error becomes the exception
            // text and triggers the rollback below.
            if (_document.Add() != 0)
                throw new Exception(_sboCompany.GetSboLastError());

            // GetKey returns the entry of the document just added. It is converted to int for the
            // result.
            result.DocEntry = _sboCompany.GetKey().To<int>();
            result.ObjTypeId = _document.DocObjectCode.ToString();

            // Once the order exists, the templates activated above are disabled again.
            _approvalsSboRepository.DisableApprovalTemplatesByDiApi(approvalTemplates);

            cc.Complete();
            return result;
        }
        catch (Exception)
        {
            cc.RollBack();
            throw;
        }
    }

    /// <summary>
    /// Calls a stored procedure with the contract, measurement and installment ids, with a null
    /// down payment, and keeps each returned code that parses to a non-zero int. For example, "15",
    /// "0" and "abc" give [15]. Duplicates are kept, and an empty result returns an empty list.
    /// </summary>
    public List<int> GetApprovalTemplatesCodeAuthorizations(Measurement measurement)
    {
        List<int> modelsIdResult = new List<int>();

        List<CodeAuthorizations> modelsIdDb = new List<CodeAuthorizations>();

        Execute(db =>
        {
            modelsIdDb = db.QueryProc<CodeAuthorizations>("\"IV_C1_ProcessAuthorizationAlternative\"",
                new DataParameter("ContractId", measurement.ContractId),
                new DataParameter("MeansumentId", measurement.Id),
                new DataParameter("InstallmentId", measurement.InstallmetId),
                new DataParameter("DownPaymentId", null)).ToList();
        });

        if (!modelsIdDb.Any())
        {
            return modelsIdResult;
        }

        foreach (var model in modelsIdDb)
        {
            int sboModelId;
            var verify = int.TryParse(model.CodeAuthorization, out sboModelId);
            if (verify && sboModelId != 0)
            {
                modelsIdResult.Add(sboModelId);
            }
        }

        return modelsIdResult;
    }

    /// <summary>
    /// Deactivates each template id with its own DesactiveDirect call.
    /// </summary>
    private void DisableApprovalTemplates(List<int> modelsId)
    {
        foreach (var sboTemplateId in modelsId)
        {
            _approvalsSboRepository.DesactiveDirect(sboTemplateId);
        }
    }


    /// <summary>
    /// Sets the current line's quantity and unit price. By quantity: a measured quantity of 4 and a
    /// total of 100 give a unit price of 25, rounded to 6 decimals. Otherwise the quantity is 1 and
    /// the price is the total, rounded to 4 decimals. Participation contracts use the prorated
    /// total after discount instead.
    /// </summary>
    private void SetQuantityAndUnitPrice(Documents pDoc, MeasurementLine line, bool accountsForParticipation)
    {
        if (line.IsMeasurementByQuantity())
        {
            decimal measuredQuantity = line.GeMeasuredQuantity();

            // The unit price is the total divided by the measured quantity, so the document total
            // stays equal to the line total apart from rounding.
            decimal unitPrice = accountsForParticipation
                ? GetUnitPriceAccountsForParticipation(line) / measuredQuantity
                : GetLineTotalToInvoice(line) / measuredQuantity;

            pDoc.Lines.Quantity = measuredQuantity.To<double>();
            pDoc.Lines.UnitPrice = Math.Round(unitPrice.To<double>(), 6);
        }
        else
        {
            pDoc.Lines.Quantity = 1;
            pDoc.Lines.UnitPrice = accountsForParticipation
                ? GetUnitPriceAccountsForParticipation(line).To<double>()
                : Math.Round(GetLineTotalToInvoice(line).To<double>(), 4);
        }
    }

    /// <summary>
    /// Returns TotalAfterDiscProratedMsr, with null read as zero, for any quantity.
    /// </summary>
    private decimal GetUnitPriceAccountsForParticipation(MeasurementLine line)
    {
        return line.Quantity == 1
            ? line.TotalAfterDiscProratedMsr.IsNullDecimalToZero()
            : line.TotalAfterDiscProratedMsr.IsNullDecimalToZero();
    }


    /// <summary>
    /// With UseDiscountLine, the total is TaxCalcBase. Otherwise the discount is added back, so a
    /// base of 90 and a discount of 10 give 100. Both are rounded to 4 decimals.
    /// </summary>
    private decimal GetLineTotalToInvoice(MeasurementLine msrLine)
    {
        if (msrLine.UseDiscountLine)
        {
            return Math.Round(msrLine.TaxCalcBase, 4);
        }
        else
        {
            return Math.Round(msrLine.TaxCalcBase + msrLine.Discount, 4);
        }
    }

    /// <summary>
    /// Chooses between the quantity of the first line item and the line's measured quantity, based
    /// on IsListItemOrigin. The result is boxed as object.
    /// </summary>
    private object GetQuantityToInvoice(MeasurementLine msrLine)
    {
        return msrLine?.IsListItemOrigin == true
            ? GetQuantityByLineItem(msrLine)
            : GetQuantityByLine(msrLine);
    }

    /// <summary>
    /// Returns the quantity of the item with the lowest Id for this measurement line, or 0 when it
    /// has none.
    /// </summary>
    private decimal GetQuantityByLineItem(MeasurementLine msrLine)
    {
        // The domain's measurement line holds no item list: its first item is read from the table.
        MeasurementLineItem firstOrDefault = Get(db => GetTable<MeasurementLineItem>(db, null)
            .Where(i => i.MeasurementLineId == msrLine.Id).OrderBy(i => i.Id).FirstOrDefault());
        return firstOrDefault?.Quantity ?? 0;
    }

    /// <summary>
    /// The measured quantity never drops below 1. For example, 0.4 gives 1 and 2.5 stays 2.5. The
    /// comparison is made in double.
    /// </summary>
    private decimal GetQuantityByLine(MeasurementLine msrLine)
    {
        var measuredQuantity = msrLine.GeMeasuredQuantity();
        int minimum = 1;
        return measuredQuantity.To<double>() < minimum ? (decimal)minimum : measuredQuantity;
    }

    /// <summary>
    /// Snapshots _document into a DocumentTemp. When addPurchase is true, it replaces the stored
    /// temp and runs the user validations. If script approval is on, it runs each enabled script
    /// and collects distinct non-zero model ids, then activates those templates. It returns the
    /// activated templates so the caller can disable them after saving. _document must already be
    /// filled.
    /// </summary>
    public List<ApprovalTemplate> ActiveApprovalTemplates(
        Domain.DocumentsPurchase.DocumentPurchase docPurchase, bool addPurchase, Setting setting,
        string currentUserCode = "")
    {
        DocumentTemp docTemp = GetDocTemp(_document, docPurchase.ProcessId, currentUserCode);

        if (addPurchase)
        {
            // Any temp already stored for this process is deleted first, so re-adding the same
            // process does not leave duplicates.
            _docTempRepository.DeleteIfExist(docTemp);
            _docTempRepository.Add(docTemp);

            // An ObjType of "22" selects purchase-order validations; any other value selects
            // requisition validations.
            var validationPlace = docPurchase.ObjType == "22"
                ? ValidationPlaceEnum.PurchaseOrder
                : ValidationPlaceEnum.PurchaseRequisition;

            _userValidationService.ExecuteValidation(validationPlace, docTemp.ProcessId, TransactionType.Add);
        }

        List<int> modelsId = new List<int>();

        if (setting.EnableScriptApproval)
        {
            if (setting.EnableScriptApproval.Equals(true))
            {
                // Only scripts enabled according to Verify.IsBool run, and they run in ascending
                // Id order, so the ids are collected in a repeatable order.
                List<ScriptApproval> scriptApprovals = _scriptApprovalRepository.GetAll()
                    .Where(c => Verify.IsBool(c.Enabled))
                    .OrderBy(C => C.Id).ToList();

                foreach (ScriptApproval scriptApproval in scriptApprovals)
                {
                    try
                    {
                        // Each script is given the temp's process id and user code before
                        // GetModelsIds reads template ids from it.
                        scriptApproval.ReplaceProcessId(docTemp.ProcessId).ReplaceUserCode(docTemp.UserCode);

                        foreach (var id in _scriptApprovalRepository.GetModelsIds(scriptApproval.Script))
                        {
                            // Skips ids already collected and the id 0. For example, script
                            // results 4, 0, 4 and 7 give [4, 7].
                            if (!modelsId.Any(c => c == id))
                            {
                                decimal idDefaut = 0;
                                if (!idDefaut.Equals(id))
                                {
                                    modelsId.Add(id);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure is wrapped with the script's id and name, and the original
                        // is kept as the inner exception.
                        throw new Exception(
                            $"Erro no script {scriptApproval.Id}-{scriptApproval.Name}", e);
                    }
                }
            }
        }

        // With script approval off, an empty id list is passed on.
        return _approvalsSboRepository.ActiveApprovalTemplatesByDiApi(modelsId);
    }

    /// <summary>
    /// Converts a draft to its target document only when AddDestinationDocumentOnApprove is on,
    /// through the authorisation check in SaveDraftToDocumentIfAutorized.
    /// </summary>
    public void SaveDraftToDocument(int draftDocEntry)
    {
        Document doc = new Document() { DocEntry = draftDocEntry };

        if (!Verify.IsBool(_settingRepository.GetSetting().AddDestinationDocumentOnApprove))
            return;

        SaveDraftToDocumentIfAutorized(doc, (ObjectType)doc.ObjType.To<int>());
    }

    /// <summary>
    /// Does nothing when AddDestinationDocumentOnApprove is off. With script approval on, it
    /// reloads the document, rebuilds _document from it, reads its approval model flag, and
    /// converts the draft for any non-null flag. With script approval off, it converts using a copy
    /// that carries only the DocEntry.
    /// </summary>
    public void SaveDraftToDocument(Document doc)
    {
        Document temp = new Document() { DocEntry = doc.DocEntry };

        Setting settings = _settingRepository.GetSetting();

        if (!Verify.IsBool(settings.AddDestinationDocumentOnApprove))
            return;

        if (Verify.IsBool(settings.EnableScriptApproval))
        {
            Domain.DocumentsPurchase.DocumentPurchase? dto = GetByKeyDocument(doc.DocEntry, doc.ObjType.To<int>(),
                doc.IsDraft);

            // A document that cannot be found by its key stops the conversion with the not-found
            // message.
            if (dto is null)
                throw new SapDIException(MessageService.Message(MessageSystem.ApprovalDocumentNotFound));

            // This replaces _document with one rebuilt from the stored data, as in
            // FillDocumentMarketing.
            FillDocumentMarketing(dto);

            string flag = GetModelApprovalDocument(dto);

            if (flag is null)
            {
                throw new SapDIException(MessageService.Message(MessageSystem.QueryApprovalRequest));
            }
            else if (flag == ((char)ConstEnum.No).ToString())
            {
                SaveDraftToDocumentIfAutorized(doc, (ObjectType)doc.ObjType.To<int>());
            }
            else if (flag is not null)
            {
                SaveDraftToDocumentIfAutorized(doc, (ObjectType)doc.ObjType.To<int>());
            }
        }
        else
        {
            SaveDraftToDocumentIfAutorized(temp, (ObjectType)doc.ObjType.To<int>());
        }
    }

    /// <summary>
    /// Returns quietly when the approval rows are not all approved. Otherwise it loads the draft,
    /// which throws when missing, and converts it. A non-zero result throws SapDIException with the
    /// last DI error.
    /// </summary>
    public void SaveDraftToDocumentIfAutorized(Document draft, ObjectType docObjectCode)
    {
        if (!IsAutorized(draft.DocEntry, docObjectCode)) return;

        Documents sboDraft = GetSboDraft(draft.DocEntry, _sboCompany);

        if (sboDraft.SaveDraftToDocument() != 0)
        {
            throw new SapDIException(_sboCompany.GetSboLastError());
        }
    }

    /// <summary>
    /// When the template check succeeds (GetApprovalTemplates returns 0 and the template id is
    /// positive), the same remark is written on every approval request line.
    /// </summary>
    public void SetApprovalTemplate(string comments)
    {
        if (_document.GetApprovalTemplates() == 0 &&
            _document.Document_ApprovalRequests.ApprovalTemplatesID > 0)
        {
            // The counter runs from 1 to Count, while SetCurrentLine takes i - 1, so the lines
            // visited are the zero-based positions 0 to Count-1.
            for (int i = 1; i <= _document.Document_ApprovalRequests.Count; i++)
            {
                _document.Document_ApprovalRequests.SetCurrentLine(i - 1);
                _document.Document_ApprovalRequests.Remarks = comments;
            }
        }
    }

    /// <summary>
    /// True only when reading the templates succeeds and at least one template id is set. It works
    /// on the unsaved document.
    /// </summary>
    public bool HasApprovalTemplate(Documents document)
    {
        return document.GetApprovalTemplates() == 0 && document.Document_ApprovalRequests.ApprovalTemplatesID > 0;
    }

    /// <summary>
    /// Lists open documents of the filter's type, one page of rows at a time via Skip and Take. The
    /// owner/user clause is appended whenever UserViewOnlyOwnDocuments has any value, including
    /// false, because only null is tested.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAllDocumentsOpened(
        DocumentFilterForSearch documentFilterForSearch)
    {
        Setting settings = _settingRepository.GetSetting();

        return Get(db =>
        {
            string stringQuery = string.Empty;
            if (settings.UserViewOnlyOwnDocuments != null)
            {
                stringQuery =
                    SQLDocumentsSap93.GetDocumentsOpen(documentFilterForSearch.ObjType,
                        documentFilterForSearch.IsDraft) +
                    SQLDocumentsSap93.GetClause(documentFilterForSearch.ObjType, documentFilterForSearch.OwnerCode,
                        documentFilterForSearch.UserCode);
            }
            else
            {
                stringQuery =
                    SQLDocumentsSap93.GetDocumentsOpen(documentFilterForSearch.ObjType,
                        documentFilterForSearch.IsDraft);
            }


            // The row-number wrapper adds the paging. ToSQLAnsi is applied to the result and again
            // at the query call.
            string def =
                SQLHelper.BuildSkipTakeClausuleWthiRowNumber(stringQuery, documentFilterForSearch.Skip,
                    documentFilterForSearch.Take).ToSQLAnsi();

            return db.Query<Domain.DocumentsPurchase.DocumentPurchase>(def.ToSQLAnsi()).ToList();
        });
    }

    /// <summary>
    /// Same pattern as GetAllDocumentsOpened, built on the rejected-documents query. That query
    /// takes no draft flag.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAllDocumentsRejecteds(
        DocumentFilterForSearch documentFilterForSearch)
    {
        Setting settings = _settingRepository.GetSetting();

        return Get(db =>
        {
            string stringQuery = string.Empty;
            if (settings.UserViewOnlyOwnDocuments != null)
            {
                stringQuery = SQLDocumentsSap93.GetDocumentRejecteds(documentFilterForSearch.ObjType) +
                              SQLDocumentsSap93.GetClause(documentFilterForSearch.ObjType, documentFilterForSearch.OwnerCode,
                                  documentFilterForSearch.UserCode);
            }
            else
            {
                stringQuery = SQLDocumentsSap93.GetDocumentRejecteds(documentFilterForSearch.ObjType);
            }

            string def =
                SQLHelper.BuildSkipTakeClausuleWthiRowNumber(stringQuery, documentFilterForSearch.Skip,
                    documentFilterForSearch.Take).ToSQLAnsi();

            var result = db.Query<Domain.DocumentsPurchase.DocumentPurchase>(def.ToSQLAnsi()).ToList();
            return result;
        });
    }

    /// <summary>
    /// Same pattern, built on the pending-documents query. This one also takes no draft flag.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAllDocumentsPending(
        DocumentFilterForSearch documentFilterForSearch)
    {
        Setting settings = _settingRepository.GetSetting();

        return Get(db =>
        {
            string stringQuery = string.Empty;
            if (settings.UserViewOnlyOwnDocuments != null)
            {
                stringQuery = SQLDocumentsSap93.GetDocumentPendings(documentFilterForSearch.ObjType) +
                              SQLDocumentsSap93.GetClause(documentFilterForSearch.ObjType, documentFilterForSearch.OwnerCode,
                                  documentFilterForSearch.UserCode);
            }
            else
            {
                stringQuery = SQLDocumentsSap93.GetDocumentPendings(documentFilterForSearch.ObjType);
            }

            string def =
                SQLHelper.BuildSkipTakeClausuleWthiRowNumber(stringQuery, documentFilterForSearch.Skip,
                    documentFilterForSearch.Take).ToSQLAnsi();

            var result = db.Query<Domain.DocumentsPurchase.DocumentPurchase>(def.ToSQLAnsi()).ToList();
            return result;
        });
    }

    /// <summary>
    /// Same pattern, built on the cancelled-documents query, which does take the draft flag.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAllDocumentsCanceleds(
        DocumentFilterForSearch documentFilterForSearch)
    {
        Setting settings = _settingRepository.GetSetting();

        return Get(db =>
        {
            string stringQuery = string.Empty;
            if (settings.UserViewOnlyOwnDocuments != null)
            {
                stringQuery = SQLDocumentsSap93.GetDocumentCanceleds(documentFilterForSearch.ObjType,
                                  documentFilterForSearch.IsDraft) +
                              SQLDocumentsSap93.GetClause(documentFilterForSearch.ObjType, documentFilterForSearch.OwnerCode,
                                  documentFilterForSearch.UserCode);
            }
            else
            {
                stringQuery = SQLDocumentsSap93.GetDocumentCanceleds(documentFilterForSearch.ObjType,
                    documentFilterForSearch.IsDraft);
            }

            string def =
                SQLHelper.BuildSkipTakeClausuleWthiRowNumber(stringQuery, documentFilterForSearch.Skip,
                    documentFilterForSearch.Take).ToSQLAnsi();

            var result = db.Query<Domain.DocumentsPurchase.DocumentPurchase>(def.ToSQLAnsi()).ToList();
            return result;
        });
    }

    /// <summary>
    /// The query text comes from the archive repository, and the id is bound as the "measurementId"
    /// parameter.
    /// </summary>
    public List<Archive> GetArquive(int id)
    {
        Setting settings = _settingRepository.GetSetting();

        return Get(db =>
        {
            string stringQuery = string.Empty;
            stringQuery = _archiveRepository.GetDocumentArquive(id);
            var result = db.Query<Archive>(stringQuery.ToSQLAnsi(), new DataParameter("measurementId", id)).ToList();

            return result;
        });
    }

    /// <summary>
    /// Returns the row whose ROWNUM is 1 in the default query for the object type's table, or null
    /// when that table yields no row.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase First(int objType)
    {
        string tableName = GetTableDocument(objType);

        string defaultQuery = SQLDocumentsSap92.GetDefaultQuery(tableName);

        string strSql = $"SELECT * FROM ({defaultQuery}) [T0] WHERE [T0].ROWNUM=1".ToSQLAnsi();

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(strSql).FirstOrDefault());
    }

    /// <summary>
    /// Lists every document of the type whose ContractId matches. The id is placed straight into
    /// the SQL text.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetBy(int contractId, int objType)
    {
        string tableName = GetTableDocument(objType);

        string defaultQuery = SQLDocumentsSap92.GetDefaultQuery(tableName);

        string strSql = $"SELECT * FROM ({defaultQuery}) [T0] WHERE [T0].[ContractId]={contractId}".ToSQLAnsi();

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(strSql).ToList());
    }

    /// <summary>
    /// Reads one draft by id from the default draft query for the type's table.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase GetByKeyDraft(int id, int objType)
    {
        string tableName = GetTableDocument(objType);

        string stringQuery = SQLDocumentsSap92.GetDefaultQueryDraft(tableName, id) + $" ";

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery).FirstOrDefault());
    }

    /// <summary>
    /// Reads a document or draft by key through the 9.3 query set, returning null when nothing
    /// matches.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase GetByKey(int id, int objType, bool isDraft)
    {
        string stringQuery = SQLDocumentsSap93.GetDocumentByKey(objType, id, isDraft);

        //Query
        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery).FirstOrDefault());
    }

    public Domain.DocumentsPurchase.DocumentPurchase? GetByKeyDocument(int id, int objType, bool draftKey)
    {
        string stringQuery = SQLDocumentsSap93.GetDocumentByKeyAdd(objType, id, draftKey);

        //Query
        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery).FirstOrDefault());
    }

    public Domain.DocumentsPurchase.DocumentPurchase? GetDocument(int id, int objType, bool draftKey)
    {
        string stringQuery = SQLDocumentsSap93.GetDocument(objType, id, draftKey);

        //Query
        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery).FirstOrDefault());
    }

    /// <summary>
    /// Uses two queries on the same connection: the first finds the highest Id, the second loads
    /// that row.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase Last(int objType)
    {
        string tableName = GetTableDocument(objType);

        return Get(db =>
        {
            string maxSql = $"SELECT Max([Id]) FROM ({SQLDocumentsSap92.GetDefaultQuery(tableName)}) [T0]".ToSQLAnsi();
            int id = db.Execute<int>(maxSql);

            string queryDocument = $"SELECT * FROM ({SQLDocumentsSap92.GetDefaultQuery(tableName)}) [T0] WHERE [T0].[Id]={id}".ToSQLAnsi();

            return db.Query<Domain.DocumentsPurchase.DocumentPurchase>(queryDocument).FirstOrDefault();
        });
    }

    /// <summary>
    /// Loads the key exactly one above. Gaps are not skipped: if entry 11 does not exist, Next(10)
    /// returns null rather than 12.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase Next(int id, int objType)
    {
        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(SQLDocumentsSap92.GetDocumentByKey(objType, id + 1))
            .FirstOrDefault());
    }


    /// <summary>
    /// Loads the key exactly one below, with the same gap rule as Next.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase Previus(int id, int objType)
    {
        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(SQLDocumentsSap92.GetDocumentByKey(objType, id - 1))
            .FirstOrDefault());
    }

    public void Update(Domain.DocumentsPurchase.DocumentPurchase requestPurchase)
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();
        Setting setting = _settingRepository.GetSetting();

        // Drafts read their lines from the draft line table, so the diff compares against what the
        // draft stores.
        List<Domain.DocumentsPurchase.DocumentPurchaseLine> linesInDataBase = GetLines(requestPurchase.Id,
            requestPurchase.IsDraft ? (int)ObjectType.oDrafts : requestPurchase.ObjType.To<int>());

        List<Domain.DocumentsPurchase.DocumentPurchaseLine> newLines = requestPurchase.Lines.Where(line =>
                linesInDataBase.Any(c => c.Id.Equals(line.Id)) is false)
            .ToList();

        List<Domain.DocumentsPurchase.DocumentPurchaseLine> linesForUpdate = requestPurchase.Lines.Where(line =>
            linesInDataBase.Any(c => c.Id.Equals(line.Id))).ToList();

        List<Domain.DocumentsPurchase.DocumentPurchaseLine> linesForRemove = linesInDataBase.Where(line =>
            requestPurchase.Lines.Any(c => c.LineId.Equals(line.LineId)) is false).ToList();

        // The DI object type mirrors the line lookup: drafts use oDrafts, everything else uses the
        // request's ObjType.
        _document = _sboCompany.GetBusinessObject((ObjectType)(requestPurchase.IsDraft
            ? (int)ObjectType.oDrafts
            : requestPurchase.ObjType.To<int>())) as Documents;

        _document.GetByKey(requestPurchase.Id);

        // PrepareHeader writes to _document, which is the object passed here.
        PrepareHeader(_document, requestPurchase);

        linesForUpdate.OrderByDescending(c => c.LineNum);

        // Updates, then removals, then additions.
        if (linesForUpdate.Any()) UpdateLines(_document, linesForUpdate);

        //remove os itens que existiam na orçamento mas o usuario removeu
        if (linesForRemove.Any()) RemoveLines(_document, linesForRemove);

        //adiciona os itens que o usuario colocou mas continuar sem o lineId
        if (newLines.Any()) AddLines(_document, newLines);

        // update attachs
        connectionControl.StartTransactionSbo(_sboCompany);

        _attachmentSboService.AddAttachmentInDocSbo(_document, requestPurchase.Archives);

        // addPurchase is false, so no temp document is stored and no user validation runs; only
        // script templates are activated.
        var approvals = ActiveApprovalTemplates(requestPurchase, false, setting);

        int result = _document.Update();
        // Templates are disabled before the result is checked, so this happens whether or not
        // Update succeeded.
        _approvalsSboRepository.DisableApprovalTemplatesByDiApi(approvals);

        if (result != 0)
        {
            throw new Exception(_sboCompany.GetSboLastError());
        }

        cc.Complete();
    }

    /// <summary>
    /// Writes header fields into the shared _document; the document parameter itself is not read.
    /// The ids, work plan and approver are written only when positive, and the payment method is
    /// resolved from its description.
    /// </summary>
    private void PrepareHeader(Documents document, Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        if (
                (decimal?)documentPurchase.CompanyId > 0)
            _document.BPL_IDAssignedToInvoice = (int)(documentPurchase.CompanyId);

        if (
                (decimal?)documentPurchase.ContractId > 0)
            _document.UserFields.Fields.Item("U_ContractId").Value = documentPurchase.ContractId;

        if (documentPurchase.ProcessId > 0)
            _document.UserFields.Fields.Item("U_ProcessId").Value = documentPurchase.ProcessId;

        if (documentPurchase.WorkPlanId > 0)
            _document.UserFields.Fields.Item("U_WorkPlanId").Value = documentPurchase.WorkPlanId;

        if (documentPurchase.ApprovalBy > 0)
        {
            _document.UserFields.Fields.Item("U_ApprovalBy").Value = documentPurchase.ApprovalBy;
        }

        if ((int)ObjectType.oPurchaseRequest == documentPurchase.ObjType.To<int>())
        {
            // Purchase requests take the requester code, or its name when the code is null, and
            // the department converted to int. Other types take the business partner instead.
            _document.Requester = documentPurchase.RequesterCode ?? documentPurchase.RequesterName;
            _document.RequesterDepartment = Convert.ToInt32(documentPurchase.RequesterDepartament);
        }
        else
        {
            _document.CardCode = documentPurchase.CardCode;
            _document.CardName = documentPurchase.CardName;
        }

        _document.DocObjectCode = (BoObjectTypes)documentPurchase.ObjType.To<int>();

        // With no DocDueDate, the due date becomes one month after now. RequriedDate changes only
        // when DateNeed is given.
        _document.DocDueDate = documentPurchase.DocDueDate ?? System.DateTime.Now.AddMonths(1);
        if (documentPurchase.DateNeed is not null)
            _document.RequriedDate = (documentPurchase.DateNeed).Value;

        _document.TaxDate = System.DateTime.Now;

        _document.DocType = BoDocumentTypes.dDocument_Items;

        _document.Project = documentPurchase.PrjCode;
        _document.Comments = documentPurchase.Comments;
        // The same comments text is written to both Comments and OpeningRemarks.
        _document.OpeningRemarks = documentPurchase.Comments;

        if (documentPurchase.GroupNum is not null)
            _document.PaymentGroupCode = (documentPurchase.GroupNum).To<int>();

        if (!Verify.IsNullOrZero(documentPurchase.PeyMethod))
        {
            _document.PaymentMethod = SelectPayment(documentPurchase.PeyMethod);
        }
    }

    /// <summary>
    /// Picks the line table for the object type and filters it by DocEntry, which is placed
    /// straight into the SQL text.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchaseLine> GetLines(int DocEntry, int objType)
    {
        string lineTableNAme = GetTableDocumentLine(objType);

        string stringQuery = SQLDocumentsSap92.GetDefaultLineQuery(lineTableNAme)
                             + $" WHERE [DocEntry] = {DocEntry}".ToSQLAnsi();

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchaseLine>(stringQuery).ToList());
    }

    /// <summary>
    /// Runs the pending query once for each allowed document type and joins the results. A null
    /// list of allowed types throws the configuration message before any query runs.
    /// </summary>
    public List<Domain.Sbo.Documents.Document> GetAllDocumentsPendingToRequester(int ownerCode, string requester,
        int userID)
    {
        Setting setting = _settingRepository.GetSetting();
        List<AllowMarketingDocument> documentsAllowed = _allowedMarketingDocumentsRepository.GetAll();

        if (documentsAllowed == null)
            throw new Exception(MessageService.Message(MessageSystem.ConfigurationAuthorizationNoFound));

        return Get(db =>
        {
            List<Domain.Sbo.Documents.Document> result = new List<Domain.Sbo.Documents.Document>();

            documentsAllowed.ForEach(document =>
            {
                string stringQuery = string.Empty;
                // The version is read again for each document type, and it decides between the
                // Is92 query set and the other one.
                if (_sboVersionRepository.Get().Is92)
                {
                    stringQuery = SQLDocumentsSap92.AllPending(requester, userID, ownerCode, setting,
                            Convert.ToInt32(document.ObjType));
                }
                else
                {
                    stringQuery = SQLDocumentsSap93.AllPending(requester, userID, ownerCode, setting,
                            Convert.ToInt32(document.ObjType));
                }

                var def = db.Query<Domain.Sbo.Documents.Document>(stringQuery).ToList();

                if (def != null) result.AddRange(def);
            });
            return result;
        });
    }

    /// <summary>
    /// Reads the approval statuses stored for the draft. No rows means authorised. Any status other
    /// than "Y" means not authorised; for example, statuses Y and W give false. The finally block
    /// completes the scope on every return and on exceptions too.
    /// </summary>
    public bool IsAutorized(int draftId, ObjectType objectType = ObjectType.oPurchaseRequest)
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();
        try
        {
            // The draft id is placed straight into the SQL text for the recordset query.
            string query = $"SELECT [Status] FROM [OWDD] WHERE [DraftEntry] = {draftId}".ToSQLAnsi();

            Recordset oRecordset = _sboCompany.GetBusinessObject(ObjectType.oRecordset) as Recordset;
            oRecordset.DoQuery(query);

            if (oRecordset.RecordCount == 0)
                return true;

            while (oRecordset.EoF is false)
            {
                if (oRecordset.Fields.Item(0).Value.ToString() != "Y")
                    return false;

                oRecordset.MoveNext();
            }

            return true;
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            cc.Complete();
        }
    }

    /// <summary>
    /// Sets the filter's table alias to [T0] and builds the joined base query. It then swaps
    /// [T0].[U_ProcessId] for [T0].[DocNum] in the text before the filters are appended.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAllDocumentsPurchaseWithFiltersAndObjType(
        DocumentPurchaseFilter documentPurchaseFilter)
    {
        Setting settings = _settingRepository.GetSetting();

        return Get(db =>
        {
            documentPurchaseFilter.SetTableAlias("[T0]");

            string query = SQLDocumentsSap93.GetAllJoined(documentPurchaseFilter.ObjType,
                documentPurchaseFilter.UserCode, documentPurchaseFilter.isDraft);

            string clause = documentPurchaseFilter.AddFilters(query.Replace("[T0].[U_ProcessId]", "[T0].[DocNum]"));

            string stringQuery = clause.ToSQLAnsi();

            return db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery).ToList();
        });
    }

    /// <summary>
    /// Maps Open, Pending, Rejected and Cancelled to their query text. Any other status returns an
    /// empty string.
    /// </summary>
    public string GetDocumentByStatus(DocumentPurchaseFilter documentPurchaseFilter)
    {
        string stringQuery = string.Empty;
        if (documentPurchaseFilter.Status.Equals(DocumentStatus.Open))
        {
            stringQuery = SQLDocumentsSap93.GetDocumentsOpen(documentPurchaseFilter.ObjType,
                documentPurchaseFilter.isDraft);
        }
        else if (documentPurchaseFilter.Status.Equals(DocumentStatus.Pending))
        {
            stringQuery = SQLDocumentsSap93.GetDocumentPendings(documentPurchaseFilter.ObjType);
        }
        else if (documentPurchaseFilter.Status.Equals(DocumentStatus.Rejected))
        {
            stringQuery = SQLDocumentsSap93.GetDocumentRejecteds(documentPurchaseFilter.ObjType);
        }
        else if (documentPurchaseFilter.Status.Equals(DocumentStatus.Cancelled))
        {
            stringQuery = SQLDocumentsSap93.GetDocumentCanceleds(documentPurchaseFilter.ObjType,
                documentPurchaseFilter.isDraft);
        }

        return stringQuery;
    }

    /// <summary>
    /// Throws the not-found message when no row matches, and marks the result as a draft before
    /// returning it.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase GetDraftByKey(int docEntry, int objType, bool isDraft)
    {
        return Get(db =>
        {
            string query = SQLDocumentsSap93.GetDocumentDraftByKey(objType, docEntry, isDraft).ToSQLAnsi();

            Domain.DocumentsPurchase.DocumentPurchase doc = db.Query<Domain.DocumentsPurchase.DocumentPurchase>(query).FirstOrDefault();

            if (doc is null)
                throw new Exception(MessageService.Message(MessageSystem.ApprovalDocumentNotFound));

            doc.SetDraft(true);

            return doc;
        });
    }

    /// <summary>
    /// Same rule as GetDraftByKey, built on the GetDocumentDraft query.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase GetDocumentDraft(int docEntry, int objType, bool isDraft)
    {
        return Get(db =>
        {
            string query = SQLDocumentsSap93.GetDocumentDraft(objType, docEntry, isDraft).ToSQLAnsi();

            Domain.DocumentsPurchase.DocumentPurchase doc = db.Query<Domain.DocumentsPurchase.DocumentPurchase>(query).FirstOrDefault();

            if (doc is null)
                throw new Exception(MessageService.Message(MessageSystem.ApprovalDocumentNotFound));

            doc.SetDraft(true);

            return doc;
        });
    }

    /// <summary>
    /// With no approval rows, returns a single ApprovalFlowEnded entry. Otherwise it fills each
    /// resume's Lines with one extra query per WddCode.
    /// </summary>
    public List<ApprovalStatusResume> GetApprovalStatusResume(int docEntry)
    {
        return Get(db =>
        {
            SAPVersion version = _sboVersionRepository.Get();

            var resumes = db.Query<ApprovalStatusResume>(
                SQLDocumentsSap92.GetApprovalStatusResume(version.Is93, docEntry)).ToList();

            if (!resumes.Any()) return new List<ApprovalStatusResume>() { ApprovalStatusResume.ApprovalFlowEnded() };

            resumes.ForEach(resume =>
                resume.Lines = db.Query<ApprovalStatusResumeLine>(
                        SQLDocumentsSap92.GetApprovalStatusResumeLines(resume.WddCode))
                    .ToList());

            return resumes;
        });
    }

    /// <summary>
    /// Selects only the WorkPlanId column, so every other property of the returned documents keeps
    /// its default value.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetListByWorkPlanId(int WorkPlanId, int objType)
    {
        string tableName = GetTableDocument(objType);

        string stringQuery =
            $"SELECT [{tableName}].[U_WorkPlanId] as [WorkPlanId] FROM [{tableName}] WHERE [U_WorkPlanId] = {WorkPlanId} AND [{tableName}].[ObjType] = {objType}".ToSQLAnsi();

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery).ToList());
    }

    /// <summary>
    /// The query is built from the object type and DocEntry alone.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchase GetDraftByDocEntryWithWorkPlan(int docEntry,
        bool WorkPlanRequired, int objType)
    {
        return Get(db =>
        {
            SAPVersion version = _sboVersionRepository.Get();
            string stringQuery = SQLDocumentsSap92.GetPendingDocumentDraftByKey(objType, docEntry);

            return db.Query<Domain.DocumentsPurchase.DocumentPurchase>(stringQuery.ToSQLAnsi()).FirstOrDefault();
        });
    }

    /// <summary>
    /// Loads the user first so its name is available for the error message, then returns the empID
    /// of the employee linked to the user id. It throws when no employee row exists.
    /// </summary>
    public int GetOwnerCodeByUserId(int userId)
    {
        return Get(db =>
        {
            string stringQuery =
                $"SELECT [empID] FROM [OHEM] WHERE [userId] = {userId}".ToSQLAnsi();
            User user = _userRepository.GetById(userId);

            Employee? employee = db.Query<Employee>(stringQuery).FirstOrDefault();

            if (employee is null)
                throw new Exception(MessageService.Message(MessageSystem.UserIsNotAnEmployee, new string[] { user.U_NAME }));

            return employee.empID;
        });
    }

    /// <summary>
    /// Maps an object type to its header table. Types not listed fall back to the draft table.
    /// </summary>
    private string GetTableDocument(int objType)
    {
        switch ((ObjectType)objType)
        {
            case ObjectType.oPurchaseOrders:
                return "OPOR";
            case ObjectType.oPurchaseRequest:
                return "OPRQ";
            case ObjectType.oPurchaseInvoices:
                return "OPCH";
            case ObjectType.oDrafts:
                return "ODRF";
            case ObjectType.oPurchaseDownPayments:
                return "ODPO";
            default:
                return "ODRF";
        }
    }

    /// <summary>
    /// Maps an object type to its line table. Types not listed, down payments among them, fall back
    /// to the draft lines.
    /// </summary>
    private string GetTableDocumentLine(int objType)
    {
        switch (objType)
        {
            case (int)ObjectType.oPurchaseOrders:
                return "POR1";
            case (int)ObjectType.oPurchaseRequest:
                return "PRQ1";
            case (int)ObjectType.oPurchaseInvoices:
                return "PCH1";
            case (int)ObjectType.oDrafts:
                return "DRF1";
            default:
                return "DRF1";
        }
    }

    /// <summary>
    /// Saves the _document built earlier, for example by FillDocumentMarketing. It throws with the
    /// last DI error on a non-zero result, and otherwise returns the new key and object type.
    /// </summary>
    public ResultDocument Add()
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();

        if (_document.Add() != 0)
            throw new Exception(_sboCompany.GetSboLastError());

        var ObjEntry = _sboCompany.GetKey();
        var NewObjType = _sboCompany.GetNewObjectType();

        cc.Complete();

        return new ResultDocument() { DocEntry = ObjEntry.To<int>(), ObjTypeId = NewObjType.ToString() };
    }

    /// <summary>
    /// Drafts are cancelled through the draft object type; other documents use their own type. The
    /// message is passed on for the repository to use on failure.
    /// </summary>
    public void Cancel(int docEntry, bool isDraft, int objType)
    {
        _sboRepository.Cancel(isDraft ? (int)ObjectType.oDrafts : objType,
            docEntry, "Erro ao cancelar documento no SAP.");
    }

    /// <summary>
    /// Copies a DI line into a domain line. FreeText goes to both Comments and FreeText, and the
    /// price comes from Price rather than UnitPrice.
    /// </summary>
    public void FillLines(Document_Lines line,
        Domain.DocumentsPurchase.DocumentPurchaseLine documentPurchaseLine)
    {
        documentPurchaseLine.ItemName = line.ItemDescription;
        documentPurchaseLine.ItemCode = line.ItemCode;
        documentPurchaseLine.Comments = line.FreeText;
        documentPurchaseLine.ProjectCode = line.ProjectCode;
        documentPurchaseLine.Quantity = Convert.ToDecimal(line.Quantity);
        documentPurchaseLine.DateNeed = line.RequiredDate;
        documentPurchaseLine.OcrCode = line.CostingCode;
        documentPurchaseLine.OcrCode2 = line.CostingCode2;
        documentPurchaseLine.OcrCode3 = line.CostingCode3;
        documentPurchaseLine.OcrCode4 = line.CostingCode4;
        documentPurchaseLine.OcrCode5 = line.CostingCode5;
        documentPurchaseLine.Price = line.Price.To<decimal>();
        documentPurchaseLine.FreeText = line.FreeText;
    }

    /// <summary>
    /// Builds the count query for open documents from the set that matches the version, and returns
    /// the rows it yields.
    /// </summary>
    public List<Domain.Sbo.Documents.Document> GetAllOpened(int ownerCode, string requester)
    {
        Setting settings = _settingRepository.GetSetting();

        string stringQuery = string.Empty;
        if (_sboVersionRepository.Get().Is92)
        {
            stringQuery = SQLDocumentsSap92.GetAllToCount(ownerCode, requester, settings);
        }
        else
        {
            stringQuery = SQLDocumentsSap93.GetAllToCount(ownerCode, requester, settings);
        }

        return Get(db => db.Query<Domain.Sbo.Documents.Document>(stringQuery).ToList());
    }

    /// <summary>
    /// The server date is formatted "yyyy-MM-dd" on HANA and "yyyyMMdd" otherwise. Only the
    /// substitute-aware query uses it. The query set is chosen in this order: Is92, then versions
    /// without authorizer-substitute support, then the substitute query. The result is paged with
    /// row numbers.
    /// </summary>
    public List<Domain.Sbo.Documents.Document> GetAllPendingDocumentsToApprover(int userID, int skip, int take)
    {
        string stringQuery = null;
        string datetime = _dbConnectionString.IsHana()
            ? connectionControl.DataConnection().GetServerDate().ToString("yyyy-MM-dd")
            : connectionControl.DataConnection().GetServerDate().ToString("yyyyMMdd");
        if (_sboVersionRepository.Get().Is92)
        {
            stringQuery = SQLDocumentsSap92.GetAllPendingToApproval(userID);
        }
        else if (_sboVersionRepository.Get().IsVersionSupportAuthorizerSubstitute() is false)
        {
            stringQuery = SQLDocumentsSap93.GetAllPendingToApproval(userID);
        }
        else
        {
            stringQuery = SQLDocumentsSap93.GetAllPendingToApprovalSubstitute(userID, datetime);
        }

        return Get(db =>
            db.Query<Domain.Sbo.Documents.Document>(
                SQLHelper.BuildSkipTakeClausuleWthiRowNumber(stringQuery, skip, take)).ToList());
    }

    /// <summary>
    /// Builds the pending-to-approve query with its count flag set and returns the first int it
    /// yields, or 0.
    /// </summary>
    public int CountAllPendingDocumentsToApprove(int userId, int skip, int take)
    {
        string stringQuery = string.Empty;

        if (_sboVersionRepository.Get().Is92)
        {
            stringQuery = SQLDocumentsSap92.GetAllPendingToApproval(userId, true);
        }
        else
        {
            stringQuery = SQLDocumentsSap93.GetAllPendingToApproval(userId, true);
        }

        return Get(db => db.Query<int>(stringQuery).FirstOrDefault());
    }

    /// <summary>
    /// On versions that support substitutes, finds an authorizer whose active substitution on the
    /// server date names userId and who is still waiting ('W') on the given approval. It returns
    /// that id as text. A non-numeric userId parses to 0. With no match, or on older versions, it
    /// returns "0".
    /// </summary>
    public string CodigoUserAuthorizerSubstitute(string userId, int wddCode)
    {
        if (_sboVersionRepository.Get().IsVersionSupportAuthorizerSubstitute())
        {
            string? datetime = _dbConnectionString.IsHana()
                ? connectionControl.DataConnection().GetServerDate().ToString("yyyy-MM-dd")
                : connectionControl.DataConnection().GetServerDate().ToString("yyyyMMdd");
            int.TryParse(userId, out int substituteId);
            string queryString = $@"select [AuthrID] + 0 AS [AuthrID] from [OAAR] Where '{datetime}' >= [FromDate] and '{datetime}' <= [ToDate] and [Active] = 'Y' and [SubsttID] = {substituteId}
                                            AND [AuthrID] IN (SELECT T0.[UserID] FROM  [WDD1] T0
                                            INNER  JOIN [OWDD] T1  ON  T1.[WddCode] = T0.[WddCode]   WHERE T0.[WddCode] =  {wddCode} AND
                                            T0.[Status] = 'W' )".ToSQLAnsi();
            return Get(db => db.Query<int>(queryString).FirstOrDefault().ToString());
        }

        return 0.To<int>().ToString();
    }

    /// <summary>
    /// Returns only the first line stored for the DocEntry.
    /// </summary>
    public Domain.DocumentsPurchase.DocumentPurchaseLine GetLineByKey(int docEntry, int objType)
    {
        string queryString =
            $"SELECT * FROM {GetTableDocumentLine(objType)} WHERE [DocEntry] = {docEntry}".ToSQLAnsi();

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchaseLine>(queryString).FirstOrDefault());
    }

    /// <summary>
    /// Lists the partner's down payments whose status is Close. Single quotes in CardCode are
    /// doubled before the value goes into the SQL text. Each balance comes from the contract down
    /// payment repository with contract id 0, and documents with a zero balance are dropped; for
    /// example, balances 100 and 0 leave one document.
    /// </summary>
    public List<PurchaseInvoiceDownPayments> GetByDownPaymentsFromSuppliersByCardCode(string cardCode)
    {
        List<PurchaseInvoiceDownPayments> downPayments = new List<PurchaseInvoiceDownPayments>();
        string safeCardCode = cardCode?.Replace("'", "''");
        string queryString = $"SELECT * FROM {GetTableDocument((int)ObjectType.oPurchaseDownPayments)} WHERE [CardCode] = '{safeCardCode}' AND [DocStatus] = '{((char)DocStatus.Close).ToString()}'".ToSQLAnsi();

        var result = Get(db => db.Query<PurchaseInvoiceDownPayments>(queryString).ToList());

        result.ForEach(purchaseInvoiceDownPayment =>
        {
            purchaseInvoiceDownPayment.Balance = _contractDownPaymentRepository.GetBalance(0,
                    purchaseInvoiceDownPayment.DocEntry);
        });
        result.RemoveAll(c => c.Balance == 0);

        return result;
    }

    /// <summary>
    /// Same table and quoting as above, but with the status given by the caller and no balance
    /// lookup.
    /// </summary>
    public List<PurchaseInvoiceDownPayments> GetShowDownPaysByContract(string cardCode, string docStatus)
    {
        string safeCardCode = cardCode?.Replace("'", "''");
        string safeDocStatus = docStatus?.Replace("'", "''");
        string queryString = @$"SELECT * FROM {GetTableDocument((int)ObjectType.oPurchaseDownPayments)} WHERE [CardCode] = '{safeCardCode}' AND [DocStatus] = '{safeDocStatus}'".ToSQLAnsi();

        var result = Get(db => db.Query<PurchaseInvoiceDownPayments>(queryString).ToList());

        return result;
    }

    /// <summary>
    /// Compares DocStatus with the DI closed status.
    /// </summary>
    public bool IsClosed(Domain.DocumentsPurchase.DocumentPurchase document)
    {
        return BoStatus.bost_Close.Equals(document.DocStatus);
    }

    /// <summary>
    /// Returns the items from the list whose InvntItem is "N".
    /// </summary>
    public List<Item> GeItensWithNotStockControl(List<string> listItemCode)
    {
        return Get(db =>
            GetTable<Item>(db).Where(line => listItemCode.Contains(line.ItemCode) && line.InvntItem == "N").ToList());
    }

    /// <summary>
    /// Loads the document by type and key, throwing when it is not found, then closes it. A
    /// non-zero close result throws a fixed message rather than the DI error.
    /// </summary>
    public void Close(Domain.DocumentsPurchase.DocumentPurchase documentSbo, int docEntry)
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();

        Documents sboDocument = _sboCompany.GetBusinessObject((ObjectType)documentSbo.ObjType.To<int>()) as Documents;

        if (sboDocument.GetByKey(docEntry) is false)
        {
            throw new SapDIException(MessageService.Message(MessageSystem.ApprovalDocumentNotFound));
        }

        int returnCode = sboDocument.Close();
        if (returnCode != 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.MarketingDocumentCannotBeClosed));
        }

        cc.Complete();
    }


    /// <summary>
    /// Closes an already loaded DI object under a transaction scope; a failure throws the same
    /// fixed message.
    /// </summary>
    public void Close(Documents document)
    {
        //Controle de transacão
        using IConnectionControl cc = connectionControl.StartTrans();

        int returnCode = document.Close();
        if (returnCode != 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.MarketingDocumentCannotBeClosed));
        }

        cc.Complete();
    }

    public ApprovalFlowDetail GetFlowDetail(Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        string query = SQLDocumentsSap93.GetQueryStringFlowDetailHistorical(documentPurchase);
        return Get(db => db.Query<ApprovalFlowDetail>(query).FirstOrDefault());
    }

    /// <summary>
    /// A query returning no row becomes the ConstEnum.No character as text, so this method never
    /// returns null.
    /// </summary>
    public string GetModelApprovalDocument(Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        string query = SQLDocumentsSap93.GetQueryStringModelApprovalDocument(documentPurchase);
        return Get(db =>
        {
            var modelApproval = db.Query<string>(query).FirstOrDefault();
            if (modelApproval == null) return ((char)ConstEnum.No).ToString();
            return modelApproval;
        });
    }

    public ApprovalFlowDetail GetFlowDetailAlternative(Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        string query = SQLDocumentsSap93.GetQueryStringFlowDetailHistoricalAlternative(documentPurchase);
        return Get(db => db.Query<ApprovalFlowDetail>(query).FirstOrDefault());
    }

    /// <summary>
    /// Reads the active approval flow for the document, its object type and its draft key.
    /// </summary>
    public ApprovalFlowDetail GetFlowActive(int docEntry, int objType, int draftKey)
    {
        string query = SQLDocumentsSap93.GetQueryStringFlowActive(docEntry, objType, draftKey);
        return Get(db => db.Query<ApprovalFlowDetail>(query).FirstOrDefault());
    }

    public List<ApprovalFlowDetailHistory> GetHistorical(Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        string query = SQLDocumentsSap93.GetQueryStringFlowDetailHistorical(documentPurchase);
        return Get(db => db.Query<ApprovalFlowDetailHistory>(query).ToList());
    }

    public List<ApprovalFlowDetailHistory> GetHistoricalAlternative(
        Domain.DocumentsPurchase.DocumentPurchase documentPurchase)
    {
        string query = SQLDocumentsSap93.GetQueryStringFlowDetailHistoricalAlternative(documentPurchase);
        return Get(db => db.Query<ApprovalFlowDetailHistory>(query).ToList());
    }

    /// <summary>
    /// Lists the attachments of a document or draft through the 9.3 attachment query.
    /// </summary>
    public List<Archive> GetArchives(int docEntry, int objType, bool isDraft)
    {
        string query = SQLDocumentsSap93.GetQueryStringAttachments2(docEntry, objType, isDraft);

        return Get(db => db.Query<Archive>(query).ToList());
    }

    public Archive GetByIdArchive(int Id, string fileName)
    {
        string query = SQLDocumentsSap93.GetQueryStringByIdAttachments2(Id, fileName);

        return Get(db => db.Query<Archive>(query).FirstOrDefault());
    }

    /// <summary>
    /// Returns every document of the filter's type that the joined query yields, with no paging.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAll(DocumentFilterForSearch documentFilterForSearch)
    {
        string query = SQLDocumentsSap93.GetAllJoined(documentFilterForSearch.ObjType, documentFilterForSearch.UserCode,
            documentFilterForSearch.IsDraft);

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(query.ToSQLAnsi()).ToList());
    }

    /// <summary>
    /// Lists the documents of the type that the approving-user query returns for the filter's user
    /// code.
    /// </summary>
    public List<Domain.DocumentsPurchase.DocumentPurchase> GetAllDocumentsBayUser(
        DocumentFilterForSearch documentFilterForSearch)
    {
        string query = SQLDocumentsSap93.GetAllDocumentsByUserAprove(documentFilterForSearch.ObjType,
            documentFilterForSearch.UserCode, documentFilterForSearch.IsDraft);

        return Get(db => db.Query<Domain.DocumentsPurchase.DocumentPurchase>(query.ToSQLAnsi()).ToList());
    }

    /// <summary>
    /// The last argument asks the joined status query for a count, and the first int it returns is
    /// the result.
    /// </summary>
    public int CountPurchasesBy(DocumentFilterForSearch documentFilterForSearch)
    {
        string query = SQLDocumentsSap93.GetAllJoinedWithStatusBy(documentFilterForSearch.ObjType,
            documentFilterForSearch.UserCode, documentFilterForSearch.Status,
            documentFilterForSearch.IsDraft, true);

        return Get(db => db.Query<int>(query).FirstOrDefault());
    }

    /// <summary>
    /// Maps DocumentPurchase to the table named here and ignores the address, requester, company
    /// and enum-view properties. linq2db then neither reads nor writes columns for them; queries
    /// built from raw SQL still map by column name.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        string tableName = "OPRQ";

        fluentMappingBuilder.Entity<Domain.DocumentsPurchase.DocumentPurchase>().HasTableName(tableName)
            .Ignore(
                x => x.Address)
            .Ignore(
                x => x.ZipCode)
            .Ignore(
                x => x.Phone1)
            .Ignore(
                x => x.Phone2)
            .Ignore(
                x => x.City)
            .Ignore(
                x => x.Country)
            .Ignore(
                x => x.E_Mail)
            .Ignore(
                x => x.State1)
            .Ignore(
                x => x.Block)
            .Ignore(
                x => x.Building)
            .Ignore(
                x => x.AddrType)
            .Ignore(
                x => x.StreetNo)
            .Ignore(
                x => x.Requester)
            .Ignore(
                x => x.CompanyName)
            .Ignore(
                x => x.BusinessPlace)
            .Ignore(
                x => x.ApprovalByEnum)
            .Ignore(
                x => x.CreatedByEnum)
            .Ignore(
                x => x.DocType);
    }

    /// <summary>
    /// The explicit interface member forwards to the public Add, so both entry points share one
    /// implementation.
    /// </summary>
    ResultDocument IDocumentPurchaseRepository.Add(Measurement measurement, Contract contract, string comments)
    {
        return Add(measurement, contract, comments);
    }

    /// <summary>
    /// True when the process-lookup query returns any row.
    /// </summary>
    public bool CheckIfDocumentExistInProcess(int processId)
    {
        string query = SQLDocumentsSap93.SqlCheckIfDocumentExistInProcess(processId);

        return Get(db => db.Query<Domain.Sbo.Documents.Document>(query).Any());
    }

    /// <summary>
    /// Returns a loaded DI document of the given type, or throws SapDIException with the not-found
    /// message when the key does not exist.
    /// </summary>
    public Documents GetDocument(ObjectType objType, int docEntry)
    {
        Documents sboDocument = _sboCompany.GetBusinessObject(objType) as Documents;

        if (sboDocument.GetByKey(docEntry) is false)
            throw new SapDIException(MessageService.Message(MessageSystem.ApprovalDocumentNotFound));

        return sboDocument;
    }
}
