/*
 * Builds a contract-analysis screen with two tabs of filters, one for contract header fields and
 * one for line fields, and a read-only grid of results. The constructor checks permission, creates
 * the designer controls, translates their texts, builds the dimension and center-cost helpers, and
 * loads user fields. It then wires each code box and its button to a lookup list, fills the status
 * and classification combos, and formats the grid. _dimensionService is shared: _centerConstHelper
 * receives it, and SetCenterCostsCode uses it directly, so it must exist before FormatControls
 * runs. _userFields is filled before FormatGrid runs.
 */
using ContractOne.DI.Contracts;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.DI;
using ContractOne.DI.Sbo;
using ContractOne.DI.Contracts.ContractsAnalysis;
using ContractOne.DI.Factory;
using Obberel.DI.B1.CenterCosts;
using System.Collections.Generic;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.UI.Helpers;
using Obberel.DI.Mapping;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Projects;
using System.Windows.Forms;
using ContractOne.UI.Helpers.ContractAnalysisHelper;
using Obberel.DI.B1.Itens;
using DevExpress.XtraEditors.Filtering;
using Obberel.DI.B1.Warehouses;
using Obberel.DI.B1;
using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;
using ContractOne.UI.Extensions;
using ChooseFromListHelper = Obberel.UI.Helpers.ChooseFromListHelper;

namespace ContractOne.UI.Contracts
{
    public partial class ContractsAnalysisForm : Obberel.UI.Form
    {
        /// <summary>
        /// User-defined fields loaded by FillUserFields during construction; it stays null until
        /// that call.
        /// </summary>
        private IEnumerable<UserFieldD> _userFields;
        /// <summary>
        /// The same instance drives the dimension labels and visibility in SetCenterCostsCode and
        /// is passed to _centerConstHelper, so both read the same five dimensions.
        /// </summary>
        private DimensionService _dimensionService;
        private readonly CenterConstHelper _centerConstHelper;
        /// <summary>
        /// Built with the company database and the line prefix. FormatStyle uses it to rename,
        /// relabel and show or hide the dimension columns of the grid's line part.
        /// </summary>
        private readonly CenterConstHelperContractAnaylis _centerConstHelperAnalisys;
        public ContractsAnalysisForm()
        {
            // Permission is checked before any control is created.
            VerifyPermission();
            // Must come before SetAllText and every Format* call, because those write to controls
            // that are only created here.
            InitializeComponent();

            //Traducao
            SetAllText();

            // The company database is read here for the analysis helper; FormatControls and
            // FormatGrid read it again themselves.
            var companyDb = Program.GetCompanyDb();
            // Created before _centerConstHelper, which receives it, and before FormatControls
            // reaches SetCenterCostsCode, which reads dimensions 1 to 5 from it.
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _centerConstHelperAnalisys = new CenterConstHelperContractAnaylis(companyDb, ContractAnalysis.PrefixLine);
            // Runs before FormatGrid so that _userFields is already set when the grid columns are
            // prepared.
            FillUserFields();
            FormatControls();
            FormatGrid();
        }

        /// <summary>
        /// A separate ContractAnalysis instance loads its user fields; only the resulting
        /// collection is kept in _userFields.
        /// </summary>
        void FillUserFields()
        {
            var analysys = new ContractAnalysis();
            analysys.FillUserFields();

            _userFields = analysys.UserFields;
        }

        #region CONTROLS

        /// <summary>
        /// Both tabs use the same company database string, so every lookup on the form queries that
        /// one company.
        /// </summary>
        private void FormatControls()
        {
            var companyDb = Program.GetCompanyDb();

            FormatControlsContract(companyDb);
            FormatControlsLines(companyDb);
        }

        /// <summary>
        /// Contract tab: each lookup pairs a code box with its button. FormatProject and
        /// FormatSalesPerson are shared with the lines tab and are called here with the
        /// contract-tab controls.
        /// </summary>
        private void FormatControlsContract(string companyDb)
        {
            FormatCompany();
            FormatClassification();
            FormatProject(companyDb, txtProjectId, txtBtnProjectId);
            FormatPartner(companyDb);
            FormatSalesPerson(companyDb, txtEngineer, txtBtnEngineer);
            FormatStatus();
            FormatContract();
        }

        private void FormatControlsLines(string companyDb)
        {
            FormatUsage(companyDb);
            FormatProject(companyDb, txtPrjCode, txtBtnPrjCode);
            FormatWharehouse(companyDb);
            FormatSalesPerson(companyDb, txtSalesPerson, txtBtnSalesPerson);
            FormatItem(companyDb);
            SetCenterCostsCode(companyDb);
        }

