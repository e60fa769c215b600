/*
 * Creates, updates, lists, fetches and cancels purchase documents by coordinating repositories for
 * settings, users, employees, cost centers, numbering, approvals and the SBO document layer. Add
 * runs header and lead-time validation and gathers every error into one Exceptions collection
 * before writing anything. It then reserves a process number and drives the stateful document
 * repository in a fixed order (fill, activate approval templates, add, disable templates) inside a
 * transaction. Fetching loads the header, then its lines, then attaches related entities such as
 * contract, project, requester, cost centers, history, business place, attachments and fiscal
 * usages. Listing methods count documents per status and return only those matching the requested
 * status.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Administrations;
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.BusinessOne.FiscalUsages;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using static ContractOne.Domain.LogSystem;
using ContractOne.Domain.PaymentTerms;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.CenterCostPeriods;
using ContractOne.Domain.Services.DocumentsPurchase;
using ContractOne.Domain.Services.Settings.Validation;
using ContractOne.Domain.Users;
using ContractOne.Common.Verifications;
using SAPbobsCOM;
using Document = ContractOne.Domain.Sbo.Documents.Document;
using Exceptions = ContractOne.Domain.Exeptions.Exceptions;

namespace ContractOne.Business.DocumentsPurchase
{
    /// <summary>
    /// Keeps only the injected collaborators, each assigned once in the constructor; all per-call
    /// data lives in locals and in the DocumentPurchase objects passed in.
    /// </summary>
    public class DocumentPurchaseService : IDocumentPurchaseService
    {
        private readonly IDocumentPurchaseRepository _documentPurchaseRepository;
        private readonly IContractRepository _contractRepository;
        private readonly IEmployeeRepository _employeeRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IApprovalSboRepository _approvalsSboRepository;
        private readonly ISettingRepository _settingRepository;
        /// <summary>
        /// Used only to load the full cost-center list when enriching lines for display.
        /// </summary>
        private readonly ICenterCostsCodeRepository _centerCostRepository;
        private readonly IUserRepository _userRepository;
        private readonly IDocumentNumberRepository _documentNumberRepository;
        private readonly IDimensionRepository _dimensionRepository;
        private readonly IAdministrationRepository _administrationRepository;
        private readonly IBusinessPlaceRepository _businessPlaceRepository;
        /// <summary>
        /// Despite its name this is the item repository; it is consulted only for the maximum lead
        /// time of the requested items.
        /// </summary>
        private readonly IItemRepository _itemPlaceRepository;
        private readonly ICenterCostPeriodService _centerCostPeriodService;
        /// <summary>
        /// Same interface type as _centerCostRepository but a separate constructor argument;
        /// Validate uses this one to check that each code exists in a given dimension.
        /// </summary>
        private readonly ICenterCostsCodeRepository _centerCostsCodeRepository;
        private readonly IDbConnectionString _dbConnectionString;
        private readonly IConnectionControl _connectionControl;
        /// <summary>
        /// Handed to the connection control when Add opens the SBO-side transaction.
        /// </summary>
        private readonly SboCompany _sboCompany;
        private readonly IFiscalUsageRepository _fiscalUsageRepository;
        private readonly IUserValidationService _userValidationService;

        /// <summary>
        /// Only stores each dependency; no calls are made here, so construction cannot fail on
        /// data.
        /// </summary>
        public DocumentPurchaseService(
            IDocumentPurchaseRepository documentPurchaseRepository,
            IContractRepository contractRepository,
            IEmployeeRepository employeeRepository,
            IProjectRepository projectRepository,
            IApprovalSboRepository approvalsSboRepository,
            ISettingRepository settingRepository,
            ICenterCostsCodeRepository centerCostRepository,
            IUserRepository userRepository,
            IDocumentNumberRepository documentNumberRepository,
            IDimensionRepository dimensionRepository,
            IAdministrationRepository administrationRepository,
            IBusinessPlaceRepository businessPlaceRepository,
            IItemRepository itemPlaceRepository,
            ICenterCostPeriodService centerCostPeriodService,
            ICenterCostsCodeRepository centerCostsCodeRepository,
            IDbConnectionString dbConnectionString,
            IConnectionControl connectionControl,

            SboCompany sboCompany,
            IFiscalUsageRepository fiscalUsageRepository,
            IUserValidationService userValidationService
        )
        {
            _documentPurchaseRepository = documentPurchaseRepository;
            _contractRepository = contractRepository;
            _employeeRepository = employeeRepository;
            _projectRepository = projectRepository;
            _approvalsSboRepository = approvalsSboRepository;
            _settingRepository = settingRepository;
            _centerCostRepository = centerCostRepository;
            _userRepository = userRepository;
            _documentNumberRepository = documentNumberRepository;
            _dimensionRepository = dimensionRepository;
            _administrationRepository = administrationRepository;
            _businessPlaceRepository = businessPlaceRepository;
            _itemPlaceRepository = itemPlaceRepository;
            _centerCostPeriodService = centerCostPeriodService;
            _centerCostsCodeRepository = centerCostsCodeRepository;
            _dbConnectionString = dbConnectionString;
            _connectionControl = connectionControl;
            _sboCompany = sboCompany;
            _fiscalUsageRepository = fiscalUsageRepository;
            _userValidationService = userValidationService;
        }


        /// <summary>
        /// Validates and creates a purchase document and returns its ProcessId, the number reserved
        /// from the numbering sequence for the document's object type, not the SBO DocEntry. Every
        /// failure rolls the transaction back and surfaces as an Exceptions collection, apart from
        /// the rethrow of a caught collection described in the first catch block.
        /// </summary>
        public int Add(DocumentPurchase documentPurchase, string currentUserCode)
        {
            // Collects validation messages from several sources so the caller gets them all at
            // once instead of one at a time.
            var exceptions = new Exceptions();
            // The transaction scope is disposed when the method exits; it is committed only by
            // Complete at the end of the try block and explicitly rolled back in both catch
            // blocks.
            using var module = _connectionControl.StartTrans();
            try
            {
                // Builds the remark text sent with the approval template from the two free-text
                // fields.
                var comments = "";
                var remarkers = "";
                // When only one field is present it is used as is, without truncation; when both
                // are null, both locals end up null.
                if (documentPurchase.Comments == null)
                {
                    comments = documentPurchase.Remarkers;
                    remarkers = comments;
                }
                else if (documentPurchase.Remarkers == null) {
                    comments = documentPurchase.Comments;
                    remarkers = comments;
                }
                else
                {
                    // Both present: joined with one space and cut to 254 characters for the
                    // remark. Example: a 200-character Remarkers plus a 100-character Comments
                    // gives 301 characters, and remarkers keeps the first 254.
                    comments = documentPurchase.Remarkers + " " + documentPurchase.Comments;
                    remarkers = comments.Length > 254 ? comments.Substring(0, 254) : comments;
                }

                var configs = _settingRepository.GetSetting();

                var dimensions = _dimensionRepository.All();

                // Validate also mutates the lines (inherited need date, urgency), so those values
                // are already in place when the document is filled later.
                exceptions.JoinExceptions(Validate(configs, dimensions, documentPurchase));

                exceptions.JoinExceptions(ValidateLeadTime(configs, documentPurchase));

                var user = _userRepository.GetByCode(currentUserCode);
                // Two lookups are needed: the SBO user id leads to the employee record, and its
                // empID is then re-read through GetByEmpId to get the full employee used for the
                // owner default.
                var employeeSbo = _employeeRepository.GetByUserId(user.USERID);
                Employee? employees = null;
                if (employeeSbo == null)
                {
                    exceptions.Add(new ContractOneException(MessageSystem.UserNotEmployed));
                }
                if(employeeSbo != null)
                {
                    employees = _employeeRepository.GetByEmpId(employeeSbo.empID);
                }

                // A user linked to an employee id that no longer resolves gets the same message as
                // a user with no employee at all.
                if (employeeSbo != null && employees == null)
                {
                    exceptions.Add(new ContractOneException(MessageSystem.UserNotEmployed));
                }
                
                // Numbering is configured per object type, so DocObjectCode is cast to the SBO
                // ObjectType to find the matching sequence.
                var documentNumber = _documentNumberRepository.GetByDocType((ObjectType)documentPurchase.DocObjectCode);
                if(documentNumber == null)
                {
                    exceptions.Add(new ContractOneException(MessageSystem.DocNumberNotDefined));
                }
                // Nothing has been written to SBO or the numbering table up to this point, so
                // throwing here leaves no partial data.
                if (exceptions.HasExceptions(true))
                {
                    throw exceptions;
                }

                // The requester department is copied from the user only when the user has one,
                // leaving the incoming value otherwise.
                if (user.Department != null)
                {
                    documentPurchase.RequesterDepartament = (short)user.Department!;
                }

                // An owner of null or 0 defaults to the creating user's employee; employees is
                // non-null here because a missing employee would already have thrown above.
                if (Verify.IsNullOrZero(documentPurchase.OwnerCode))
                {
                    documentPurchase.OwnerCode = employees!.empID;
                }

                // The SBO transaction opens only after validation, so the number reservation and
                // the document add below either succeed together or are rolled back together.
                _connectionControl.StartTransactionSbo(_sboCompany);

                // Persists the incremented sequence value for this numbering record; ProcessId and
                // the method's return value are then read from documentNumber's NextNumber.
                _documentNumberRepository.GenerateNextNumber(documentNumber!.IncrementNext().NextNumber, documentNumber.Id);

                documentPurchase.ProcessId = documentNumber.NextNumber;

                // The document repository holds the document being built between calls:
                // FillDocumentMarketing loads it, SetApprovalTemplate attaches the remark, and Add
                // with no arguments writes what was prepared, so this order must be kept.
                _documentPurchaseRepository.FillDocumentMarketing(documentPurchase);

                // Templates are activated (the true flag) before the add so SBO applies the
                // applicable approval rules to this document; the returned list is kept to switch
                // the same templates off afterwards.
                List<ApprovalTemplate> approvalTemplates = _documentPurchaseRepository.ActiveApprovalTemplates(
                    documentPurchase,
                    true,
                    configs,
                    currentUserCode
                );
                _documentPurchaseRepository.SetApprovalTemplate(remarkers);

                var resultDocument = _documentPurchaseRepository.Add();

                // Turns off exactly the templates activated above.
                _approvalsSboRepository.DisableApprovalTemplatesByDiApi(approvalTemplates);

                // The result's object type is compared as a string against the drafts object code;
                // a draft result means SBO stored the document as a draft, and the repository is
                // then asked to turn it into the real document type if it is authorised.
                if (resultDocument.ObjTypeId == ((int)ObjectType.oDrafts).ToString())
                {
                    _documentPurchaseRepository.SaveDraftToDocumentIfAutorized(new Document(resultDocument.DocEntry), (ObjectType)documentPurchase.DocObjectCode);
                }

                // Reached only when every step above succeeded; marks the scope to commit instead
                // of discarding.
                module.Complete();


            }
            catch (Exceptions exceptions1)
            {
                // The collection thrown by the validation step is this same local object, so a
                // message added here lands in it as well. If the caught message equals the generic
                // ExceptionOfType text, the local collection is thrown as it stands; otherwise the
                // message is appended and, when HasExceptions(true) then reports errors, the
                // original caught collection is rethrown.
                module.RollBack();

                if (exceptions1.Message != MessageService.Message(MessageSystem.ExceptionOfType))
                {
                    exceptions.Add(new ContractOneException(exceptions1.Message));
                    if (exceptions.HasExceptions(true))
                    {
                        throw exceptions1;
                    }
                    exceptions.Add(new ContractOneException(exceptions1.Message));
                }
                throw exceptions;
            }
            catch (Exception e)
            {
                // Any other failure, including SBO errors, is rolled back and logged with its full
                // text including the stack trace.
                module.RollBack();

                InstanceLog.LogError(e.ToString());
                // Newlines are stripped so the message travels as a single line; the generic
                // ExceptionOfType message is not added, so the thrown collection may hold only
                // earlier validation errors.
                var message = e.Message.Replace("\n", "");
                if (e.Message != MessageService.Message(MessageSystem.ExceptionOfType))
                {
                    exceptions.Add(new ContractOneException(message));
                }
                throw exceptions;
            }
            // Only reached after a committed add, since both catch blocks always throw.
            return documentPurchase.ProcessId;
        }

        /// <summary>
        /// Checks that the requested need date leaves room for the slowest item's lead time;
        /// returns an empty collection when the setting is off or there are no lines.
        /// </summary>
        private Exceptions ValidateLeadTime(Setting setting, DocumentPurchase documentPurchase)
        {
            var exceptions = new Exceptions();
            if (setting.DateDeliveryByLeadTime == false || documentPurchase.Lines.Count == 0)
            {
                return exceptions;
            }
            List<string> itemCodes = documentPurchase.Lines.Select(x => x.ItemCode).ToList();
            // One lead-time value for all lines: the largest among their item codes.
            int maxLeadTime = _itemPlaceRepository.GetMaxLeadTimeIn(itemCodes);
            DateTime minDate = DateTime.Now;
            minDate = minDate.AddDays(maxLeadTime);
            // Round-trips through the short date string to drop the time of day. Example: run at
            // 10:30 with a maximum lead time of 7 days gives midnight seven days from today; a
            // need date of six days ahead then fails.
            minDate = Convert.ToDateTime(minDate.ToShortDateString());
            // With a null DateNeed this lifted comparison is false, so no lead-time error is
            // added; the missing date is reported by Validate instead.
            if (minDate > documentPurchase.DateNeed)
            {
                // The error is tagged with the field name DocDueDate so the caller can attach it
                // to that input.
                exceptions.AddError(MessageService.Message(MessageSystem.DeliveryDateLessThanLeadTimeItem), "DocDueDate");
            }
            return exceptions;
        }

        private void ValidateDimension(DocumentPurchase reqPurchase)
        {

            var dimenion = _settingRepository.GetSetting().DimensionProject;
            switch (dimenion)
            {

                case 0:
                    throw new ContractOneException(MessageSystem.DimensionProjectNotSet);

                case 1:
                    if (reqPurchase.Lines.Any(c => string.IsNullOrEmpty(c.OcrCode)))
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.CostCenter)));
                    }
                    break;
                case 2:
                    if (reqPurchase.Lines.Any(c => string.IsNullOrEmpty(c.OcrCode2)))
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.CostCenter)));
                    }
                    break;
                case 3:
                    if (reqPurchase.Lines.Any(c => string.IsNullOrEmpty(c.OcrCode3)))
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.CostCenter)));
                    }
                    break;
                case 4:
                    if (reqPurchase.Lines.Any(c => string.IsNullOrEmpty(c.OcrCode4)))
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.CostCenter)));
                    }
                    break;
                case 5:
                    if (reqPurchase.Lines.Any(c => string.IsNullOrEmpty(c.OcrCode5)))
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.CostCenter)));
                    }
                    break;
            }
        }

        private User? GetUserByEmployeeId(int? requesterId)
        {
            User? userRequester = null;
            if (!requesterId.HasValue)
            {
                return userRequester;
            }

            Employee? employees = _employeeRepository.GetByEmpId(requesterId!.Value);
            if (employees == null || employees!.empID <= 0)
            {
                return userRequester;
            }
            userRequester = _userRepository.GetById(employees.userId);
            return userRequester;
        }


        /// <summary>
        /// Applies edits to an existing document after checking that the administration settings
        /// allow updating pending drafts, that the document is not approved and that a required
        /// project is given. Unlike Add it opens no transaction and does not run Validate.
        /// </summary>
        public DocumentPurchase Update(DocumentPurchase documentPurchase, string currentUserCode)
        {
            var exceptions = new Exceptions();
            try
            {
                var config = _settingRepository.GetSetting();
                var dimensions = _dimensionRepository.All();
                var user = _userRepository.GetByCode(currentUserCode);
                var administration = _administrationRepository.Default();
                var costCenterRule = _centerCostPeriodService.GetByCenterCost(documentPurchase.OcrCode);

                // GetByKey loads the stored version with its lines and relations, and throws
                // DocumentNotFound itself when no document matches.
                var req = GetByKey(documentPurchase.Id, documentPurchase.IsDraft, documentPurchase.ObjType.To<int>());

                if (config == null)
                {
                    exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidSetting)));
                }

                if (user == null)
                {
                    exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.UserNotFound)));
                }

                if (req == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.DocumentAlreadyExists));
                }

                // The administration flag must be exactly "Y" to allow edits to documents pending
                // approval; any other value blocks the update.
                if (!administration.EnbApUpDft.Equals("Y"))
                {
                    exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.AllowUpdateInDraftDocumentPending)));
                }

                // Approved documents are frozen; the status is read from the stored copy, not from
                // the incoming object.
                if (req.StatusId.Equals(DocumentStatus.Approved))
                {
                    exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.DocumentIsApproved)));
                }

                if (Verify.IsBool(config.ProjectRequired) && string.IsNullOrEmpty(documentPurchase.PrjCode))
                {
                    exceptions.Add(new ContractOneException(MessageSystem.InvalidPrjCode));
                }

                // As in Add, all collected problems are reported together before anything is
                // written.
                if (exceptions.HasExceptions(true))
                {
                    throw exceptions;
                }

                // The department is taken from the acting user, so an update can change the stored
                // requester department.
                documentPurchase.RequesterDepartament = (short)user.Department!;
                _documentPurchaseRepository.Update(documentPurchase);
            }
            catch (Exception e)
            {
                // A thrown collection is passed on unchanged; any other error is rethrown as a
                // plain Exception carrying only its message.
                if (exceptions.HasExceptions(true))
                {
                    throw exceptions;
                }

                throw new Exception(e.Message);
            }

            // Returns the caller's object as sent, with only the department changed, not a
            // reloaded copy.
            return documentPurchase;
        }

        /// <summary>
        /// Resolves the requester's user code to an SBO user and then to an employee, and passes
        /// that employee id along with the requester code and user id to the repository query.
        /// </summary>
        public List<Document> AllPending(int userId, int skip, int take, string requester, int objType)
        {
            var userSbo = _userRepository.GetByCode(requester);
            var employeeSbo = _employeeRepository.GetByUserId(userSbo!.USERID);

            return _documentPurchaseRepository.GetAllDocumentsPendingToRequester(employeeSbo!.empID, requester, userId);
        }

        /// <summary>
        /// Builds the list view: per-status counts plus the documents whose status matches the
        /// filter.
        /// </summary>
        public DocumentPurchaseReturn All(DocumentFilterForSearch documentFilterForSearch)
        {

            DocumentPurchaseReturn model = new DocumentPurchaseReturn();
            // The owner code is resolved from the user id and written back into the filter, so
            // every repository query below sees it.
            var ownerCode = _documentPurchaseRepository.GetOwnerCodeByUserId(documentFilterForSearch.UserId);
            documentFilterForSearch.OwnerCode = ownerCode;
            var configuration = _settingRepository.GetSetting();
            var documentsInDataBase = new List<DocumentPurchase>();
            // With the own-documents restriction on, approvers allowed to see requested and
            // approved documents get the repository's per-user query; everyone else gets the full
            // result filtered to rows whose RequesterName equals the user's code.
            if (configuration.UserViewOnlyOwnDocuments.IsNullToBool())
            {
                if (configuration.AllowApproverViewReqAndApprovedDoc == true)
                {
                    documentsInDataBase = _documentPurchaseRepository.GetAllDocumentsBayUser(documentFilterForSearch);
                }
                else
                {
                    documentsInDataBase = _documentPurchaseRepository.GetAll(documentFilterForSearch).Where(c => c.RequesterName == documentFilterForSearch.UserCode).ToList();
                }

                model.Open = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Open);
                model.Pending = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Pending);
                model.Rejected = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Rejected);
                // Closed counts the Cancelled status; this method does not split it further as
                // AllByFilters does.
                model.Closed = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Cancelled);
            }
            else
            {
                // Without the restriction the unfiltered result is used, so counts cover every
                // document the filter returns.
                documentsInDataBase = _documentPurchaseRepository.GetAll(documentFilterForSearch);
                model.Open = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Open);
                model.Pending = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Pending);
                model.Rejected = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Rejected);
                model.Closed = documentsInDataBase.Count(c => c.StatusDoc == DocumentStatus.Cancelled);
            }
            // Counts are taken before this status filter, so they always describe all loaded
            // documents, not just the returned list.
            model.List = GetDocumentByStatus(documentFilterForSearch.Status, documentsInDataBase);

            return model;

        }

        /// <summary>
        /// Returns the documents whose status equals the requested one, compared as exact strings.
        /// Any other value, including null or an empty string, falls back to Open. Example: a
        /// status of "X" returns the open documents.
        /// </summary>
        public List<DocumentPurchase> GetDocumentByStatus(string status, List<DocumentPurchase> documentsInDataBase)
        {
            if (status == DocumentStatus.Open)
            {
                return documentsInDataBase.Where(c => c.StatusDoc == DocumentStatus.Open).ToList();
            }
            else if (status == DocumentStatus.Pending)
            {
                return documentsInDataBase.Where(c => c.StatusDoc == DocumentStatus.Pending).ToList();
            }
            else if (status == DocumentStatus.Rejected)
            {
                return documentsInDataBase.Where(c => c.StatusDoc == DocumentStatus.Rejected).ToList();
            }
            else if (status == DocumentStatus.Cancelled)
            {
                return documentsInDataBase.Where(c => c.StatusDoc == DocumentStatus.Cancelled).ToList();
            }
            else
            {
                return documentsInDataBase.Where(c => c.StatusDoc == DocumentStatus.Open).ToList();
            }
        }

        private void FillCompany(List<DocumentPurchase> requests)
        {
            requests.ForEach(request =>
            {
                request.Company = CompanySource.GetCompanySource(_dbConnectionString);
            });
        }

        /// <summary>
        /// Leaves Project unset when there is no project code; otherwise loads every project and
        /// takes the first with the same code, or null when none matches.
        /// </summary>
        private void FillProject(DocumentPurchase req)
        {
            if (req.PrjCode == null)
            {
                return;
            }

            var projects = _projectRepository.All();
            if (projects.Any())
            {
                req.Project = projects.FirstOrDefault(x => x.PrjCode == req.PrjCode);
            }
        }

        /// <summary>
        /// Loads all fiscal usages once and matches each line by id; the line's Usage text is
        /// overwritten only when a match is found.
        /// </summary>
        private void FillLinesFiscalUsage(List<DocumentPurchaseLine> lines)
        {
            var usages = _fiscalUsageRepository.GetAll();

            lines.ForEach(line =>
            {
                line.Usages = usages.FirstOrDefault(x => x.ID == line.UsageId);
                if (line.Usages != null)
                {
                    line.Usage = line.Usages.Usage;
                }
            });
        }


        /// <summary>
        /// A contract is looked up only when the document references one.
        /// </summary>
        private void FillContract(DocumentPurchase req)
        {
            if (req.ContractId == null)
            {
                return;
            }

            req.Contract = _contractRepository.GetByKey(req.ContractId.Value);
        }

        /// <summary>
        /// Attaches every related entity after the header and lines are loaded; the line-based
        /// helpers iterate Lines, so callers must set Lines before calling this.
        /// </summary>
        private void FillDocumentRelations(DocumentPurchase documentPurcahse)
        {
            FillContract(documentPurcahse);
            FillProject(documentPurcahse);
            FillRequester(documentPurcahse);
            FillLinesCenterCost(documentPurcahse.Lines);
            FillHistoric(documentPurcahse);
            FillBusinessPlace(documentPurcahse);
            FillAttach(documentPurcahse);
            FillLinesFiscalUsage(documentPurcahse.Lines);
        }

        /// <summary>
        /// Without a company id the business place is left as it was.
        /// </summary>
        private void FillBusinessPlace(DocumentPurchase documentPurcahse)
        {
            if (!documentPurcahse.CompanyId.HasValue)
            {
                return;
            }

            documentPurcahse.BusinessPlace = _businessPlaceRepository.GetBusinessPlace(documentPurcahse.CompanyId!.Value);
        }


        /// <summary>
        /// Tries the primary history source first and falls back to the alternative one only when
        /// the first returns no rows.
        /// </summary>
        private void FillHistoric(DocumentPurchase documentPurchase)
        {
            var historicData = _documentPurchaseRepository.GetHistorical(documentPurchase);

            if (historicData.Count == 0)
            {
                historicData = _documentPurchaseRepository.GetHistoricalAlternative(documentPurchase);
            }

            documentPurchase.Historic = historicData;
        }

        /// <summary>
        /// Attachments are looked up by document id, object type and draft flag, so a draft and a
        /// real document with the same id are kept apart.
        /// </summary>
        private void FillAttach(DocumentPurchase documentPurchase)
        {
            documentPurchase.Archives = _documentPurchaseRepository.GetArchives(
                documentPurchase.Id,
                documentPurchase.ObjType.To<int>(),
                documentPurchase.IsDraft
            );     
        }

        /// <summary>
        /// A missing requester code leaves Requester as it was; otherwise the user with that code
        /// is attached.
        /// </summary>
        private void FillRequester(DocumentPurchase req)
        {
            if (req.RequesterCode == null)
            {
                return;
            }

            req.Requester = _userRepository.GetByCode(req.RequesterCode);
        }

        /// <summary>
        /// Loads all cost centers once and resolves each line's five dimension codes against them,
        /// setting null for codes with no match.
        /// </summary>
        private void FillLinesCenterCost(List<DocumentPurchaseLine> lines)
        {
            var centercosts = _centerCostRepository.All();

            lines.ForEach(line =>
            {
                line.CenterCost = centercosts.FirstOrDefault(x => x.OcrCode == line.OcrCode);
                line.CenterCost2 = centercosts.FirstOrDefault(x => x.OcrCode == line.OcrCode2);
                line.CenterCost3 = centercosts.FirstOrDefault(x => x.OcrCode == line.OcrCode3);
                line.CenterCost4 = centercosts.FirstOrDefault(x => x.OcrCode == line.OcrCode4);
                line.CenterCost5 = centercosts.FirstOrDefault(x => x.OcrCode == line.OcrCode5);
                // Joins the codes with ";" placed before each of codes two to five that is
                // present. Example: "A", "B", null, "D", null gives "A;B;D".
                line.OcrCodes = line.OcrCode + (!ConvertionsExtensions.IsNullorEmpty(line.OcrCode2) ? ";" : "") + line.OcrCode2 + (!ConvertionsExtensions.IsNullorEmpty(line.OcrCode3) ? ";" : "") + line.OcrCode3 + (!ConvertionsExtensions.IsNullorEmpty(line.OcrCode4) ? ";" : "") + line.OcrCode4 + (!ConvertionsExtensions.IsNullorEmpty(line.OcrCode5) ? ";" : "") + line.OcrCode5;
            });
        }

        /// <summary>
        /// Loads a document by key and throws DocumentNotFound when the repository returns null.
        /// </summary>
        public DocumentPurchase GetByKey(int docEntry, bool isDraft, int objType)
        {
            var documentPurchase = _documentPurchaseRepository.GetByKey(docEntry, objType, isDraft);
            if (documentPurchase == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound, docEntry.ToString()));
            }

            // Draft lines are read with object type 112 rather than the document's own type, since
            // a draft's lines are stored as drafts.
            documentPurchase.Lines = _documentPurchaseRepository.GetLines(documentPurchase.Id, (isDraft) ? 112 : documentPurchase.ObjType.To<int>());

            FillDocumentRelations(documentPurchase);

            return documentPurchase;
        }

        /// <summary>
        /// Same as GetByKey, except the header comes from a draft-specific or document-specific
        /// query chosen by isDraft.
        /// </summary>
        public DocumentPurchase GetDocument(int docEntry, bool isDraft, int objType)
        {
            DocumentPurchase? documentPurchase;
            if (isDraft)
            {
                documentPurchase = _documentPurchaseRepository.GetDocumentDraft(docEntry, objType, isDraft);
            }
            else
            {
                documentPurchase = _documentPurchaseRepository.GetDocument(docEntry, objType, isDraft);
            }
            if (documentPurchase == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound, docEntry.ToString()));
            }

            documentPurchase.Lines = _documentPurchaseRepository.GetLines(documentPurchase.Id, (isDraft) ? 112 : documentPurchase.ObjType.To<int>());


            FillDocumentRelations(documentPurchase);
            return documentPurchase;
        }

        /// <summary>
        /// Cancels through the repository and then reloads, so the caller receives the document as
        /// stored after cancellation.
        /// </summary>
        public DocumentPurchase Cancel(int docEntry, bool isDraft, int objType)
        {
            _documentPurchaseRepository.Cancel(docEntry, isDraft, objType);
            return GetDocument(docEntry, isDraft, objType);
        }

        /// <summary>
        /// Returns status counts and the status-filtered list for a filtered query by object type.
        /// </summary>
        public DocumentPurchaseReturn AllByFilters(DocumentPurchaseFilter documentPurchaseFilter)
        {
            _employeeRepository.GetByUserId(documentPurchaseFilter.UserId);

            var documents = _documentPurchaseRepository.GetAllDocumentsPurchaseWithFiltersAndObjType(documentPurchaseFilter);
            return new DocumentPurchaseReturn()
            {
                Open = documents.Count(c => c.StatusDoc == DocumentStatus.Open),
                Closed = documents.Count(c => c.StatusDoc == DocumentStatus.Cancelled && c.CANCELED == "N"),
                Rejected = documents.Count(c => c.StatusDoc == DocumentStatus.Rejected),
                Pending = documents.Count(c => c.StatusDoc == DocumentStatus.Pending),
                Canceled = documents.Count(c => c.StatusDoc == DocumentStatus.Cancelled && c.CANCELED == "S"),
                List = GetDocumentByStatus(documentPurchaseFilter.Status, documents)
            };
        }

        /// <summary>
        /// Checks a document before creation and returns every problem found instead of throwing.
        /// Header checks run first; line checks run only when the header produced no errors.
        /// </summary>
        public Exceptions Validate(Setting setting, List<Dimension> centerCosts, DocumentPurchase documentPurchase)
        {
            var exceptions = new Exceptions();

            // Cost-center checks run only when enabled, and only for dimensions reported active;
            // each active dimension checks its own code field on every line.
            if (Verify.IsBool(setting.EnableCostCenterInDocument))
            {
                centerCosts.ForEach(dimension =>
                {
                    if (dimension.IsActive())
                    {
                        switch (dimension.DimCode)
                        {
                            case 1:
                                // One error is added per offending line, so duplicate messages are
                                // possible. Example: three lines with two missing OcrCode yields
                                // two FirstCostCenter errors. A code that is present but whose
                                // lookup returns null or 0 adds InvalidCenterCostCode instead.
                                foreach (var line in documentPurchase.Lines)
                                {
                                    if (ConvertionsExtensions.IsNullorEmpty(line.OcrCode))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.FirstCostCenter));
                                    }
                                    if (Verify.IsNullOrZero(_centerCostsCodeRepository.GetByOcrCodeDimCode(line.OcrCode, 1)) && !ConvertionsExtensions.IsNullorEmpty(line.OcrCode))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.InvalidCenterCostCode));
                                    }
                                }
                                break;

                            case 2:
                                foreach (var line in documentPurchase.Lines)
                                {
                                    if (ConvertionsExtensions.IsNullorEmpty(line.OcrCode2))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.SecondCostCenter));
                                    }
                                    if (Verify.IsNullOrZero(_centerCostsCodeRepository.GetByOcrCodeDimCode(line.OcrCode2, 2)) && !ConvertionsExtensions.IsNullorEmpty(line.OcrCode2))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.InvalidCenterCostCode));
                                    }
                                }
                                break;

                            case 3:
                                foreach (var line in documentPurchase.Lines)
                                {
                                    if (ConvertionsExtensions.IsNullorEmpty(line.OcrCode3))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.ThirdCostCenter));
                                    }
                                    if (Verify.IsNullOrZero(_centerCostsCodeRepository.GetByOcrCodeDimCode(line.OcrCode3, 3)) && !ConvertionsExtensions.IsNullorEmpty(line.OcrCode3))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.InvalidCenterCostCode));
                                    }
                                }
                                break;
                            case 4:
                                foreach (var line in documentPurchase.Lines)
                                {
                                    if (ConvertionsExtensions.IsNullorEmpty(line.OcrCode4))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.FourCostCenter));
                                    }
                                    if (Verify.IsNullOrZero(_centerCostsCodeRepository.GetByOcrCodeDimCode(line.OcrCode4, 4)) && !ConvertionsExtensions.IsNullorEmpty(line.OcrCode4))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.InvalidCenterCostCode));
                                    }
                                }
                                break;
                            case 5:
                                foreach (var line in documentPurchase.Lines)
                                {
                                    if (ConvertionsExtensions.IsNullorEmpty(line.OcrCode5))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.FiveCostCenter));
                                    }
                                    if (Verify.IsNullOrZero(_centerCostsCodeRepository.GetByOcrCodeDimCode(line.OcrCode5, 5)) && !ConvertionsExtensions.IsNullorEmpty(line.OcrCode5))
                                    {
                                        exceptions.Add(new ContractOneException(MessageSystem.InvalidCenterCostCode));
                                    }
                                }
                                break;
                        }
                    }
                });
            }



            // A missing need date is reported here, and the date checks that depend on it are
            // skipped.
            if (!documentPurchase.DateNeed.HasValue)
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidDate));
            }
            // The minimum lead is counted in whole days from today's date. Example: today the 1st,
            // need date the 4th and a minimum of 5 gives 3 days, so the error is added; a minimum
            // of 0 disables this check.
            if (documentPurchase.DateNeed.HasValue && setting.MiniumDaysToRequest > 0)
            {
                if ((documentPurchase.DateNeed.Value - DateTime.Now.Date).Days < setting.MiniumDaysToRequest)

                {
                    exceptions.Add(new ContractOneException(MessageSystem.DateMinToRequestIsFiveDays));
                }
            }
            if (Verify.IsBool(setting.ProjectRequired) && string.IsNullOrEmpty(documentPurchase.PrjCode))
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidPrjCode));
            }

            // Only an id of exactly 0 counts as missing.
            if(Verify.IsBool(setting.WorkPlanRequired) && documentPurchase.WorkPlanId == 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.WorkPlanIsRequired));
            }

            // The need date is compared with the add date only when the add date itself is valid,
            // by calendar date with the time of day ignored.
            if (Validation.IsInvalidDate(documentPurchase.DateAdd))
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidDateAdd));
            }
            else
            {
                if (documentPurchase.DateNeed.HasValue)
                {
                    if (Validation.DateIsLessThan(documentPurchase.DateNeed.Value.Date, documentPurchase.DateAdd.Value.Date))
                    {
                        exceptions.Add(new ContractOneException(MessageSystem.InvalidDateNeed));
                    }
                }
            }


            // The 1000-character limit applies to Comments alone, before Add joins it with
            // Remarkers.
            if (Validation.LengthIsGreaterThan(documentPurchase.Comments, 1000))
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidComments));
            }

            if (string.IsNullOrEmpty(documentPurchase.StatusId))
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidStatusInHeader));
            }

            if (Validation.LinesIsEmpty(documentPurchase.Lines))
            {
                exceptions.Add(new ContractOneException(MessageSystem.ItemsNotEntered));
            }

            // Purchase orders must name the business partner by both code and name; other document
            // types skip this.
            if (documentPurchase.DocObjectCode == (int)ObjectType.oPurchaseOrders)
            {
                if (string.IsNullOrEmpty(documentPurchase.CardCode))
                {
                    exceptions.Add(new ContractOneException(MessageSystem.CardCodeNotInformed));
                }

                if (string.IsNullOrEmpty(documentPurchase.CardName))
                {
                    exceptions.Add(new ContractOneException(MessageSystem.CardNameNotInformed));
                }
            }

            // When HasExceptions(false) reports header errors, the line loop is skipped, so
            // line-level errors appear only after the header is valid.
            if (exceptions.HasExceptions(false))
            {
                return exceptions;
            }

            foreach (var line in documentPurchase.Lines)
            {
                // A line without its own need date inherits the header's; this changes the
                // caller's line objects.
                if (!line.DateNeed.HasValue)
                {
                    line.DateNeed = documentPurchase.DateNeed;
                }
                // Urgency is always copied from the header, replacing any value set on the line.
                line.Urgent = documentPurchase.Urgent;
                var ex = line.Validate(setting, documentPurchase);

                exceptions.AllExceptions.AddRange(ex.AllExceptions);

                // Every line's need date, inherited or its own, must not fall before the header's
                // add date.
                if (Validation.DateIsLessThan(line.DateNeed!.Value.Date, documentPurchase.DateAdd!.Value.Date))
                {
                    exceptions.Add(new ContractOneException(MessageSystem.InvalidDateNeed));
                }
            }

            return exceptions;
        }
    }
}
