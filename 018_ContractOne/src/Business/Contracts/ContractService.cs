/*
 * Keeps contracts and their child rows (lines, additives, taxes, discounts, documents with
 * attachments, deliveries and representatives) in step with storage, and keeps the running
 * balances of contract lines and discount lines. Add checks the header, then inside the connection
 * control's unit of work stores the header, stamps it, stores the children, sends the contract to
 * approval and uploads its files. Update and OperationLinesFlow compare the incoming contract with
 * the stored one by Id and add, update or remove each kind of child. Child validation failures are
 * joined into the shared _exceptions field and surface later through CheckExceptions. Each balance
 * movement becomes a new row whose totals are the previous row's plus in minus out, and the line
 * or discount then copies those totals.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Administrations;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.CoditionPayments;
using ContractOne.Domain.BusinessOne.FiscalUsages;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.BusinessOne.ProductTrees;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.BusinessOne.SalesPersons;
using ContractOne.Domain.BusinessOne.warehouses;
using ContractOne.Domain.Business_Sbo.UserDataDefinitions;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Billings.BillingTypes;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractAdditives.ContractAdditives;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines.ContractLineItems;
using ContractOne.Domain.Contracts.ContractLines.ContractLineTrees;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Domain.Contracts.ContractsStatus;
using ContractOne.Domain.Contracts.ContractTaxs;
using ContractOne.Domain.Contracts.ContractTypes;
using ContractOne.Domain.Contracts.LineSources;
using ContractOne.Domain.Contracts.MeasurementType;
using ContractOne.Domain.Contracts.RecurrenceTypes;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using ContractOne.Domain.Security.Settings.DiscountGroups;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Services.Sbo.UserDataDefinitions;
using ContractOne.Domain.Services.UploadFiles;
using ContractOne.Common.Verifications;
using ContractOne.Infra.Archives;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using ContractRepresentative = ContractOne.Domain.Contracts.ContractRepresentatives.ContractRepresentative;
using IContractLineService = ContractOne.Domain.Services.Contracts.IContractLineService;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Business.Contracts
{
    /// <summary>
    /// Child writes mostly follow one pattern: run the child's Validate, join its failures into
    /// _exceptions, skip the write when it failed, then call the repository. Add paths pass true to
    /// HasExceptions and update paths pass false. Balance methods are public because measurement,
    /// additive and closing flows call them to move line and discount balances and close contracts.
    /// </summary>
    public class ContractService : IContractService
    {

        #region Atributos e Construtores

        private IContractRepository _contractRepository;
        private IAdministrationRepository _administrationRepository;
        private IContractLineRepository _contractLineRepository;
        private IContractAdditiveRepository _contractAdditiveRepository;
        private IContractTaxRepository _contractTaxRepository;
        private IContractDiscountRepository _contractDiscountRepository;
        private IContractDocumentRepository _contractDocumentRepository;
        private IContractDocumentAttachRepository _contractDocumentAttachRepository;
        private IContractRepresentativeRepository _contractRepresentativeRepository;
        private IContractLineDeliveryRepository _contractLineDeliveryRepository;
        private IArchiveRepository _archiveRepository;
        private ISettingRepository _settingRepository;
        private IClassificationUserRepository _classificationUserRepository;
        private IInstallmentRepository _installmentRepository;
        private IProductTreeRepository _productTreeRepository;
        private IContractLineTreeRepository _contractLineTreeRepository;
        private IContractLineItemRepository _contractLineItemRepository;
        private IItemRepository _itemRepository;
        private IContractAdditiveLineRepository _contractAdditiveLineRepository;
        private IApportionmentRepository _apportionmentRepository;
        private IContractAdditiveApportionmentRepository _contractAdditiveApportionmentRepository;
        private IAlternativeNumberContractRepository _alternativeNumberContractRepository;
        private IContractLineBalanceRepository _contractLineBalanceRepository;
        private IUploadFilesService _uploadFilesService;
        private IContractDiscountLineBalanceRepository _contractDiscountLineBalanceRepository;
        private IMeasurementRepository _measurementRepository;
        /// <summary>
        /// Created once in the constructor and shared by all methods of this instance. Validation
        /// failures from every step land here, so CheckExceptions throws on a failure recorded by
        /// any earlier step of the same instance.
        /// </summary>
        private Exceptions _exceptions;
        private readonly IContractSboService _contractSboService;
        private readonly ISboRepository _sboRepository;
        private readonly IUnitMeasureRepository _unitMeasureRepository;
        private readonly ILineSourceRepository _lineSourceRepository;
        private readonly IMeasurementByRepository _measurementByRepository;
        private readonly IUndertakingProductService _undertakingProductService;
        private IContractLineService _contractLineService;
        private IContractProductService _contractProductService;
        /// <summary>
        /// The company handle passed to the SBO service and repository when contract ids are
        /// written into documents, when an SBO transaction starts, and when a new object key is
        /// read.
        /// </summary>
        private SboCompany _sboCompany;
        /// <summary>
        /// Supplies the unit of work that Add and InsertSalesOrder open around their writes.
        /// </summary>
        private readonly IConnectionControl _connectionControl;
        /// <summary>
        /// Used only to resolve the approval services when SendDocToApproval runs, rather than
        /// taking them through the constructor.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly IClassificationRepository _classificationRepository;
        private readonly IContractStatusRepository _contractStatusRepository;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly IContractTypeRepository _contractTypeRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IConditionPaymentRepository _conditionPaymentRepository;
        private readonly ISalesPersonRepository _salesPersonRepository;
        private readonly IFiscalUsageRepository _fiscalUsageRepository;
        private readonly IBillingTypeRepository _billingTypeRepository;
        private readonly IFinancialIndexRepository _financialIndexRepository;
        private readonly IRecurrenceTypeRepository _recurrenceTypeRepository;
        private readonly IWarehouseRepository _warehouseRepository;
        private readonly ICenterCostsCodeRepository _centerCostsCodeRepository;
        private readonly IBalanceService _balanceService;
        private readonly IUserFieldDService _userFieldDService;
        private readonly IPaymentMethodsRepository _paymentMethodsRepository;
        /// <summary>
        /// Every dependency is stored as given. The only object created here is the exceptions
        /// collection.
        /// </summary>
        public ContractService(IContractRepository contractRepository, IAdministrationRepository administrationRepository, IContractLineRepository contractLineRepository, IContractAdditiveRepository contractAdditiveRepository, IContractTaxRepository contractTaxRepository, IContractDiscountRepository contractDiscountRepository
            , IContractDocumentRepository contractDocumentRepository, IContractDocumentAttachRepository contractDocumentAttachRepository, IContractRepresentativeRepository contractRepresentativeRepository, IContractLineDeliveryRepository contractLineDeliveryRepository, IArchiveRepository archiveRepository
            , ISettingRepository settingRepository, IClassificationUserRepository classificationUserRepository, IInstallmentRepository installmentRepository, IProductTreeRepository productTreeRepository, IContractLineTreeRepository contractLineTreeRepository,
            IContractLineItemRepository contractLineItemRepository, IItemRepository itemRepository, IContractAdditiveLineRepository contractAdditiveLineRepository, IApportionmentRepository apportionmentRepository, IContractAdditiveApportionmentRepository contractAdditiveApportionmentRepository
            , IAlternativeNumberContractRepository alternativeNumberContractRepository, IContractLineBalanceRepository contractLineBalanceRepository, IContractDiscountLineBalanceRepository contractDiscountLineBalanceRepository, IMeasurementRepository measurementRepository, IContractSboService contractSboService, ISboRepository sboRepository, IUploadFilesService uploadFilesService,
            IUnitMeasureRepository unitMeasureRepository, ILineSourceRepository lineSourceRepository, IMeasurementByRepository measurementByRepository, IUndertakingProductService undertakingProductService, IContractLineService contractLineService, IContractProductService contractProductService, SboCompany sboCompany, IClassificationRepository classificationRepository, IContractStatusRepository contractStatusRepository, ICompanySourceRepository companySourceRepository, IDiscountGroupRepository discountGroupRepository, IContractTypeRepository contractTypeRepository, IProjectRepository projectRepository, IConditionPaymentRepository conditionPaymentRepository, ISalesPersonRepository salesPersonRepository, IFiscalUsageRepository fiscalUsageRepository, IBillingTypeRepository billingTypeRepository, IFinancialIndexRepository financialIndexRepository, IRecurrenceTypeRepository recurrenceTypeRepository, IWarehouseRepository warehouseRepository, ICenterCostsCodeRepository centerCostsCodeRepository, IBalanceService balanceService, IUserFieldDService userFieldDService, IPaymentMethodsRepository paymentMethodsRepository, IConnectionControl connectionControl, IServiceProvider serviceProvider)
        {
            _contractRepository = contractRepository;
            _contractLineRepository = contractLineRepository;
            _contractAdditiveRepository = contractAdditiveRepository;
            _contractTaxRepository = contractTaxRepository;
            _contractDiscountRepository = contractDiscountRepository;
            _contractDocumentRepository = contractDocumentRepository;
            _contractDocumentAttachRepository = contractDocumentAttachRepository;
            _contractRepresentativeRepository = contractRepresentativeRepository;
            _contractLineDeliveryRepository = contractLineDeliveryRepository;
            _archiveRepository = archiveRepository;
            _settingRepository = settingRepository;
            _classificationUserRepository = classificationUserRepository;
            _installmentRepository = installmentRepository;
            _productTreeRepository = productTreeRepository;
            _contractLineTreeRepository = contractLineTreeRepository;
            _contractLineItemRepository = contractLineItemRepository;
            _itemRepository = itemRepository;
            _contractAdditiveLineRepository = contractAdditiveLineRepository;
            _apportionmentRepository = apportionmentRepository;
            _contractAdditiveApportionmentRepository = contractAdditiveApportionmentRepository;
            _alternativeNumberContractRepository = alternativeNumberContractRepository;
            _contractLineBalanceRepository = contractLineBalanceRepository;
            _uploadFilesService = uploadFilesService;
            // A new collection for this instance. Every Validate result joined below ends up in
            // it.
            _exceptions = new Exceptions();
            _contractDiscountLineBalanceRepository = contractDiscountLineBalanceRepository;
            _measurementRepository = measurementRepository;
            _administrationRepository = administrationRepository;
            _contractSboService = contractSboService;
            _sboRepository = sboRepository;
            _unitMeasureRepository = unitMeasureRepository;
            _lineSourceRepository = lineSourceRepository;
            _measurementByRepository = measurementByRepository;
            _undertakingProductService = undertakingProductService;
            _contractLineService = contractLineService;
            _contractProductService = contractProductService;
            _sboCompany = sboCompany;
            _classificationRepository = classificationRepository;
            _contractStatusRepository = contractStatusRepository;
            _companySourceRepository = companySourceRepository;
            _contractTypeRepository = contractTypeRepository;
            _projectRepository = projectRepository;
            _conditionPaymentRepository = conditionPaymentRepository;
            _salesPersonRepository = salesPersonRepository;
            _fiscalUsageRepository = fiscalUsageRepository;
            _billingTypeRepository = billingTypeRepository;
            _financialIndexRepository = financialIndexRepository;
            _recurrenceTypeRepository = recurrenceTypeRepository;
            _warehouseRepository = warehouseRepository;
            _centerCostsCodeRepository = centerCostsCodeRepository;
            _balanceService = balanceService;
            _userFieldDService = userFieldDService;
            _paymentMethodsRepository = paymentMethodsRepository;
            _connectionControl = connectionControl;
            _serviceProvider = serviceProvider;
        }
        #endregion

        #region TESTE_DOCUMENT_PURCHASE_LINE
        /// <summary>
        /// Passes a fixed filter on base entry and item code to the SBO repository as an expression
        /// and returns the matching purchase document lines unchanged.
        /// </summary>
        public List<DocumentPurchaseLine> GetAll()
        {
            Expression<Func<DocumentPurchaseLine, bool>> filter = c => c.BaseEntry == 1 && c.ItemCode == "VVVVVV";
            var lines = _sboRepository.GetLines(filter);

            return lines;
        }
        #endregion

        #region Insert

        /// <summary>
        /// The header is validated before the unit of work opens. Children are validated while they
        /// are written, and their failures are joined rather than thrown. Throwing before Complete
        /// leaves the unit of work uncommitted.
        /// </summary>
        public void Add(Contract contract)
        {

            CheckObject(contract);
            // Validate gets the stored setting and whether any alternative numbering row exists
            // for the contract's type. GetDefaultSetting throws when no setting is stored, so Add
            // stops before any write.
            _exceptions.JoinExceptions(contract.Validate(GetDefaultSetting(), ExistContractAlternativeNumber(contract)));
            // Throws the first recorded failure as a plain Exception. This runs before the unit of
            // work starts, so an invalid header writes nothing.
            CheckExceptions();
            // the repositories' connections take no part in an ambient TransactionScope: the header and its children are
            // stored in the connection control's unit of work, which rolls back when left without Complete
            using (var ts = _connectionControl.StartTrans())
            {
                try
                {
                    // Checks the same shared collection again, now inside the unit of work.
                    CheckExceptions();
                    // Throws before the header is stored when classification restriction is on and
                    // the user has no matching classification row.
                    CheckIfUserHavePermission(contract);
                    // The header is written first. Line balance code later reads the contract back
                    // by the line's ContractId to learn its status, so the header must already be
                    // stored.
                    AddContract(contract);
                    // Stamps the key, currency, conclusion date, automatic alternative number and
                    // attachment contents on the stored contract before any child is written.
                    BeforeAddChildrens(contract);
                    // Writes the children in a fixed order: lines (with their balances),
                    // additives, taxes, discounts, documents, deliveries, representatives.
                    // Children that fail Validate are skipped here and their failures are joined
                    // into _exceptions.
                    AddChildrens(contract);
                    // Runs after the children exist, so the approval flow works on a complete
                    // contract.
                    SendDocToApproval(contract);
                    // Uploads last, inside the unit of work. If the upload throws, Complete is
                    // never reached.
                    UploadFiles(contract.FilesCollection);
                    ts.Complete();
                }
                catch (Exceptions ex)
                {
                    ts.Dispose();
                    throw ex;
                }
            }
        }

        // as the add-on's contract after its add (CreateApproval): the contract place's effective pattern approves it or
        // opens its approval flow
        private void SendDocToApproval(Contract contract)
        {
            // The contract approval service is resolved per call and handed to the flow service as
            // the IApprovalService it works through.
            var approvalContractService = (IApprovalService)_serviceProvider.GetService<IApprovalContractService>();
            // Passes the contract's Id, 0, the user name and the contract type to the approval
            // flow.
            _serviceProvider.GetService<IApprovalFlowDocService>().SendDocToApproval(contract.Id, 0, contract.UserName, contract.ContractTypeEnum, approvalContractService);
        }

        /// <summary>
        /// Calls the upload service only when at least one file came with the contract. A null list
        /// would throw at Count.
        /// </summary>
        private void UploadFiles(List<IFormFile> files)
        {
            if (files.Count > 0)
            {
                _uploadFilesService.UploadFiles(files);
            }
        }

        /// <summary>
        /// Records ContractNotFounded with an empty argument in the shared collection when the
        /// contract is null. It does not throw; the caller's next check does.
        /// </summary>
        private void CheckObject(Contract contract)
        {
            if (contract == null && contract == null)
            {
                _exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ContractNotFounded, string.Empty)));
            }
        }

        /// <summary>
        /// Only the first recorded failure reaches the caller, as the message of a plain Exception.
        /// The collection keeps all the failures.
        /// </summary>
        private void CheckExceptions()
        {
            if (_exceptions.HasExceptions(false))
            {
                throw new Exception(_exceptions.AllExceptions.FirstOrDefault().Message);
            }
        }

        /// <summary>
        /// Reads the setting again because UpdateDateConclusionOfContract and the alternative
        /// numbering both depend on it.
        /// </summary>
        private void BeforeAddChildrens(Contract contract)
        {
            var setting = GetDefaultSetting();
            contract.SetContractKey();
            contract.SetCurrency();
            // The conclusion date is derived from the contract together with the stored setting.
            contract.UpdateDateConclusionOfContract(setting);
            // May advance the stored alternative numbering counter for the contract's type.
            SetAutomaticAlternativeNumber(setting, contract);
            // the attachments' files come with the contract: each attachment's archive keeps the file of its name
            contract.Documents.SelectMany(document => document.Attachments).ToList()
                .ForEach(attachment => attachment.Archive = ToMemoryStream(contract.FilesCollection.FirstOrDefault(file => file.FileName == attachment.FileName)));
        }

        /// <summary>
        /// A null file leaves the stream empty, because ?. skips CopyTo. After a copy, the stream's
        /// position is at the end of the written bytes and is not rewound.
        /// </summary>
        private static MemoryStream ToMemoryStream(IFormFile file)
        {
            var stream = new MemoryStream();
            file?.CopyTo(stream);
            return stream;
        }

        /// <summary>
        /// Does nothing unless a numbering row exists for the contract's type and the setting
        /// enables automatic numbering. Otherwise it loads that row, advances its next number and
        /// saves it.
        /// </summary>
        private void SetAutomaticAlternativeNumber(Setting setting, Contract contract)
        {
            // ContractTypeId is cast to the enum, so a value with no enum member still reaches the
            // repository as that number.
            if (!_alternativeNumberContractRepository.ExistNumberAlternative((ContractTypeEnum)contract.ContractTypeId) || !setting.EnableAutomaticAlternativeNumber)
            {
                return;
            }

            var alternativeNumbercontract = _alternativeNumberContractRepository.GetByContractType((ContractTypeEnum)contract.ContractTypeId);
            alternativeNumbercontract.IncremmentNextNumber();

            _alternativeNumberContractRepository.Update(alternativeNumbercontract);
        }

        /// <summary>
        /// Loads every alternative numbering row and checks in memory whether any has the
        /// contract's type.
        /// </summary>
        private bool ExistContractAlternativeNumber(Contract contract)
        {
            var list = _alternativeNumberContractRepository.GetAllAlternativeNumberContracts();

            return list.Any(c => c.ContractType.Equals(contract.ContractTypeId));
        }

        private void AddContract(Contract contract)
        {
            _contractRepository.Add(contract);
        }

        /// <summary>
        /// Lines come first so their balance rows exist before anything else. Deliveries are
        /// converted to the repository's row type before they are written.
        /// </summary>
        private void AddChildrens(Contract contract)
        {
            AddContractLines(contract.Lines);
            AddContractAdditives(contract.Additives);
            AddContractTaxes(contract.Taxes);
            AddContractDiscounts(contract.Discounts);
            AddContractDocuments(contract.Documents);
            AddContractDeliveries(ToDeliveryRows(contract.Deliveries));
            AddContractRepresentatives(contract.Representatives);
        }

        private void AddContractRepresentatives(List<ContractRepresentative> contractRepresentatives)
        {
            foreach (var representative in contractRepresentatives)
            {
                AddContractRepresentative(representative);
            }
        }

        /// <summary>
        /// A representative that fails Validate is skipped. Its failures stay in _exceptions for
        /// the next CheckExceptions.
        /// </summary>
        private void AddContractRepresentative(ContractRepresentative contractRepresentative)
        {
            Exceptions exceptions = contractRepresentative.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractRepresentativeRepository.Add(contractRepresentative);
        }

        /// <summary>
        /// Deliveries are written without a Validate step, unlike the other child kinds.
        /// </summary>
        private void AddContractDeliveries(List<ContractLineDelivery> contractDeliveries)
        {
            foreach (var contractDelivery in contractDeliveries)
            {
                _contractLineDeliveryRepository.Add(contractDelivery);
            }
        }

        private void AddContractDocuments(List<ContractDocument> contractDocuments)
        {
            foreach (var contractDocument in contractDocuments)
            {
                AddDocument(contractDocument);
            }
        }

        /// <summary>
        /// The document is stored before its attachments. SetContractDocumentId runs only after
        /// that store and only when attachments exist.
        /// </summary>
        private void AddDocument(ContractDocument contractDocument)
        {
            Exceptions exceptions = contractDocument.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractDocumentRepository.Add(contractDocument);
            if (!contractDocument.Attachments.Any())
            {
                return;
            }

            // Runs after the document's Add and before any attachment is stored.
            contractDocument.SetContractDocumentId();
            AddAttachments(contractDocument.Attachments);
        }

        private void AddAttachments(List<ContractDocumentAttach> contractDocumentAttaches)
        {
            foreach (var contractDocumentAttach in contractDocumentAttaches)
            {
                AddAttachment(contractDocumentAttach);
            }
        }

        /// <summary>
        /// Stores the file first as an Archive row: the attachment's name, the upload folder, the
        /// current time and the bytes that BeforeAddChildrens put on the attachment. The attachment
        /// row then points at the new archive Id.
        /// </summary>
        private void AddAttachment(ContractDocumentAttach contractDocumentAttach)
        {
            Exceptions exceptions = contractDocumentAttach.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            var archive = new Archive();
            archive.FileName = contractDocumentAttach.FileName;
            archive.DirectoryName = _uploadFilesService.FolderUpload();
            archive.FileDate = DateTime.Now;
            archive.SetFileMemory(contractDocumentAttach.Archive);

            var newArchiveId = _archiveRepository.Add(archive);

            // A returned id of zero or less records FileNotSet in the shared collection.
            if (newArchiveId <= 0)
            {
                _exceptions.AllExceptions.Add(new ContractOneException(MessageSystem.FileNotSet));
            }

            contractDocumentAttach.ArchiveId = newArchiveId;
            _contractDocumentAttachRepository.Add(contractDocumentAttach);
        }

        private void AddContractDiscounts(List<ContractDiscount> contractDiscounts)
        {
            foreach (var contractDiscount in contractDiscounts)
            {
                AddContractDiscount(contractDiscount);
            }
        }

        /// <summary>
        /// Discounts are stored through the repository once Validate returns.
        /// </summary>
        private void AddContractDiscount(ContractDiscount contractDiscount)
        {
            // the discount's Validate throws at its first failed check
            contractDiscount.Validate();
            Exceptions exceptions = new Exceptions();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractDiscountRepository.Add(contractDiscount);
        }

        private void AddContractTaxes(List<ContractTax> contractTaxes)
        {
            foreach (var contractTax in contractTaxes)
            {
                AddContractTax(contractTax);
            }
        }

        private void AddContractTax(ContractTax contractTax)
        {
            Exceptions exceptions = contractTax.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractTaxRepository.Add(contractTax);
        }

        private void AddContractAdditives(List<ContractAdditive> contractAdditives)
        {
            foreach (var contractAdditive in contractAdditives)
            {
                AddContractAdditive(contractAdditive);
            }
        }

        /// <summary>
        /// The additive is stored before its lines. SetContractAdditiveInLines runs only when lines
        /// exist, so each line can refer to the stored additive.
        /// </summary>
        private void AddContractAdditive(ContractAdditive contractAdditive)
        {
            Exceptions exceptions = contractAdditive.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractAdditiveRepository.Add(contractAdditive);
            if (!contractAdditive.Lines.Any())
            {
                return;
            }

            contractAdditive.SetContractAdditiveInLines();
            AddContractAdditiveLines(contractAdditive.Lines);
        }

        private void AddContractAdditiveLines(List<ContractAdditiveLine> contractAdditiveLines)
        {
            foreach (var contractAdditiveLine in contractAdditiveLines)
            {
                AddContractAdditiveLine(contractAdditiveLine);
            }
        }

        /// <summary>
        /// Reads the contract once per additive line and validates the line against it. The
        /// apportionments are keyed and stored before the line row itself.
        /// </summary>
        private void AddContractAdditiveLine(ContractAdditiveLine contractAdditiveLine)
        {
            var contract = _contractRepository.GetByKey(contractAdditiveLine.ContractId);

            Exceptions exceptions = contractAdditiveLine.Validate(contract);
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            // Copies the additive key into the apportionments, which are written in the next step.
            contractAdditiveLine.SetContractAdditiveKeyInApportinments();

            if (contractAdditiveLine.Apportionments.Any())
            {
                AddContractAdditiveApportionments(contractAdditiveLine.Apportionments);
            }

            _contractAdditiveLineRepository.Add(contractAdditiveLine);
        }

        private void AddContractAdditiveApportionments(List<ContractAdditiveApportionment> contractAdditiveApportionments)
        {
            foreach (var contractAdditiveApportionment in contractAdditiveApportionments)
            {
                AddContractAdditiveApportionment(contractAdditiveApportionment);
            }
        }

        private void AddContractAdditiveApportionment(ContractAdditiveApportionment contractAdditiveApportionment)
        {
            Exceptions exceptions = contractAdditiveApportionment.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractAdditiveApportionmentRepository.Add(contractAdditiveApportionment);

        }

        /// <summary>
        /// Both lookups use the same item code. If either returns null, reading its property throws
        /// NullReferenceException.
        /// </summary>
        private ContractLineTree SetContractLineTree(string itemCode)
        {
            var product = _productTreeRepository.GetByKey(itemCode);
            var item = _itemRepository.GetByItemCode(itemCode);

            return new ContractLineTree()
            {
                ItemCode = product.Code,
                ItemName = item.ItemName
            };
        }

        private void AddContractLines(List<ContractLine> contractLines)
        {
            foreach (var contractLine in contractLines)
            {
                AddContractLine(contractLine);
            }
        }

        /// <summary>
        /// The order matters. LineNum is taken before the insert. Installments and apportionments
        /// use the line Id after Add. The opening balance is written before line items and user
        /// fields, because balance code updates the line again.
        /// </summary>
        private void AddContractLine(ContractLine contractLine)
        {
            Exceptions exceptions = contractLine.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            // The next sequence number inside the line's contract, read before the line is
            // inserted.
            contractLine.LineNum = _contractLineRepository.GetNewSequence(contractLine.ContractId);
            _contractLineRepository.Add(contractLine);

            // A product tree item also gets a ContractLineTree row built from the tree code and
            // the item name.
            if (IsProductTree(contractLine.ItemCode))
            {
                SaveContractLineTree(SetContractLineTree(contractLine.ItemCode));
            }
            if (contractLine.Installments.Any())
            {
                // contractLine.Id is used here, after Add, as the parent key of each installment.
                AddContractInstallments(contractLine.Installments, contractLine.Id);
            }

            if (contractLine.Apportionments.Any())
            {
                AddApportiments(contractLine.Apportionments, contractLine.Id);
            }

            // Writes the opening balance row and copies its totals back into the line.
            InitContractLineBalance(contractLine);
            if (contractLine.LineItems.Any())
            {
                AddContractLineItems(contractLine.LineItems, contractLine.Id);
            }

            // Runs after the line has its Id, because the generated SQL keys the update on Id.
            SaveContractLineUserFields(contractLine);
        }
        /// <summary>
        /// Append always writes one incoming movement. A second row for the initial measurement
        /// follows only when InicialBalance or InicialBalanceQuantity is non-zero. With both at 0m,
        /// the line has exactly one balance row.
        /// </summary>
        private void InitContractLineBalance(ContractLine contractLine)
        {
            Append(contractLine);
            if (!contractLine.InicialBalance.Equals(0m) || !contractLine.InicialBalanceQuantity.Equals(0m))
            {
                DeductedInicialBalance(contractLine);
            }
        }

        /// <summary>
        /// The second row is referenced and filled by ContractLineBalance itself. It is stored, the
        /// line is adjusted by ChangeLineAfterDeduce, and the line is saved again.
        /// </summary>
        private void DeductedInicialBalance(ContractLine contractLine)
        {
            var contractLineBalance = new ContractLineBalance();
            contractLineBalance.SetBalanceReference(contractLine);
            contractLineBalance.SetBalanceOfInitialMeasurement(contractLine);

            _contractLineBalanceRepository.Add(contractLineBalance);

            contractLine.ChangeLineAfterDeduce(contractLineBalance);
            _contractLineRepository.Update(contractLine);
        }

        /// <summary>
        /// Builds the opening incoming movement. The base is the contract, or the additive when the
        /// line came from an additive. Recurrence lines enter the quantity and total of all
        /// installments; other billing types enter one.
        /// </summary>
        private void Append(ContractLine contractLine)
        {
            var contractLineBalancer = new ContractLineBalance();
            SetBalanceReference(contractLine, contractLineBalancer);
            if (contractLine.IsSourceAdditive())
            {
                contractLineBalancer.BaseTypeId = (int)BalanceLineTypeEnum.Additive;
                contractLineBalancer.BaseId = contractLine.ContractAdditiveId;
            }

            // Example: Quantity 2, LineTotal 150, InstallmentsTotal 12 gives QuantityIn 24 and
            // AmountIn 1800 for a recurrence line. Any other billing type enters 2 and 150.
            var quantityIn = contractLine.Quantity * (decimal)contractLine.InstallmentsTotal;
            var amountIn = contractLine.LineTotal * (decimal)contractLine.InstallmentsTotal;

            // BillingType is an int, so it is compared with the enum's numeric value.
            if (contractLine.BillingType.Equals((int)BillingTypeEnum.Recurrence))
            {
                AppendBalance(contractLine, contractLineBalancer, quantityIn, amountIn);
            }
            else
            {
                AppendBalance(contractLine, contractLineBalancer, contractLine.Quantity, contractLine.LineTotal);
            }
        }

        /// <summary>
        /// Shared by the opening balance of a contract line and by Append(MeasurementLine). Both
        /// write a row with only incoming values.
        /// </summary>
        private void AppendBalance(ContractLine contractLine, ContractLineBalance contractLineBalancer, decimal quantityIn, decimal amountIn)
        {
            SetQuantityInAndAmountIn(contractLineBalancer, quantityIn, amountIn);
            UpdateBalance(contractLine, contractLineBalancer);
        }

        /// <summary>
        /// The date is the time of writing. Out is set to 0, so the row records only an incoming
        /// movement.
        /// </summary>
        private void SetQuantityInAndAmountIn(ContractLineBalance contractLineBalancer, decimal quantityIn, decimal amountIn)
        {
            contractLineBalancer.DateAdd = DateTime.Now;

            contractLineBalancer.QuantityIn = quantityIn;
            contractLineBalancer.QuantityOut = 0;

            contractLineBalancer.AmountIn = amountIn;
            contractLineBalancer.AmountOut = 0;
        }

        /// <summary>
        /// For any other status the row's totals continue from the line's last stored row. The row
        /// is stored, then the line copies its totals. The contract read throws
        /// NullReferenceException if no contract is stored under the line's ContractId.
        /// </summary>
        private void UpdateBalance(ContractLine contractLine, ContractLineBalance contractLineBalancer)
        {
            // A contract not yet in force (no status yet, pending approval or correction) has had no
            // balance movements: the line's balance is what comes in.
            if (_contractRepository.GetByKey(contractLine.ContractId).ContractStatusEnum
                is ContractStatusEnum.None or ContractStatusEnum.PendingApproval or ContractStatusEnum.PendingCorrection)
            {
                contractLineBalancer.Quantity = contractLineBalancer.QuantityIn;
                contractLineBalancer.Amount = contractLineBalancer.AmountIn;
            }
            else
            {
                SetQuantityAndAmount(contractLineBalancer);
            }

            // Stored before the line is updated, so the line's balance fields always match a
            // stored row.
            _contractLineBalanceRepository.Add(contractLineBalancer);

            UpdateContractLine(contractLine, contractLineBalancer);
        }

        /// <summary>
        /// Example: last row Quantity 10, Amount 500; new row In 2 and 100, Out 0. The new row
        /// holds Quantity 12 and Amount 600.
        /// </summary>
        private void SetQuantityAndAmount(ContractLineBalance contractLineBalance)
        {
            var lastBalance = _contractLineBalanceRepository.GetLastLineBalance(contractLineBalance.ContractLineId);
            contractLineBalance.Quantity = lastBalance.Quantity + contractLineBalance.QuantityIn - contractLineBalance.QuantityOut;
            contractLineBalance.Amount = lastBalance.Amount + contractLineBalance.AmountIn - contractLineBalance.AmountOut;
        }

        /// <summary>
        /// QuantityBalance and LineTotalBalance feed AllLinesWithoutQuantity, ReleaseContractLine
        /// and the filter in GetMeasurementContractLines.
        /// </summary>
        private void UpdateContractLine(ContractLine contractLine, ContractLineBalance contractLineBalance)
        {
            contractLine.QuantityBalance = contractLineBalance.Quantity;
            contractLine.LineTotalBalance = contractLineBalance.Amount;

            _contractLineRepository.Update(contractLine);
        }

        /// <summary>
        /// Marks the movement as coming from the contract itself. Append overrides the base type
        /// and id when the line came from an additive.
        /// </summary>
        public static void SetBalanceReference(ContractLine contractLine, ContractLineBalance contractLineBalance)
        {
            contractLineBalance.ContractLineId = contractLine.Id;
            contractLineBalance.BaseTypeId = (int)BalanceLineTypeEnum.Contract;
            contractLineBalance.BaseId = contractLine.ContractId;
        }

        /// <summary>
        /// Reads the measured line to choose the base type: Billing when the line goes to billing,
        /// otherwise Measurement. The base id is the measurement. A missing line throws
        /// NullReferenceException at IsToBilling.
        /// </summary>
        public void SetBalanceReference(MeasurementLine pMeasurement, ContractLineBalance pBalance)
        {
            var lLine = _contractLineRepository.GetByKey(pMeasurement.ContractLineId);
            pBalance.ContractLineId = pMeasurement.ContractLineId;

            if (lLine.IsToBilling())
            {
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Billing;
            }
            else
            {
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;
            }

            pBalance.BaseId = pMeasurement.MeasurementId;

        }
        #endregion

        #region Apportionment
        /// <summary>
        /// The line id and add date are set before Validate runs, so validation sees the parent
        /// key. Invalid apportionments are skipped.
        /// </summary>
        private void AddApportiments(List<Apportionment> apportionmentsToAdd, int contractLineId)
        {
            foreach (var apportionment in apportionmentsToAdd)
            {
                apportionment.ContractLineId = contractLineId;
                apportionment.DateAdd = DateTime.Now;
                AddApportioment(apportionment);
            }
        }

        private void AddApportioment(Apportionment apportionment)
        {
            Exceptions exceptions = apportionment.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _apportionmentRepository.Add(apportionment);
        }
        #endregion

        #region ItemCode

        /// <summary>
        /// Sets the parent line id on each item before validating it. Items that fail are skipped
        /// and their failures are joined.
        /// </summary>
        private void AddContractLineItems(List<ContractLineItem> lineItemsToAdd, int contractLineId)
        {
            foreach (var contractLineItem in lineItemsToAdd)
            {
                contractLineItem.ContractLineId = contractLineId;
                AddContractLineItem(contractLineItem);
            }
        }

        private void AddContractLineItem(ContractLineItem contractLineItem)
        {
            Exceptions exceptions = contractLineItem.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _contractLineItemRepository.Add(contractLineItem);
        }
        #endregion

        #region ProductTree

        /// <summary>
        /// One repository query per call. Add and update call it once per line.
        /// </summary>
        private bool IsProductTree(string itemCode)
        {
            return _productTreeRepository.IsProductTree(itemCode);
        }

        private void SaveContractLineTree(ContractLineTree contractLineTree)
        {
            Exceptions exceptions = contractLineTree.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(true))
            {
                return;
            }

            _contractLineTreeRepository.Add(contractLineTree);
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes children from the stored copy, not from the passed object, so exactly what is
        /// stored gets removed. GetByKey throws ContractOneException for an unknown id before the
        /// scope opens.
        /// </summary>
        public void Remove(Contract contract)
        {
            CheckObject(contract);
            CheckExistContractInDataBase(contract);
            var contractInDataBase = GetByKey(contract.Id);
            // Unlike Add, this uses an ambient TransactionScope. Leaving it without Complete rolls
            // back whatever enlists in it.
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // Throws the whole collection, including any failure recorded by CheckObject
                    // or CheckExistContractInDataBase on this instance.
                    if (_exceptions.HasExceptions(true))
                    {
                        throw _exceptions;
                    }
                    // Children go before the header. Lines drop their apportionments and
                    // installments first, and documents drop their attachments and archives first.
                    RemoveContractLines(contractInDataBase.Lines);
                    RemoveContractAdditives(contractInDataBase.Additives);
                    RemoveContractTaxes(contractInDataBase.Taxes);
                    RemoveContractDeliveries(ToDeliveryRows(contractInDataBase.Deliveries));
                    RemoveContractRepresentatives(contractInDataBase.Representatives);
                    RemoveContractDiscounts(contractInDataBase.Discounts);
                    RemoveContractDocuments(contractInDataBase.Documents);
                    RemoveContract(contractInDataBase);
                    ts.Complete();
                }
                catch (Exceptions ex)
                {
                    ts.Dispose();
                    throw ex;
                }
            }
        }

        private void RemoveContract(Contract contract)
        {
            _contractRepository.Remove(contract);
        }

        /// <summary>
        /// Throws ContractOneException with InvalidSetting when the repository returns no setting.
        /// Otherwise the setting is returned as stored.
        /// </summary>
        private Setting GetDefaultSetting()
        {
            var settings = _settingRepository.GetSetting();

            if (settings == null || settings.Equals(null))
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.InvalidSetting));
            }
            return settings;
        }

        #endregion
        #region Update

        /// <summary>
        /// Pass false to skip the header's Validate. Child validation and the existence check still
        /// run. Update opens no unit of work of its own.
        /// </summary>
        public void Update(Contract contract, bool isChangingByContract = true)
        {
            CheckExistContractInDataBase(contract);
            // Throws here when CheckExistContractInDataBase found no stored contract, before any
            // child is touched.
            CheckExceptions();
            if (isChangingByContract)
            {
                _exceptions.JoinExceptions(contract.Validate(GetDefaultSetting(), ExistContractAlternativeNumber(contract)));
            }
            // Writes the child changes before the header. Header validation failures are thrown
            // from inside OperationLinesFlow before any child write.
            OperationLinesFlow(contract);
            // Failures joined during the child writes are thrown here, after those writes and
            // before the header update.
            CheckExceptions();
            UpdateContract(contract);
        }

        /// <summary>
        /// Runs only when the setting for the contract's side (provider or customer) enables
        /// release. Customer lines must also pass CanLiberateCustomerLine. The lines are flagged in
        /// memory only, so the caller must save the contract.
        /// </summary>
        public void RealiseLine(Contract contract)
        {
            var settings = GetDefaultSetting();

            if ((settings.ReleaseServWhenActiveProviderContract.IsBool() && contract.IsProviderContract()) ||
                (settings.ReleaseServWhenActiveCustomerContract.IsBool() && contract.IsConstumerContract()))
            {
                List<ContractLine> linesToRelease = new List<ContractLine>();

                if (contract.IsConstumerContract())
                {
                    linesToRelease = (from c in contract.Lines where !c.IsLiberated() && contract.CanLiberateCustomerLine(c) select c).ToList();
                }
                else
                {
                    linesToRelease = (from c in contract.Lines where !c.IsLiberated() select c).ToList();
                }

                // Each product unit tied to the contract is passed to SetUnavailable before the
                // lines are flagged.
                var contractProducts = _contractProductService.FillContractProducts(contract);
                foreach (var contractProduct in contractProducts)
                {
                    _undertakingProductService.SetUnavailable(contractProduct.ProductUnitId);
                }

                ReleaseLines(linesToRelease, contract);
            }
        }

        /// <summary>
        /// An inactive contract adds NotContractAtive to the shared collection but does not stop
        /// the loop. It surfaces at the next CheckExceptions.
        /// </summary>
        public void ReleaseLines(List<ContractLine> contractLines, Contract contract)
        {
            if (!contract.IsActived())
            {
                _exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.NotContractAtive)));
            }
            foreach (var line in contractLines)
            {
                ReleaseContractLine(line, contract);
            }
        }

        /// <summary>
        /// A customer line that may not be released records
        /// AllowedReleaseForBillingItemsMeasurement and still continues to the checks below.
        /// </summary>
        private void ReleaseContractLine(ContractLine contractLine, Contract contract)
        {
            if (contract.IsConstumerContract() && !contract.CanLiberateCustomerLine(contractLine))
            {
                _exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.AllowedReleaseForBillingItemsMeasurement)));
            }

            // && binds tighter than ||. The method returns when the line is already released, or
            // when its quantity balance is 0 and the contract's product is not available. A line
            // with balance 0 on a contract with an available product is still released.
            if (contractLine.IsLiberated() || (contractLine.QuantityBalance == 0) && !contract.IsAvailableProduct())
            {
                return; // Linha ja liberada.
            }

            // Only the in-memory flag changes; nothing is written here.
            contractLine.Liberated = true;
        }

        /// <summary>
        /// Records the failure instead of throwing, so the caller decides when to raise it.
        /// </summary>
        private void CheckExistContractInDataBase(Contract contract)
        {
            if (_contractRepository.GetByKey(contract.Id) == null)
            {
                _exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ContractNotFounded, contract.Id.ToString())));
            }
        }

        /// <summary>
        /// True when the setting limits contract creation to users linked to the contract's
        /// classification.
        /// </summary>
        private bool CheckIfClassificationIsActive()
        {
            return _settingRepository.GetSetting().RestrictContractByClassification;
        }

        /// <summary>
        /// A contract with no lines counts as finalized, because TrueForAll on an empty list
        /// returns true.
        /// </summary>
        public bool AllAreLinesFinalized(Contract contract)
        {
            return contract.Lines.ToList().TrueForAll(c => !c.HasBalance());
        }

        /// <summary>
        /// True for an empty list as well. A zero or negative QuantityBalance both count as without
        /// quantity.
        /// </summary>
        public bool AllLinesWithoutQuantity(Contract contract)
        {
            return contract.Lines.All(c => c.QuantityBalance <= 0);
        }

        /// <summary>
        /// Only lines billed by calculation are checked. With none, the result is true.
        /// </summary>
        public bool AllCalculationsAreDisagreementTotalOrConclusion(Contract contract)
        {
            return contract.Lines.Where(c => _contractLineService.IsBillingByCalculation(c)).All(c => _contractLineService.IsDisagreementTotalOrConclusion(c));
        }

        private void UpdateContract(Contract contract)
        {
            _contractRepository.Update(contract);
        }
        /// <summary>
        /// Matches children by Id. Example: stored line Ids {1, 2, 3} and incoming {2, 3, 0} remove
        /// 1, update 2 and 3, and add the new line with Id 0. Any incoming Id not found in storage
        /// is treated as new.
        /// </summary>
        private void OperationLinesFlow(Contract contract)
        {
            Contract contractInDataBase = GetByKey(contract.Id);

            if (contractInDataBase == null)
            {
                _exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidContractId)));
            }
            // Throws the collection, which at this point includes the header validation failures
            // joined by Update.
            if (_exceptions.HasExceptions(false))
            {
                throw _exceptions;
            }

            List<ContractLine> contractLinesToRemove = contractInDataBase.Lines.Where(c => !contract.Lines.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractLine> contractLinesToUpdate = contract.Lines.Where(c => contractInDataBase.Lines.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractLine> contracLineToAdd = contract.Lines.Where(c => !contractInDataBase.Lines.Any(u => u.Id.Equals(c.Id))).ToList();

            List<ContractTax> contractTaxesToRemove = contractInDataBase.Taxes.Where(c => !contract.Taxes.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractTax> contractTaxesToUpdate = contract.Taxes.Where(c => contractInDataBase.Taxes.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractTax> contractTaxesToAdd = contract.Taxes.Where(c => !contractInDataBase.Taxes.Any(u => u.Id.Equals(c.Id))).ToList();

            // Selected on the contract's delivery type, then converted to the repository's row
            // type.
            List<ContractLineDelivery> contractDeliveriesToRemove = ToDeliveryRows(contractInDataBase.Deliveries.Where(c => !contract.Deliveries.Any(u => u.Id.Equals(c.Id))).ToList());
            List<ContractLineDelivery> contractDeliveriesToUpdate = ToDeliveryRows(contract.Deliveries.Where(c => contractInDataBase.Deliveries.Any(u => u.Id.Equals(c.Id))).ToList());
            List<ContractLineDelivery> contractDeliveriesToAdd = ToDeliveryRows(contract.Deliveries.Where(c => !contractInDataBase.Deliveries.Any(u => u.Id.Equals(c.Id))).ToList());

            List<ContractRepresentative> contractRepresentativesToRemove = contractInDataBase.Representatives.Where(c => !contract.Representatives.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractRepresentative> contratRepresentativesToUpdate = contract.Representatives.Where(c => contractInDataBase.Representatives.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractRepresentative> contratRepresentativesToAdd = contract.Representatives.Where(c => !contractInDataBase.Representatives.Any(u => u.Id.Equals(c.Id))).ToList();

            List<ContractDiscount> contractDiscountToRemove = contractInDataBase.Discounts.Where(c => !contract.Discounts.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractDiscount> contractDiscoutsToUpdate = contract.Discounts.Where(c => contractInDataBase.Discounts.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractDiscount> contractDiscountsToAdd = contract.Discounts.Where(c => !contractInDataBase.Discounts.Any(u => u.Id.Equals(c.Id))).ToList();

            List<ContractDocument> contractDocumentsToRemove = contractInDataBase.Documents.Where(c => !contract.Documents.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractDocument> contractDocumentToUpdate = contract.Documents.Where(c => contractInDataBase.Documents.Any(u => u.Id.Equals(c.Id))).ToList();
            List<ContractDocument> contractDocumentsToAdd = contract.Documents.Where(c => !contractInDataBase.Documents.Any(u => u.Id.Equals(c.Id))).ToList();

            // For each kind, additions come first, then updates, then removals.
            AddContractLines(contracLineToAdd);
            UpdateContractLines(contractLinesToUpdate);
            RemoveContractLines(contractLinesToRemove);

            AddContractTaxes(contractTaxesToAdd);
            UpdateContractTaxes(contractTaxesToUpdate);
            RemoveContractTaxes(contractTaxesToRemove);

            AddContractDeliveries(contractDeliveriesToAdd);
            UpdateContractDeliveries(contractDeliveriesToUpdate);
            RemoveContractDeliveries(contractDeliveriesToRemove);

            AddContractRepresentatives(contratRepresentativesToAdd);
            UpdateContractRepresentatives(contratRepresentativesToUpdate);
            RemoveContractRepresentatives(contractRepresentativesToRemove);

            AddContractDiscounts(contractDiscountsToAdd);
            UpdateContractDiscounts(contractDiscoutsToUpdate);
            RemoveContractDiscounts(contractDiscountToRemove);

            AddContractDocuments(contractDocumentsToAdd);
            UpdateContractDocuments(contractDocumentToUpdate);
            RemoveContractDocuments(contractDocumentsToRemove);
        }

        /// <summary>
        /// Runs only when classification restriction is on. It loads every classification user row
        /// and looks for one whose UserCode matches the contract's UserCode and whose Id equals its
        /// ClassificationId. If none matches, it throws its own local collection.
        /// </summary>
        private void CheckIfUserHavePermission(Contract contract)
        {
            if (CheckIfClassificationIsActive())
            {
                Exceptions ex = new Exceptions();
                if (!_classificationUserRepository.GetAll().Any(c => c.UserCode.Equals(contract.UserCode) && c.Id.Equals(contract.ClassificationId)))
                {
                    ex.Add(new ContractOneException(MessageService.Message(MessageSystem.UserNotHavePermissionToAdd, contract.UserCode)));
                }
                if (ex.HasExceptions(false))
                {
                    throw ex;
                }
            }
        }

        private void RemoveContractDocuments(List<ContractDocument> contractDocumentsToRemove)
        {
            foreach (var document in contractDocumentsToRemove)
            {
                RemoveContractDocuments(document);
            }
        }

        /// <summary>
        /// Each attachment row is removed before its archive row, then the document row.
        /// </summary>
        private void RemoveContractDocuments(ContractDocument contractDocument)
        {
            foreach (var attachment in contractDocument.Attachments)
            {
                _contractDocumentAttachRepository.Remove(attachment);
                _archiveRepository.Remove(attachment.ArchiveId);
            }
            _contractDocumentRepository.Remove(contractDocument);
        }

        private void UpdateContractDocuments(List<ContractDocument> contractDocumentToUpdate)
        {
            foreach (var document in contractDocumentToUpdate)
            {
                UpdateContractDocument(document);
            }
        }

        /// <summary>
        /// A document that fails Validate is skipped, along with its attachments. Otherwise the
        /// attachments are updated before the document row.
        /// </summary>
        private void UpdateContractDocument(ContractDocument contractDocument)
        {
            Exceptions exceptions = contractDocument.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            UpdateAttachments(contractDocument.Attachments);

            _contractDocumentRepository.Update(contractDocument);
        }

        private void UpdateAttachments(List<ContractDocumentAttach> contractAttachments)
        {
            foreach (var attachment in contractAttachments)
            {
                UpdateContractAttachment(attachment);
            }
        }

        private void UpdateContractAttachment(ContractDocumentAttach contractAttachment)
        {
            UpdateAttachment(contractAttachment);

            _contractDocumentAttachRepository.Update(contractAttachment);
        }

        /// <summary>
        /// Loads the stored archive and fills its file from storage, then renames it to the
        /// attachment's name. The attachment's stream is used only when no file came back. The
        /// archive date is reset on every update.
        /// </summary>
        private void UpdateAttachment(ContractDocumentAttach contractAttachment)
        {
            var archive = _archiveRepository.GetByKey(contractAttachment.ArchiveId);
            archive.GetFileMemoryFromFile();
            archive.FileName = contractAttachment.FileName;

            if (archive.File.IsNull())
            {
                archive.SetFileMemory(contractAttachment.Archive);
            }
            archive.FileDate = DateTime.Now;

            _archiveRepository.Update(archive);
        }

        private void RemoveContractDiscounts(List<ContractDiscount> contractDiscountToRemove)
        {
            foreach (var discountToRemove in contractDiscountToRemove)
            {
                _contractDiscountRepository.Remove(discountToRemove);
            }
        }

        private void UpdateContractDiscounts(List<ContractDiscount> contractDiscoutsToUpdate)
        {
            foreach (var discountToUpdate in contractDiscoutsToUpdate)
            {
                UpdateContractDiscounts(discountToUpdate);
            }
        }

        /// <summary>
        /// Discounts are updated without a Validate step.
        /// </summary>
        private void UpdateContractDiscounts(ContractDiscount contractDiscount)
        {

            _contractDiscountRepository.Update(contractDiscount);
        }

        private void RemoveContractRepresentatives(List<ContractRepresentative> contractRepresentativesToRemove)
        {
            foreach (var contratRepresentativeToRemove in contractRepresentativesToRemove)
            {
                _contractRepresentativeRepository.Remove(contratRepresentativeToRemove);
            }
        }

        private void UpdateContractRepresentatives(List<ContractRepresentative> contratRepresentativesToUpdate)
        {
            foreach (var representative in contratRepresentativesToUpdate)
            {
                UpdateRepresentative(representative);
            }
        }

        private void UpdateRepresentative(ContractRepresentative representative)
        {
            Exceptions exceptions = representative.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _contractRepresentativeRepository.Update(representative);
        }

        private void RemoveContractDeliveries(List<ContractLineDelivery> contractDeliveriesToRemove)
        {
            foreach (var deliveryToRemove in contractDeliveriesToRemove)
            {
                _contractLineDeliveryRepository.Remove(deliveryToRemove);
            }
        }

        private void UpdateContractDeliveries(List<ContractLineDelivery> contractDeliveriesToUpdate)
        {
            foreach (var deliveryToUpdate in contractDeliveriesToUpdate)
            {
                UpdateContractDelivery(deliveryToUpdate);
            }
        }

        private void UpdateContractDelivery(ContractLineDelivery contractLineDelivery)
        {
            Exceptions exceptions = contractLineDelivery.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _contractLineDeliveryRepository.Update(contractLineDelivery);
        }

        private void RemoveContractTaxes(List<ContractTax> contractTaxesToRemove)
        {
            foreach (var taxeToRemove in contractTaxesToRemove)
            {
                _contractTaxRepository.Remove(taxeToRemove);
            }
        }

        private void UpdateContractTaxes(List<ContractTax> contractTaxesToUpdate)
        {
            foreach (var taxeToUpdate in contractTaxesToUpdate)
            {
                UpdateContractTaxe(taxeToUpdate);
            }
        }

        private void UpdateContractTaxe(ContractTax contractTaxe)
        {
            Exceptions exceptions = contractTaxe.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _contractTaxRepository.Update(contractTaxe);
        }
        private void RemoveContractAdditives(List<ContractAdditive> contractAdditivesToRemove)
        {
            foreach (var contractAdditiveToRemove in contractAdditivesToRemove)
            {
                RemoveContractAdditive(contractAdditiveToRemove);
            }
        }

        /// <summary>
        /// The additive's lines, with their apportionments, are removed before the additive row.
        /// </summary>
        private void RemoveContractAdditive(ContractAdditive contractAdditive)
        {
            RemoveContractAdditiveLines(contractAdditive.Lines);
            _contractAdditiveRepository.Remove(contractAdditive);
        }

        private void UpdateContractAdditives(List<ContractAdditive> contractAdditivesToUpdate)
        {
            foreach (var contractAdditiveToUpdate in contractAdditivesToUpdate)
            {
                UpdateContractAdditive(contractAdditiveToUpdate);
            }
        }

        /// <summary>
        /// An additive sent with no lines keeps its stored lines untouched. Only a non-empty list
        /// is compared with storage.
        /// </summary>
        private void UpdateContractAdditive(ContractAdditive contractAdditive)
        {
            Exceptions exceptions = contractAdditive.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _contractAdditiveRepository.Update(contractAdditive);
            if (!contractAdditive.Lines.Any())
            {
                return;
            }
            var contractAdditiveLinesInDataBase = _contractAdditiveLineRepository.GetAllContractAdditiveLines(contractAdditive.Id);
            var contractAdditiveLinesToRemove = contractAdditiveLinesInDataBase.Where(c => !contractAdditive.Lines.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractAdditiveLinesToUpdate = contractAdditive.Lines.Where(c => contractAdditiveLinesInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractAdditiveLinesToAdd = contractAdditive.Lines.Where(c => !contractAdditiveLinesInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();

            // Here the order is update, add, remove, unlike the add-first order used for contract
            // children.
            UpdateContractAdditiveLines(contractAdditiveLinesToUpdate);
            AddContractAddtiveLines(contractAdditiveLinesToAdd);
            RemoveContractAdditiveLines(contractAdditiveLinesToRemove);
        }

        private void RemoveContractAdditiveLines(List<ContractAdditiveLine> contractAdditiveLinesToRemove)
        {
            foreach (var contractAdditiveLineToRemove in contractAdditiveLinesToRemove)
            {
                RemoveContractAdditiveLine(contractAdditiveLineToRemove);
            }
        }

        private void RemoveContractAdditiveLine(ContractAdditiveLine contractAdditiveLine)
        {
            foreach (var apportionmentToRemove in contractAdditiveLine.Apportionments)
            {
                _contractAdditiveApportionmentRepository.Remove(apportionmentToRemove);
            }

            _contractAdditiveLineRepository.Remove(contractAdditiveLine);
        }

        private void AddContractAddtiveLines(List<ContractAdditiveLine> contractAdditiveLinesToAdd)
        {
            foreach (var contractAdditiveLineToAdd in contractAdditiveLinesToAdd)
            {
                AddContractAdditiveLine(contractAdditiveLineToAdd);
            }
        }

        private void UpdateContractAdditiveLines(List<ContractAdditiveLine> contractAdditiveLines)
        {
            foreach (var contractAdditiveLine in contractAdditiveLines)
            {
                UpdateContractAdditiveLine(contractAdditiveLine);
            }
        }

        /// <summary>
        /// Reads the contract again for validation. The apportionments are compared with the stored
        /// ones and written before the line row is updated.
        /// </summary>
        private void UpdateContractAdditiveLine(ContractAdditiveLine contractAdditiveLine)
        {
            var contract = _contractRepository.GetByKey(contractAdditiveLine.ContractId);
            Exceptions exceptions = contractAdditiveLine.Validate(contract);
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }
            var contractAdditiveApportionmentInDataBase = _contractAdditiveApportionmentRepository.GetAllContractAdditiveApportionments(
                contractAdditiveLine.Id);
            var contractAdditiveApportionmentToRemove = contractAdditiveApportionmentInDataBase.Where(c =>
                !contractAdditiveLine.Apportionments.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractAdditiveApportionmentToUpdate = contractAdditiveLine.Apportionments.Where(c =>
                contractAdditiveApportionmentInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractAdditiveApportionmentToAdd = contractAdditiveLine.Apportionments.Where(c =>
                !contractAdditiveApportionmentInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();

            AddContractAdditiveApportionments(contractAdditiveApportionmentToAdd);
            UpdateContratAdditiveApportionments(contractAdditiveApportionmentToUpdate);
            RemoveContratAdditiveApportionments(contractAdditiveApportionmentToRemove);
            _contractAdditiveLineRepository.Update(contractAdditiveLine);
        }

        private void RemoveContratAdditiveApportionments(List<ContractAdditiveApportionment> contractAdditiveApportionmentToRemove)
        {
            foreach (var contractAdditiveApportionment in contractAdditiveApportionmentToRemove)
            {
                RemoveContratAdditiveApportionment(contractAdditiveApportionment);
            }
        }

        private void RemoveContratAdditiveApportionment(ContractAdditiveApportionment contractAdditiveApportionment)
        {
            _contractAdditiveApportionmentRepository.Remove(contractAdditiveApportionment);
        }

        private void UpdateContratAdditiveApportionments(List<ContractAdditiveApportionment> contractAdditiveApportionmentToUpdate)
        {
            foreach (var contractAdditiveApportionment in contractAdditiveApportionmentToUpdate)
            {
                UpdateContratAdditiveApportionment(contractAdditiveApportionment);
            }
        }

        private void UpdateContratAdditiveApportionment(ContractAdditiveApportionment contractAdditiveApportionment)
        {
            Exceptions exceptions = contractAdditiveApportionment.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }
            _contractAdditiveApportionmentRepository.Update(contractAdditiveApportionment);
        }
        private void RemoveContractLines(List<ContractLine> contractLinesToRemove)
        {
            foreach (var contractLineToRemove in contractLinesToRemove)
            {
                RemoveContractLine(contractLineToRemove);
            }
        }

        /// <summary>
        /// Apportionments and installments are removed before the line itself.
        /// </summary>
        private void RemoveContractLine(ContractLine contractLine)
        {
            RemoveApportiments(contractLine.Apportionments);
            RemoveContractInstallments(contractLine.Installments);
            _contractLineRepository.Remove(contractLine);
        }

        private void UpdateContractLines(List<ContractLine> contactLinesToUpdate)
        {
            foreach (var contractLineToUpdate in contactLinesToUpdate)
            {
                UpdateContractLine(contractLineToUpdate);
            }
        }

        /// <summary>
        /// A line that fails Validate is skipped. Otherwise the line is written first and then read
        /// back for the product tree comparison.
        /// </summary>
        private void UpdateContractLine(ContractLine contractLine)
        {
            Exceptions exceptions = contractLine.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }
            _contractLineRepository.Update(contractLine);
            var contractLineWithoutUpdate = _contractLineRepository.GetByKey(contractLine.Id);
            // The tree row is refreshed when the item is a product tree and the stored item code,
            // read after the update, equals the incoming one.
            if (IsProductTree(contractLine.ItemCode) && contractLineWithoutUpdate.ItemCode.Equals(contractLine.ItemCode))
            {
                UpdateContractLineTree(SetContractLineTree(contractLine.ItemCode));
            }
            // A line with no installments returns here, so its apportionments are compared with
            // storage only when it has installments.
            if (!contractLine.Installments.Any())
            {
                return;
            }
            var contract = _contractRepository.GetByKey(contractLine.ContractId);
            // The installments get identifiers derived from the stored contract before they are
            // compared.
            contractLine.SetInstallmentIdentifields(contract);
            var contractInstallmentsInDataBase = _installmentRepository.GetAllInstallmentsByContractLineId(contractLine.Id);
            var contractInstallmentsToRemove = contractInstallmentsInDataBase.Where(c => !contractLine.Installments.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractInstallmentsToUpdate = contractLine.Installments.Where(c => contractInstallmentsInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractInstallmentsToAdd = contractLine.Installments.Where(c => !contractInstallmentsInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();

            var contractApportionmentsInDataBase = _apportionmentRepository.GetApportionmentsByContractLineId(contractLine.Id);
            var contractApportionmentToRemove = contractApportionmentsInDataBase.Where(c => !contractLine.Apportionments.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractApportionmentToUpdate = contractLine.Apportionments.Where(c => contractApportionmentsInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();
            var contractApportionmentToAdd = contractLine.Apportionments.Where(c => !contractApportionmentsInDataBase.Any(u => u.Id.Equals(c.Id))).ToList();


            // Installments are added with the line id and the current time, updated as sent, and
            // removed from storage.
            AddContractInstallments(contractInstallmentsToAdd, contractLine.Id);
            UpdateContractInstallments(contractInstallmentsToUpdate);
            RemoveContractInstallments(contractInstallmentsToRemove);

            AddApportiments(contractApportionmentToAdd, contractLine.Id);
            UpdateApportionments(contractApportionmentToUpdate);
            RemoveApportiments(contractApportionmentToRemove);
        }

        private void RemoveApportiments(List<Apportionment> apportiomentToRemove)
        {
            foreach (var apportionmentToRemove in apportiomentToRemove)
            {
                RemoveApportionment(apportionmentToRemove);
            }
        }

        private void RemoveApportionment(Apportionment apportionment)
        {
            _apportionmentRepository.Remove(apportionment);
        }

        private void UpdateApportionments(List<Apportionment> apportionmentToUpdate)
        {
            foreach (var apportionment in apportionmentToUpdate)
            {
                UpdateApportionment(apportionment);
            }
        }

        private void UpdateApportionment(Apportionment apportionment)
        {
            Exceptions exceptions = apportionment.Validate();
            _exceptions.JoinExceptions(exceptions);
            if (exceptions.HasExceptions(false))
            {
                return;
            }

            _apportionmentRepository.Update(apportionment);
        }

        private void UpdateContractLineTree(ContractLineTree contractLineTree)
        {
            _contractLineTreeRepository.Update(contractLineTree);
        }

        private void RemoveContractInstallments(List<Installment> installmentsToRemove)
        {
            foreach (var intallmentToRemove in installmentsToRemove)
            {
                _installmentRepository.Remove(intallmentToRemove);
            }
        }

        private void UpdateContractInstallments(List<Installment> installmentsToUpdate)
        {
            foreach (var intallmentToUpdate in installmentsToUpdate)
            {
                UpdateContractInstallment(intallmentToUpdate);
            }
        }

        /// <summary>
        /// Installments are updated without a Validate step.
        /// </summary>
        private void UpdateContractInstallment(Installment installment)
        {
            _installmentRepository.Update(installment);
        }

        /// <summary>
        /// The parent line id and add date are set on each installment before its insert.
        /// </summary>
        private void AddContractInstallments(List<Installment> installmentsToAdd, int contractLineId)
        {
            foreach (var installmentToAdd in installmentsToAdd)
            {
                installmentToAdd.ContractLineId = contractLineId;
                installmentToAdd.DateAdd = DateTime.Now;
                AddContractInstallment(installmentToAdd);
            }
        }

        private void AddContractInstallment(Installment installment)
        {
            _installmentRepository.Add(installment);
        }

        /// <summary>
        /// Returns the repository's list as is, without the date formatting and lookups that
        /// GetByKey applies.
        /// </summary>
        public List<Contract> GetAllContracts()
        {
            var list = _contractRepository.All();
            return list;
        }

        /// <summary>
        /// A lighter load than GetByKey: lines, documents without attachments, discounts and taxes.
        /// No additives, deliveries, descriptions or balance figures.
        /// </summary>
        public Contract GetByContractId(int contractId)
        {
            Contract contractInDataBase = _contractRepository.GetByKey(contractId);
            if (contractInDataBase == null || contractInDataBase.Equals(null))
            {

                throw new ContractOneException(MessageService.Message(MessageSystem.ContractNotFounded, contractId.ToString()));
            }
            FormatDate(contractInDataBase);
            contractInDataBase.Lines = _contractLineRepository.GetAllContractLinesByContractId(contractId);
            contractInDataBase.Documents = _contractDocumentRepository.GetAllContractDocumentsByContractId(contractId);
            contractInDataBase.Discounts = _contractDiscountRepository.GetAllContractDiscountsByContactId(contractId);
            contractInDataBase.Taxes = _contractTaxRepository.GetAllByContractId(contractId);
            return contractInDataBase;
        }

        /// <summary>
        /// Header only. A missing contract raises a plain Exception with ContractWithCodeNotFound,
        /// not a ContractOneException.
        /// </summary>
        public Contract GetContract(int contractId)
        {
            var contractInDatabase = _contractRepository.GetByKey(contractId);
            if (contractInDatabase == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractWithCodeNotFound, contractId.ToString()));
            }
            return contractInDatabase;
        }

        /// <summary>
        /// The full load that Remove and OperationLinesFlow compare against. A missing contract
        /// throws ContractOneException. Missing reference rows leave their description empty
        /// instead of failing.
        /// </summary>
        public Contract GetByKey(int contractId)
        {
            Contract contractInDataBase = _contractRepository.GetByKey(contractId);
            if (contractInDataBase == null || contractInDataBase.Equals(null))
            {

                throw new ContractOneException(MessageService.Message(MessageSystem.ContractNotFounded, contractId.ToString()));
            }

            FormatDate(contractInDataBase);
            contractInDataBase.Lines = _contractLineRepository.GetAllContractLinesByContractId(contractId);
            contractInDataBase.Additives = _contractAdditiveRepository.GetAllContractAdditivesByContractId(contractId);
            // Additive lines are loaded first; the second pass below then loads each line's
            // apportionments.
            contractInDataBase.Additives.ForEach(additive =>
            {
                additive.Lines = _contractAdditiveLineRepository.GetAllContractAdditiveLines(additive.Id);
            });
            contractInDataBase.Additives.ForEach(additive =>
            {
                additive.Lines.ForEach(additiveLine =>
                {
                    additiveLine.Apportionments = _contractAdditiveApportionmentRepository.GetAllContractAdditiveApportionments(additiveLine.Id);
                });
            });
            contractInDataBase.Documents = _contractDocumentRepository.GetAllContractDocumentsByContractId(contractId);
            contractInDataBase.Documents.ForEach(document =>
            {
                document.Attachments = _contractDocumentAttachRepository.GetAllContractDocumentAttachesByContractId(document.Id);
            });
            contractInDataBase.Discounts = _contractDiscountRepository.GetAllContractDiscountsByContactId(contractId);
            contractInDataBase.Deliveries = ToContractDeliveries(_contractLineDeliveryRepository.GetAllContractLineDeliveriesByContractId(contractId));
            contractInDataBase.Representatives = _contractRepresentativeRepository.GetAllContractRepresentativesByContractId(contractId);
            contractInDataBase.ClassificationName = _classificationRepository.GetById(contractInDataBase.ClassificationId)?.Name ?? string.Empty;
            contractInDataBase.ContractStatusName = _contractStatusRepository.GetByKey(contractInDataBase.ContractStatusId)?.Description ?? string.Empty;
            contractInDataBase.CompanyName = _companySourceRepository.GetByKey(contractInDataBase.CompanyId)?.CompanyName ?? string.Empty;
            contractInDataBase.ContractTypeDesc = _contractTypeRepository.GetById(contractInDataBase.ContractTypeId)?.Description ?? string.Empty;
            contractInDataBase.ProjectDesc = _projectRepository.GetByKey(contractInDataBase.ProjectId)?.PrjName ?? string.Empty;
            contractInDataBase.GroupNumDescription = _conditionPaymentRepository.GetById(contractInDataBase.GroupNum)?.PymntGroup ?? string.Empty;
            contractInDataBase.PaymentMethodDescription = _paymentMethodsRepository.GetByCode(contractInDataBase.PaymentMethod)?.Descript ?? string.Empty;
            contractInDataBase.EngineerDesc = _salesPersonRepository.GetById(contractInDataBase.EngineerId)?.SlpName ?? string.Empty;
            contractInDataBase.Taxes = _contractTaxRepository.GetAllByContractId(contractId);

            // Throws ContractOneException when any line's item code is unknown, so the whole read
            // fails, and with it Remove and Update.
            ConfigureLines(contractInDataBase);
            FillBalanceData(contractInDataBase);
            return contractInDataBase;
        }

        /// <summary>
        /// Returns an empty list when no contract has the number. Each match gets the same child
        /// and description loading as GetByKey.
        /// </summary>
        public List<Contract> GetByAlternativeNumber(string alternativeNumber)
        {
            var contractsInDataBase = _contractRepository.GetByAlternateNumber(alternativeNumber);
            List<Contract> contracts = new List<Contract>();

            foreach (var contractInDataBase in contractsInDataBase)
            {
                if (contractInDataBase == null || contractInDataBase.Equals(null))
                {
                    throw new ContractOneException(MessageService.Message(MessageSystem.ContractNotFounded, alternativeNumber));
                }

                FormatDate(contractInDataBase);
                contractInDataBase.Lines = _contractLineRepository.GetAllContractLinesByContractId(contractInDataBase.Id);
                contractInDataBase.Additives = _contractAdditiveRepository.GetAllContractAdditivesByContractId(contractInDataBase.Id);
                contractInDataBase.Additives.ForEach(additive =>
                {
                    additive.Lines = _contractAdditiveLineRepository.GetAllContractAdditiveLines(additive.Id);
                });
                contractInDataBase.Additives.ForEach(additive =>
                {
                    additive.Lines.ForEach(additiveLine =>
                    {
                        additiveLine.Apportionments = _contractAdditiveApportionmentRepository.GetAllContractAdditiveApportionments(additiveLine.Id);
                    });
                });
                contractInDataBase.Documents = _contractDocumentRepository.GetAllContractDocumentsByContractId(contractInDataBase.Id);
                contractInDataBase.Documents.ForEach(document =>
                {
                    document.Attachments = _contractDocumentAttachRepository.GetAllContractDocumentAttachesByContractId(document.Id);
                });
                contractInDataBase.Discounts = _contractDiscountRepository.GetAllContractDiscountsByContactId(contractInDataBase.Id);
                contractInDataBase.Deliveries = ToContractDeliveries(_contractLineDeliveryRepository.GetAllContractLineDeliveriesByContractId(contractInDataBase.Id));
                contractInDataBase.Representatives = _contractRepresentativeRepository.GetAllContractRepresentativesByContractId(contractInDataBase.Id);
                contractInDataBase.ClassificationName = _classificationRepository.GetById(contractInDataBase.ClassificationId)?.Name ?? string.Empty;
                contractInDataBase.ContractStatusName = _contractStatusRepository.GetByKey(contractInDataBase.ContractStatusId)?.Description ?? string.Empty;
                contractInDataBase.CompanyName = _companySourceRepository.GetByKey(contractInDataBase.CompanyId)?.CompanyName ?? string.Empty;
                contractInDataBase.ContractTypeDesc = _contractTypeRepository.GetById(contractInDataBase.ContractTypeId)?.Description ?? string.Empty;
                contractInDataBase.ProjectDesc = _projectRepository.GetByKey(contractInDataBase.ProjectId)?.PrjName ?? string.Empty;
                contractInDataBase.GroupNumDescription = _conditionPaymentRepository.GetById(contractInDataBase.GroupNum)?.PymntGroup ?? string.Empty;
                contractInDataBase.EngineerDesc = _salesPersonRepository.GetById(contractInDataBase.EngineerId)?.SlpName ?? string.Empty;
                contractInDataBase.Taxes = _contractTaxRepository.GetAllByContractId(contractInDataBase.Id);

                ConfigureLines(contractInDataBase);
                FillBalanceData(contractInDataBase);

                contracts.Add(contractInDataBase);
            }

            return contracts;
        }

        public List<ContractTax> GetAllTaxesByContractId(int id)
        {
            return _contractTaxRepository.GetAllByContractId(id);
        }

        /// <summary>
        /// The round trip through the yyyy-MM-dd text drops the time of day. A value at 14:30
        /// becomes midnight of the same day.
        /// </summary>
        private void FormatDate(Contract contractInDataBase)
        {
            if (!contractInDataBase.DateAdd.IsNull())
            {
                contractInDataBase.DateAdd = DateTime.ParseExact(contractInDataBase.DateAdd.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            if (!contractInDataBase.DateEnd.IsNull())
            {
                contractInDataBase.DateEnd = DateTime.ParseExact(contractInDataBase.DateEnd.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            if (!contractInDataBase.DateStart.IsNull())
            {
                contractInDataBase.DateStart = DateTime.ParseExact(contractInDataBase.DateStart.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            if (!contractInDataBase.DateConclusion.IsNull())
            {
                contractInDataBase.DateConclusion = DateTime.ParseExact(contractInDataBase.DateConclusion.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// CurrentValue sums the lines' values from GetBalanceToValidMsrInitial, InitialMeasurement
        /// sums their InicialBalance, and DisagreementTotal comes from the balance service.
        /// </summary>
        private void FillBalanceData(Contract contractInDataBase)
        {
            var balanceData = _balanceService.GetBalanceData(contractInDataBase.Id);
            var LineTotalSum = GetSumLineTotal(contractInDataBase);
            var totalInitialMeasurement = GetTotalInitialMeasurement(contractInDataBase.Lines);
            contractInDataBase.CurrentValue = LineTotalSum;
            contractInDataBase.InitialMeasurement = totalInitialMeasurement;
            contractInDataBase.DisagreementTotal = balanceData.Disagreement;
        }

        /// <summary>
        /// Returns 0 for an empty list.
        /// </summary>
        public decimal GetTotalInitialMeasurement(List<ContractLine> contractLine)
        {
            return contractLine.Sum(c => c.InicialBalance);
        }

        public decimal GetSumLineTotal(Contract contractInDataBase)
        {
            decimal LineTotalSum;
            LineTotalSum = 0;

            foreach (ContractLine contractLine in contractInDataBase.Lines)
            {
                LineTotalSum += GetBalanceToValidMsrInitial(contractLine);
            }

            return LineTotalSum;
        }

        /// <summary>
        /// Example: LineTotal 100 with InstallmentsTotal 6 gives 600 for recurrence or measured
        /// installment, and 100 for measurement or installment. Any other billing type contributes
        /// 0.
        /// </summary>
        public decimal GetBalanceToValidMsrInitial(ContractLine contractLine)
        {
            switch (contractLine.BillingTypeEnum)
            {
                case BillingTypeEnum.Recurrence:
                case BillingTypeEnum.MeasuredInstallment:
                    return contractLine.LineTotal * (decimal)contractLine.InstallmentsTotal;
                case BillingTypeEnum.Measurement:
                    return contractLine.LineTotal;
                case BillingTypeEnum.Installment:
                    return contractLine.LineTotal;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each line needs its item and unit, its source description and its measurement-by
        /// description. Both description lists are read from the repository again for every line.
        /// </summary>
        private void ConfigureLines(Contract contract)
        {
            contract.Lines.ForEach(line =>
            {
                ConfigureItemUnit(contract, line);
                ConfigureSource(line);
                ConfigureMeasurementBy(line);
            });
        }

        /// <summary>
        /// If no entry matches the line's id, FirstOrDefault returns null and reading Description
        /// throws NullReferenceException.
        /// </summary>
        private void ConfigureMeasurementBy(ContractLine contractLine)
        {
            var measurementBys = _measurementByRepository.GetAll();
            contractLine.MeasurementBy = measurementBys.Where(type => type.ID == contractLine.MeasurementById).FirstOrDefault().Description;
        }

        /// <summary>
        /// An unmatched SourceId also throws NullReferenceException at Description.
        /// </summary>
        private void ConfigureSource(ContractLine line)
        {
            var lineSources = _lineSourceRepository.GetAll();
            line.Source = lineSources.Where(source => source.ID == line.SourceId).FirstOrDefault().Description;
        }

        /// <summary>
        /// A provider line shows the purchase unit and a customer line the sale unit. A manual item
        /// missing the checked UoM entry takes its unit name from the line's measure-unit symbol,
        /// and an unknown symbol throws InvalidSymbol.
        /// </summary>
        private void ConfigureItemUnit(Contract contract, ContractLine line)
        {
            line.Item = _itemRepository.GetByItemCode(line.ItemCode);

            if (line.Item == null)
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.InvalidItemCode, line.ItemCode));
            }

            _itemRepository.setUnitItem(line.Item);

            if (contract.ContractTypeId == (int)ContractTypeEnum.Provider)
            {
                line.Item.ItemUnit = line.Item.PurchaseItemUnit;
                if (line.Item.SUoMEntry == null && line.Item.IsManual())
                {
                    var unitMeasure = _unitMeasureRepository.GetBySymbol(line.MeasureUnitId);
                    if (unitMeasure == null)
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.InvalidSymbol));
                    }
                    line.Item.PurchaseItemUnit = unitMeasure.Name;
                    line.Item.ItemUnit = unitMeasure.Name;
                }
            }

            if (contract.ContractTypeId == (int)ContractTypeEnum.Customer)
            {
                line.Item.ItemUnit = line.Item.SaleItemUnit;
                if (line.Item.PUoMEntry == null && line.Item.IsManual())
                {
                    var unitMeasure = _unitMeasureRepository.GetBySymbol(line.MeasureUnitId);
                    if (unitMeasure == null)
                    {
                        throw new ContractOneException(MessageService.Message(MessageSystem.InvalidSymbol));
                    }
                    line.Item.SaleItemUnit = unitMeasure.Name;
                    line.Item.ItemUnit = unitMeasure.Name;
                }
            }
        }

        public bool IsProviderContract(Contract contract)
        {
            return contract.ContractTypeEnum == ContractTypeEnum.Provider;
        }

        /// <summary>
        /// Lines not yet measured add nothing. Otherwise the measured quantity and MeasurementTotal
        /// are written as the row's incoming values, and the line's balance fields are updated.
        /// </summary>
        public void Append(MeasurementLine measurementLine)
        {
            if (!measurementLine.IsMeasured()) { return; }

            var contractLineBalancer = new ContractLineBalance();

            var contractLine = _contractLineRepository.GetByKey(measurementLine.ContractLineId);
            SetBalanceReference(measurementLine, contractLineBalancer);
            AppendBalance(contractLine, contractLineBalancer,
                measurementLine.GeMeasuredQuantity(), measurementLine.MeasurementTotal);
        }
        public void AddDiscountLineBalance(ContractDiscountLineBalance contractDiscountLineBalance)
        {
            contractDiscountLineBalance.Validate();
            if (contractDiscountLineBalance.AmountIn + contractDiscountLineBalance.AmountOut <= 0
                && contractDiscountLineBalance.ContractDiscountLineId != 0)
            {
                var _contractDiscountLine = _contractDiscountRepository.GetByKey(contractDiscountLineBalance.ContractDiscountLineId);
                throw new Exception(MessageService.Message(MessageSystem.NeedBalanceOnContractDiscountLine));
            }

            if (contractDiscountLineBalance.AmountIn + contractDiscountLineBalance.AmountOut <= 0
                && contractDiscountLineBalance.ContractDiscountLineId != 0)
            {

                var _contractDiscountLine = _contractDiscountRepository.GetByKey(contractDiscountLineBalance.ContractDiscountLineId);
                throw new Exception(MessageService.Message(MessageSystem.InvalidAmount, _contractDiscountLine.Description));
            }
            _contractDiscountLineBalanceRepository.Add(contractDiscountLineBalance);
        }

        /// <summary>
        /// The discount is stored before its opening balance row, so the row can reference the
        /// discount's Id.
        /// </summary>
        public void AddDiscountLine(ContractDiscount contractDiscount)
        {
            contractDiscount.Validate();
            _contractDiscountRepository.Add(contractDiscount);
            Append(contractDiscount);
        }
        /// <summary>
        /// The opening movement enters the discount's GetDiscTotal as its incoming amount.
        /// </summary>
        public void Append(ContractDiscount pContractDiscount)
        {
            var lBalanceDdiscount = new ContractDiscountLineBalance();

            SetDiscountBalanceReferences(pContractDiscount, lBalanceDdiscount);
            AppendDiscountBalance(pContractDiscount, lBalanceDdiscount, pContractDiscount.GetDiscTotal());
        }

        private void SetDiscountBalanceReferences(ContractDiscount pContractDiscount,
                                                    ContractDiscountLineBalance pDiscountLineBalance)
        {
            pDiscountLineBalance.ContractDiscountLineId = pContractDiscount.Id;
            pDiscountLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Contract;
            pDiscountLineBalance.BaseId = pContractDiscount.ContractId;
        }

        /// <summary>
        /// Shared by contract discounts and measurement discounts. It writes an incoming-only row.
        /// </summary>
        private void AppendDiscountBalance(ContractDiscount pContractDiscount,
                                                        ContractDiscountLineBalance pDiscountBalance,
                                                        decimal pDiscValue)
        {
            pDiscountBalance.AmountIn = pDiscValue;
            pDiscountBalance.AmountOut = 0;
            UpdateBalance(pContractDiscount, pDiscountBalance);
        }

        /// <summary>
        /// The row's Amount continues from the discount line's last row. The row is stored, then
        /// the discount copies it into DiscBalance and is saved.
        /// </summary>
        private void UpdateBalance(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountBalance)
        {
            SetAmount(pDiscountBalance, pContractDiscount.TypeValueEnum);
            _contractDiscountLineBalanceRepository.Add(pDiscountBalance);
            UpdateDiscountLine(pContractDiscount, pDiscountBalance);
        }

        private void UpdateDiscountLine(ContractDiscount pContractDiscount, ContractDiscountLineBalance pDiscountBalance)
        {
            pContractDiscount.DiscBalance = pDiscountBalance.Amount;
            _contractDiscountRepository.Update(pContractDiscount);
        }

        /// <summary>
        /// Example: last row Amount 300, new row In 0 and Out 50 gives 250. A discount line with no
        /// rows starts from 0.
        /// </summary>
        private void SetAmount(ContractDiscountLineBalance pDiscountBalance,
                                                    TypeValueEnum pDiscountType)
        {
            var lLastDiscountBalance = GetLastDiscountBalanceByDiscountLineId(pDiscountBalance.ContractDiscountLineId);
            pDiscountBalance.Amount = lLastDiscountBalance.Amount + pDiscountBalance.AmountIn - pDiscountBalance.AmountOut;
        }

        /// <summary>
        /// Rows are ordered by Id, so the highest Id counts as the latest. With no rows it returns
        /// an unsaved row with Amount 0.
        /// </summary>
        public ContractDiscountLineBalance GetLastDiscountBalanceByDiscountLineId(int pContractDiscountLineId)
        {
            var balances = _contractDiscountLineBalanceRepository.GetByDiscountLineId(pContractDiscountLineId).OrderBy(pC => pC.Id);
            if (balances.Any())
            {
                return balances.Last();
            }

            return new ContractDiscountLineBalance() { Amount = 0 };
        }

        /// <summary>
        /// When the repository returns a discount with Id 0, it is filled from the measurement
        /// discount and the measurement's contract before the balance is written.
        /// </summary>
        public void Append(MeasurementDiscount pMeasurementDiscount)
        {
            var lBalanceDdiscount = new ContractDiscountLineBalance();
            var lContractDiscount = _contractDiscountRepository.GetByKey(pMeasurementDiscount.ContractDiscountId);
            var measurement = _measurementRepository.GetByKey(pMeasurementDiscount.MeasurementId);
            SetDiscountBalanceReferences(pMeasurementDiscount, lBalanceDdiscount);

            if (lContractDiscount.Id == 0)
            {
                lContractDiscount.ContractId = measurement.ContractId;
                lContractDiscount.Description = pMeasurementDiscount.Description;
                lContractDiscount.TypeValueEnum = pMeasurementDiscount.TypeEnum;
                lContractDiscount.DocTotal = pMeasurementDiscount.DocTotal;
                lContractDiscount.DiscValue = pMeasurementDiscount.DiscValue;
                lContractDiscount.DiscTotal = pMeasurementDiscount.DiscTotal;
                lContractDiscount.Manual = pMeasurementDiscount.Manual;
            }

            // Enters the measurement discount's DiscValue as the incoming amount.
            AppendDiscountBalance(lContractDiscount, lBalanceDdiscount, pMeasurementDiscount.DiscValue);
        }

        private void SetDiscountBalanceReferences(MeasurementDiscount pMeasurementDiscount,
                                                    ContractDiscountLineBalance pDiscountLineBalance)
        {
            pDiscountLineBalance.ContractDiscountLineId = pMeasurementDiscount.ContractDiscountId;
            pDiscountLineBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;
            pDiscountLineBalance.BaseId = pMeasurementDiscount.MeasurementId;
        }

        /// <summary>
        /// Changes only a closed contract, and only in memory.
        /// </summary>
        public void UpdateStatusActive(Contract contract)
        {
            if (contract.IsClosed())
            {
                contract.SetActive();
            }
        }

        /// <summary>
        /// For a contract that holds data, any non-reactivation additive requires an active
        /// contract, otherwise the call throws. Card, company and the old conclusion and end dates
        /// are copied from the contract. A sequence number of 0 is replaced by the next one.
        /// </summary>
        public void FillByContract(ContractAdditive additive, Contract pContract)
        {
            if (pContract.ContainsData())
            {
                if (!additive.IsReactivationAdditive())
                {
                    CheckIfWasActived(pContract);
                }
            }
            else
            {
                additive.SequenceNumber = 0;
            }

            additive.ContractId = pContract.Id;
            additive.CardName = pContract.CardName;
            additive.CardCode = pContract.CardCode;
            additive.CompanyId = pContract.CompanyId;
            additive.DateConclusion.OldDate = pContract.DateConclusion;
            additive.DateConclusion.OldDateEnd = pContract.DateEnd;

            if (additive.SequenceNumber == 0)
            {
                SetSequenceNumber(additive);
            }
        }

        /// <summary>
        /// Example: stored additives numbered 1, 2 and 4 give 5. With none stored, the result is 1.
        /// </summary>
        public void SetSequenceNumber(ContractAdditive additive)
        {
            var additives = _contractAdditiveRepository.GetAllContractAdditivesByContractId(additive.ContractId);
            additive.SequenceNumber = !additives.Any() ? 0 : additives.Max(c => c.SequenceNumber);
            additive.SequenceNumber++;
        }

        /// <summary>
        /// The exception's message is only the contract id.
        /// </summary>
        private void CheckIfWasActived(Contract pContract)
        {
            if (!pContract.IsActived())
            {
                throw new Exception(pContract.Id.ToString());
            }
        }

        /// <summary>
        /// Compares the last balance quantity with the measured quantity rounded to 6 places. A
        /// shortfall is passed to CorrectQuantity, which accepts it within the setting's tolerance
        /// or throws.
        /// </summary>
        public void CheckifExistsEnoughBalance(MeasurementLine pMeasurementLine)
        {
            var lCurrentBalance = GetLastByContractLine(pMeasurementLine.ContractLineId);
            decimal vQuantity = pMeasurementLine.GeMeasuredQuantity();
            if (lCurrentBalance.Quantity < Math.Round(vQuantity, 6))
            {
                CorrectQuantity(lCurrentBalance, pMeasurementLine, vQuantity);
            }
        }

        /// <summary>
        /// Example: balance 4.9995, measured 5, tolerance 0.001 gives 5.0005, which is enough, so
        /// the row becomes 5 with QtdBeforeCorrection 4.9995. With tolerance 0.0001 the sum is
        /// 4.9996 and NoEnoughBalance is thrown. A null tolerance makes the comparison false, so it
        /// throws.
        /// </summary>
        public void CorrectQuantity(ContractLineBalance contractLineBalance, MeasurementLine pMeasurementLine, decimal quantityMsr)
        {
            decimal? decimalQuantity = _settingRepository.GetSetting().ValueToConsiderLowOfDecimalQuantity;
            if (contractLineBalance.Quantity + decimalQuantity >= Math.Round(quantityMsr, 6))
            {
                contractLineBalance.QtdBeforeCorrection = contractLineBalance.Quantity;
                contractLineBalance.Quantity = quantityMsr;
                // ContractLineId 0 marks the unsaved zero row from GetLastByContractLine, so the
                // corrected row is inserted rather than updated.
                if (contractLineBalance.ContractLineId == 0)
                {
                    contractLineBalance.ContractLineId = pMeasurementLine.ContractLineId;
                    _contractLineBalanceRepository.Add(contractLineBalance);
                    return;
                }
                _contractLineBalanceRepository.Update(contractLineBalance);
                return;
            }
            throw new Exception(MessageService.Message(MessageSystem.NoEnoughBalance, pMeasurementLine.ItemCode, pMeasurementLine.ItemName));
        }

        /// <summary>
        /// The highest Id counts as the latest row. A line with no rows gets an unsaved row with
        /// zero quantity and amount.
        /// </summary>
        public ContractLineBalance GetLastByContractLine(int pContractLineId)
        {
            var balances = _contractLineBalanceRepository.GetAllByContractLineId(pContractLineId).OrderBy(pC => pC.Id);

            if (balances.Any())
            {
                return balances.Last();
            }
            return new ContractLineBalance() { Amount = 0, Quantity = 0 };
        }

        /// <summary>
        /// Closes when forced or when every line is finalized, and skips contracts already closed.
        /// Customer contracts may first have to pass the pending-document checks, which throw. The
        /// status changes in memory only.
        /// </summary>
        public void CloseContractIfNotPending(Contract contract, bool notValidBalance = false)
        {
            if (notValidBalance || AllAreLinesFinalized(contract))
            {
                if (contract.IsClosed())
                {
                    return;
                }
                var setting = _settingRepository.GetSetting();
                if (contract.ContractTypeEnum == ContractTypeEnum.Customer)
                {
                    if (setting.NotCloseContractPendingDocLinked)
                    {
                        CheckPendingLinkedDocument(contract);
                    }
                }
                SetStatusToClosed(contract);
            }
        }

        /// <summary>
        /// Runs the close check only for contracts flagged to close at zero balance, then saves
        /// through Update with full validation and child comparison.
        /// </summary>
        public void CloseContractIfAmountFinalized(Contract contract)
        {
            if (contract.CloseWhenBalanceIsZero)
            {
                CloseContractIfNotPending(contract);
                Update(contract);
            }
        }

        private void SetStatusToClosed(Contract contract)
        {
            contract.ContractStatusEnum = ContractStatusEnum.Closed;
        }

        /// <summary>
        /// Throws at the first pending item. The delivery-return check runs before the open-order
        /// check.
        /// </summary>
        public void CheckPendingLinkedDocument(Contract contract)
        {
            CheckDeliveryWithoutDevolution(contract);
            CheckDeliveryWithOpenOrders(contract);
        }

        /// <summary>
        /// Throws as soon as any delivery's sales order still has SBO delivery lines. The message
        /// names the contract id.
        /// </summary>
        public void CheckDeliveryWithoutDevolution(Contract contract)
        {
            var deliveries = GetDeliveries(contract);
            foreach (var delivery in deliveries)
            {
                if (_contractSboService.GetSboDeliveryLines(delivery.SalesOrderId).Any())
                {
                    throw new Exception($"Não foi possível encerrar o contrato [{contract.Id}]\n" +
                        $"O mesmo possui item entregue com pendência de devolução.");
                }
            }
        }

        public List<ContractLineDelivery> GetDeliveries(Contract contract)
        {
            return _contractLineDeliveryRepository.GetAllContractLineDeliveriesByContractId(contract.Id);
        }

        /// <summary>
        /// Skipped when the discount line id is 0. Otherwise it throws EnoughBalance, with the
        /// description, the value and the current amount, when the line's last amount is below the
        /// discount value.
        /// </summary>
        public void CheckifExistsEnoughBalance(MeasurementDiscount pMeasurementDiscount)
        {
            if (pMeasurementDiscount.ContractDiscountId != 0)
            {
                var lCurrentBalance = GetLastDiscountBalanceByDiscountLineId(pMeasurementDiscount.ContractDiscountId);
                if (lCurrentBalance.Amount < pMeasurementDiscount.GetDiscValue())
                    throw new Exception(MessageService.Message(MessageSystem.EnoughBalance, pMeasurementDiscount.Description,
                                                    pMeasurementDiscount.GetDiscValue().ToString(), lCurrentBalance.Amount.ToString()));
            }
        }

        /// <summary>
        /// Writes an outgoing movement of the discount value against the contract discount, and
        /// lowers its DiscBalance by that amount.
        /// </summary>
        public void Deduct(ContractOne.Domain.Measurements.MeasurementDiscounts.MeasurementDiscount pMeasurementDiscount)
        {
            var lBalanceDdiscount = new ContractDiscountLineBalance();
            var lContractDiscount = _contractDiscountRepository.GetByKey(pMeasurementDiscount.ContractDiscountId);
            SetDiscountBalanceReferences(pMeasurementDiscount, lBalanceDdiscount);
            DeductedBalance(lContractDiscount, lBalanceDdiscount, pMeasurementDiscount.GetDiscValue());
        }

        private void DeductedBalance(ContractDiscount pDiscountLine, ContractDiscountLineBalance pBalance, decimal pAmount)
        {
            pBalance.AmountIn = 0;
            pBalance.AmountOut = pAmount;
            UpdateBalance(pDiscountLine, pBalance);
        }

        /// <summary>
        /// MeasurementTotal adds the measured documents and the lines' initial balances to the
        /// balance service's initial measurement. If that value is null, the whole sum becomes null
        /// and GetValueOrDefault stores 0.
        /// </summary>
        public void UpdateMeasurmentTotal(int contractId)
        {
            var contract = _contractRepository.GetByKey(contractId);
            var MedicaoInicial = GetInicialValue(contract.Id);
            contract.MeasurementTotal = (GetMeasurmentTotal(contract.Lines, contractId) + MedicaoInicial).GetValueOrDefault();
            // Additive plus contract, minus disagreement, initial measurement and measured
            // amounts. A null part turns the result into 0.
            contract.Balance = GetBalanceToTal(contract.Id).GetValueOrDefault();
            _contractRepository.Update(contract);
        }

        /// <summary>
        /// Returns null when either total is null. Example: DocTotal 1000 and MeasurementTotal 400
        /// give 600.
        /// </summary>
        public decimal? GetBalance(Contract contract)
        {
            var docTotal = contract.DocTotal;
            var measurement = contract.MeasurementTotal;

            if (docTotal == null || measurement == null)
                return null;

            return docTotal - measurement;
        }

        /// <summary>
        /// Example: additive 200, contract 1000, disagreement 50, initial 100, measured 300 give
        /// 750.
        /// </summary>
        public decimal? GetBalanceToTal(int contractId)
        {
            var balanceData = _balanceService.GetBalanceData(contractId);
            return balanceData.Additive + balanceData.Contract - balanceData.Disagreement - balanceData.InitialMeasurement - balanceData.Measurement;
        }

        public decimal? GetInicialValue(int contractId)
        {
            var totalLineBalanceData = _balanceService.GetBalanceData(contractId);
            return totalLineBalanceData.InitialMeasurement;
        }

        /// <summary>
        /// The measured document sum plus the sum of the given lines' InicialBalance.
        /// </summary>
        public decimal GetMeasurmentTotal(IEnumerable<ContractLine> pLines, int contractId)
        {
            var totalDocuments = _measurementRepository.GetSumMeasurementedBy(contractId);
            var saldoIncialTotal = pLines.Sum(c => c.InicialBalance);
            var total = totalDocuments + saldoIncialTotal;
            return total;
        }

        /// <summary>
        /// Customer contracts close their quotation and then their order. Others close their
        /// purchase quotation, order and request. Each step checks its own link flag.
        /// </summary>
        public void CloseDocumentsSboLines(Contract contract)
        {
            if (contract.IsConstumerContract())
            {
                CloseLinesOfQuotation(contract);
                CloseLinesOfOrder(contract);
            }
            else
            {
                CloseLinesOfPurchaseQuotation(contract);
                CloseLinesOfPurchaseOrder(contract);
                CloseLinesOfPurchaseRequest(contract);
            }
        }

        /// <summary>
        /// The linked document is closed only if it is not already closed. The contract id is
        /// written into it in either case.
        /// </summary>
        public void CloseLinesOfPurchaseQuotation(Contract contract)
        {
            if (contract.IsProviderContract() && contract.HasPurchaseQuotationAtached())
            {
                var document = _contractSboService.GetDocument(ObjectType.oPurchaseQuotations, contract.DocEntrySbo);
                if (document.DocumentStatus != SAPbobsCOM.BoStatus.bost_Close)
                {
                    _contractSboService.CloseDocSbo(document);
                }
                _contractSboService.SetContractIdInDocSbo(ObjectType.oPurchaseQuotations, contract.Id, contract.DocEntrySbo, _sboCompany);
            }
        }

        private void CloseLinesOfOrder(Contract contract)
        {
            if (contract.IsConstumerContract() && contract.HasSalesOrderAtached())
            {
                var document = _contractSboService.GetDocument(ObjectType.oOrders, contract.DocEntrySbo);
                if (document.DocumentStatus != SAPbobsCOM.BoStatus.bost_Close)
                {
                    _contractSboService.CloseDocSbo(document);
                }
                _contractSboService.SetContractIdInDocSbo(ObjectType.oOrders, contract.Id, contract.DocEntrySbo, _sboCompany);
            }
        }

        /// <summary>
        /// Writes the contract id first and stops if the quotation is closed. Otherwise it closes
        /// the lines for the contract's item codes whose items have no stock control, then saves
        /// the document.
        /// </summary>
        private void CloseLinesOfQuotation(Contract contract)
        {
            if (contract.IsConstumerContract() && contract.HasSalesQuotationAtached())
            {
                var document = _contractSboService.GetDocumentSbo(BoObjectTypesEnum.oQuotations, contract.DocEntrySbo);

                _contractSboService.SetContractIdInDocSbo(document, contract.Id);

                if (_contractSboService.IsDocumentClosed(document))
                {
                    return;
                }

                var itemCodes = contract.Lines.Select(c => c.ItemCode);
                _contractSboService.CloseLinesWithNotStockControl(document, itemCodes);

                _contractSboService.UpdateDocSbo(document);
            }
        }

        /// <summary>
        /// Runs only when the contract's classification allows sales orders for delivery. Each
        /// order is added as a delivery release, its new key becomes a delivery row's SalesOrderId,
        /// and undelivered lines are flagged as delivered.
        /// </summary>
        public void InsertSalesOrder(Contract contract)
        {
            if (contract.Classification == null)
            {
                return;
            }
            if (!contract.Classification.AllowInsertSalesOrderToDelivery)
            {
                return;
            }

            var salesOrder = _contractSboService.GetSalesOrder(contract);

            using (var context = _connectionControl.StartTrans(null))
            {
                try
                {
                    // Starts the SBO-side transaction on the company inside the local unit of
                    // work.
                    _connectionControl.StartTransactionSbo(_sboCompany);
                    foreach (var order in salesOrder)
                    {
                        _sboRepository.SetType(order, ContractOne.Domain.Sbo.DocumentSboTypeEnum.DeliveryRelease);
                        _sboRepository.Add(order);
                        ContractLineDelivery delivery = new ContractLineDelivery() { ContractId = contract.Id, Date = DateTime.Now };
                        // The key is read right after Add, from the same company handle.
                        delivery.SalesOrderId = _sboRepository.GetNewObjectKey(_sboCompany);
                        contract.Lines.Where(c => !c.Delivered).ToList().ForEach(c => c.Delivered = true);
                        _contractLineDeliveryRepository.Add(delivery);
                        _contractRepository.Update(contract);
                        context.Complete();
                    }
                }
                catch (Exception)
                {
                    context.RollBack();
                }
            }
        }

        /// <summary>
        /// Throws DeliveryWithOrdersException with the contract id. The suffix is s when more than
        /// one delivery is pending.
        /// </summary>
        public void CheckDeliveryWithOpenOrders(Contract contract)
        {
            var deliveriesWithThePendenceExists = _contractSboService.GetDeliveriesWithOpenOrders(contract.Id);
            if (deliveriesWithThePendenceExists.Any())
            {
                throw new Exception(MessageService.Message(MessageSystem.DeliveryWithOrdersException, contract.Id.ToString(), deliveriesWithThePendenceExists.Count > 1 ? "s" : ""));
            }
        }



        private void CloseLinesOfPurchaseOrder(Contract contract)
        {
            if (contract.IsProviderContract() && contract.HasPurchaseOrderAtached())
            {
                var document = _contractSboService.GetDocument(ObjectType.oPurchaseOrders, contract.DocEntrySbo);
                if (document.DocumentStatus != SAPbobsCOM.BoStatus.bost_Close)
                {
                    _contractSboService.CloseDocSbo(document);
                }
                _contractSboService.SetContractIdInDocSbo(ObjectType.oPurchaseOrders, contract.Id, contract.DocEntrySbo, _sboCompany);
            }
        }

        private void CloseLinesOfPurchaseRequest(Contract contract)
        {
            if (contract.IsProviderContract() && contract.HasPurchaseRequestAtached())
            {

                var document = _contractSboService.GetDocument(ObjectType.oPurchaseRequest, contract.DocEntrySbo);
                if (document.DocumentStatus != SAPbobsCOM.BoStatus.bost_Close)
                {
                    _contractSboService.CloseDocSbo(document);
                }
                _contractSboService.SetContractIdInDocSbo(ObjectType.oPurchaseRequest, contract.Id, contract.DocEntrySbo, _sboCompany);
            }
        }

        public ContractLine GetLineByKey(int contractLineId)
        {
            return _contractLineRepository.GetByKey(contractLineId);
        }

        /// <summary>
        /// Fills the line descriptions from their reference tables. A missing reference row leaves
        /// the description empty.
        /// </summary>
        public List<ContractLine> GetLinesByContract(int contractId)
        {
            var lines = _contractLineRepository.GetAllContractLinesByContractId(contractId);

            lines.ForEach(line =>
            {
                line.SourceDesc = _lineSourceRepository.GetById(line.SourceId)?.Description ?? string.Empty;
                line.MeasurementByIdDesc = _measurementByRepository.GetById(line.MeasurementById)?.Description ?? string.Empty;
                line.UsageName = _fiscalUsageRepository.GetById(line.UsageId)?.Usage ?? string.Empty;
                line.BillingTypeDesc = _billingTypeRepository.GetById(line.BillingType)?.Description ?? string.Empty;
                line.SlpNameDesc = _salesPersonRepository.GetById(line.SlpCode)?.SlpName ?? string.Empty;
                line.PrjCodeDesc = _projectRepository.GetByKey(line.PrjCode)?.PrjName ?? string.Empty;
                line.FinancialIndexDesc = _financialIndexRepository.GetByKey(line.FinancialIndexId)?.Name ?? string.Empty;
                line.RecurrenceTypeDesc = _recurrenceTypeRepository.GetById(line.RecurrenceType)?.Description ?? string.Empty;
                line.WhsCodeDesc = _warehouseRepository.GeyBykey(line.WhsCode)?.WhsName ?? string.Empty;
                line.OcrCodeDesc = _centerCostsCodeRepository.GetByKey(line.OcrCode)?.OcrName ?? string.Empty;
            });
            return lines;
        }

        /// <summary>
        /// Keeps lines billed by measurement, installment, measured installment or recurrence that
        /// are released and either have LineTotalBalance above 0 or a price guarantee. A released
        /// measurement line with balance 0 and no guarantee is dropped.
        /// </summary>
        public List<ContractLine> GetMeasurementContractLines(int contractId)
        {
            var lines = _contractLineRepository.GetAllContractLinesByContractId(contractId)
                 .Where(line =>
                    (line.BillingTypeEnum == BillingTypeEnum.Measurement || line.BillingTypeEnum == BillingTypeEnum.Installment
                        || line.BillingTypeEnum == BillingTypeEnum.MeasuredInstallment
                        || line.BillingTypeEnum == BillingTypeEnum.Recurrence)
                     && ((line.LineTotalBalance > 0) || line.IsPriceGuarantee())
                     && line.IsLiberated())
                 .ToList();

            lines.ForEach(line =>
            {
                line.SourceDesc = _lineSourceRepository.GetById(line.SourceId)?.Description ?? string.Empty;
                line.MeasurementByIdDesc = _measurementByRepository.GetById(line.MeasurementById)?.Description ?? string.Empty;
                line.UsageName = _fiscalUsageRepository.GetById(line.UsageId)?.Usage ?? string.Empty;
                line.BillingTypeDesc = _billingTypeRepository.GetById(line.BillingType)?.Description ?? string.Empty;
                line.SlpNameDesc = _salesPersonRepository.GetById(line.SlpCode)?.SlpName ?? string.Empty;
                line.PrjCodeDesc = _projectRepository.GetByKey(line.PrjCode)?.PrjName ?? string.Empty;
                line.FinancialIndexDesc = _financialIndexRepository.GetByKey(line.FinancialIndexId)?.Name ?? string.Empty;
                line.RecurrenceTypeDesc = _recurrenceTypeRepository.GetById(line.RecurrenceType)?.Description ?? string.Empty;
                line.WhsCodeDesc = _warehouseRepository.GeyBykey(line.WhsCode)?.WhsName ?? string.Empty;
                line.OcrCodeDesc = _centerCostsCodeRepository.GetByKey(line.OcrCode)?.OcrName ?? string.Empty;
            });
            return lines;
        }

        /// <summary>
        /// A reactivation additive sets the contract active. The additive total comes from the
        /// balance service, and Balance is the sum of In minus Out over the contract's line balance
        /// rows. Only the in-memory contract changes.
        /// </summary>
        public void UpdateAdditiveTotal(Contract contract, ContractAdditive contractAdditive)
        {
            if (contractAdditive.TypeEnum == ContractAdditiveTypeEnum.ReactivationAdditive)
            {
                contract.ContractStatusEnum = ContractStatusEnum.Active;
            }

            contract.AdditiveTotal = _balanceService.GetBalanceData(contract.Id).Additive;
            contract.Balance = _contractLineBalanceRepository.GetContracLineBalances(contract.Id).Sum(c => c.AmountIn - c.AmountOut);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. Lines sourced from the contract, or from an additive
        /// that has a parent additive, add AdditiveLineTotal. Additive-sourced lines without a
        /// parent add LineTotalBalance instead. Example: 300 and 200 by the first rule plus 150 by
        /// the second give 650.
        /// </summary>
        public decimal GetAdditiveTotal(int contractId)
        {
            var contractLines = _contractAdditiveLineRepository.GetAdditiveLinesByContract(contractId, ContractStatusEnum.Approved);
            var contractAdditiveTotal = contractLines.Where(c => c.IsSourceContract() || c.IsSourceAdditive() && !c.ContractAdditiveFatherId.IsNullOrZero()).Sum(c => c.AdditiveLineTotal);
            var contractTotal = contractLines.Where(c => c.IsSourceAdditive()
                && c.ContractAdditiveFatherId.IsNullOrZero()).Sum(c => c.LineTotalBalance);
            var result = contractAdditiveTotal + contractTotal;
            return result;
        }

        #region Disponibilize Products
        /// <summary>
        /// Returns unless the contract is in disagreement or closed. Otherwise each product unit
        /// filled for the contract is passed to SetUnavailable.
        /// </summary>
        public void SetProductsAvailableIfDistractOrClosed(Contract contract)
        {
            if (!IsDisagreement(contract) && !IsClosed(contract)) // Filtro contratos 'Discordância' e 'Encerrado'.
            {
                return;
            }
            var contractProducts = _contractProductService.FillContractProducts(contract); // produtos que estão em contrato. 
            foreach (var contractProduct in contractProducts)
            {
                _undertakingProductService.SetUnavailable(contractProduct.ProductUnitId);
            }
        }

        public bool IsDisagreement(Contract contract)
        {
            return contract.ContractStatusEnum == ContractStatusEnum.Disagreement;
        }

        internal bool IsClosed(Contract contract)
        {
            return contract.ContractStatusEnum == ContractStatusEnum.Closed;
        }
        #endregion

        /// <summary>
        /// Runs only when the line has both values and columns. The update SQL targets the prefixed
        /// ContractLine table where Id equals the line's Id, and an empty statement is not
        /// executed.
        /// </summary>
        private void SaveContractLineUserFields(ContractLine contractLine)
        {
            if (contractLine.UserFields.Any() && contractLine.UserFieldColumns.Any())
            {
                string tableName = AddonHelper.AddonPrefix("ContractLine");
                string sql = contractLine.UserFieldColumns.BuildUpdateQuery(contractLine.UserFields, tableName, "Id", contractLine.Id);

                if (!string.IsNullOrEmpty(sql))
                {
                    _contractLineRepository.SaveUserFields(sql);
                }
            }
        }

        /// <summary>
        /// Filters to active provider contracts after the repository returns its rows.
        /// </summary>
        public List<ContractViewModel> GetContractAndItens()
        {
            var contracts = _contractRepository.GetContractAndItens().Where(contract =>
            contract.ContractStatusEnum == ContractStatusEnum.Active && contract.ContractTypeEnum == ContractTypeEnum.Provider);

            return contracts.ToList();
        }

        public LastContractDto GetLastContractId() => _contractRepository.GetLastContractId();

        /// <summary>
        /// Replaces the contract's temporary user fields with the header fields read for its Id.
        /// </summary>
        public void FillUserFieldsTempInContract(Contract contract, eYesNo existOnSap)
        {
            var userfields = GetUserFieldsFromContract(contract, existOnSap);
            contract.UserFieldsTemp.Clear();
            // The contract keeps its user fields as the UserFieldsDoc rows of the same definitions.
            contract.UserFieldsTemp.AddRange(userfields.Select(ToUserFieldDoc));
        }

        /// <summary>A user field definition with its value, as the UserFieldsDoc row a contract or measurement keeps.</summary>
        public static ContractOne.Domain.UserFieldsDoc.UserFieldD ToUserFieldDoc(UserFieldD c) => new ContractOne.Domain.UserFieldsDoc.UserFieldD
        {
            Id = c.Id, FieldName = c.FieldName, FieldDescription = c.FieldDescription, UFDocLineId = c.UFDocLineId,
            SboTableName = c.SboTableName, Type = c.Type, Mandatory = c.Mandatory, EditSize = c.EditSize, OnSap = c.OnSap,
            DefaultVal = c.DefaultVal, DocumentType = c.DocumentType, DocumentLineType = c.DocumentLineType,
            ValidValues = c.ValidValues, Required = c.Required, LinkedTable = c.LinkedTable,
            CopyToMeasurement = c.CopyToMeasurement, FieldBaseId = c.FieldBaseId,
            UserFieldQueryId = int.TryParse(c.UserFieldQueryId, out var queryId) ? queryId : 0,
            Validation = int.TryParse(c.Validation, out var validation) ? validation : 0,
            Value = c.Value
        };

        /// <summary>
        /// Asks for header fields of the contract place keyed by Id. Undefined passes no SAP flag;
        /// Yes and No pass true and false.
        /// </summary>
        public List<UserFieldD> GetUserFieldsFromContract(Contract contract, eYesNo existOnSap)
        {
            var Builder = new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();
            Builder.SetKeyFieldName("Id")
                .SetKeyValue(contract.Id)
                .SetPlace(ApprovalPlaceEnum.Contract)
                .SetLineType(UserFieldDocumentLineTypeEnum.Header);

            if (existOnSap != eYesNo.Undefined)
            {
                return _userFieldDService.GetUserFieldsWithValue(Builder.Build(), existOnSap == eYesNo.Yes);
            }

            return _userFieldDService.GetUserFieldsWithValue(Builder.Build());
        }

        /// <summary>
        /// Throws ContractNotActive when the status check fails, so the method only ever returns
        /// true.
        /// </summary>
        public bool CheckIfContractIsActive(int contractId)
        {
            var isActive = _contractRepository.CheckContracStatusId(contractId);

            if (!isActive)
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractNotActive));
            }

            return isActive;
        }

        // The contract holds its deliveries as the mapped ContractLineDeliveries rows; the delivery
        // repository here keeps them as the ContractLineDeliverys rows of the same table.
        private static List<ContractLineDelivery> ToDeliveryRows(IEnumerable<ContractOne.Domain.Contracts.ContractLineDeliveries.ContractLineDelivery> deliveries)
            => deliveries.Select(c => new ContractLineDelivery { Id = c.Id, ContractId = c.ContractId, Date = c.Date, SalesOrderId = c.SalesOrderId }).ToList();

        /// <summary>
        /// The reverse of ToDeliveryRows. Only Id, ContractId, Date and SalesOrderId are carried
        /// over.
        /// </summary>
        private static List<ContractOne.Domain.Contracts.ContractLineDeliveries.ContractLineDelivery> ToContractDeliveries(IEnumerable<ContractLineDelivery> deliveries)
            => deliveries.Select(c => new ContractOne.Domain.Contracts.ContractLineDeliveries.ContractLineDelivery { Id = c.Id, ContractId = c.ContractId, Date = c.Date, SalesOrderId = c.SalesOrderId }).ToList();

        public decimal GetDownloadedFinancialBalanceOfContract(int contractId)
        {
            return _contractRepository.GetDownloadedFinancialBalanceOfContract(contractId);
        }
        #endregion
    }
}
