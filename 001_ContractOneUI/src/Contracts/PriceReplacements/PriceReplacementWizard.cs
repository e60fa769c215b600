/*
 * Runs a three-step wizard that replaces unit prices on contract lines for one chosen sale item.
 * Leaving the welcome page checks that an item is entered and that the price-list setting is on,
 * then loads the matching contract lines from the price replacement service into a checkbox grid
 * where only the new unit price can be edited. Leaving the selection page asks for confirmation,
 * sends the checked rows to the service, and keeps the returned history records in a list that the
 * completion page then shows. Progress events raised by the service drive a wait form, and an
 * error while changing pages cancels the move and keeps the user on the current page.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts.PriceReplaments;
using ContractOne.DI.Contracts.PriceReplaments.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Security;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.UI.Permissions;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.UI;
using ContractOne.UI.Extensions;
using DevExpress.XtraEditors;
using Obberel.DI.B1;
namespace ContractOne.UI.Contracts.PriceReplacements
{
    public partial class PriceReplacementWizard : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        private ContractOne.Common.Helpers.IPercentageCalculator _percCalculator;
        private ContractOne.DI.Contracts.PriceReplaments.Services.IPriceReplacementService _priceRepServ;
        private ContractOne.DI.Sbo.Interfaces.IItemService _itemService;
        /// <summary>
        /// History records from the latest price change; written by ChangePriceUnitAndCreateHists
        /// and bound to the completion grid by SetCompletionPage.
        /// </summary>
        private List<ContractOne.DI.Contracts.PriceReplaments.PriceReplacementHist> _hists;
        private ContractOne.DI.Sbo.DimensionService _dimensionService;
        /// <summary>
        /// Supplies the five dimension code column extensions and relabels or hides those columns,
        /// so it must exist before FormatControls runs.
        /// </summary>
        private ContractOne.UI.Helpers.CenterConstHelper _centerConstHelper;

        /// <summary>
        /// Order matters here: controls must exist before SetAllText and formatting, and
        /// _centerConstHelper must be built before FormatControls reads its ocrCode members.
        /// </summary>
        public PriceReplacementWizard()
        {
            // Both the price replacement and price replacement add permissions are checked, each
            // for CREATE, before any control is built.
            Permission.HasPermission(ContractOne.UI.Security.PriceReplacement, PermissionType.CREATE, true);
            Permission.HasPermission(ContractOne.UI.Security.PriceReplacementAdd, PermissionType.CREATE, true);
            InitializeComponent();
            SetAllText();
            // Replaces the designer-made manager with one tied to this form and ProgressWaitForm,
            // so the service's progress events can show a wait form over the wizard.
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(ProgressWaitForm), true, true) { ClosingDelay = 500 };
            _itemService = new ContractOne.DI.Sbo.ItemService();
            _percCalculator = new PercentageCalculator();
            // The service gets the item service and percentage calculator created just above, and
            // the same instance is reused for event wiring and the history form.
            _priceRepServ = new ContractOne.DI.Contracts.PriceReplaments.Services.PriceReplacementService(_itemService,_percCalculator);
            _hists = new List<PriceReplacementHist>();
            _dimensionService = new ContractOne.DI.Sbo.DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            var db = new DBContractOne();
            FormatControls(db, Program.GetCompanyDb());
            SetEvents();
        }

        private void SetEvents()
        {
            // Service events must be hooked before any page change, since the price change raises
            // them to show, update and close the wait form.
            SetEventsFromService(_priceRepServ);
            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;
        }


        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                // Finish and Cancel both close the form, and the caller tells them apart only by
                // DialogResult.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex,false);
            }
        }

        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex,false);
            }
        }

        /// <summary>
        /// Runs before the wizard moves, so SelectedPage is still the page being left; only one of
        /// the two branches below can match. Validators set e.Cancel themselves, which keeps the
        /// user on the page.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            try
            {
                if (this.IsForward(e.Direction))
                {
                    // The && chain short-circuits: with no item entered, the price-list setting is
                    // not checked, so only one status bar message appears.
                    if (this.IsPageWelcome() && InformedItem(e) && UsePriceList(e))
                    {
                        SetPageTextBySelectPrice();
                        FillGridPriceReplacement();
                    }
                    // The price change runs only after rows are selected and the user confirms;
                    // both checks cancel the move when they fail.
                    if (this.IsPageSelectPriceReplacement() && IsValidProcess(e)) ChangePriceUnitAndCreateHists();
                }
                // Closes any wait form and restores the cursor even when the service did not end
                // its progress, since ChangePriceUnitAndCreateHists sets a wait cursor it never
                // resets.
                CloseWaitForm();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                CursorHelper.SetCursor(this, Cursors.Default);
                // Cancelling on error keeps the wizard on the current page, so a failed load or
                // price change never reaches the completion page.
                e.Cancel = true;
                base.ShowMessageError(ex,false);
            }
        }

        private void WizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            try
            {
                // Runs after the move, so SelectedPage is already the new page; the completion
                // grid is filled only on arrival there.
                if (IsPageCompletion())
                    SetCompletionPage();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex,false);
            }
        }

        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatGridPriceReplacement(db, companyDb);
            FormatGridPriceReplacementHist(db);
            FormatItem();
        }

        /// <summary>
        /// Prepares the selection grid for PriceReplacement rows: lookup extensions for coded
        /// columns and the five dimension codes, linked buttons on CardCode and ItemCode,
        /// NewPriceUnit as the only editable field, internal id and balance columns hidden, an
        /// export menu, and a history entry in the context menu.
        /// </summary>
        private void FormatGridPriceReplacement(DBContractOne db, string companyDb)
        {
            GridViewExtensionsHelper extensionsHelper = new GridViewExtensionsHelper(companyDb);
            viewPriceRep.FormatGrid<ContractOne.DI.Contracts.PriceReplaments.PriceReplacement>(
                db,
                extensionsHelper.UnitMeasureExtension(),
                extensionsHelper.LineSourceExtension(),
                extensionsHelper.MeasurementByExtension(),
                extensionsHelper.UsageExtension(),
                extensionsHelper.BillingTypeExtension(),
                extensionsHelper.RecurrenceTypeExtension(),
                extensionsHelper.WhsCodeExtension(),
                extensionsHelper.ProjectCodeExtension(),
                extensionsHelper.FinancialIndexExtension(),
                extensionsHelper.SalesPersonExtension(),
                extensionsHelper.DisagreedStatusIdExtension(),
                extensionsHelper.LineProcessTypeExprension(),
                extensionsHelper.ReadjustmentValueTypeExtension(),
                extensionsHelper.UseItemListExtension(),
                extensionsHelper.CalculationTypeExprension(),
                extensionsHelper.GuaranteedMinimumTypeExtension(),
                _centerConstHelper.ocrCode,
                _centerConstHelper.ocrCode2,
                _centerConstHelper.ocrCode3,
                _centerConstHelper.ocrCode4,
                _centerConstHelper.ocrCode5);

            // Dimension columns are relabelled and their visibility set after FormatGrid has
            // created them from the ocrCode extensions.
            _centerConstHelper.ChageLabelsDimensionsCode(viewPriceRep);

            _centerConstHelper.ChangeVisibilityDimensionsCode(viewPriceRep);

            viewPriceRep.Columns[PriceReplacement.FieldsName.CardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.loBusinessPartner);
            viewPriceRep.Columns[PriceReplacement.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.loItemMaster);
            viewPriceRep.SetEditableOnly(new List<string> { PriceReplacement.FieldsName.NewPriceUnit });
            SetReadOnlyColumnsPriceReplacement();
            SetInVisibleColumnsPriceReplacement();
            viewPriceRep.CreateMenuExportLocalized();
            CreateContextMenuItemHist();
        }

        private void SetReadOnlyColumnsPriceReplacement()
        {
            var readonlyColumns = new List<string> { PriceReplacement.FieldsName.CardCode, PriceReplacement.FieldsName.ItemCode };
            GridViewFormatHelper.SetReadOnlyColumns(viewPriceRep, readonlyColumns, true);
        }

        private void SetInVisibleColumnsPriceReplacement()
        {
            var columsInvisible = new List<string>{PriceReplacement.FieldsName.ContractLineId, PriceReplacement.FieldsName.LineNum,
                PriceReplacement.FieldsName.QuantityBalance,PriceReplacement.FieldsName.LineTotalBalance, PriceReplacement.FieldsName.InstallmentsTotal };
            foreach (var colum in columsInvisible)
                viewPriceRep.Columns[colum].Visible = false;
        }

        private void FormatGridPriceReplacementHist(DBContractOne db)
        {
            viewPriceRepHist.FormatGrid<PriceReplacementHist>(db);
            // Extra columns must be added before SetVisibleColumnsHist, whose visible list names
            // them; otherwise they would stay hidden or be missing.
            AddColumnsInGridHist();
            SetVisibleColumnsHist();
            GridViewFormatHelper.SetReadOnlyColumns(viewPriceRepHist, new List<string>() { PriceReplacement.FieldsName.ItemCode }, true);
            viewPriceRepHist.Columns[PriceReplacementHist.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.loItemMaster);
        }

        private void SetVisibleColumnsHist()
        {
            var columnsVisibles = new List<string>{PriceReplacementHist.FieldsName.ContractId,PriceReplacementHist.FieldsName.AlternateNumber ,
                PriceReplacementHist.FieldsName.CardCode,PriceReplacementHist.FieldsName.CardName,PriceReplacementHist.FieldsName.ItemCode,
                PriceReplacementHist.FieldsName.ItemName, PriceReplacementHist.FieldsName.PriceUnit, PriceReplacementHist.FieldsName.NewPriceUnit};
            // Every history column not in this list is hidden, leaving contract, partner, item and
            // the old and new unit price.
            GridViewFormatHelper.SetVisibleOnlyColumns(viewPriceRepHist, columnsVisibles);
        }
        private void AddColumnsInGridHist()
        {
            GridViewFormatHelper.AddGridColumn(viewPriceRepHist, PriceReplacementHist.FieldsName.AlternateNumber, PriceReplacementHist.FieldsDescription.AlternateNumber);
            GridViewFormatHelper.AddGridColumn(viewPriceRepHist, PriceReplacementHist.FieldsName.CardCode, PriceReplacementHist.FieldsDescription.CardCode);
            GridViewFormatHelper.AddGridColumn(viewPriceRepHist, PriceReplacementHist.FieldsName.CardName, PriceReplacementHist.FieldsDescription.CardName);
            GridViewFormatHelper.AddGridColumn(viewPriceRepHist, PriceReplacementHist.FieldsName.ItemCode, PriceReplacementHist.FieldsDescription.ItemCode);
            GridViewFormatHelper.AddGridColumn(viewPriceRepHist, PriceReplacementHist.FieldsName.ItemName, PriceReplacementHist.FieldsDescription.ItemName);
        }

        /// <summary>
        /// Builds the item lookup query so that only items that are valid and marked as sale items
        /// can be chosen.
        /// </summary>
        private TableQuery GetItemQuery()
        {
            var item = new Item(Program.GetCompanyDb());
            var query = new TableQuery(item, withStringQuery: false);
            query.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.SAP_Yes)));
            query.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.SellItem], "Y"));
            return query;
        }

        private void FormatItem()
        {
            var queryItem = GetItemQuery();
            // Links the code and name boxes to one choose-from-list, which fills the item code
            // that later validation and loading read.
            var choose = new Obberel.UI.Helpers.ChooseFromListHelper(txtItemCode, txtBtnItemName, queryItem, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens".i18n());
            choose.VisbleColumns.Add(Item.FieldsName.ItemCode);
            choose.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Loads contract lines for the entered item through the service, with contractId fixed at
        /// 0 and the current company database.
        /// </summary>
        private void FillGridPriceReplacement()
        {
            int contractId = 0;
            var companyDb = Program.GetCompanyDb();
            var itemCode = txtItemCode.Text;
            List<PriceReplacement> priceReps = _priceRepServ.GetPriceReplacements(contractId,itemCode,companyDb);
            // The data source is cleared before the new list is bound, so the grid drops the rows
            // of an earlier load when the user goes back and picks another item.
            gridPriceRep.DataSource = null;
            gridPriceRep.DataSource = priceReps;
            viewPriceRep.BestFitColumns();
        }

        private bool IsForward(DevExpress.XtraWizard.Direction direction) => DevExpress.XtraWizard.Direction.Forward.Equals(direction);
        private bool IsBackward(DevExpress.XtraWizard.Direction direction) => DevExpress.XtraWizard.Direction.Backward.Equals(direction);
        private bool IsPageWelcome() => wizardControl1.SelectedPage.Equals(welcomeWizardPage1);
        private bool IsPageSelectPriceReplacement() => wizardControl1.SelectedPage.Equals(wizardPageSelectPriceReplacement);
        private bool IsPageCompletion() => wizardControl1.SelectedPage.Equals(completionWizardPage1);

        /// <summary>
        /// Returns the passed condition unchanged when it is true; when false it shows the message
        /// as a status bar error, cancels the page change and returns false. Example: InformedItem
        /// with empty text passes false, so the move is cancelled with "Item não informado.".
        /// </summary>
        private bool ShowMessageErorInStatusBar(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent, string message, bool notShowError)
        {
            if (notShowError) return notShowError;
            base.SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.bmt_Long, Obberel.UI.BoStatusBarMessageType.smt_Error);
            pageEvent.Cancel = true;
            return false;
        }

        /// <summary>
        /// Passes the setting flag as the condition, so the wizard cannot go on while price lists
        /// are not used for customer contracts.
        /// </summary>
        private bool UsePriceList(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent)
        {
            var message = "Parâmetro considerar lista de preços para cadastro de contratos de cliente não esta habilitado.".i18n();
            return ShowMessageErorInStatusBar(pageEvent, message, ContractOne.DI.Settings.Setting.GetSetting().UsePriceListToAddCustomerContracts);
        }

        private bool InformedItem(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent)
        {
            return ShowMessageErorInStatusBar(pageEvent, "Item não informado.".i18n(), !String.IsNullOrEmpty(txtItemCode.Text));
        }

        private void SetPageTextBySelectPrice()
        {
            wizardPageSelectPriceReplacement.Text = txtItemCode.Text + "-" + txtBtnItemName.Text;
        }

        /// <summary>
        /// Two gates before the irreversible change: at least one checked row, then a yes from the
        /// user; either failure cancels the move and returns false.
        /// </summary>
        private bool IsValidProcess(DevExpress.XtraWizard.WizardPageChangingEventArgs pageEvent)
        {
            var message = "Deseja realizar a alteração de preço dos registros selecionados?{0}Esse é um processo irreversível!".i18n(Environment.NewLine);
            if (viewPriceRep.GetSelectedRows().Any() == false)
            {
                base.SetTextOnStatusBar("Nenhuma linha selecionada".i18n(), Obberel.UI.BoMessageTime.bmt_Long, Obberel.UI.BoStatusBarMessageType.smt_Error);
                pageEvent.Cancel = true;
                return false;
            }
            if (!FormHelper.UserConfirm(this, message))
            {
                pageEvent.Cancel = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the checked rows go to the service. _hists is cleared before being refilled, so the
        /// completion page shows only this run's records.
        /// </summary>
        private void ChangePriceUnitAndCreateHists()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            var priceReps = GetSelectedsHelper.GetSelectedList<PriceReplacement>(viewPriceRep);
            var hists = _priceRepServ.ChangePriceUnitFromContractLine(priceReps);
            _hists.Clear();
            _hists.AddRange(hists);
            base.ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        private void SetCompletionPage()
        {
            // Back and Cancel are turned off because the price change has already been applied
            // when this page is reached.
            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;
            gridPriceRepHist.DataSource = _hists;
            viewPriceRepHist.BestFitColumns();
        }

        private void CreateContextMenuItemHist()
        {
            // Adds a "Histórico" entry to the selection grid's menu; relies on the grid already
            // having a ContextMenuStrip when this runs.
            ToolStripMenuItem item = new ToolStripMenuItem("Histórico", ContractOne.UI.Properties.Resources.application_double, ShowPriceReplacementHist);
            viewPriceRep.GridControl.ContextMenuStrip.Items.Add(item);
        }

        private void ShowPriceReplacementHist(object sender, EventArgs e)
        {
            try
            {
                // With no selected row nothing opens; otherwise a modeless history form is opened
                // for that row's contract and contract line, sharing this form's service.
                var priceRep = viewPriceRep.GetSelected<PriceReplacement>();
                if (priceRep == null) return;
                var frm = new PriceReplacementHistForm(_priceRepServ, priceRep.ContractId, priceRep.ContractLineId);
                frm.Show();
            }
            catch (Exception ex) { base.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Long, Obberel.UI.BoStatusBarMessageType.smt_Error); }
        }

        // @ Multi Language
        public void SetAllText()
        {
            this.SetText();
            wizardControl1.SetCancelText();
            wizardControl1.SetFinishtText();
            wizardControl1.SetNextText();
            wizardControl1.SetText();
            welcomeWizardPage1.SetText();
            staticText1.SetText();
            groupBox1.SetText();
            lblItem.SetText();
            completionWizardPage1.SetText();
            staticText3.SetText();
            wizardPageSelectPriceReplacement.SetText();
            groupBox2.SetText();
        }

        // EVENTS
        private void SetEventsFromService(IPriceReplacementService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Shows the service's percent as text in the wait form description while documents
                // are processed.
                splashScreenManager1.SetWaitFormDescription(ConvertExtentions.To<string>(args.Percent));
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex,false);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // Shows and sets up the wait form only when none is visible, so repeated start
                // events do not open a second one.
                if (splashScreenManager1.IsSplashFormVisible == false)
                {
                    splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormCaption(args.Description);
                    // The progress bar maximum is taken from args.ShowPressBar.
                    splashScreenManager1.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.SetProgressBarMaxValue, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex,false);
            }
        }
        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex,false);
            }
        }

        /// <summary>
        /// Guarded by visibility, so it is harmless to call from both the end event and the page
        /// change handler.
        /// </summary>
        private void CloseWaitForm()
        {
            if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
        }
    }
}