        /// <summary>
        /// Lookup over company sources. Id is the key field and CompanyName the description field
        /// passed to the helper; the list also shows the company database column.
        /// </summary>
        private void FormatCompany()
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            TableQuery fromCompanySource = new TableQuery(companySource, false); //listar todas as empresas
            var chooseFromListHelper = new ChooseFromListHelper(txtCompany, txtBtnCompany, fromCompanySource, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, LanguageExtension.i18n("Empresas"));
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        /// <summary>
        /// The combo gets key 0 first, labelled as not defined, so no classification can be chosen.
        /// Each classification row then follows, keyed by its Id and shown by its Name.
        /// </summary>
        private void FormatClassification()
        {
            var classificationSource = DBContractOne.CreateObject<ContractOne.DI.Contracts.Classification>();
            Obberel.DI.TableQuery classificationTable = new Obberel.DI.TableQuery(classificationSource, false);

            var query = classificationSource.FillCollection<ContractOne.DI.Contracts.Classification>(classificationTable, null);
            cbClassification.ValidValues.Add(0, LanguageExtension.i18n("Não Definido"));
            foreach (ContractOne.DI.Contracts.Classification classification in query)
                cbClassification.ValidValues.Add(classification.Id, classification.Name);
        }

        /// <summary>
        /// Shared by both tabs: called with txtProjectId/txtBtnProjectId for the contract and with
        /// txtPrjCode/txtBtnPrjCode for lines. Unlike the other lookups, its query is built with
        /// true and the alias "T0". The list shows code, name and the locked flag.
        /// </summary>
        private void FormatProject(string companyDb, EditText txtCode, EditTextButton txtButton)
        {
            var projectTable = new ProjectCode(companyDb);
            TableQuery projectsTable = new TableQuery(projectTable, true, "T0");
            var chooseFromListHelper = new ChooseFromListHelper(txtCode, txtButton, projectsTable, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName, LanguageExtension.i18n("Projetos"));

            chooseFromListHelper.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            chooseFromListHelper.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            chooseFromListHelper.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
        }

