/*
 * Builds the data behind the home dashboard and the settings dashboard as lists of Tile objects,
 * each with an icon, a dotted title key and a route, and some with a count. GetDashboard first
 * calls GetStatistics, which counts open documents through the user's linked employee and throws
 * when none is linked. It then sums pending approvals from the approval-flow service and picks
 * tiles according to the stored settings. GetDashBoardSettings shows the unit-measure tile to
 * every user and the remaining configuration tiles only when SUPERUSER is "Y". Counts are queried
 * from repositories on every call.
 */
using ContractOne.Business.Settings;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.DocumentsPurchase;
using ContractOne.Domain.Services.Settings.Language;
using ContractOne.Domain.Services.Tiles;
using ContractOne.Domain.Services.Users;
using ContractOne.Domain.Users;
using ContractOne.Common.Verifications;
using ContractOne.Domain.WorkPlans;
using ContractOne.Web.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace ContractOne.Business.RequestPurchases
{
    public class DashBoardService : IDashBoardService
    {
        /// <summary>
        /// One statistic object lives as long as the service, and GetStatistics overwrites and
        /// returns it on every call. A caller that keeps an earlier result therefore sees it change
        /// when the same instance is used again.
        /// </summary>
        private DashBoardStatistic _statistic = new DashBoardStatistic();
        private readonly IDocumentPurchaseRepository _repositoryResquestPurchase;
        private readonly IContractRepository _contractRepository;
        private IWorkPlanRepository _workPlanWorkRepository;
        private IBudgetWorkRepository _budgetWorkRepository;
        private IProjectRepository _projectRepository;
        private ISettingRepository _settingRepository;
        private IUserRepository _userRepository;
        private IDocumentPurchaseService _documentPurchaseService;
        private IScriptApprovalRepository _scriptApprovalRepository;
        private readonly IEmployeeRepository _employeeRepository;        
        private readonly ICustomLanguageService _customLanguageService;        
        private readonly IApprovalFlowService _approvalFlowService;        

        public DashBoardService(IDocumentPurchaseRepository repository, IContractRepository contractRepository, IWorkPlanRepository workPlanRepository, IBudgetWorkRepository budgetWorkRepository, IProjectRepository projectRepository, ISettingRepository settingRepository, IUserRepository userRepository, IScriptApprovalRepository scriptApprovalRepository, IDocumentPurchaseService documentPurchaseService, IEmployeeRepository employeeRepository, ICustomLanguageService customLanguageService, IApprovalFlowService approvalFlowService)
        {
            _repositoryResquestPurchase = repository;
            _contractRepository = contractRepository;
            _workPlanWorkRepository = workPlanRepository;
            _budgetWorkRepository = budgetWorkRepository;
            _projectRepository = projectRepository;
            _settingRepository = settingRepository;
            _userRepository = userRepository;
            _scriptApprovalRepository = scriptApprovalRepository;
            _documentPurchaseService = documentPurchaseService;
            _employeeRepository = employeeRepository;
            _customLanguageService = customLanguageService;
            _approvalFlowService = approvalFlowService;
        }

        /// <summary>
        /// userid drives the employee-based statistics and userCode the approval counts. When the
        /// user has no linked employee, GetStatistics throws before any tile is built.
        /// </summary>
        public DashBoard GetDashboard(int userid, String userCode)
        {
            DashBoardStatistic statistic = GetStatistics(userid);

            // The work-plan count feeds both the Extract tile and the WorkPlan tile.
            int totalProjects = _workPlanWorkRepository.Count();
            int totalBudgetWork = 0;
            int totalContactVigente = 0;
            int totalContracts = _contractRepository.CountBy(1);

            // Sum of pending approvals across nine document kinds; it becomes the number on the
            // contract document approval tile.
            var documentesPendingApproval = GetdocumentsPendingApproval(userid, userCode);

            var tiles = new List<Tile>();

            // Its count is RequestPurchaseOpen, which GetStatistics fills with open purchase
            // requests plus open documents of object type 22, so it is not purchase requests
            // alone.
            Tile boardTile = new Tile
            {
                icon = "sap-icon://request",
                number = statistic.RequestPurchaseOpen,
                title = "DashBoard.RequestPurchase",
                info = "DashBoard.OpenDocuments",
                infoState = "None",
                type = "None",
                route = "marketingDocuments",
                HasNumericContent = true
            };
            Tile tileSalesOrder = new Tile
            {
                icon = "sap-icon://sales-document",
                number = statistic.RequestPurchaseOpen,
                title = "DashBoard.SalesDocuments",
                info = "DashBoard.OpenDocuments",
                infoState = "None",
                type = "None",
                route = "salesOrder",
                HasNumericContent = true
            };
            Tile approvalsTile = new Tile
            {
                icon = "sap-icon://approvals",
                number = statistic.DocumentsPendingApprovalCount,
                title = "DashBoard.ApprovalsPedding",
                info = "DashBoard.ApprovedWaitingDecision",
                infoState = "None",
                type = "None",
                HasNumericContent = true,
                route = "approvals"
            };

            Tile settingTileApprovalModels = new Tile
            {
                icon = "sap-icon://approvals",
                title = "DashBoard.ApprovalModel",
                info = "",
                infoState = "None",
                type = "None",
                route = "approvalModels"
            };
            // Shares totalProjects with tileWorkPlan, so both tiles show the same work-plan count.
            Tile tileProjects = new Tile
            {
                icon = "sap-icon://line-chart-time-axis",
                number = totalProjects,
                title = "DashBoard.Extract5",
                info = "DashBoard.Projects",
                infoState = "None",
                type = "None",
                route = "Extract",
                HasNumericContent = true
            };

            Tile settingTile = new Tile
            {
                icon = "sap-icon://action-settings",
                title = "DashBoard.Settings",
                type = "None",
                route = "settings"
            };

            // Its number is totalBudgetWork, which this method leaves at 0, and HasNumericContent
            // is not set on it.
            Tile tileWorkBudget = new Tile
            {
                icon = "sap-icon://batch-payments",
                number = totalBudgetWork,
                title = "DashBoard.Budget",
                type = "None",
                route = "BudgetWork"
            };
            Tile tileWorkPlan = new Tile
            {
                icon = "sap-icon://expense-report",
                title = "DashBoard.WorkPlan8",
                number = totalProjects,
                type = "None",
                route = "WorkPlan",
                HasNumericContent = true
            };
            // Its number comes from totalContactVigente, which this method leaves at 0.
            Tile contractManagement = new Tile()
            {
                icon = "sap-icon://capital-projects",
                title = "DashBoard.ContractManagement",
                number = totalContactVigente,
                route = "contractManagement",
                info = "",
                type = "none",
                HasNumericContent = true
            };

            // Added whatever the settings say, so the pending-approval sum shows even when
            // EnableContract is off.
            Tile contractDocumentPending = new Tile
            {
                icon = "sap-icon://approvals",
                title = "contract.ApprovalOfDocuments",
                number = documentesPendingApproval,
                route = "approvalContract",
                info = "Document.Pending",
                type = "none",
                HasNumericContent = true
            };

            // Read after all tiles are built; only these flags decide which tiles reach the
            // dashboard.
            var setting = _settingRepository.GetSetting();

            // Insertion order is list order: requests, contract management when enabled, document
            // approvals, then the three work-plan tiles when WorkPlanRequired reads as true.
            tiles.Add(boardTile);

            if (setting.EnableContract)
                tiles.Add(contractManagement);

            tiles.Add(contractDocumentPending);

            // WorkPlanRequired goes through Verify.IsBool rather than being used as a bool, and it
            // adds the budget, work-plan and projects tiles together.
            if (Verify.IsBool(setting.WorkPlanRequired))
            {
                tiles.Add(tileWorkBudget);
                tiles.Add(tileWorkPlan);
                tiles.Add(tileProjects);
            }

            // The approval-models tile goes into Settings rather than the main list, so it sits
            // with the board's configuration entries.
            DashBoard board = new DashBoard(tiles);
            board.Settings.Add(settingTileApprovalModels);
            return board;
        }

        /// <summary>
        /// Adds nine counts from the approval-flow service for one user. For example, 2 pending
        /// contracts, 1 down payment and 3 measurements with nothing else pending give 6. The
        /// parameter named userName receives the userCode passed by GetDashboard.
        /// </summary>
        private int GetdocumentsPendingApproval(int userId, string userName)
        {
            int documentsPendingApprovalCount = _approvalFlowService.GetContractsCount(ApprovalFlowStatusEnum.Pending, userName);
            documentsPendingApprovalCount += _approvalFlowService.GetDownPaymentsCount(ApprovalFlowStatusEnum.Pending, userName);
            // Measurements are counted with the PengingSeq status, while every other kind uses
            // Pending.
            documentsPendingApprovalCount += _approvalFlowService.GetMeasurementsCount(ApprovalFlowStatusEnum.PengingSeq, userName);
            documentsPendingApprovalCount += _approvalFlowService.GetMeasurementsDocumentsCount(ApprovalFlowStatusEnum.Pending, userName);
            documentsPendingApprovalCount += _approvalFlowService.GetGuaranteePaymentsCount(ApprovalFlowStatusEnum.Pending, userName);
            documentsPendingApprovalCount += _approvalFlowService.GetContractsAdditivesCount(ApprovalFlowStatusEnum.Pending, userName);
            documentsPendingApprovalCount += _approvalFlowService.GetDisagreementContractsCount(ApprovalFlowStatusEnum.Pending, userName);
            // The generic document count is the only one that also receives userId.
            documentsPendingApprovalCount += _approvalFlowService.GetDocumentCount(userId, ApprovalFlowStatusEnum.Pending, userName);
            documentsPendingApprovalCount += _approvalFlowService.GetContractModificationCount(ApprovalFlowStatusEnum.Pending, userName);
            return documentsPendingApprovalCount;
        }


        /// <summary>
        /// Returns a board holding only Settings tiles; the main tile list is left as the DashBoard
        /// object initializer leaves it.
        /// </summary>
        public DashBoard GetDashBoardSettings(string usercode)
        {
            List<Tile> tiles = new List<Tile>();

            User _usr = _userRepository.GetByCode(usercode);
            // Queried on every call, including for users who will not see the script-approval
            // tile.
            int totalScriptApproval = _scriptApprovalRepository.Count();

            // Every settings tile is built up front on each call, even when only the unit-measure
            // tile ends up in the result.
            Tile tileSettingDocument = new Tile
            {
                icon = "sap-icon://settings",
                title = "Setting.SettingsDocument",
                type = "None",
                route = "DocumentDefinitions",
                HasNumericContent = false
            };

            Tile tileTypeDocument = new Tile
            {
                icon = "sap-icon://course-program",
                title = "Commom.DocType",
                type = "None",
                route = "documentType",
                HasNumericContent = false
            };

            Tile tileUnitMeasure = new Tile
            {
                icon = "sap-icon://measurement-document",
                title = "Settings.Unity",
                info = "Setting.AndGroupOfMeasurementUnit",
                type = "None",
                route = "measurementUnit",
                HasNumericContent = false
            };

            Tile tileDocumentNumber = new Tile
            {
                icon = "sap-icon://number-sign",
                title = "Setting.DocNumber",
                type = "None",
                route = "documentNumber",
                HasNumericContent = false
            };

            Tile tileAllowedMarketingDocuments = new Tile
            {
                icon = "sap-icon://crm-service-manager",
                title = "Setting.AllowedMarketingDocuments",
                info = "",
                type = "None",
                route = "allowedMarketingDocuments",
                HasNumericContent = false
            };

            // Read only for EnableScriptApproval, which gates the script-approval tile below.
            var setting = _settingRepository.GetSetting();

            // Its title is resolved through MessageService rather than given as a key. It is one
            // of two settings tiles with a number set, the other being the language tile.
            Tile scriptApprovalTile = new Tile
            {
                icon = "sap-icon://accounting-document-verification",
                title = MessageService.Message(MessageSystem.ScriptApproval),
                info = "",
                number = totalScriptApproval,
                infoState = "None",
                type = "None",
                route = "scriptApproval",
                HasNumericContent = true,
            };

            Tile tileClassification = new Tile
            {
                icon = "sap-icon://create",
                title = "Setting.Classification",
                type = "None",
                infoState = "None",
                info = "",
                route = "classifications",
            };

            Tile tileMeasurementUnit = new Tile
            {
                icon = "sap-icon://measurement-document",
                title = "Setting.UnitMeasureAddon",
                type = "None",
                infoState = "None",
                route = "unitMeasure",
            };

            Tile guaranteeTaxTile = new Tile
            {
                icon = "sap-icon://expense-report",
                title = "Setting.GuaranteeTax",
                type = "None",
                infoState = "None",
                route = "guaranteeTax",
            };

            Tile settingTaxPartnerTile = new Tile
            {
                icon = "sap-icon://batch-payments",
                title = "Setting.SettingTaxPartner",
                type = "None",
                infoState = "None",
                route = "settingTaxPartner",
            };

            Tile taxModelUserTile = new Tile
            {
                icon = "sap-icon://customer-financial-fact-sheet",
                title = "Setting.TaxModelUser",
                type = "None",
                infoState = "None",
                route = "taxModelUser",
            };

            Tile discountGroup = new Tile
            {
                icon = "sap-icon://monitor-payments",
                title = "Setting.DiscountGroup",
                type = "None",
                infoState = "None",
                route = "discountGroup",
            };

            Tile holidaysTile = new Tile
            {
                icon = "sap-icon://appointment-2",
                title = "Setting.Holidays",
                type = "None",
                infoState = "None",
                route = "holidays",
            };

            Tile contractManagementTile = new Tile
            {
                icon = "sap-icon://capital-projects",
                title = "Setting.UndertakingUser",
                type = "None",
                infoState = "None",
                route = "undertakingUser",
            };

            Tile tileFinancialIndex = new Tile
            {
                icon = "sap-icon://sales-quote",
                title = "Setting.FinancialIndex",
                type = "None",
                infoState = "None",
                route = "financialIndexes",
            };

            Tile tileContractWareHouse = new Tile
            {
                icon = "sap-icon://factory",
                title = "Setting.UndertakingWarehouse",
                type = "None",
                infoState = "None",
                route = "undertakingWarehouse",
            };

            Tile tileGeneralParameter = new Tile
            {
                icon = "sap-icon://crm-service-manager",
                title = "Setting.GeneralParamters",
                type = "None",
                infoState = "None",
                route = "generalParamters",
            };


            Tile tileAlternativeNumberContract = new Tile
            {
                icon = "sap-icon://ppt-attachment",
                title = "Setting.AlternativeNumberContracts",
                type = "None",
                infoState = "None",
                route = "alternativeNumberContract",
            };

            // Counted before the superuser check, so this query runs for every caller.
            int totalLanguages = _customLanguageService.Count();
            Tile customLanguageTile = new Tile
            {
                icon = "sap-icon://globe",
                title = "Setting.CustomLanguage",
                type = "None",
                infoState = "None",
                route = "language",
                number = totalLanguages,
                HasNumericContent = true
            };

            // HasNumericContent is true but no number is set, so the tile carries whatever Tile
            // holds by default for number.
            Tile projects = new Tile()
            {
                icon = "sap-icon://capital-projects",
                title = "DashBoard.Projects",
                route = "Project",
                type = "none",
                HasNumericContent = true
            };

            Tile defaultReason = new Tile()
            {
                icon = "sap-icon://cause",
                title = "Setting.DefaultReason",
                route = "defaultReason",
                type = "None",
                HasNumericContent = false
            };

            // The unit-measure tile is the one entry every user gets, and it always comes first.
            tiles.Add(tileUnitMeasure);

            // The string comparison is exact, so any other value, including "y" or a null
            // SUPERUSER, hides all the remaining tiles.
            if (_usr.SUPERUSER is not null && _usr.SUPERUSER == "Y")
            {
                // The script-approval tile also needs EnableScriptApproval to read as true through
                // Verify.IsBool; when present, it leads the superuser tiles.
                if (Verify.IsBool(setting.EnableScriptApproval))
                    tiles.Add(scriptApprovalTile);

                tiles.Add(tileSettingDocument);
                tiles.Add(tileAllowedMarketingDocuments);
                tiles.Add(tileTypeDocument);
                tiles.Add(tileClassification);
                tiles.Add(tileMeasurementUnit);
                tiles.Add(guaranteeTaxTile);
                tiles.Add(settingTaxPartnerTile);
                tiles.Add(taxModelUserTile);
                tiles.Add(tileDocumentNumber);
                tiles.Add(discountGroup);
                tiles.Add(holidaysTile);
                tiles.Add(contractManagementTile);
                tiles.Add(tileFinancialIndex);
                tiles.Add(tileContractWareHouse);
                tiles.Add(tileGeneralParameter);
                tiles.Add(tileAlternativeNumberContract);
                tiles.Add(customLanguageTile);
                tiles.Add(projects);
                tiles.Add(defaultReason);
            }

            return new DashBoard()
            {
                Settings = tiles
            };
        }

        /// <summary>
        /// Counts open documents scoped to the employee linked to userId and returns the shared
        /// statistic object.
        /// </summary>
        public DashBoardStatistic GetStatistics(int userId)
        {
            var setting = _settingRepository.GetSetting();
            // Cleared before the lookups, so if the employee check below throws, the shared object
            // is left with a zero pending count.
            _statistic.DocumentsPendingApprovalCount = 0;
            var user = _userRepository.GetById(userId);
            // The employee is found through the user's USERID, and its empID scopes both document
            // filters below.
            var employee = _employeeRepository.GetByUserId(user.USERID);

            // Without a linked employee no counts are made, so this method, and GetDashboard
            // through it, throws with a Portuguese message.
            if (employee is null)
                throw new Exception("Não há colaborador vinculado ao usuário");

            int empId = employee.empID;

            // Both filters use the Open status, the employee and the user code; they differ only
            // in object type, the PurchaseRequest enum value versus the literal 22.
            DocumentFilterForSearch resultRequestPurchaseOpen = new DocumentFilterForSearch(DocumentStatus.Open, (int)ContractOne.Common.Sbo.Documents.eDocObjectType.PurchaseRequest, empId, user.USER_CODE);
            DocumentFilterForSearch resultsalesOrder = new DocumentFilterForSearch(DocumentStatus.Open, 22, empId, user.USER_CODE);           

            // The second count is added to the first, so RequestPurchaseOpen holds the combined
            // total of both filters.
            _statistic.RequestPurchaseOpen = _repositoryResquestPurchase.CountPurchasesBy(resultRequestPurchaseOpen);
            _statistic.RequestPurchaseOpen += _repositoryResquestPurchase.CountPurchasesBy(resultsalesOrder);

            // Reset again after the counts, so this method always returns
            // DocumentsPendingApprovalCount as 0; the pending total reaches the dashboard only
            // through GetdocumentsPendingApproval.
            _statistic.DocumentsPendingApprovalCount = 0;

            return _statistic;
        }
    }
}
