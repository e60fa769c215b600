/*
 * Edits the owners of one product period, and each owner's beneficiaries, in a two-level
 * DevExpress grid: owners are the master rows and beneficiaries are the detail level. The
 * constructor asks the period service for a working period, `_periodTemp`. Grid rows, bound
 * controls, choose-from-list pickers and the add/remove commands all change that object and its
 * collections. Each change marks the touched records modified and moves the form into the caller's
 * mode, which changes the OK caption. OK then passes the working period and `_product` to
 * `SaveProductPeriod`. The constructor's order matters: the beneficiary view is created while the
 * owner grid is being formatted, and events, read-only rules and data loading all depend on it
 * existing.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts
{
    /// <summary>
    /// Implements `IFormLanguage` through the public `SetAllText`. Every Portuguese message passes
    /// through `i18n()` before it is shown.
    /// </summary>
    public class UndertakingProductOwnerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// The mode the caller opened the form with. Edit handlers pass it to `SetFormMode`, while
        /// the constructor and `Save` switch to OK mode. The form therefore sits in OK mode until
        /// something changes, then in this mode until the next save.
        /// </summary>
        private BoFormMode _formMode;
        /// <summary>
        /// Detail view for beneficiaries, built in code by `FormatBeneficiaries` rather than by the
        /// designer. It stays null until `FormatOwners` runs, so `SetEvents` and
        /// `SetControlsReadOnly` must be called after that.
        /// </summary>
        private GridView _viewBeneficiearies;

        /// <summary>
        /// Upper bound used by both validating handlers; a percentage cell must lie in the range 0
        /// to 100 inclusive.
        /// </summary>
        private decimal ONE_HUNDRED = 100;

        /// <summary>
        /// Maps a period field name to the control that edits it. `FillControls` copies values from
        /// the period into the controls, and `Save` copies them back with `FillClass`.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> _binds = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>();
        /// <summary>
        /// Builds the contact-person query limited to a beneficiary's business partner; see
        /// `ChoosePartnerContact_BeforeTryGetRecord`.
        /// </summary>
        private IBusinessPartnerContactRepository _partnerContactRepository;
        /// <summary>
        /// Builds the bank-account query limited to a beneficiary's business partner; see
        /// `ChooseBusPartnerBankAcc_BeforeTryGetRecord`.
        /// </summary>
        private IBusinessPartnerBankAccountService _partnerBankAccServ;
        /// <summary>
        /// Creates the working period, decides whether it can be edited, and saves it.
        /// </summary>
        private IUndertakingProductPeriodService _periodServ;
        /// <summary>
        /// Passed alongside the working period to `SaveProductPeriod`; it is not otherwise read.
        /// </summary>
        private UndertakingProduct _product;
        /// <summary>
        /// Working period that every grid row, bound control and add/remove command reads from and
        /// writes to. `Save` hands it to the period service.
        /// </summary>
        private UndertakingProductPeriod _periodTemp;
        /// <summary>
        /// Computed once in the constructor. It decides whether editing controls are enabled and
        /// whether OK saves or only closes.
        /// </summary>
        private bool _canEdit;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtEffectiveDateInitial;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridOwner;
        private GridView viewOwner;
        private Obberel.UI.Button cmdRemove;
        /// <summary>
        /// A plain click adds an owner directly when the period has none. Otherwise it opens
        /// `popupMenu1`, which offers "add owner" and "add beneficiary".
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton dropDownAddOwnerOrBenef;
        private PopupMenu popupMenu1;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItemAddOwner;
        private BarButtonItem barButtonItemAddBeneficiary;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the form for one period. `formMode` is kept for later edits, but the form itself
        /// starts in OK mode.
        /// </summary>
        public UndertakingProductOwnerForm(UndertakingProduct product, UndertakingProductPeriod period, Obberel.UI.BoFormMode formMode)
        {
            // Must run first, because every later step touches designer controls.
            this.InitializeComponent();
            // Replaces the designer captions with their translated text.
            this.SetAllText();

            var db = new DBContractOne();
            // The company database name is used to build the partner, contact and bank-account
            // queries for the choose-from-list helpers.
            var companyDb = Program.GetCompanyDb();

            this._partnerContactRepository = new ContractOne.Infra.Sbo.BusinessPartnerContactRepository();
            this._partnerBankAccServ = new BusinessPartnerBankAccountService();
            this._periodServ = new UndertakingProductPeriodService();

            this._formMode = formMode;
            this._product = product;
            // From here on the form works only on `_periodTemp` and never on the `period` argument
            // itself.
            this._periodTemp = this._periodServ.CreateProductPeriodBy(period);
            // Decided once; later changes to the period do not re-evaluate it.
            this._canEdit = this._periodServ.CanEditPeriod(this._periodTemp);

            // Adds the owner columns and creates `_viewBeneficiearies`. It has to come before
            // `SetEvents` and `SetControlsReadOnly`, which both use that view.
            this.FormatOwners(db, companyDb);
            // `SetBinds` must precede `FillControls`, because filling walks the `_binds`
            // dictionary.
            this.SetBinds();
            this.FillControls();
            this.SetControlsReadOnly();
            this.SetEvents();

            // Put in OK mode after loading, so the form opens as unchanged whatever the fill steps
            // did to the mode.
            this.SetFormMode(BoFormMode.fm_OK_MODE);

            // Overrides the caption just set with the one for the caller's mode. For example, an
            // add-mode caller sees "Inserir" while the form's own mode is still OK.
            this.SetTextButtonTranslation(this.cmdOk, formMode);
        }

        /// <summary>
        /// Registers the single bound control. Any value change on a bound control switches to the
        /// caller's mode and marks the working period modified, so date edits are tracked the same
        /// way as grid edits.
        /// </summary>
        private void SetBinds()
        {
            this._binds.Add(UndertakingProductPeriod.FieldsName.EffectiveDateInitial, this.txtEffectiveDateInitial);
            this._binds.OnChangeValue((s, e) =>
            {
                this.SetFormMode(this._formMode);
                this._periodTemp.SetModifyState();
            });
        }

        /// <summary>
        /// Loads bound controls from the working period, then binds the owner grid.
        /// </summary>
        private void FillControls()
        {
            this._binds.FillControls(this._periodTemp, null);
            this.FillOwners();
        }

        /// <summary>
        /// One chained assignment gives the date editor, the add drop-down and the remove button
        /// the value of `_canEdit`. Grid cells are only locked when editing is not allowed. This
        /// runs once, so nothing unlocks them later.
        /// </summary>
        private void SetControlsReadOnly()
        {
            this.txtEffectiveDateInitial.Enabled = this.dropDownAddOwnerOrBenef.Enabled = this.cmdRemove.Enabled = this._canEdit;
            if (!this._canEdit)
            {
                this.viewOwner.SetAllEditable(false);
                this._viewBeneficiearies.SetAllEditable(false);
            }
        }

        /// <summary>
        /// Binds a fresh list of the non-deleted owners, so soft-deleted owners disappear from the
        /// grid. The list holds the same owner objects as `_periodTemp.Owners`, so cell edits reach
        /// the model. Rows added to the grid list alone would not reach it, which is why
        /// `AddProductOwner` adds to `Owners` first and then calls this method.
        /// </summary>
        private void FillOwners()
        {
            this.viewOwner.GridControl.DataSource = this._periodTemp.Owners.Where(c => c.StateRecord != eState.Deleted).ToList();
        }

        /// <summary>
        /// The validating handlers are attached here, after both views exist. Cell-change and
        /// summary handlers are attached during formatting.
        /// </summary>
        private void SetEvents()
        {
            this.barButtonItemAddOwner.ItemClick += BarButtonItemAddOwner_ItemClick;
            this.barButtonItemAddBeneficiary.ItemClick += BarButtonItemAddBeneficiary_ItemClick;
            this.viewOwner.ValidatingEditor += ViewOwner_ValidatingEditor;
            this._viewBeneficiearies.ValidatingEditor += _viewBeneficiearies_ValidatingEditor;
        }

        /// <summary>
        /// Errors raised while adding are shown in a message box instead of escaping the menu
        /// click.
        /// </summary>
        private void BarButtonItemAddOwner_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.AddProductOwner();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void BarButtonItemAddBeneficiary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.AddProductBeneficiary();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Rejects a value outside 0 to 100 typed into an owner percentage column. For example, 120
        /// fails with "Valor inválido", while 0 and 100 pass. The exception is only a way to reach
        /// the catch, which sets the error text and marks the edit invalid. Any other exception
        /// inside the check, such as a failed conversion, is reported the same way.
        /// </summary>
        private void ViewOwner_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                GridView viewUnitOwners = sender as GridView;

                // The range check runs only when the focused column is one of the owner percentage
                // fields; other columns accept any value.
                if ((this.IsEditingFieldParticipationProductFromOwner(viewUnitOwners) || this.IsEditingFieldParticipationRentFromOwner(viewUnitOwners)) && (e.Value.To<decimal>() < 0 || e.Value.To<decimal>() > this.ONE_HUNDRED))
                    throw new Exception("Valor inválido");
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Applies the same 0 to 100 rule to the beneficiary rent percentage column.
        /// </summary>
        private void _viewBeneficiearies_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                GridView gridViewBeneficiearies = sender as GridView;
                if (this.IsEditingFieldParticipationRentFromBeneficiary(gridViewBeneficiearies) && (e.Value.To<decimal>() < 0 || e.Value.To<decimal>() > this.ONE_HUNDRED))
                    throw new Exception("Valor inválido");
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Defines the owner view: code, name and product-share columns, row expansion and
        /// cell-change handlers, the beneficiary detail level, the partner picker, and a footer
        /// total for the product share.
        /// </summary>
        private void FormatOwners(DBContractOne db, string companyDb)
        {
            var cardCodeColumn = this.viewOwner.Columns.AddField(UndertakingProductOwner.FieldsName.CardCode);
            cardCodeColumn.VisibleIndex = 0;
            cardCodeColumn.Caption = UndertakingProductOwner.FieldsDescription.CardCode;

            var cardNameColumn = this.viewOwner.Columns.AddField(UndertakingProductOwner.FieldsName.CardName);
            cardNameColumn.VisibleIndex = 1;
            cardNameColumn.Caption = UndertakingProductOwner.FieldsDescription.CardName;

            var percParticipationProductColumn = this.viewOwner.Columns.AddField(UndertakingProductOwner.FieldsName.PercentageParticipationProduct);
            percParticipationProductColumn.VisibleIndex = 2;
            percParticipationProductColumn.Caption = UndertakingProductOwner.FieldsDescription.PercentageParticipationProduct;

            // Gates which owner rows may open their beneficiary detail.
            this.viewOwner.MasterRowExpanding += new MasterRowCanExpandEventHandler(this.gridViewUnitOwner_MasterRowExpanding);
            this.viewOwner.CellValueChanged += new CellValueChangedEventHandler(this.gridViewUnitOwner_CellValueChanged);

            // The detail view and its pickers are set up before the owner partner picker and the
            // footer summary.
            this.FormatBeneficiaries(companyDb);
            this.FormatBusinesPartnerOwner();

            //Somatoria
            viewOwner.OptionsView.ShowFooter = true;
            GridGroupSummaryItem item = viewOwner.GroupSummary.Add();
            // A custom summary type means the footer value comes only from
            // `gridViewUnitOwner_CustomSummaryCalculate`, not from the grid's own aggregation.
            this.viewOwner.Columns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.viewOwner.Columns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].SummaryItem.DisplayFormat = "{0:n6}";
            this.viewOwner.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridViewUnitOwner_CustomSummaryCalculate);

            // Adds a link button on the owner code that opens the business partner object.
            this.viewOwner.Columns[UndertakingProductOwner.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            this.viewOwner.FormatNumericColumn("n6", UndertakingProductOwner.FieldsName.PercentageParticipationProduct);
        }

        /// <summary>
        /// Attaches a choose-from-list helper to the owner code and name columns. It uses the
        /// partner query for `eCardType.Account` and shows code and name in the picker. The helper
        /// is held only in a local variable; the form reacts to it through `AfterTryGetRecord`.
        /// </summary>
        private void FormatBusinesPartnerOwner()
        {
            var companyDb = Program.GetCompanyDb();
            var bpService = new BusinessPartnerService();
            var query = bpService.GetBusinessPartner(eCardType.Account, companyDb);

            var helper = new ChooseFromListHelper(
                this.viewOwner.Columns[UndertakingProductOwner.FieldsName.CardCode],
                this.viewOwner.Columns[UndertakingProductOwner.FieldsName.CardName],
                query,
                BusinessPartner.FieldsName.CardCode,
                BusinessPartner.FieldsName.CardName,
                "Procurar por Parceiros de Negócios".i18n()
                );
            helper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            helper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            helper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Writes the picked partner's code and name into the owner selected in the master view,
        /// refreshes the grid, and enters the caller's mode. Failures go to the status bar rather
        /// than a dialog. If no owner is selected, nothing changes.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                UndertakingProductOwner productOwner = this.viewOwner.GetSelected<UndertakingProductOwner>();
                if (productOwner == null)
                    return;

                productOwner.SetModifyState();
                productOwner.CardCode = e.Record.Field<string>(BusinessPartner.FieldsName.CardCode);
                productOwner.CardName = e.Record.Field<string>(BusinessPartner.FieldsName.CardName);
                this.viewOwner.RefreshData();
                this.SetFormMode(this._formMode);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// An owner row may expand only when it is a real owner with at least one beneficiary. An
        /// owner with zero beneficiaries stays collapsed, which is why `AddProductBeneficiary` adds
        /// the beneficiary before expanding.
        /// </summary>
        private void gridViewUnitOwner_MasterRowExpanding(object sender, MasterRowCanExpandEventArgs e)
        {
            var productOwner = this.viewOwner.GetRow(e.RowHandle) as UndertakingProductOwner;
            e.Allow = productOwner != null;

            if (productOwner != null)
                e.Allow = productOwner.Beneficiaries.Count > 0;
        }

        /// <summary>
        /// Any owner cell edit marks the selected owner modified, refreshes the view, switches mode
        /// and recalculates the beneficiary footer. The footer needs recalculating because it adds
        /// the owner's own rent share. The selected owner is used, not the row in `e.RowHandle`.
        /// </summary>
        private void gridViewUnitOwner_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var selectedOwner = this.viewOwner.GetSelected<UndertakingProductOwner>();
                if (selectedOwner == null)
                    return;

                selectedOwner.SetModifyState();
                viewOwner.RefreshData();
                this.SetFormMode(this._formMode);

                this._viewBeneficiearies.UpdateGroupSummary();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Footer total for the owner product share, summed from the model's non-deleted owners
        /// rather than from the grid rows. For example, owners at 60 and 40 plus a deleted owner at
        /// 25 give 100 formatted with two decimals, with separators following the current culture.
        /// </summary>
        private void gridViewUnitOwner_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            var gridView = sender as GridView;

            if (e.IsTotalSummary)
            {
                if (e.Item == gridView.Columns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].SummaryItem)
                {
                    List<UndertakingProductOwner> owners = this._periodTemp.Owners.NotDeleteds();
                    var totalProductParticipationSum = owners.Sum(c => c.PercentageParticipationProduct);
                    e.TotalValue = totalProductParticipationSum.ToString("n2");
                }
            }
        }

        /// <summary>
        /// Creates the beneficiary view on the same grid control and registers it as the detail
        /// level named "Beneficiaries". `ExpandMasterRow` calls elsewhere use the same name, so it
        /// must stay in step with them and with the owners' `Beneficiaries` collection.
        /// </summary>
        private void FormatBeneficiaries(string companyDb)
        {
            this._viewBeneficiearies = new GridView(this.gridOwner);
            this.gridOwner.LevelTree.Nodes.Add("Beneficiaries", this._viewBeneficiearies);
            // Only one detail level exists, so detail tabs are hidden.
            this.viewOwner.OptionsDetail.ShowDetailTabs = false;

            var cardCodeColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.CardCode);
            cardCodeColumn.VisibleIndex = 0;
            cardCodeColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.CardCode;

            var cardNameColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.CardName);
            cardNameColumn.VisibleIndex = 1;
            cardNameColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.CardName;

            var cntctPrsnCodeColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.CntctPrsnCode);
            cntctPrsnCodeColumn.VisibleIndex = 2;
            cntctPrsnCodeColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.CntctPrsnCode;
            // The contact code column is hidden. The contact picker uses it as its key and shows
            // the name column next to it.
            cntctPrsnCodeColumn.Visible = false;

            var cntctPrsnNameColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.CntctPrsnName);
            cntctPrsnNameColumn.VisibleIndex = 3;
            cntctPrsnNameColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.CntctPrsnName;

            var bankAbsEntryColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.BankAbsEntry);
            bankAbsEntryColumn.VisibleIndex = 4;
            bankAbsEntryColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.BankAbsEntry;
            // The bank entry column is hidden in the same way. The bank picker stores its key here
            // and shows the bank code column.
            bankAbsEntryColumn.Visible = false;

            var bankCodeColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.BankCode);
            bankCodeColumn.VisibleIndex = 5;
            bankCodeColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.BankCode;

            var bankAccountColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.BankAccount);
            bankAccountColumn.VisibleIndex = 6;
            bankAccountColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.BankAccount;
            // The account number, account name and branch columns are read-only; they are filled
            // only from the bank-account picker.
            bankAccountColumn.OptionsColumn.AllowEdit = false;

            var bankAccountName = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.BankAccountName);
            bankAccountName.VisibleIndex = 7;
            bankAccountName.Caption = UndertakingProductBeneficiary.FieldsDescription.BankAccountName;
            bankAccountName.OptionsColumn.AllowEdit = false;

            var bankBranchColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.BankBranch);
            bankBranchColumn.VisibleIndex = 8;
            bankBranchColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.BankBranch;
            bankBranchColumn.OptionsColumn.AllowEdit = false;

            var percParticipationRentColumn = this._viewBeneficiearies.Columns.AddField(UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent);
            percParticipationRentColumn.VisibleIndex = 9;
            percParticipationRentColumn.Caption = UndertakingProductBeneficiary.FieldsDescription.PercentageParticipationRent;
            // The rent footer is custom, computed in
            // `_gridViewBeneficiearies_CustomSummaryCalculate`.
            this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent].SummaryItem.DisplayFormat = "{0:n6}";


            this._viewBeneficiearies.OptionsView.ShowFooter = true;
            // Beneficiary rows have no further detail level.
            this._viewBeneficiearies.OptionsDetail.EnableMasterViewMode = false;
            this._viewBeneficiearies.OptionsView.ShowGroupPanel = false;
            this._viewBeneficiearies.OptionsView.ShowIndicator = false;

            // The beneficiary rows come straight from each owner's collection without the
            // filtering `FillOwners` applies, so deleted rows are hidden here by a row filter
            // instead.
            this._viewBeneficiearies.CustomRowFilter += new RowFilterEventHandler(this._gridViewBeneficiearies_CustomRowFilter);
            this._viewBeneficiearies.CellValueChanged += new CellValueChangedEventHandler(this._gridViewBeneficiearies_CellValueChanged);
            this._viewBeneficiearies.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this._gridViewBeneficiearies_CustomSummaryCalculate);
            // The link button on the beneficiary code runs `linkedButtonBusinessPartner_Click`
            // rather than a fixed object link.
            this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.CardCode].SetLinkedButton(this.linkedButtonBusinessPartner_Click, false);
            this._viewBeneficiearies.FormatNumericColumn("n6", UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent);

            // The pickers are created last because they look up the columns added above.
            this.FormatBusinesPartnerBeneficiary();
            this.FormatBusinessPartnerContact(companyDb);
            this.FormatBusinessPartnerBanckAcc(companyDb);
        }

        /// <summary>
        /// Opens the business partner of the focused beneficiary. With no focused beneficiary,
        /// `GetSelectedBeneficiary` returns null, the `CardCode` access throws, and the catch shows
        /// the exception as an error message.
        /// </summary>
        private void linkedButtonBusinessPartner_Click(object sender, System.EventArgs e)
        {
            try
            {
                var helper = new LinkedButtonHelper();
                var beneficiary = this.GetSelectedBeneficiary();
                var cardCode = beneficiary.CardCode;

                helper.ShowDocument(sender, cardCode, (int)BoLinkedObject.lf_BusinessPartner);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same setup as the owner picker, but bound to the beneficiary columns and using the
        /// partner query for `eCardType.Partners`.
        /// </summary>
        private void FormatBusinesPartnerBeneficiary()
        {
            var companyDb = Program.GetCompanyDb();
            var bpService = new BusinessPartnerService();
            var query = bpService.GetBusinessPartner(eCardType.Partners, companyDb);

            var helper = new ChooseFromListHelper(
                this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.CardCode],
                this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.CardName],
                query,
                BusinessPartner.FieldsName.CardCode,
                BusinessPartner.FieldsName.CardName,
                "Procurar por Parceiros de Negócios".i18n()
                );
            helper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            helper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            helper.AfterTryGetRecord += Choose_AfterTryGetRecord1;
        }

        /// <summary>
        /// Writes the picked partner into the focused beneficiary. While a beneficiary cell is
        /// edited, `FocusedView` is the detail view, so `masterView` here is the beneficiary view
        /// despite its name. Both the beneficiary and its owner are marked modified. On error,
        /// `e.Cancel` rejects the pick and the message goes to the status bar.
        /// </summary>
        private void Choose_AfterTryGetRecord1(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                GridView masterView = this.viewOwner.GridControl.FocusedView as GridView;
                UndertakingProductOwner owner = this.viewOwner.GetSelected<UndertakingProductOwner>();
                if (owner == null)
                    return;

                UndertakingProductBeneficiary beneficiary = masterView.GetFocusedRow() as UndertakingProductBeneficiary;
                if (beneficiary == null)
                    return;

                beneficiary.CardCode = e.Record.Field<string>(BusinessPartner.FieldsName.CardCode);
                beneficiary.CardName = e.Record.Field<string>(BusinessPartner.FieldsName.CardName);
                masterView.RefreshRow(masterView.FocusedRowHandle);
                beneficiary.SetModifyState();
                owner.SetModifyState();
                SetFormMode(this._formMode);

                // This local shadows the `viewOwner` field and holds the grid's focused view, not
                // the master owner view.
                GridView viewOwner = this.gridOwner.FocusedView as GridView;
                viewOwner.RefreshData();
                viewOwner.RefreshRow(viewOwner.FocusedRowHandle);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Starts with a query over all contacts of the company.
        /// `ChoosePartnerContact_BeforeTryGetRecord` replaces it on each use with one limited to
        /// the beneficiary's partner.
        /// </summary>
        private void FormatBusinessPartnerContact(string companyDb)
        {
            TableQuery query = new TableQuery(new BusinessPartnerContact(companyDb));
            var helper = new ChooseFromListHelper(
                this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.CntctPrsnCode],
                this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.CntctPrsnName],
                query,
                BusinessPartnerContact.FieldsName.CntctCode,
                BusinessPartnerContact.FieldsName.Name,
                "Procurar por pessoas de contato".i18n()
                );
            helper.VisbleColumns.Add(BusinessPartnerContact.FieldsName.CntctCode);
            helper.VisbleColumns.Add(BusinessPartnerContact.FieldsName.Name);
            helper.VisbleColumns.Add(BusinessPartnerContact.FieldsName.FirstName);
            helper.VisbleColumns.Add(BusinessPartnerContact.FieldsName.LastName);
            helper.BeforeTryGetRecord += ChoosePartnerContact_BeforeTryGetRecord;
            helper.AfterTryGetRecord += ChoosePartnerContact_AfterTryGetRecord;
        }

        /// <summary>
        /// Runs before the contact picker searches. If the focused beneficiary has no partner code
        /// yet, it cancels the pick with a status message. Otherwise it swaps in a query for that
        /// partner's contacts. With no focused beneficiary it returns without cancelling, leaving
        /// the helper's current query in place.
        /// </summary>
        private void ChoosePartnerContact_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                UndertakingProductBeneficiary beneficiary = this.GetSelectedBeneficiary();
                if (beneficiary == null)
                    return;

                if (string.IsNullOrEmpty(beneficiary.CardCode))
                {
                    this.SetTextOnStatusBar("Informe o beneficiário.".i18n());
                    e.Cancel = true;
                    return;
                }

                string companyDb = Program.GetCompanyDb();
                (sender as ChooseFromListHelper).Query = this._partnerContactRepository.GetTableQueryPartnerContact(companyDb, beneficiary.CardCode, true);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Copies the picked contact's integer code and name into the focused beneficiary,
        /// refreshes that row, and marks the beneficiary and owner modified.
        /// </summary>
        private void ChoosePartnerContact_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                GridView masterView = this.viewOwner.GridControl.FocusedView as GridView;
                UndertakingProductOwner owner = this.viewOwner.GetSelected<UndertakingProductOwner>();
                if (owner == null)
                    return;

                UndertakingProductBeneficiary beneficiary = this.GetSelectedBeneficiary();
                if (beneficiary == null)
                    return;

                beneficiary.CntctPrsnCode = e.Record.Field<int>(BusinessPartnerContact.FieldsName.CntctCode);
                beneficiary.CntctPrsnName = e.Record.Field<string>(BusinessPartnerContact.FieldsName.Name);
                masterView.RefreshRow(masterView.FocusedRowHandle);
                beneficiary.SetModifyState();
                owner.SetModifyState();
                this.SetFormMode(this._formMode);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Bank-account picker: the account entry goes to the hidden bank entry column and the bank
        /// code is shown. The starting query is replaced per partner before each search.
        /// </summary>
        private void FormatBusinessPartnerBanckAcc(string companyDb)
        {
            TableQuery query = new TableQuery(new BusinessPartnerBankAccount(companyDb));
            var helper = new ChooseFromListHelper(
                this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.BankAbsEntry],
                this._viewBeneficiearies.Columns[UndertakingProductBeneficiary.FieldsName.BankCode],
                query,
                BusinessPartnerBankAccount.FieldsName.AbsEntry,
                BusinessPartnerBankAccount.FieldsName.BankCode,
                "Procurar por pessoas de contato".i18n()
                );
            helper.VisbleColumns.Add(BusinessPartnerBankAccount.FieldsName.AbsEntry);
            helper.VisbleColumns.Add(BusinessPartnerBankAccount.FieldsName.BankCode);
            helper.VisbleColumns.Add(BusinessPartnerBankAccount.FieldsName.Country);
            helper.VisbleColumns.Add(BusinessPartnerBankAccount.FieldsName.Account);
            helper.VisbleColumns.Add(BusinessPartnerBankAccount.FieldsName.AcctName);
            helper.VisbleColumns.Add(BusinessPartnerBankAccount.FieldsName.Branch);
            helper.BeforeTryGetRecord += ChooseBusPartnerBankAcc_BeforeTryGetRecord;
            helper.AfterTryGetRecord += ChooseBusPartnerBankAcc_AfterTryGetRecord;
        }

        /// <summary>
        /// Same guard as the contact picker. A beneficiary partner code is required, and the query
        /// is narrowed to that partner's bank accounts.
        /// </summary>
        private void ChooseBusPartnerBankAcc_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                UndertakingProductBeneficiary beneficiary = this.GetSelectedBeneficiary();
                if (beneficiary == null)
                    return;

                if (string.IsNullOrEmpty(beneficiary.CardCode))
                {
                    this.SetTextOnStatusBar("Informe o beneficiário.".i18n());
                    e.Cancel = true;
                    return;
                }

                string companyDb = Program.GetCompanyDb();
                (sender as ChooseFromListHelper).Query = this._partnerBankAccServ.GetTableQueryBusinessPartnerBankAccount(companyDb, beneficiary.CardCode);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Reads the picked account's fields and validates them before assigning anything. A record
        /// that fails validation leaves the beneficiary unchanged, cancels the pick, and shows the
        /// reason in the status bar.
        /// </summary>
        private void ChooseBusPartnerBankAcc_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                GridView masterView = this.viewOwner.GridControl.FocusedView as GridView;
                UndertakingProductOwner owner = this.viewOwner.GetSelected<UndertakingProductOwner>();
                if (owner == null)
                    return;

                UndertakingProductBeneficiary beneficiary = this.GetSelectedBeneficiary();
                if (beneficiary == null)
                    return;

                int bankAbsEntry = e.Record.Field<int>(BusinessPartnerBankAccount.FieldsName.AbsEntry);
                string bankCode = e.Record.Field<string>(BusinessPartnerBankAccount.FieldsName.BankCode);
                string account = e.Record.Field<string>(BusinessPartnerBankAccount.FieldsName.Account);
                string branch = e.Record.Field<string>(BusinessPartnerBankAccount.FieldsName.Branch);

                // Throws when a chosen account lacks a bank code, account number or branch; see
                // `ValidateBankFields`.
                this.ValidateBankFields(bankAbsEntry, bankCode, account, branch);

                beneficiary.BankAbsEntry = bankAbsEntry;
                beneficiary.BankCode = bankCode;
                beneficiary.BankAccount = account;
                beneficiary.BankAccountName = e.Record.Field<string>(BusinessPartnerBankAccount.FieldsName.AcctName);
                beneficiary.BankBranch = branch;

                masterView.RefreshRow(masterView.FocusedRowHandle);
                beneficiary.SetModifyState();
                owner.SetModifyState();
                this.SetFormMode(this._formMode);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// For each beneficiary row, `e.Handled` tells the grid to use `e.Visible`. Rows in the
        /// deleted state are hidden but stay in the owner's `Beneficiaries` collection. Rows that
        /// are not beneficiaries are left to the grid's default filtering.
        /// </summary>
        private void _gridViewBeneficiearies_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            try
            {
                var row = ((sender as GridView).DataController.GetListSourceRow(e.ListSourceRow) as UndertakingProductBeneficiary);
                if (row == null)
                    return;

                e.Handled = true;
                e.Visible = row.StateRecord != eState.Deleted;
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// A beneficiary cell edit marks the edited beneficiary and the focused owner modified,
        /// then forces the owner view's footer to recalculate.
        /// </summary>
        private void _gridViewBeneficiearies_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var gridViewBeneficiearies = this.gridOwner.FocusedView as GridView;
                var editedBeneficiary = gridViewBeneficiearies.GetSelected<UndertakingProductBeneficiary>();
                if (editedBeneficiary == null)
                    return;

                var selectedOwner = this.viewOwner.GetFocusedRow() as UndertakingProductOwner;
                if (selectedOwner == null)
                    return;

                selectedOwner.SetModifyState();
                editedBeneficiary.SetModifyState();
                this.SetFormMode(this._formMode);

                // Recalculation goes through the data controller's non-public
                // `CalcTotalSummaryItem`, found by reflection. If that method is not found,
                // `GetMethod` returns null, the `Invoke` throws, and the message ends up in the
                // status bar.
                var p = this.viewOwner.DataController.GetType().GetMethod("CalcTotalSummaryItem", BindingFlags.NonPublic | BindingFlags.Instance);
                // Recalculates the first item in the owner view's total summary collection.
                p.Invoke(this.viewOwner.DataController, new object[] { this.viewOwner.DataController.TotalSummary[0] });
                this.viewOwner.RefreshData();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Rent footer for the selected owner: the sum of its non-deleted beneficiaries' rent
        /// shares plus the owner's own rent share. For example, beneficiaries at 30 and 20 with an
        /// owner share of 50 give 100 formatted with two decimals. With no selected owner, no total
        /// is set.
        /// </summary>
        private void _gridViewBeneficiearies_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            var gridView = sender as GridView;

            if (e.IsTotalSummary)
            {
                if (e.Item == gridView.Columns[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent].SummaryItem)
                {
                    var owner = this.viewOwner.GetSelected<UndertakingProductOwner>();
                    if (owner == null)
                        return;

                    var totalRentParticipationSum = owner.Beneficiaries.NotDeleteds().Sum(c => c.PercentageParticipationRent);
                    totalRentParticipationSum += owner.PercentageParticipationRent;
                    e.TotalValue = totalRentParticipationSum.ToString("n2");
                }
            }
        }

        /// <summary>
        /// Returns the selected owner of the given view. When `valid` is true and nothing is
        /// selected, it also posts a status message, so callers only need to check for null.
        /// </summary>
        private UndertakingProductOwner GetSelectedOwner(GridView view, bool valid = true)
        {
            var owner = view.GetSelected<UndertakingProductOwner>();
            if (owner == null && valid)
                this.SetTextOnStatusBar("Proprietário não selecionado".i18n());

            return owner;
        }

        /// <summary>
        /// Same pattern for a beneficiary selected in the given view.
        /// </summary>
        private UndertakingProductBeneficiary GetSElectedBeneficiary(GridView view, bool valid = true)
        {
            var beneficiary = view.GetSelected<UndertakingProductBeneficiary>();
            if (beneficiary == null && valid)
                this.SetTextOnStatusBar("Beneficiário não selecionado".i18n());

            return beneficiary;
        }

        /// <summary>
        /// Creates an owner, adds it to the model, and rebinds the grid because the bound list is a
        /// copy made by `FillOwners`. It then focuses the last row, where the new owner is expected
        /// to appear, and opens the name editor.
        /// </summary>
        private void AddProductOwner()
        {
            var owner = DBContractOne.CreateObject<UndertakingProductOwner>();
            this._periodTemp.Owners.Add(owner);
            this.SetFormMode(this._formMode);
            this.FillOwners();

            //Formatar
            this.viewOwner.RefreshData();
            this.viewOwner.FocusedRowHandle = this.viewOwner.RowCount - 1;
            this.viewOwner.FocusedColumn = this.viewOwner.Columns[UndertakingProductOwner.FieldsName.CardName];
            this.viewOwner.ShowEditor();
        }

        /// <summary>
        /// Adds a beneficiary to the selected owner; with no owner selected, only a status message
        /// appears. Rebinding lets `gridViewUnitOwner_MasterRowExpanding` see a non-zero count, so
        /// the expansion succeeds. The new row, the last in the detail, is then focused for
        /// editing.
        /// </summary>
        private void AddProductBeneficiary()
        {
            var owner = this.GetSelectedOwner(this.viewOwner);
            if (owner == null)
                return;

            var beneficiary = DBContractOne.CreateObject<UndertakingProductBeneficiary>();
            owner.Beneficiaries.Add(beneficiary);
            owner.SetModifyState();
            this.SetFormMode(this._formMode);

            this.gridOwner.RefreshDataSource();

            this.viewOwner.ExpandMasterRow(this.viewOwner.FocusedRowHandle, "Beneficiaries");

            var detailView = this.viewOwner.GetVisibleDetailView(this.viewOwner.FocusedRowHandle) as GridView;
            // The detail view can still be null, for example when it is not visible, and then the
            // form simply skips focusing the new row.
            if (detailView == null)
                return;

            detailView.RefreshData();
            detailView.FocusedColumn = detailView.Columns[UndertakingProductBeneficiary.FieldsName.CardName];
            detailView.FocusedRowHandle = detailView.RowCount - 1;
            detailView.ShowEditor();
        }

        /// <summary>
        /// Acts only when the focused view is the master owner view. Owners still in the Added
        /// state are removed from the collection. Any other owner is soft-deleted by setting its
        /// state to Deleted, and only this path changes the form mode. Both paths rebind the grid.
        /// </summary>
        private void RemoveOwner(GridView view)
        {
            if (view != this.viewOwner)
                return;

            var owner = this.GetSelectedOwner(view);
            if (owner == null)
                return;

            if (!this.UserConfirm("Deseja remover o proprietário {0}?".i18n(owner.CardName)))
                return;

            if (Verify.IsEqualStateRecord(owner, eState.Added))
                this._periodTemp.Owners.Remove(owner);
            else
            {
                owner.StateRecord = eState.Deleted;
                this.SetFormMode(this._formMode);
            }

            this.FillOwners();
            this.gridOwner.RefreshDataSource();
        }

        /// <summary>
        /// The focused row of the given view is cast to a beneficiary. In the master view it is an
        /// owner, so the cast gives null and the method returns. Added beneficiaries are removed
        /// outright; others are marked Deleted and their owner modified. The detail is then
        /// re-expanded and its footer recalculated.
        /// </summary>
        private void RemoveBeneficiary(GridView view)
        {
            var beneficiary = view.GetRow(view.FocusedRowHandle) as UndertakingProductBeneficiary;

            if (beneficiary == null)
                return;

            var owner = this.GetSelectedOwner(this.viewOwner);
            if (owner == null)
                return;

            if (!this.UserConfirm("Deseja remover o beneficiário {0}?".i18n(beneficiary.CardName)))
                return;

            if (Verify.IsEqualStateRecord(beneficiary, eState.Added))
                owner.Beneficiaries.Remove(beneficiary);
            else
            {
                beneficiary.StateRecord = eState.Deleted;
                owner.SetModifyState();
                this.SetFormMode(this._formMode);
            }

            this.FillOwners();
            this.gridOwner.RefreshDataSource();

            this.viewOwner.ExpandMasterRow(this.viewOwner.FocusedRowHandle, "Beneficiaries");
            this._viewBeneficiearies.UpdateGroupSummary();
        }

        /// <summary>
        /// Compares the focused column's field name; if no column is focused, the null access
        /// throws, and the validating handler reports the edit as invalid.
        /// </summary>
        private bool IsEditingFieldParticipationProductFromOwner(GridView view)
        {
            return view.FocusedColumn.FieldName.Equals(UndertakingProductOwner.FieldsName.PercentageParticipationProduct);
        }

        private bool IsEditingFieldParticipationRentFromOwner(GridView view)
        {
            return view.FocusedColumn.FieldName.Equals(UndertakingProductOwner.FieldsName.PercentageParticipationRent);
        }

        private bool IsEditingFieldParticipationRentFromBeneficiary(GridView view)
        {
            return view.FocusedColumn.FieldName.Equals(UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent);
        }

        /// <summary>
        /// Calls `UpdateFormMode` only when the base form's mode actually differs, but always
        /// refreshes the OK caption for the requested mode.
        /// </summary>
        private void SetFormMode(Obberel.UI.BoFormMode boFormMode)
        {
            if (!this.FormMode.Equals(boFormMode))
                this.UpdateFormMode(this.cmdOk, boFormMode);

            this.SetTextButtonTranslation(this.cmdOk, boFormMode);
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(this.lblPeriod);
            LanguageExtensionUI.SetText(this.cmdCancel);
            LanguageExtensionUI.SetText(this.cmdOk);
            LanguageExtensionUI.SetText(this.cmdRemove);
            LanguageExtensionUI.SetText(dropDownAddOwnerOrBenef);
            LanguageExtensionUI.SetCaption(barButtonItemAddOwner);
            LanguageExtensionUI.SetCaption(barButtonItemAddBeneficiary);
        }

        /// <summary>
        /// Returns the focused row of the grid's focused view, if it is a beneficiary, but only
        /// while an owner is selected in the master view. When focus is on an owner row, the cast
        /// gives null.
        /// </summary>
        private UndertakingProductBeneficiary GetSelectedBeneficiary()
        {
            GridView masterView = this.viewOwner.GridControl.FocusedView as GridView;
            UndertakingProductOwner owner = this.viewOwner.GetSelected<UndertakingProductOwner>();
            if (owner == null)
                return null;

            return masterView.GetFocusedRow() as UndertakingProductBeneficiary;
        }

        /// <summary>
        /// An entry of 0 means no bank account was chosen, and all checks are skipped. Any other
        /// entry needs a bank code, account number and branch. For example, entry 5 with an empty
        /// branch throws the branch message.
        /// </summary>
        private void ValidateBankFields(int bankAbsEntry, string bankCode, string bankAccount, string bankBranch)
        {
            if (!decimal.Zero.Equals(bankAbsEntry))
            {
                if (string.IsNullOrEmpty(bankCode))
                    throw new Exception("Banco informado não possui código do banco.".i18n());

                if (string.IsNullOrEmpty(bankAccount))
                    throw new Exception("Banco informado não possui Nº da conta.".i18n());

                if (string.IsNullOrEmpty(bankBranch))
                    throw new Exception("Banco informado não possui agência.".i18n());
            }
        }

        /// <summary>
        /// Asks for confirmation, copies the bound controls back into the working period, then
        /// saves it with the product. `FillClass` must come before the save, or date edits would be
        /// lost. The wait cursor is reset by the `finally` in `cmdOk_Click`. If saving throws, the
        /// mode is not reset, and the caller shows the error.
        /// </summary>
        private void Save()
        {
            if (!this.UserConfirm("Deseja salvar as alterações?".i18n()))
                return;

            this.Cursor = Cursors.WaitCursor;

            this._binds.FillClass(this._periodTemp);

            this._periodServ.SaveProductPeriod(this._product, this._periodTemp);

            this.SetFormMode(BoFormMode.fm_OK_MODE);
            this.ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        private void dropDownAddOwnerOrBenef_Click(object sender, EventArgs e)
        {
            try
            {
                // With no owners, a beneficiary cannot be added, so the click skips the menu and
                // adds an owner.
                if (this._periodTemp.Owners.Count == 0)
                    this.AddProductOwner();
                else
                    this.dropDownAddOwnerOrBenef.ShowDropDown();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Passes the focused view to both removers. Each one ignores a view of the wrong kind, so
        /// exactly one of them acts.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            try
            {
                GridView viewUnitOwners = this.gridOwner.FocusedView as GridView;

                this.RemoveOwner(viewUnitOwners);
                this.RemoveBeneficiary(viewUnitOwners);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// When the base form reports add or update mode and the period can be edited, OK saves and
        /// leaves the form open. `Save` then returns to OK mode. Otherwise OK closes the dialog
        /// with `DialogResult.OK`.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsFormAddOrUpdate() && this._canEdit)
                {
                    this.Save();
                    return;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                // Restores the cursor that `Save` set, whether saving succeeded, was declined or
                // threw.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes without saving. Changes made so far remain only in `_periodTemp`.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Maps each mode to the OK button caption. Update and edit share one caption, and view
        /// shares OK's. Any mode not listed leaves the text unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, Obberel.UI.BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE: pButton.Text = "&OK".i18n(); break;
                case BoFormMode.fm_ADD_MODE: pButton.Text = "&Inserir".i18n(); break;
                case BoFormMode.fm_UPDATE_MODE: pButton.Text = "&Atualizar".i18n(); break;
                case BoFormMode.fm_EDIT_MODE: pButton.Text = "&Atualizar".i18n(); break;
                case BoFormMode.fm_VIEW_MODE: pButton.Text = "&OK".i18n(); break;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the popup menu and the bar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. `BeginInit`/`EndInit` and `SuspendLayout`/`ResumeLayout` bracket the
        /// setup so the components apply their settings together. The beneficiary view is not
        /// created here but in `FormatBeneficiaries`. The date editor uses a regular-expression
        /// mask that also serves as its display format.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            groupBox1 = new Obberel.UI.GroupBox();
            lblPeriod = new Obberel.UI.StaticText();
            txtEffectiveDateInitial = new Obberel.UI.EditDateTime();
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            gridOwner = new Obberel.UI.DataGrid();
            viewOwner = new GridView();
            cmdRemove = new Obberel.UI.Button();
            dropDownAddOwnerOrBenef = new DevExpress.XtraEditors.DropDownButton();
            popupMenu1 = new PopupMenu(components);
            barButtonItemAddOwner = new BarButtonItem();
            barButtonItemAddBeneficiary = new BarButtonItem();
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtEffectiveDateInitial.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEffectiveDateInitial.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridOwner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewOwner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(lblPeriod);
            groupBox1.Controls.Add(txtEffectiveDateInitial);
            groupBox1.Location = new System.Drawing.Point(7, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(648, 62);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // lblPeriod
            // 
            lblPeriod.LinkedTo = txtEffectiveDateInitial;
            lblPeriod.Location = new System.Drawing.Point(10, 19);
            lblPeriod.Name = "lblPeriod";
            lblPeriod.Size = new System.Drawing.Size(57, 20);
            lblPeriod.TabIndex = 192;
            lblPeriod.Text = "Vigência";
            // 
            // txtEffectiveDateInitial
            // 
            txtEffectiveDateInitial.DataSourceInformation = null;
            txtEffectiveDateInitial.EditValue = null;
            txtEffectiveDateInitial.Location = new System.Drawing.Point(67, 19);
            txtEffectiveDateInitial.Name = "txtEffectiveDateInitial";
            txtEffectiveDateInitial.Properties.Appearance.Options.UseTextOptions = true;
            txtEffectiveDateInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEffectiveDateInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtEffectiveDateInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEffectiveDateInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtEffectiveDateInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEffectiveDateInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtEffectiveDateInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEffectiveDateInitial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtEffectiveDateInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtEffectiveDateInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtEffectiveDateInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtEffectiveDateInitial.Properties.Mask.ShowPlaceHolders = false;
            txtEffectiveDateInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtEffectiveDateInitial.Size = new System.Drawing.Size(86, 20);
            txtEffectiveDateInitial.TabIndex = 1;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 322);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 7;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(7, 322);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 6;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridOwner
            // 
            gridOwner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridOwner.DontSavePosition = false;
            gridOwner.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridOwner.Location = new System.Drawing.Point(7, 68);
            gridOwner.MainView = viewOwner;
            gridOwner.Name = "gridOwner";
            gridOwner.Size = new System.Drawing.Size(648, 242);
            gridOwner.TabIndex = 3;
            gridOwner.ViewCollection.AddRange(new BaseView[] { viewOwner });
            // 
            // viewOwner
            // 
            viewOwner.GridControl = gridOwner;
            viewOwner.Name = "viewOwner";
            viewOwner.OptionsView.ShowGroupPanel = false;
            // 
            // cmdRemove
            // 
            cmdRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdRemove.Location = new System.Drawing.Point(580, 322);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new System.Drawing.Size(75, 23);
            cmdRemove.TabIndex = 5;
            cmdRemove.Text = "Remover";
            cmdRemove.Click += cmdRemove_Click;
            // 
            // dropDownAddOwnerOrBenef
            // 
            dropDownAddOwnerOrBenef.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            dropDownAddOwnerOrBenef.DropDownControl = popupMenu1;
            dropDownAddOwnerOrBenef.Location = new System.Drawing.Point(499, 322);
            dropDownAddOwnerOrBenef.Name = "dropDownAddOwnerOrBenef";
            dropDownAddOwnerOrBenef.Size = new System.Drawing.Size(75, 23);
            dropDownAddOwnerOrBenef.TabIndex = 4;
            dropDownAddOwnerOrBenef.Text = "Adicionar";
            dropDownAddOwnerOrBenef.Click += dropDownAddOwnerOrBenef_Click;
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemAddOwner), new LinkPersistInfo(barButtonItemAddBeneficiary) });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItemAddOwner
            // 
            barButtonItemAddOwner.Caption = "Proprietário";
            barButtonItemAddOwner.Id = 0;
            barButtonItemAddOwner.Name = "barButtonItemAddOwner";
            // 
            // barButtonItemAddBeneficiary
            // 
            barButtonItemAddBeneficiary.Caption = "Beneficiário";
            barButtonItemAddBeneficiary.Id = 1;
            barButtonItemAddBeneficiary.Name = "barButtonItemAddBeneficiary";
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonItemAddOwner, barButtonItemAddBeneficiary });
            barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(661, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 353);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(661, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 353);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(661, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 353);
            // 
            // UndertakingProductOwnerForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(661, 353);
            Controls.Add(cmdRemove);
            Controls.Add(dropDownAddOwnerOrBenef);
            Controls.Add(gridOwner);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(groupBox1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "UndertakingProductOwnerForm";
            Text = "Administração de proprietários e beneficiários";
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtEffectiveDateInitial.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEffectiveDateInitial.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridOwner).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewOwner).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