        /// <summary>
        /// The partner query comes from BusinessPartnerService for the card type that the
        /// checkboxes give at the moment this runs, during construction. It is narrowed to partners
        /// whose validFor is Yes.
        /// </summary>
        private void FormatPartner(string companyDb)
        {
            var cardType = GetCardType();
            var businessPartners = new BusinessPartner(companyDb);
            var businessPartnerService = new BusinessPartnerService();
            var fromBusinessPartners = businessPartnerService.GetBusinessPartner(cardType, companyDb);
            fromBusinessPartners.Where.Add(new QueryParam(businessPartners.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(YesNoClass.Yes)));
            // The list shows fiscal ID and county columns alongside the partner's own code, name,
            // city, block and address fields.
            var chooseFromListHelper = new ChooseFromListHelper(txtCardCode, txtBtnCardCode, fromBusinessPartners, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, LanguageExtension.i18n("Parceiros de Negócios"));
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooseFromListHelper.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.Name);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.City);
            chooseFromListHelper.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.State);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.Block);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.Address);
        }

        /// <summary>
        /// Shared by both tabs: txtEngineer on the contract tab and txtSalesPerson on the lines
        /// tab. SlpCode is the key field and SlpName the description field.
        /// </summary>
        private void FormatSalesPerson(string companyDb, EditText txtCode, EditTextButton txtButton)
        {
            var salesPerson = new Obberel.DI.B1.SalesPersons.SalesPerson(companyDb);
            TableQuery fromSalesPerson = new TableQuery(salesPerson, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtCode, txtButton, fromSalesPerson, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName, LanguageExtension.i18n("Responsáveis"));
            chooseFromListHelper.VisbleColumns.Add(Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode);
            chooseFromListHelper.VisbleColumns.Add(Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName);
        }

        /// <summary>
        /// Unlike classification, no "not defined" entry is added. Each status is keyed by the
        /// integer value of its enum ID, and its description is translated.
        /// </summary>
        private void FormatStatus()
        {
            var statusSource = DBContractOne.CreateObject<ContractStatus>();
            Obberel.DI.TableQuery statusTable = new Obberel.DI.TableQuery(statusSource, false);

            var lista = statusSource.FillCollection<ContractStatus>(statusTable, null);
            foreach (ContractStatus contractStatus in lista)
            {
                // Pending-approval and draft (provisory) contracts are kept out of the status
                // filter, so neither can be selected here.
                if (contractStatus.ID == ContractStatusEnum.PendingApproval || contractStatus.ID == ContractStatusEnum.Draft)
                    continue;

                cbStatus.ValidValues.Add((int)contractStatus.ID, LanguageExtension.i18n(contractStatus.Description));
            }
        }

        /// <summary>
        /// The contract Id is the key field and CardName the description field, so a chosen
        /// contract is shown by its partner's name.
        /// </summary>
        private void FormatContract()
        {
            var contract = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            TableQuery table = new TableQuery(contract, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtContractId, txtBtnContract, table, ContractOne.DI.Contracts.Contract.FieldsName.Id, ContractOne.DI.Contracts.Contract.FieldsName.CardName, LanguageExtension.i18n("Contratos"));
            chooseFromListHelper.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardName);
        }

        /// <summary>
        /// ID is the key field and Usage the description field; the list also shows Descr.
        /// </summary>
        private void FormatUsage(string companyDb)
        {
            var usages = new Usage(companyDb);
            TableQuery fromUsages = new TableQuery(usages, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtUsage, txtBtnUsage, fromUsages, Usage.FieldsName.ID, Usage.FieldsName.Usage, LanguageExtension.i18n("Utilizações"));
            chooseFromListHelper.VisbleColumns.Add(Usage.FieldsName.ID);
            chooseFromListHelper.VisbleColumns.Add(Usage.FieldsName.Usage);
            chooseFromListHelper.VisbleColumns.Add(Usage.FieldsName.Descr);
        }

        /// <summary>
        /// WhsCode is the key field and WhsName the description field.
        /// </summary>
        private void FormatWharehouse(string companyDb)
        {
            var warehouse = new Warehouse(companyDb);

            TableQuery fromWarehouses = new TableQuery(warehouse, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtWhsCode, txtBtnWhsCode, fromWarehouses, Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName, LanguageExtension.i18n("Depósitos do SAP"));
            chooseFromListHelper.VisbleColumns.Add(Warehouse.FieldsName.WhsCode);
            chooseFromListHelper.VisbleColumns.Add(Warehouse.FieldsName.WhsName);

        }

        private void FormatItem(string companyDb)
        {
            var cardType = GetCardType();
            var item = new Item(companyDb);
            TableQuery fromItems = new TableQuery(item, false);
            // Only items whose validFor is Yes are offered.
            fromItems.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(YesNoClass.Yes)));

            // The code box txtItemCode is paired with txtBtnItemName. ItemCode is the key field
            // and ItemName the description field.
            var chooseFromListHelper = new ChooseFromListHelper(txtItemCode, txtBtnItemName, fromItems, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, LanguageExtension.i18n("Itens"));
            chooseFromListHelper.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseFromListHelper.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Reads dimensions 1 to 5 by key. Each one sets the caption of its label and decides
        /// whether its row of three controls is shown.
        /// </summary>
        private void SetCenterCostsCode(string pCompanyDb)
        {
            var dim1 = _dimensionService.GetByKey(1);
            var dim2 = _dimensionService.GetByKey(2);
            var dim3 = _dimensionService.GetByKey(3);
            var dim4 = _dimensionService.GetByKey(4);
            var dim5 = _dimensionService.GetByKey(5);

            lbOcrCode.Text = dim1.DimDesc;
            lbOcrCode2.Text = dim2.DimDesc;
            lbOcrCode3.Text = dim3.DimDesc;
            lbOcrCode4.Text = dim4.DimDesc;
            lbOcrCode5.Text = dim5.DimDesc;

            // Chained assignment: for example, if dimension 3 is inactive, lbOcrCode3, txtOcrCode3
            // and txtOcrCodeName3 are all hidden together.
            lbOcrCode.Visible = txtOcrCode.Visible = txtOcrCodeName.Visible = _dimensionService.IsActive(dim1);
            lbOcrCode2.Visible = txtOcrCode2.Visible = txtOcrCodeName2.Visible = _dimensionService.IsActive(dim2);
            lbOcrCode3.Visible = txtOcrCode3.Visible = txtOcrCodeName3.Visible = _dimensionService.IsActive(dim3);
            lbOcrCode4.Visible = txtOcrCode4.Visible = txtOcrCodeName4.Visible = _dimensionService.IsActive(dim4);
            lbOcrCode5.Visible = txtOcrCode5.Visible = txtOcrCodeName5.Visible = _dimensionService.IsActive(dim5);

            // Lookups are attached after the visibility is set, and all five get one, hidden or
            // not.
            FormatDimensions();
        }

        /// <summary>
        /// Each dimension number must match the controls whose label took that dimension's
        /// description: 1 goes to txtOcrCode, 2 to txtOcrCode2, and so on up to 5.
        /// </summary>
        private void FormatDimensions()
        {
            _centerConstHelper.CreateChooseDimension(1, txtOcrCode, txtOcrCodeName);
            _centerConstHelper.CreateChooseDimension(2, txtOcrCode2, txtOcrCodeName2);
            _centerConstHelper.CreateChooseDimension(3, txtOcrCode3, txtOcrCodeName3);
            _centerConstHelper.CreateChooseDimension(4, txtOcrCode4, txtOcrCodeName4);
            _centerConstHelper.CreateChooseDimension(5, txtOcrCode5, txtOcrCodeName5);
        }

        /// <summary>
        /// Two checked or two unchecked give cCustomerAndSupplier. Only chkCustomer checked gives
        /// cCustomer, and only chkProvider checked gives cSupplier.
        /// </summary>
        private eCardType GetCardType()
        {
            //neste caso se as duas estiverem marcada ou se as duas estiverem desmarcadas já que os cartões são da mesma tabela (parceiros de negócios) os dois valores vão ser retornodos
            if ((chkCustomer.Checked && chkProvider.Checked) || (!chkCustomer.Checked && !chkProvider.Checked))
                return eCardType.cCustomerAndSupplier;

            return chkCustomer.Checked ? eCardType.cCustomer : eCardType.cSupplier;
        }
        #endregion CONTROLES

        #region GRID
        /// <summary>
        /// Grid columns come from the Collumns of a new ContractAnalysis. The helper, built with
        /// the contract and line prefixes, supplies one extension per coded column (status, type,
        /// project, usage and so on), and FormatGrid applies them.
        /// </summary>
        private void FormatGrid()
        {
            var companyDb = Program.GetCompanyDb();
            TableAdapterFieldCollection fields = (new ContractAnalysis()).Collumns;
            var gridViewAnalysisHelper = new GridViewExtensionsAnalysisHelper(companyDb, ContractAnalysis.PrefixContract, ContractAnalysis.PrefixLine);
            gridViewanalysis.FormatGrid(fields, gridViewAnalysisHelper.ContractStatusExtension(), gridViewAnalysisHelper.ContractTypeExtension(), gridViewAnalysisHelper.ClassificationExtension(), gridViewAnalysisHelper.ProjectIdExtension(), gridViewAnalysisHelper.CompanySourceExtension(), gridViewAnalysisHelper.PaymentTermExtension(), gridViewAnalysisHelper.PayMethCodExtension(), gridViewAnalysisHelper.SalesPersonContractExtension(), gridViewAnalysisHelper.EnginerExtension(), gridViewAnalysisHelper.LineSourceExtension(), gridViewAnalysisHelper.BillingTypeExtension(), gridViewAnalysisHelper.RecurrenceTypeExtension(), gridViewAnalysisHelper.MeasurementByExtension(), gridViewAnalysisHelper.UnitMeasureExtension(), gridViewAnalysisHelper.UsageExtension(), gridViewAnalysisHelper.SalesPersonExtension(), gridViewAnalysisHelper.FinancialIndexExtension(), gridViewAnalysisHelper.ProjectCodeExtension(), gridViewAnalysisHelper.WhsCodeExtension(), gridViewAnalysisHelper.ReadjustmentValueTypeExtension(), gridViewAnalysisHelper.DisagreedStatusIdExtension(), gridViewAnalysisHelper.ProcessTypeExtension(), gridViewAnalysisHelper.UseItemListExtension(), gridViewAnalysisHelper.LineProcessTypeExprension(), gridViewAnalysisHelper.CalculationTypeExprension());

            // These two columns are indexed by the bare partner field names and get translated
            // "Representante" captions.
            gridViewanalysis.Columns[BusinessPartner.FieldsName.CardCode].Caption = LanguageExtension.i18n("Representante");
            gridViewanalysis.Columns[BusinessPartner.FieldsName.CardName].Caption = LanguageExtension.i18n("Nome Representante");

            // Styling runs before the user-field and project-description steps and before the
            // localized column menu is attached.
            FormatStyle();
            SetUserFieldsInGridColumns();
            EnableUserField();
            SetProjectDesc();
            GridViewExtensionLanguage.CreateMenuLocalized(gridViewanalysis);
        }

        /// <summary>
        /// Order: dimension column names, labels and visibility first, then linked buttons, display
        /// format, footer sums, hidden columns and read-only columns.
        /// </summary>
        private void FormatStyle()
        {
            _centerConstHelperAnalisys.ChangeDimensionNameIndex(gridViewanalysis, ContractAnalysis.PrefixLine);
            _centerConstHelperAnalisys.ChageLabelsDimensionsCode(gridViewanalysis, ContractAnalysis.PrefixLine);
            _centerConstHelperAnalisys.ChangeVisibilityDimensionsCode(gridViewanalysis, ContractAnalysis.PrefixLine);
            SetLinkedButtons();
            FormatDisplay();
            FormatSummary();
            SetColumnsInvisible();
            SetColumnsReadOnly();
        }

        /// <summary>
        /// Grid column names are the prefix followed by the field name. The contract Id opens the
        /// contract, the blocking reason opens its history, and DocEntrySbo uses ShowDocumentSbo.
        /// The contract CardCode and the line ItemCode link to business partner and item objects.
        /// </summary>
        private void SetLinkedButtons()
        {
            ContractOne.UI.Helpers.LinkedButtonHelper linkedButton = new ContractOne.UI.Helpers.LinkedButtonHelper();
            linkedButton.SetContract(gridViewanalysis, ContractAnalysis.PrefixContract + Contract.FieldsName.Id);
            linkedButton.SetBlockHist(gridViewanalysis, ContractAnalysis.PrefixContract + Contract.FieldsName.BlockingReason);

            gridViewanalysis.Columns[ContractAnalysis.PrefixContract + Contract.FieldsName.DocEntrySbo].SetLinkedButton(GridViewFormatHelper.ShowDocumentSbo, false);
            gridViewanalysis.Columns[ContractAnalysis.PrefixContract + Contract.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            gridViewanalysis.Columns[ContractAnalysis.PrefixLine + ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Item);
        }

        private void FormatDisplay()
        {
            // DateAdd is shown as day/month/year with 24-hour time, not as a bare date.
            gridViewanalysis.Columns[ContractAnalysis.PrefixContract + Contract.FieldsName.DateAdd].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridViewanalysis.Columns[ContractAnalysis.PrefixContract + Contract.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
        }

        /// <summary>
        /// Sums appear in the footer, which the designer turns on with ShowFooter. "{0:n2}" gives
        /// grouping and two decimals, so 1234.5 shows as 1,234.50 under a culture that uses those
        /// separators.
        /// </summary>
        private void FormatSummary()
        {
            FormatSummaryContract();
            FormatSummaryLine();
        }

        /// <summary>
        /// Header money columns summed: document total, additive total, measurement total and
        /// balance.
        /// </summary>
        private void FormatSummaryContract()
        {
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixContract + Contract.FieldsName.DocTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixContract + Contract.FieldsName.AdditiveTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixContract + Contract.FieldsName.MeasurementTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixContract + Contract.FieldsName.Balance, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
        }

        /// <summary>
        /// Line columns summed: line total, quantity balance and line total balance.
        /// </summary>
        private void FormatSummaryLine()
        {
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixLine + ContractLineAbstract.FieldsName.LineTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixLine + ContractLineAbstract.FieldsName.QuantityBalance, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(gridViewanalysis, ContractAnalysis.PrefixLine + ContractLineAbstract.FieldsName.LineTotalBalance, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
        }

        /// <summary>
        /// Split into a contract part and a line part, matching the two column prefixes.
        /// </summary>
        private void SetColumnsInvisible()
        {
            SetColumnsInVisibleContract();
            SetColumnsInVisibleLine();
        }
        #endregion

        /// <summary>A double click on a row opens its contract.</summary>
        private void dataGridAnalysis_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The contract Id is read from the prefixed column of the focused row, so a double
                // click on any line of a contract opens that contract.
                var contractId = gridViewanalysis.GetFocusedRowCellValue(ContractAnalysis.PrefixContract + Contract.FieldsName.Id);
                // Returns without action when no value comes back or the cell holds a database
                // null.
                if (contractId == null || contractId == DBNull.Value) return;
                // Convert.ToInt32 accepts any boxed numeric Id. A conversion or open failure goes
                // to the catch block below.
                new LinkedButtonHelper().ShowContract(Convert.ToInt32(contractId));
            }
            catch (Exception ex)
            {
                // The error is shown as a message, and the form stays open.
                ShowMessageError(ex);
            }
        }

        /// <summary>The result grid fills its panel whatever the screen's size.</summary>
        private void ContractsAnalysisForm_Resize(object sender, EventArgs e)
        {
            // The grid is laid exactly over the panel's client area on every resize. This replaces
            // the designer's offset of -38,-32 and its 731x658 size, which is larger than the
            // 674x604 panel.
            dataGridAnalysis.Bounds = panelGrid.ClientRectangle;
        }
    }
}
