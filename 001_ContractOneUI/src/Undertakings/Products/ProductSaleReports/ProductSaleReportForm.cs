/*
 * A modal form for building, listing and saving product sale reports for one contract. The user
 * picks a contract, checks revenue types, sets a date range, then "Gerar/Listar" asks
 * IProductSaleReportService to generate reports into _prodSaleReports, which backs the grid. Grid
 * edits mark reports modified, and OK validates them, attaches the attachment list and saves them
 * through the service. Initialize must run before any Fill method, because it creates the service,
 * settings, list and attachment helper those methods use. The constructors differ in what they
 * preload and in whether SetEvents is wired.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    public partial class ProductSaleReportForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Created in Initialize and used to fetch revenue types, generate reports and save them.
        /// </summary>
        private IProductSaleReportService _saleReportServ;
        /// <summary>
        /// The list Save works on. Generation and the single-report constructor bind the grid to
        /// this same instance, so grid edits land directly in it.
        /// </summary>
        private List<ProductSaleReport> _prodSaleReports;
        /// <summary>
        /// Supplies RevenueTypeDefault, which FillRevenueType uses when the contract has no revenue
        /// types of its own.
        /// </summary>
        private Setting _setting;
        /// <summary>
        /// Wraps the attachment grid and its five buttons. Its Atachments list is copied onto every
        /// report in SetAttachments.
        /// </summary>
        private AtachmentHelper<ProductSaleReportAtach> _atachmentHelper;

        /// <summary>
        /// Blank form for generating new reports. It opens in Ok mode and stays editable, because
        /// SetViewEdit is not called here.
        /// </summary>
        public ProductSaleReportForm()
        {
            Permission.HasPermission(Security.ProductSaleReport, PermissionType.Add);
            InitializeComponent();
            Initialize();
            SetEvents();
            UpdateFormMode(cmdOk, BoFormMode.Ok);
        }

        /// <summary>
        /// Opens one existing report. The grid, filter controls and attachments are filled before
        /// SetEvents, so nothing raised while filling reaches the handlers or marks the report
        /// modified. SetViewEdit locks the controls only when formMode is Ok.
        /// </summary>
        public ProductSaleReportForm(ProductSaleReport saleReport, BoFormMode formMode)
        {
            Permission.HasPermission(Security.ProductSaleReport, PermissionType.Add);
            InitializeComponent();
            Initialize();
            FillGridSaleReportBy(saleReport);
            FillSaleReportControlsBy(saleReport);
            FillProductSaleReportAttachmentBy(saleReport);
            SetEvents();
            this.SetViewEdit(formMode);
            UpdateFormMode(cmdOk, formMode);
        }

        private void FillProductSaleReportAttachmentBy(ProductSaleReport saleReport)
        {
            // Loads the report's attachments before they are handed to the helper, which then owns
            // that list for display and editing.
            saleReport.FillAttchments();
            _atachmentHelper.Atachments = saleReport.Attchments;
        }

        /// <summary>
        /// Shows several reports read-only. The grid is bound to the caller's list rather than
        /// _prodSaleReports, and SetEvents is not called, so Save finds _prodSaleReports empty and
        /// returns without saving.
        /// </summary>
        public ProductSaleReportForm(List<ProductSaleReport> saleReports)
        {
            Permission.HasPermission(Security.ProductSaleReport, PermissionType.Add);
            InitializeComponent();
            Initialize();
            this.FillGridSaleReportBy(saleReports);
            this.FillSaleReportControlsBy(saleReports);
            this.SetViewEdit(BoFormMode.Ok);
            UpdateFormMode(cmdOk, BoFormMode.Ok);
        }

        private void Initialize()
        {
            // The database context and grid helper are needed only while formatting the grid and
            // controls, so they stay local.
            var db = new DBContractOne();
            string companyDb = Program.GetCompanyDb();
            var ext = new GridViewExtensionsHelper(companyDb);
            _setting = Setting.GetSetting();
            _saleReportServ = new ProductSaleReportService();
            _prodSaleReports = new List<ProductSaleReport>();
            this.FormatGridSaleReportLine(db, ext);
            this.FormatSaleReportControls(db);
            this.FormatAtachmes();
            // Runs last so localized texts overwrite the texts set by the designer and the
            // formatting calls.
            SetAllText();
        }

        private void FormatAtachmes()
        {
            // The helper takes the attachment view and the add, update, delete, view and save-as
            // buttons.
            _atachmentHelper = new AtachmentHelper<ProductSaleReportAtach>(atachView, addAtachButton, updateAtachButton, delAtachButton, viewAtachButton, saveAsAtachButton);
            _atachmentHelper.FormatGrid();
        }

        private void SetEvents()
        {
            viewProdSaleReport.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(ViewProdSaleReport_CellValueChanged);
            viewProdSaleReport.ShowingEditor += new CancelEventHandler(ViewProdSaleReport_ShowingEditor);
            cboRevenueType.QueryPopUp += new CancelEventHandler(CboRevenueType_QueryPopUp);
        }

        private void ViewProdSaleReport_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // GetSelected returns null when no row is selected. In that case the edit is
                // ignored and the form mode is left unchanged.
                var item = viewProdSaleReport.GetSelected<ProductSaleReport>();
                if (item == null) return;
                // Marking the report modified lets ValidPermissions require the edit permission
                // and tells the service to update it on save.
                item.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewProdSaleReport_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var item = viewProdSaleReport.GetSelected<ProductSaleReport>();
                if (item == null) return;
                // Blocks editing on reports that are inactive or whose source is the control shop.
                // Other rows can edit only the columns allowed in FormatGridSaleReportLine.
                e.Cancel = !item.IsActive() || item.IsSourceControlShop();
            }
            catch (Exception ex)
            {
                // Errors go to the status bar for fifteen seconds rather than a dialog, since this
                // handler runs whenever an editor is about to open.
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.FIFTEEN_SECONDS, BoStatusBarMessageType.Error);
            }
        }

        private void CboRevenueType_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                var contractId = this.GetContractIdByControl();
                if (0M.Equals(contractId))
                {
                    // Cancel is set before the throw so the popup stays closed when the catch
                    // shows the message.
                    e.Cancel = true;
                    throw new Exception("Contrato não informado.".i18n());
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void FormatGridSaleReportLine(DBContractOne db, GridViewExtensionsHelper ext)
        {
            // Lookup parameters that let the Status and Source columns show descriptions from
            // their tables instead of raw ids.
            var saleStatus = viewProdSaleReport.CreateFormatGridParam<ProductSaleReportStatus>(db
                , ProductSaleReport.FieldsName.Status, ProductSaleReportStatus.FieldsName.ID, ProductSaleReportStatus.FieldsName.Description);
            var revenueType = viewProdSaleReport.CreateFormatGridParam<ProductSaleReportSource>(db
                , ProductSaleReport.FieldsName.Source, ProductSaleReportSource.FieldsName.ID, ProductSaleReportSource.FieldsName.Description);
            viewProdSaleReport.FormatGrid<ProductSaleReport>(db, saleStatus, revenueType, ext.GetProductRevenueType());
            List<string> visibles = new List<string>() {
                ProductSaleReport.FieldsName.SaleDate,
                ProductSaleReport.FieldsName.RevenueTypeId,
                ProductSaleReport.FieldsName.SaleValue,
                ProductSaleReport.FieldsName.Status,
                ProductSaleReport.FieldsName.TransactionsNumber,
            };
            List<string> editables = new List<string>()
            {
                ProductSaleReport.FieldsName.SaleValue,
                ProductSaleReport.FieldsName.RevenueTypeId,
                ProductSaleReport.FieldsName.TransactionsNumber
            };
            // Editability is set before visibility. Only SaleValue, RevenueTypeId and
            // TransactionsNumber are editable, and all three are also in the visible list.
            viewProdSaleReport.SetEditableOnly(editables);
            viewProdSaleReport.SetVisbleOnly(visibles);
            // SaleValue is shown with two decimals, TransactionsNumber with none, and SaleDate in
            // the long date pattern "D".
            viewProdSaleReport.FormatNumericColumn("n2", ProductSaleReport.FieldsName.SaleValue);
            viewProdSaleReport.FormatNumericColumn("n0", ProductSaleReport.FieldsName.TransactionsNumber);
            viewProdSaleReport.FormatDateColumn("D", ProductSaleReport.FieldsName.SaleDate);
        }

        private void FormatSaleReportControls(DBContractOne db)
        {
            LinkedButtonHelper lnk = new LinkedButtonHelper();
            // Links the small button next to the contract field to txtContractId.
            lnk.SetContract(this.lnkContract, this.txtContractId);
            this.FormatContract();
            this.FormatRmvCalculationType(db);
            this.FormatRevenueType();
        }

        private TableQuery GetContractQuery()
        {
            // Limits lookup results to contracts whose status is Active, combined with a group
            // that accepts a null ProductSaleReportType or the Contract type, joined by OR.
            Contract contract = DBContractOne.CreateObject<Contract>();
            var query = new TableQuery(contract);
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(contract.Collumns[Contract.FieldsName.ProductSaleReportType], eCondition.IsNull)
                , new QueryParam(contract.Collumns[Contract.FieldsName.ProductSaleReportType], ProductSaleReportTypeEnum.Contract) { Relationship = eRelationship.OR }
            });
            return query;
        }

        private void FormatContract()
        {
            // This initial query has no filters. Choose_BeforeTryGetRecord replaces it with
            // GetContractQuery before every lookup.
            var cht = DBContractOne.CreateObject<Contract>();
            TableQuery query = new TableQuery(cht);
            // Binds the contract id field and the alternate-number button field to the contract
            // table. The lookup list shows id, alternate number, card code and card name.
            ChooseFromListHelper choose = new ChooseFromListHelper(this.txtContractId, this.txtBtnCntAlternativeNumber
                , query, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Contratos".i18n());
            choose.VisbleColumns.Add(Contract.FieldsName.Id);
            choose.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            choose.VisbleColumns.Add(Contract.FieldsName.CardCode);
            choose.VisbleColumns.Add(Contract.FieldsName.CardName);
            choose.BeforeTryGetRecord += Choose_BeforeTryGetRecord;
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        private void Choose_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var helper = (ChooseFromListHelper)sender;
                // A new query is built on each lookup, so the active-status and report-type
                // filters apply to every search.
                helper.Query = this.GetContractQuery();
            }
            catch (Exception ex)
            {
                // Cancelling here stops the record lookup when the query can't be built.
                e.Cancel = true;
                this.ShowMessageError(ex);
            }
        }

        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // The chosen record's id is converted to int before the RMV calculation type and
                // the revenue types are refreshed for that contract.
                var contractId = ConvertExtentions.To<int>(e.Record[Contract.FieldsName.Id]);
                if (!0M.Equals(contractId))
                {
                    this.FillRmvCalculationTypeId(contractId);
                    // An empty list makes FillRevenueType take the types to check from the reports
                    // already in the grid, if any.
                    this.FillRevenueType(new List<int>(), contractId);
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.ShowMessageError(ex);
            }
        }

        private void FormatRmvCalculationType(DBContractOne db)
        {
            // Loads the combo items from RmvCalculationType. FillRmvCalculationTypeId later
            // selects by index, so the item order here must match the enum's numeric values.
            cbRmvCalculationTypeId.FillValues<RmvCalculationType, RmvCalculationTypeEnum>(db);
        }

        private void FormatRevenueType()
        {
            var revenueTypes = new List<ProductRevenueType>();
            // An empty source gives the checked combo its display and value members before any
            // contract is chosen. FillRevenueType replaces the source later.
            cboRevenueType.Properties.DataSource = revenueTypes;
            cboRevenueType.Properties.DisplayMember = ProductRevenueType.FieldsName.Description;
            cboRevenueType.Properties.ValueMember = ProductRevenueType.FieldsName.Id;
        }

        private void FillRevenueType(List<int> revenueTypeToCheck, int contractId)
        {
            // The grid source is read with "as", so it is null when the grid is unbound or holds
            // another type. In that case only the caller's list decides what is checked.
            var saleReports = gridProdSaleReport.DataSource as List<ProductSaleReport>;
            int revenueTypeDefault = _setting.RevenueTypeDefault;
            if (saleReports != null && 0.Equals(revenueTypeToCheck.Count))
                revenueTypeToCheck = saleReports.Select(c => c.RevenueTypeId).ToList();
            // The second argument is passed as 0.
            var revenueTypes = _saleReportServ.GetRevenueTypesByContractId(contractId, 0);
            // When the contract has no revenue types and a default is configured, only that
            // default type is offered. If the default is 0, the combo is left empty.
            if (revenueTypes.IsEmpty() && 0 != revenueTypeDefault)
            {
                var defaultRevenueType = DBContractOne.GetByKey<ProductRevenueType>(revenueTypeDefault);
                revenueTypes.Add(defaultRevenueType);
            }
            cboRevenueType.Properties.DataSource = revenueTypes;
            // Only offered types are checked. If the service returns types 3 and 4 and the ids to
            // check are 3 and 5, only 3 is checked, and 5 is dropped silently.
            var typesToCheck = revenueTypes.Where(c => revenueTypeToCheck.Any(x => x.Equals(c.Id)));
            foreach (var item in typesToCheck)
                cboRevenueType.SetEditValue(item.Id);
            // Refreshes the editor's displayed text after all SetEditValue calls.
            cboRevenueType.RefreshEditValue();
        }

        private void SetViewEdit(BoFormMode formMode)
        {
            // Other modes leave every control as it is. The RMV combo is already disabled in the
            // designer in every mode.
            if (BoFormMode.Ok.Equals(formMode))
            {
                viewProdSaleReport.SetAllEditable(false);
                btnList.Enabled = txtPeriodInitial.Enabled = txtPeriodFinal.Enabled = txtContractId.Enabled = txtBtnCntAlternativeNumber.Enabled = cboRevenueType.Enabled = false;
                _atachmentHelper.SetEditable(false);
            }
        }

        private ProductSaleReportFilter GetFilter()
        {
            var contractId = GetContractIdByControl();
            List<int> revenueTypeIds = GetRevenueTypeIds();
            // The filter always asks for Active status and takes both dates straight from the date
            // editors.
            return new ProductSaleReportFilter(contractId, txtPeriodInitial.DateTime, txtPeriodFinal.DateTime, ProductSaleReportStatusEnum.Active, revenueTypeIds, 0);
        }

        private void GenerateOrListSaleReports()
        {
            var filter = this.GetFilter();
            // With no revenue type checked, nothing is generated and the current list is kept.
            // btnList_Click shows the message on the status bar.
            if (filter.RevenueTypeIds.IsEmpty()) throw new Exception("Tipo de receita não informado.".i18n());
            // The list is cleared and refilled in place, so the grid's binding to the same
            // instance stays valid.
            _prodSaleReports.Clear();
            _prodSaleReports.AddRange(_saleReportServ.GenerateProdSaleReports(filter, ProductSaleReportTypeEnum.Contract));
            gridProdSaleReport.DataSource = _prodSaleReports;
            viewProdSaleReport.BestFitColumns();
            // Generating reports counts as a change, so the OK button switches to update mode.
            UpdateFormMode(cmdOk, BoFormMode.Update);
        }

        private void FillGridSaleReportBy(List<ProductSaleReport> saleReports)
        {
            // Binds the caller's list directly. _prodSaleReports is not touched, so Save ignores
            // these rows.
            gridProdSaleReport.DataSource = saleReports;
            viewProdSaleReport.BestFitColumns();
        }

        private void FillGridSaleReportBy(ProductSaleReport saleReport)
        {
            // _prodSaleReports then holds exactly this one report, which becomes the grid's source
            // and the only one Save can write.
            _prodSaleReports.Clear();
            _prodSaleReports.Add(saleReport);
            gridProdSaleReport.DataSource = _prodSaleReports;
            viewProdSaleReport.BestFitColumns();
        }

        private void FillSaleReportControlsBy(ProductSaleReport saleReport)
        {
            int contractId = saleReport.ContractId;
            txtContractId.EditValue = contractId;
            // Both period dates are set to the report's own sale date, so the range covers that
            // one day.
            txtPeriodInitial.DateTime = saleReport.SaleDate;
            txtPeriodFinal.DateTime = saleReport.SaleDate;
            this.FillRmvCalculationTypeId(saleReport.ContractId);
            this.FillRevenueType(new List<int>() { saleReport.RevenueTypeId }, contractId);
        }

        private void FillSaleReportControlsBy(List<ProductSaleReport> saleReports)
        {
            if (saleReports.IsEmpty()) return;
            // The earliest report by SaleDate sets the contract and both period dates. The revenue
            // types to check come from all the reports.
            var saleReport = saleReports.OrderBy(c => c.SaleDate).First();
            int contractId = saleReport.ContractId;
            txtContractId.EditValue = contractId;
            txtPeriodInitial.DateTime = saleReport.SaleDate;
            txtPeriodFinal.DateTime = saleReport.SaleDate;
            this.FillRmvCalculationTypeId(saleReport.ContractId);
            this.FillRevenueType(saleReports.Select(c => c.RevenueTypeId).ToList(), contractId);
        }

        private void FillRmvCalculationTypeId(int contractId)
        {
            ContractQuery query = new ContractQuery();
            Contract contract = query.GetContractById(contractId);
            // The enum's numeric value is used as the combo index, relying on the order loaded by
            // FormatRmvCalculationType.
            cbRmvCalculationTypeId.SelectedIndex = (int)contract.RmvCalculationTypeEnum;
        }

        private List<int> GetRevenueTypeIds()
        {
            // Only checked items are returned. Each value is converted to int, because the combo's
            // ValueMember is the revenue type Id.
            var dataSource = cboRevenueType.Properties.GetItems().GetCheckedValues();
            List<int> revenueTypeIds = dataSource.Select(c => ConvertExtentions.To<int>(c)).ToList();
            return revenueTypeIds;
        }

        private void SetContractIdAndValid()
        {
            // Permissions are checked against record states before the contract id is written into
            // the reports.
            this.ValidPermissions();
            var contractId = this.GetContractIdByControl();
            foreach (var item in _prodSaleReports)
            {
                // Every report, deleted ones included, takes the contract id currently in the
                // control, replacing any id it had.
                item.ContractId = contractId;
                item.SetTypeContract();
                // Deleted reports skip validation, so removing a row never fails on its contents.
                if (!item.StateRecord.Equals(eState.Deleted))
                    item.Validate();
            }
        }

        private int GetContractIdByControl()
        {
            var value = this.txtContractId.EditValue;
            // An empty control gives 0, so callers never receive null.
            return value == null ? 0 : ConvertExtentions.To<int>(value);
        }

        private void ValidPermissions()
        {
            // The two checks are independent. A list with both inserted and modified reports needs
            // both permissions.
            if (_prodSaleReports.Any(c => eState.Inserted.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductSaleReportAdd, PermissionType.Add);
            if (_prodSaleReports.Any(c => eState.Modified.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductSaleReportEdit, PermissionType.Add);
        }

        private void Save()
        {
            // Save also returns normally when the list is empty or the user declines, so
            // cmdOk_Click still closes the form with OK in those cases.
            if (_prodSaleReports.IsEmpty()) return;
            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n())) return;
            this.SetContractIdAndValid();
            // Attachments are copied onto the reports after validation and before the service
            // call, so they are saved together with the reports.
            this.SetAttachments();
            _saleReportServ.Save(_prodSaleReports);
            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        private void SetAttachments()
        {
            foreach (var item in _prodSaleReports)
            {
                // If any attachment was added, changed or removed, every report is marked
                // modified, even one with unchanged fields.
                if(_atachmentHelper.Atachments.Exists(c => !eState.Default.Equals(c.StateRecord)))
                    item.SetModifyState();
                // Every report receives the same helper list instance rather than a copy.
                item.Attchments = _atachmentHelper.Atachments;
            }
        }

        #region Events Handles
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Close is called only after Save returns. When Save throws, the error dialog is
                // shown and the form stays open with its edits.
                Save();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateOrListSaleReports();
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.FIFTEEN_SECONDS, BoStatusBarMessageType.Error);
            }
        }
        #endregion

        #region Language
        /// <summary>
        /// Applies localized texts to the form, its tab pages, labels, the attachment group panel
        /// and the buttons. The period date editors and combos are not included.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdCancel.SetText();
            this.pageInfo.SetText();
            this.lbRevenueType.SetText();
            this.lbRmvCalculationTypeId.SetText();
            this.btnList.SetText();
            this.lblPeriod.SetText();
            this.lblEndDate.SetText();
            this.lblContract.SetText();
            this.pageAttachment.SetText();
            atachView.SetGroupPanelText();
            updateAtachButton.SetText();
            saveAsAtachButton.SetText();
            viewAtachButton.SetText();
            delAtachButton.SetText();
            addAtachButton.SetText();
        }
        #endregion
    }
}
