/*
 * Builds a new contract by copying chosen parts of an existing contract of the same type, inside a
 * DevExpress wizard. The user picks a source contract on the welcome page. Moving forward from
 * there loads that contract into _contractBase, fills the line, tax and representative grids from
 * it, and prefills the partner fields. The header page requires a classification, and the lines
 * page requires at least one checked line. Arriving on the process page sends the checked rows and
 * header fields to the copy service, then jumps to completion. _contractBase, _newContract and the
 * grid selections carry state between pages, so the contract must be loaded before the copy can
 * run.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractCopies;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Counties;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    /// <summary>
    /// Implements IFormLanguage through SetAllText, which the constructor calls so the Portuguese
    /// designer captions are replaced by localized text.
    /// </summary>
    public class ContractCopyWizard : Obberel.UI.Form, IFormLanguage

    {
        private LinkedButtonHelper _lnkButtonHelper;
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;
        private IClassificationRepository _classificationRepository;
        private ISettingService _settingService;


        /// <summary>
        /// Service that receives the assembled ContractCopyParam when the wizard reaches the
        /// process page.
        /// </summary>
        private IContractCopyService _contractCopyService;
        private ContractQuery _contractQuery;
        /// <summary>
        /// Source contract, loaded by FillContract each time the user leaves the welcome page. Its
        /// type and company are overwritten with the target's before any copy.
        /// </summary>
        private DI.Contracts.Contract _contractBase;
        /// <summary>
        /// Target contract supplied by the caller. Its ContractTypeEnum filters both the contract
        /// chooser and the classification query. IsConstumerContract decides between customer and
        /// supplier partners.
        /// </summary>
        private DI.Contracts.Contract _newContract;
        /// <summary>
        /// Company database name from Program.GetCompanyDb. It is shared by the line grid
        /// extensions, the partner query and the copy parameters.
        /// </summary>
        private string _companyDb;

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageContractLines;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.EditTextButton txtContractBusPartner;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.DataGrid gridLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText4;
        private DevExpress.XtraWizard.WizardPage wizardPageTaxes;
        private Obberel.UI.DataGrid gridTax;
        private DevExpress.XtraGrid.Views.Grid.GridView viewTax;
        private DevExpress.XtraWizard.WizardPage wizardPageRepresentatives;
        private Obberel.UI.DataGrid gridRepresentative;
        private DevExpress.XtraGrid.Views.Grid.GridView viewRepresentative;
        private DevExpress.XtraWizard.WizardPage wizardPageProcess;
        private DevExpress.XtraWizard.WizardPage wizardPageContractHeader;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.LinkedButton linkedButton2;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditText txtAlternateNumber;
        private Obberel.UI.StaticText lbBusPartner;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.StaticText lblAlternateNumber;
        private Obberel.UI.StaticText lbClassification;
        public Obberel.UI.EditText txtClassificationId;
        public Obberel.UI.EditTextButton txtClassificationDesc;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here. Controls must exist before SetAllText and the Format methods touch
        /// them. _newContract and _centerConstHelper must be set before FormatControls, which reads
        /// the contract type and the helper's dimension columns. Events are wired last, so no
        /// handler runs against half-built state.
        /// </summary>
        public ContractCopyWizard(DI.Contracts.Contract newContract)
        {
            InitializeComponent();
            SetAllText();
            // This instance is only used to shape the grid columns in FormatControls and is not
            // kept.
            DBContractOne db = new DBContractOne();
            _companyDb = Program.GetCompanyDb();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);

            _newContract = newContract;
            _lnkButtonHelper = new LinkedButtonHelper();

            _classificationRepository = DependencyInjection.AppContractOneKernel.Resolve<IClassificationRepository>(this);
            _settingService = DependencyInjection.AppContractOneKernel.Resolve<ISettingService>(this);
            _contractCopyService = new ContractCopyService();
            _contractQuery = new ContractQuery();

            FormatControls(db, _companyDb);
            SetEvents();

        }

        private void SetEvents()
        {
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            // Changing is used for validation because it can cancel the move. Changed is used for
            // the copy step, which must run once the process page is actually shown.
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
        }

        /// <summary>
        /// The new contract is already filled (not saved) by the time Finish is clicked, so this only
        /// reports OK to the caller, which shows it and saves it.
        /// </summary>
        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {


                ShowMessageError(ex, false);
            }

        }

        /// <summary>
        /// Only forward moves are checked, so going back is never blocked. SelectedPage here is
        /// still the page being left. For example, pressing Next on the welcome page with an empty
        /// contract id makes InformedContract cancel the move, and FillControls is skipped.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            try
            {

                if (IsForward(e.Direction))
                {
                    // Runs on every forward move from the welcome page. Going back and picking
                    // another contract re-queries everything and replaces the grid data sources,
                    // dropping earlier checkbox selections.
                    if (IsPageWelcome && InformedContract(e))
                        FillControls();
                    if (IsPageContractHeader && !InformedClassification(e))
                        e.Cancel = true;
                    // The return value is not needed, because IsValidProcess blocks the move
                    // itself by setting e.Cancel.
                    if (IsPageContractLines)
                        IsValidProcess(e);

                }
            }
            catch (Exception ex)
            {
                // Any failure while loading, such as an id with no matching contract, keeps the
                // user on the current page.
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }

        }

        /// <summary>
        /// SelectedPage here is the page just entered. On the process page, Back and Cancel are
        /// disabled while the copy runs. SetNextPage then advances to the completion page by
        /// itself, so the user never presses Next on the process page.
        /// </summary>
        private void WizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            try
            {

                if (IsForward(e.Direction))
                {
                    if (IsPageProcess)
                    {
                        CursorHelper.SetCursor(this, Cursors.WaitCursor);
                        SetButtonsBackAndCancel(wizardPageProcess, false);
                        CopyContract();
                        wizardControl1.SetNextPage();
                    }
                }



                // This can also be reached after SetNextPage has moved to completion inside the
                // same call. Setting the flags twice gives the same result.
                if (IsPageCompletion)
                    SetCompletionPage();

            }
            catch (Exception ex)
            {
                // A failed copy returns to the page before the process page and re-enables Back
                // and Cancel there, so the user can adjust the selection and try again.
                wizardControl1.SetPreviousPage();
                SetButtonsBackAndCancel(wizardPageProcess, true);
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Runs once from the constructor, so grids and choosers are configured before any data is
        /// bound in FillControls.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatGridContractLine(db, companyDb);
            FormatGridTax(db);
            FormatRepresentatives(db);
            FormatContract();
            FormatPartner(companyDb);
            FormatClassification();
        }

        private void FormatGridContractLine(DBContractOne db, string companyDb)
        {
            var gridViewExtensionHelper = new GridViewExtensionsHelper(companyDb);
            // Shapes the ContractLine columns with the extension helper's column settings, plus
            // the five dimension columns supplied by _centerConstHelper.
            viewLine.FormatGrid<ContractLine>(db, gridViewExtensionHelper.UnitMeasureExtension(),
                                                   gridViewExtensionHelper.LineSourceExtension(),
                                                   gridViewExtensionHelper.MeasurementByExtension(),
                                                   gridViewExtensionHelper.UsageExtension(),
                                                   gridViewExtensionHelper.BillingTypeExtension(),
                                                   gridViewExtensionHelper.RecurrenceTypeExtension(),
                                                   gridViewExtensionHelper.WhsCodeExtension(),
                                                   gridViewExtensionHelper.ProjectCodeExtension(),
                                                   gridViewExtensionHelper.FinancialIndexExtension(),
                                                   gridViewExtensionHelper.SalesPersonExtension(),
                                                   gridViewExtensionHelper.DisagreedStatusIdExtension(),
                                                   gridViewExtensionHelper.LineProcessTypeExprension(),
                                                   gridViewExtensionHelper.ReadjustmentValueTypeExtension(),
                                                   gridViewExtensionHelper.UseItemListExtension(),
                                                   gridViewExtensionHelper.CalculationTypeExprension(),
                                                   gridViewExtensionHelper.GuaranteedMinimumTypeExtension(),
                                                   _centerConstHelper.ocrCode,
                                                   _centerConstHelper.ocrCode2,
                                                   _centerConstHelper.ocrCode3,
                                                   _centerConstHelper.ocrCode4,
                                                   _centerConstHelper.ocrCode5
            );

            // Relabels and shows or hides the dimension columns through the helper, after
            // FormatGrid has created them.
            _centerConstHelper.ChageLabelsDimensionsCode(viewLine);
            _centerConstHelper.ChangeVisibilityDimensionsCode(viewLine);
            // Lets the user open the item record from the ItemCode cell.
            viewLine.Columns[ContractLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Items);
            SetReadOnlyColumnsContractLine();
            SetInVisibleColumnsContractLine();
            viewLine.CreateMenuExportLocalized();
        }

        private void SetReadOnlyColumnsContractLine()
        {
            // Only ItemCode is made read-only. The other line columns are left as FormatGrid
            // configured them.
            var notImportedFields = new List<string> { ContractLine.FieldsName.ItemCode };
            GridViewFormatHelper.SetReadOnlyColumns(viewLine, notImportedFields, true);
        }

        private void SetInVisibleColumnsContractLine()
        {
            // Hides the id and the two balance columns. This relies on FormatGrid having created a
            // column for each of these field names.
            var fields = new List<string> {
                                               ContractLine.FieldsName.Id,
                                                ContractLine.FieldsName.QuantityBalance,
                                                ContractLine.FieldsName.LineTotalBalance,
                                           };

            foreach (var field in fields)
                viewLine.Columns[field].Visible = false;

        }

        private void FormatGridTax(DBContractOne db)
        {
            viewTax.FormatGrid<ContractTax>(db);
            // Hides the key and category columns of the tax grid, leaving the others visible.
            viewTax.SetVisible(new List<string>{
                                                ContractTax.FieldsName.Id,
                                                ContractTax.FieldsName.ContractId,
                                                ContractTax.FieldsName.Category,
            }, false);
        }

        private void FormatRepresentatives(DBContractOne db)
        {
            viewRepresentative.FormatGrid<DI.Contracts.Billings.Domain.ContractRepresentative>(db);
            // Unlike the tax grid, this shows only the partner code, partner name and Main flag.
            viewRepresentative.SetVisbleOnly(new List<string>{
                                            DI.Contracts.Billings.Domain.ContractRepresentative.FieldsName.CardCode,
                                            DI.Contracts.Billings.Domain.ContractRepresentative.FieldsName.CardName,
                                            DI.Contracts.Billings.Domain.ContractRepresentative.FieldsName.Main,
            });
        }

        private void FormatContract()
        {
            // Sets up the contract chooser so only contracts whose ContractTypeId equals the
            // target contract's type can be picked. A pick writes the Id into txtContractId and
            // the CardName into txtContractBusPartner.
            var contractTable = DBContractOne.CreateObject<DI.Contracts.Contract>();
            var tableQuery = new TableQuery(contractTable, false);
            {
                tableQuery.Where.Add(new QueryParam(contractTable.Collumns[DI.Contracts.Contract.FieldsName.ContractTypeId], _newContract.ContractTypeEnum));
            }
            var chooseFromListHelper = new ChooseFromListHelper(txtContractId, txtContractBusPartner, tableQuery, DI.Contracts.Contract.FieldsName.Id, DI.Contracts.Contract.FieldsName.CardName, "Contratos".i18n());
            chooseFromListHelper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.AlternateNumber);
            chooseFromListHelper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(DI.Contracts.Contract.FieldsName.CardName);
        }

        private void FormatPartner(string companyDb)
        {
            // Consumer contracts offer customers. Every other contract offers suppliers.
            var type = _newContract.IsConstumerContract() ? eCardType.Customer : eCardType.Supplier;
            var businessPartner = new BusinessPartner(companyDb);

            var bpService = new BusinessPartnerService();

            var tableQuery = bpService.GetBusinessPartner(type, companyDb);

            // Only partners whose validFor flag is Yes are offered.
            tableQuery.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));

            // A pick writes CardCode into txtCardCode and CardName into txtCardName, which
            // CopyContract later reads as the new contract's partner.
            var chooseFromListHelper = new ChooseFromListHelper(txtCardCode, txtCardName, tableQuery,
                                                                BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Parceiros de Negócios".i18n());

            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooseFromListHelper.VisbleColumns.Add(County.FieldsName.Name);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.City);
            chooseFromListHelper.VisbleColumns.Add(County.FieldsName.State);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.Block);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.Address);
        }

        private void FormatClassification()
        {
            // The query given here covers all classifications, but BeforeTryGetRecord replaces it
            // before each lookup.
            var chagerHelper = new ChooseFromListHelper(txtClassificationId, txtClassificationDesc, new TableQuery(DBContractOne.CreateObject<Classification>(), false),
                                                        Classification.FieldsName.Id, Classification.FieldsName.Name, "Classificações".i18n());

            chagerHelper.VisbleColumns.Add(Classification.FieldsName.Id);
            chagerHelper.VisbleColumns.Add(Classification.FieldsName.Name);
            chagerHelper.BeforeTryGetRecord += ChooseClassification_BeforeTryGetRecord;
        }

        /// <summary>
        /// Rebuilds the chooser query before every lookup from the target contract's type, the
        /// current user code and the RestrictContractByClassification setting, so a changed setting
        /// applies without reopening the wizard. On failure the lookup is cancelled and the error
        /// goes to the status bar instead of a dialog.
        /// </summary>
        private void ChooseClassification_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var restrictContractByClassification = _settingService.GetSetting().RestrictContractByClassification;

                (sender as ChooseFromListHelper).Query = _classificationRepository.GetClassificationQueryBy(_newContract.ContractTypeEnum, Program.GetCurrentUser().USER_CODE, restrictContractByClassification);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// FillContract must run first, because the other fill steps read _contractBase.Id and the
        /// partner fields it loads.
        /// </summary>
        private void FillControls()
        {
            FillContract();
            FillBusinessPartner();
            FillGridLine();
            FillGridTax();
            FillGridRepresentative();
        }

        private void FillContract()
        {
            // The id text is known to be non-empty, because InformedContract passed before this
            // runs.
            _contractBase = _contractQuery.GetContractById(txtContractId.Text.To<int>());
            // The copy source takes the target's type and company, so anything copied from it
            // carries the target's values.
            _contractBase.ContractTypeEnum = _newContract.ContractTypeEnum;
            _contractBase.CompanyId = _newContract.CompanyId;
        }

        /// <summary>
        /// Prefills the header page with the source contract's partner. The user can still change
        /// it through the partner chooser.
        /// </summary>
        private void FillBusinessPartner()
        {
            ((DevExpress.XtraEditors.BaseEdit)txtCardCode).EditValue = _contractBase.CardCode;
            ((DevExpress.XtraEditors.BaseEdit)txtCardName).EditValue = _contractBase.CardName;
        }

        private void FillGridLine()
        {
            gridLine.DataSource = _contractQuery.GetContractLinesByContractId(_contractBase.Id);
            viewLine.BestFitColumns();
        }

        private void FillGridTax()
        {
            var contractTaxes = _contractQuery.GetContractTaxesByContractId(_contractBase.Id);
            gridTax.DataSource = contractTaxes;
            viewTax.BestFitColumns();
            // When the source contract has no taxes, the page is hidden and the wizard skips it.
            // CopyContract then reads an empty selection from viewTax.
            wizardPageTaxes.Visible = contractTaxes.Any();
        }


        private void FillGridRepresentative()
        {
            var contractTaxes = _contractQuery.GetContractRepresentativesByContractId(_contractBase.Id);
            gridRepresentative.DataSource = contractTaxes;
            viewRepresentative.BestFitColumns();
            // Same rule as the tax page: with no representatives on the source contract, the
            // representatives page is skipped.
            wizardPageRepresentatives.Visible = contractTaxes.Any();
        }

        private bool IsForward(DevExpress.XtraWizard.Direction direction) => DevExpress.XtraWizard.Direction.Forward.Equals(direction);
        private bool IsBackward(DevExpress.XtraWizard.Direction direction) => DevExpress.XtraWizard.Direction.Backward.Equals(direction);


        /// <summary>
        /// These page checks mean the page being left while a page change is pending, and the page
        /// entered after the change has happened.
        /// </summary>
        private bool IsPageWelcome { get => wizardControl1.SelectedPage.Equals(welcomeWizardPage1); }

        private bool IsPageContractHeader { get => wizardControl1.SelectedPage.Equals(wizardPageContractHeader); }


        private bool IsPageContractLines { get => wizardControl1.SelectedPage.Equals(wizardPageContractLines); }

        private bool IsPageTaxes { get => wizardControl1.SelectedPage.Equals(wizardPageTaxes); }

        private bool IsPageRepresentatives { get => wizardControl1.SelectedPage.Equals(wizardPageRepresentatives); }

        private bool IsPageProcess { get => wizardControl1.SelectedPage.Equals(wizardPageProcess); }

        private bool IsPageCompletion { get => wizardControl1.SelectedPage.Equals(completionWizardPage1); }


        /// <summary>
        /// Returns true with no side effect when notShowError is true. Otherwise it shows the
        /// message, cancels the page change and returns false. For example, an empty classification
        /// gives notShowError false, so the status bar shows the message and the wizard stays on
        /// the header page.
        /// </summary>
        private bool ShowMessageErorInStatusBar(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent, string message, bool notShowError)
        {
            if (notShowError)
                return notShowError;

            SetTextOnStatusBar(message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            pageEvent.Cancel = true;
            return false;
        }

        /// <summary>
        /// True when txtContractId has text. Otherwise the move off the welcome page is cancelled
        /// with a message.
        /// </summary>
        private bool InformedContract(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent, "Contrato não informado.".i18n(), !string.IsNullOrEmpty((txtContractId as Control).Text));
        }

        private bool InformedClassification(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent, "Classificação não informada.".i18n(), !string.IsNullOrEmpty((txtClassificationId as Control).Text));
        }

        /// <summary>
        /// Reads the rows checked through the grid's CheckBoxRowSelect mode. With none checked, the
        /// wizard stays on the lines page and shows an error.
        /// </summary>
        private bool IsValidProcess(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent)
        {
            if (!viewLine.GetSelectedRows().Any())
            {
                SetTextOnStatusBar("Nenhuma linha selecionada".i18n(), BoMessageTime.Long, BoStatusBarMessageType.Error);
                pageEvent.Cancel = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// After the copy has run, the completion page allows neither Back nor Cancel, leaving
        /// Finish as the only way out.
        /// </summary>
        private void SetCompletionPage()
        {
            completionWizardPage1.AllowBack =
            completionWizardPage1.AllowCancel = false;
        }

        /// <summary>
        /// The chained assignment gives AllowBack and AllowCancel the same value.
        /// </summary>
        private void SetButtonsBackAndCancel(DevExpress.XtraWizard.WizardPage page, bool allow)
        {
            page.AllowBack =
            page.AllowCancel = allow;
        }

        /// <summary>
        /// Collects the checked rows of all three grids. It combines them with the partner code,
        /// partner name, alternate number, company database and classification id typed on the
        /// header page. The classification id was checked non-empty when leaving that page, while
        /// the alternate number may be empty.
        /// </summary>
        private void CopyContract()
        {
            var contrctLinesSelected = GetSelectedsHelper.GetSelectedList<ContractLine>(viewLine);
            var taxesSelected = GetSelectedsHelper.GetSelectedList<ContractTax>(viewTax);
            var representativesSelected = GetSelectedsHelper.GetSelectedList<DI.Contracts.Billings.Domain.ContractRepresentative>(viewRepresentative);

            var param = new ContractCopyParam(_newContract, _contractBase, contrctLinesSelected, taxesSelected, representativesSelected, txtCardCode.Text, txtCardName.Text, txtAlternateNumber.Text, _companyDb, txtClassificationId.Text.To<int>());
            _contractCopyService.CreateContractBy(param);
        }
        /// <summary>
        /// Applies localized text to the form, the listed labels, group boxes and pages, and the
        /// wizard's navigation button captions.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            {
                LanguageExtensionUI.SetText(lblAlternateNumber);
                LanguageExtensionUI.SetText(lbBusPartner);
                LanguageExtensionUI.SetText(lbClassification);
                LanguageExtensionUI.SetText(groupBox2);
                LanguageExtensionUI.SetText(wizardPageContractHeader);
                LanguageExtensionUI.SetText(wizardPageProcess);
                LanguageExtensionUI.SetText(wizardPageRepresentatives);
                LanguageExtensionUI.SetText(wizardPageTaxes);
                LanguageExtensionUI.SetText(staticText3);
                LanguageExtensionUI.SetText(staticText4);
                LanguageExtensionUI.SetText(completionWizardPage1);
                LanguageExtensionUI.SetText(wizardPageContractLines);
                LanguageExtensionUI.SetText(lblItem);
                LanguageExtensionUI.SetText(groupBox1);
                LanguageExtensionUI.SetText(staticText1);
                LanguageExtensionUI.SetText(welcomeWizardPage1);
                LanguageExtensionUI.SetText(wizardControl1);

                LanguageExtensionUI.SetNextText(wizardControl1);
                LanguageExtensionUI.SetPreviousText(wizardControl1);
                LanguageExtensionUI.SetCancelText(wizardControl1);
                LanguageExtensionUI.SetFinishtText(wizardControl1);
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Pages.AddRange sets the navigation order: welcome, header, lines,
        /// taxes, representatives, process, completion. The order of Controls.Add does not affect
        /// navigation. The process page holds no controls. All three grids use multi-select with
        /// checkbox rows, which is what the selection reads in IsValidProcess and CopyContract
        /// depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.staticText1 = new Obberel.UI.StaticText();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.txtContractBusPartner = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.wizardPageContractLines = new DevExpress.XtraWizard.WizardPage();
            this.gridLine = new Obberel.UI.DataGrid();
            this.viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.staticText4 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.wizardPageTaxes = new DevExpress.XtraWizard.WizardPage();
            this.gridTax = new Obberel.UI.DataGrid();
            this.viewTax = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wizardPageRepresentatives = new DevExpress.XtraWizard.WizardPage();
            this.gridRepresentative = new Obberel.UI.DataGrid();
            this.viewRepresentative = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wizardPageProcess = new DevExpress.XtraWizard.WizardPage();
            this.wizardPageContractHeader = new DevExpress.XtraWizard.WizardPage();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.lbClassification = new Obberel.UI.StaticText();
            this.txtClassificationId = new Obberel.UI.EditText();
            this.txtClassificationDesc = new Obberel.UI.EditTextButton();
            this.linkedButton2 = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtAlternateNumber = new Obberel.UI.EditText();
            this.lbBusPartner = new Obberel.UI.StaticText();
            this.txtCardName = new Obberel.UI.EditTextButton();
            this.lblAlternateNumber = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractBusPartner.Properties)).BeginInit();
            this.wizardPageContractLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            this.wizardPageTaxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTax)).BeginInit();
            this.wizardPageRepresentatives.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRepresentative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRepresentative)).BeginInit();
            this.wizardPageContractHeader.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "Cancelar";
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageContractLines);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageTaxes);
            this.wizardControl1.Controls.Add(this.wizardPageRepresentatives);
            this.wizardControl1.Controls.Add(this.wizardPageProcess);
            this.wizardControl1.Controls.Add(this.wizardPageContractHeader);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "&Finalizar";
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "&Próximo >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageContractHeader,
            this.wizardPageContractLines,
            this.wizardPageTaxes,
            this.wizardPageRepresentatives,
            this.wizardPageProcess,
            this.completionWizardPage1});
            this.wizardControl1.PreviousText = "< &Voltar";
            this.wizardControl1.Size = new System.Drawing.Size(800, 449);
            this.wizardControl1.Text = "Cópia de Contrato";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.staticText1);
            this.welcomeWizardPage1.Controls.Add(this.groupBox1);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(759, 281);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para cópia de contrato";
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = null;
            this.staticText1.Location = new System.Drawing.Point(19, 31);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(539, 13);
            this.staticText1.TabIndex = 2;
            this.staticText1.Text = "Este assistente simplifica a cópia de um contrato em etapas simples";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.txtContractBusPartner);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(16, 71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(661, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione um contrato para copiá-lo";
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(61, 40);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 17;
            this.lnkContract.Text = "linkedButton1";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.Location = new System.Drawing.Point(83, 40);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(105, 17);
            this.txtContractId.TabIndex = 14;
            // 
            // txtContractBusPartner
            // 
            this.txtContractBusPartner.DataSourceInformation = null;
            this.txtContractBusPartner.Location = new System.Drawing.Point(190, 40);
            this.txtContractBusPartner.Name = "txtContractBusPartner";
            this.txtContractBusPartner.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractBusPartner.Properties.Appearance.Options.UseFont = true;
            this.txtContractBusPartner.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractBusPartner.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractBusPartner.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractBusPartner.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractBusPartner.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractBusPartner.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtContractBusPartner.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractBusPartner.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractBusPartner.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractBusPartner.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractBusPartner.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtContractBusPartner.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractBusPartner.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractBusPartner.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractBusPartner.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractBusPartner.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtContractBusPartner.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractBusPartner.Properties.AutoHeight = false;
            this.txtContractBusPartner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtContractBusPartner.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractBusPartner.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractBusPartner.Properties.EditFormat.FormatString = "f0";
            this.txtContractBusPartner.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractBusPartner.Size = new System.Drawing.Size(328, 17);
            this.txtContractBusPartner.TabIndex = 15;
            // 
            // lblItem
            // 
            this.lblItem.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItem.LinkedTo = this.txtContractId;
            this.lblItem.Location = new System.Drawing.Point(11, 40);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(72, 17);
            this.lblItem.TabIndex = 16;
            this.lblItem.Text = "Contrato";
            // 
            // wizardPageContractLines
            // 
            this.wizardPageContractLines.Controls.Add(this.gridLine);
            this.wizardPageContractLines.Name = "wizardPageContractLines";
            this.wizardPageContractLines.Size = new System.Drawing.Size(759, 281);
            this.wizardPageContractLines.Text = "Selecione os itens que deseja copiar";
            // 
            // gridLine
            // 
            this.gridLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLine.DontSavePosition = false;
            this.gridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridLine.Location = new System.Drawing.Point(0, 0);
            this.gridLine.MainView = this.viewLine;
            this.gridLine.Name = "gridLine";
            this.gridLine.Size = new System.Drawing.Size(759, 281);
            this.gridLine.TabIndex = 3;
            this.gridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLine});
            // 
            // viewLine
            // 
            this.viewLine.GridControl = this.gridLine;
            this.viewLine.Name = "viewLine";
            this.viewLine.OptionsSelection.MultiSelect = true;
            this.viewLine.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewLine.OptionsView.ColumnAutoWidth = false;
            this.viewLine.OptionsView.ShowDetailButtons = false;
            this.viewLine.OptionsView.ShowGroupPanel = false;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.staticText4);
            this.completionWizardPage1.Controls.Add(this.staticText3);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(759, 281);
            this.completionWizardPage1.Text = "Completando o assistente";
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText4.LinkedTo = null;
            this.staticText4.Location = new System.Drawing.Point(3, 3);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(643, 13);
            this.staticText4.TabIndex = 18;
            this.staticText4.Text = "Você completou com sucesso o assistente!";
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(3, 264);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(643, 13);
            this.staticText3.TabIndex = 17;
            this.staticText3.Text = "Para fechar este assistente, clique em Finalizar.";
            // 
            // wizardPageTaxes
            // 
            this.wizardPageTaxes.Controls.Add(this.gridTax);
            this.wizardPageTaxes.Name = "wizardPageTaxes";
            this.wizardPageTaxes.Size = new System.Drawing.Size(759, 281);
            this.wizardPageTaxes.Text = "Selecione os impostos que deseja copiar";
            // 
            // gridTax
            // 
            this.gridTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTax.DontSavePosition = false;
            this.gridTax.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridTax.Location = new System.Drawing.Point(0, 0);
            this.gridTax.MainView = this.viewTax;
            this.gridTax.Name = "gridTax";
            this.gridTax.Size = new System.Drawing.Size(759, 281);
            this.gridTax.TabIndex = 4;
            this.gridTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewTax});
            // 
            // viewTax
            // 
            this.viewTax.GridControl = this.gridTax;
            this.viewTax.Name = "viewTax";
            this.viewTax.OptionsSelection.MultiSelect = true;
            this.viewTax.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewTax.OptionsView.ColumnAutoWidth = false;
            this.viewTax.OptionsView.ShowDetailButtons = false;
            this.viewTax.OptionsView.ShowGroupPanel = false;
            // 
            // wizardPageRepresentatives
            // 
            this.wizardPageRepresentatives.Controls.Add(this.gridRepresentative);
            this.wizardPageRepresentatives.Name = "wizardPageRepresentatives";
            this.wizardPageRepresentatives.Size = new System.Drawing.Size(759, 281);
            this.wizardPageRepresentatives.Text = "Selecione os representantes que deseja copiar";
            // 
            // gridRepresentative
            // 
            this.gridRepresentative.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRepresentative.DontSavePosition = false;
            this.gridRepresentative.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRepresentative.Location = new System.Drawing.Point(0, 0);
            this.gridRepresentative.MainView = this.viewRepresentative;
            this.gridRepresentative.Name = "gridRepresentative";
            this.gridRepresentative.Size = new System.Drawing.Size(759, 281);
            this.gridRepresentative.TabIndex = 5;
            this.gridRepresentative.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewRepresentative});
            // 
            // viewRepresentative
            // 
            this.viewRepresentative.GridControl = this.gridRepresentative;
            this.viewRepresentative.Name = "viewRepresentative";
            this.viewRepresentative.OptionsSelection.MultiSelect = true;
            this.viewRepresentative.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewRepresentative.OptionsView.ShowDetailButtons = false;
            this.viewRepresentative.OptionsView.ShowGroupPanel = false;
            // 
            // wizardPageProcess
            // 
            this.wizardPageProcess.Name = "wizardPageProcess";
            this.wizardPageProcess.Size = new System.Drawing.Size(759, 281);
            this.wizardPageProcess.Text = "Aguarde, realizando cópia do contrato";
            // 
            // wizardPageContractHeader
            // 
            this.wizardPageContractHeader.Controls.Add(this.groupBox2);
            this.wizardPageContractHeader.Name = "wizardPageContractHeader";
            this.wizardPageContractHeader.Size = new System.Drawing.Size(759, 281);
            this.wizardPageContractHeader.Text = "Confirme alguns dados...";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lbClassification);
            this.groupBox2.Controls.Add(this.txtClassificationId);
            this.groupBox2.Controls.Add(this.txtClassificationDesc);
            this.groupBox2.Controls.Add(this.linkedButton2);
            this.groupBox2.Controls.Add(this.txtAlternateNumber);
            this.groupBox2.Controls.Add(this.lbBusPartner);
            this.groupBox2.Controls.Add(this.txtCardName);
            this.groupBox2.Controls.Add(this.lblAlternateNumber);
            this.groupBox2.Controls.Add(this.txtCardCode);
            this.groupBox2.Location = new System.Drawing.Point(16, 61);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(661, 127);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Confirme algumas informações referentes ao novo contrato";
            // 
            // lbClassification
            // 
            this.lbClassification.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbClassification.LinkedTo = this.txtClassificationId;
            this.lbClassification.Location = new System.Drawing.Point(11, 77);
            this.lbClassification.Name = "lbClassification";
            this.lbClassification.Size = new System.Drawing.Size(129, 17);
            this.lbClassification.TabIndex = 191;
            this.lbClassification.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            this.txtClassificationId.DataSourceInformation = null;
            this.txtClassificationId.DataType = Obberel.UI.BoDataType.Integer;
            this.txtClassificationId.Location = new System.Drawing.Point(140, 77);
            this.txtClassificationId.Name = "txtClassificationId";
            this.txtClassificationId.Properties.AllowMouseWheel = false;
            this.txtClassificationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationId.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtClassificationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AutoHeight = false;
            this.txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.Mask.EditMask = "f0";
            this.txtClassificationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtClassificationId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtClassificationId.Properties.MaskSettings.Set("mask", "f0");
            this.txtClassificationId.Size = new System.Drawing.Size(105, 17);
            this.txtClassificationId.TabIndex = 189;
            // 
            // txtClassificationDesc
            // 
            this.txtClassificationDesc.DataSourceInformation = null;
            this.txtClassificationDesc.Location = new System.Drawing.Point(247, 77);
            this.txtClassificationDesc.Name = "txtClassificationDesc";
            this.txtClassificationDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AutoHeight = false;
            this.txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Size = new System.Drawing.Size(347, 17);
            this.txtClassificationDesc.TabIndex = 190;
            // 
            // linkedButton2
            // 
            this.linkedButton2.LinkedObjectType = Obberel.UI.BoLinkedObject.BusinessPartner;
            this.linkedButton2.LinkedTo = this.txtCardCode;
            this.linkedButton2.Location = new System.Drawing.Point(113, 37);
            this.linkedButton2.Name = "linkedButton2";
            this.linkedButton2.Size = new System.Drawing.Size(20, 14);
            this.linkedButton2.TabIndex = 20;
            this.linkedButton2.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Location = new System.Drawing.Point(140, 37);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(105, 17);
            this.txtCardCode.TabIndex = 14;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            this.txtAlternateNumber.Location = new System.Drawing.Point(140, 57);
            this.txtAlternateNumber.Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AutoHeight = false;
            this.txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Size = new System.Drawing.Size(454, 17);
            this.txtAlternateNumber.TabIndex = 18;
            // 
            // lbBusPartner
            // 
            this.lbBusPartner.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBusPartner.LinkedTo = this.txtCardCode;
            this.lbBusPartner.Location = new System.Drawing.Point(11, 37);
            this.lbBusPartner.Name = "lbBusPartner";
            this.lbBusPartner.Size = new System.Drawing.Size(129, 17);
            this.lbBusPartner.TabIndex = 16;
            this.lbBusPartner.Text = "Parceiro de Negócio";
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Location = new System.Drawing.Point(247, 37);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(347, 17);
            this.txtCardName.TabIndex = 15;
            // 
            // lblAlternateNumber
            // 
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            this.lblAlternateNumber.Location = new System.Drawing.Point(11, 57);
            this.lblAlternateNumber.Name = "lblAlternateNumber";
            this.lblAlternateNumber.Size = new System.Drawing.Size(129, 17);
            this.lblAlternateNumber.TabIndex = 19;
            this.lblAlternateNumber.Text = "N. Alternativo";
            // 
            // ContractCopyWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 449);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractCopyWizard";
            this.Text = "Assistente para Cópia de Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractBusPartner.Properties)).EndInit();
            this.wizardPageContractLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            this.wizardPageTaxes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTax)).EndInit();
            this.wizardPageRepresentatives.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRepresentative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRepresentative)).EndInit();
            this.wizardPageContractHeader.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
