/*
 * Implements a dialog for entering, reviewing and saving per-item product sale reports for one
 * contract line. Each constructor checks the report permission and then calls Initialize, which
 * creates the state the rest of the form shares: the service, the settings, the report list and
 * the attachment helper. The Fill methods run only after Initialize. The user picks a contract and
 * then a contract line, which sets ContractLineId and loads the revenue-type checklist; btnList
 * then asks the service to generate reports into the grid. OK stamps the chosen contract, line and
 * item onto every report, checks add/edit permissions, validates, attaches files and saves through
 * the service.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraEditors;
using System.Linq;
using Obberel.Framework;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.Common.Verifications;
using System.ComponentModel;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportByItemForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Used only to load a contract line by id in FillControlsByContractLine.
        /// </summary>
        private ContractQuery _contractQuery;
        private IProductSaleReportService _saleReportServ;
        /// <summary>
        /// Reports that Save writes. After generating or loading a single report, the grid is bound
        /// to this same list instance, so grid edits change these objects directly.
        /// </summary>
        private List<ProductSaleReport> _prodSaleReports;
        private Setting _setting;
        /// <summary>
        /// Owns the attachment list shown in atachView. SetAttachments hands that list to every
        /// report at save time.
        /// </summary>
        private AtachmentHelper<ProductSaleReportAtach> _atachmentHelper;
        /// <summary>
        /// Id of the chosen contract line. It is reset to zero when a contract is picked, read by
        /// GetFilter, and stamped onto every report in SetContractIdAndValid.
        /// </summary>
        private int ContractLineId { get; set; }

        /// <summary>
        /// New-entry mode: the grid stays empty until btnList generates reports, and cell-edit
        /// events are wired before OK is put into Add mode.
        /// </summary>
        public ProductSaleReportByItemForm()
        {
            Permission.HasPermission(Security.ProductSaleReport, Obberel.DI.B1.UserPermissions.PermissionType.Included, true);

            InitializeComponent();
            Initialize();
            SetEvents();
            UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Add);
        }

        /// <summary>
        /// Opening one existing report. The Fill calls depend on fields that Initialize creates, so
        /// they must follow it. SetViewEdit locks the filters only when formMode is Add.
        /// </summary>
        public ProductSaleReportByItemForm(ProductSaleReport saleReport, Obberel.UI.BoFormMode formMode)
        {
            Permission.HasPermission(Security.ProductSaleReport, Obberel.DI.B1.UserPermissions.PermissionType.Included, true);

            InitializeComponent();
            Initialize();
            FillGridSaleReportBy(saleReport);
            FillSaleReportControlsBy(saleReport);
            FillProductSaleReportAttachmentBy(saleReport);
            SetEvents();
            SetViewEdit(formMode);
            UpdateFormMode(cmdOk, formMode);
        }

        /// <summary>
        /// FillAttchments loads the report's attachments first, so the helper gets that same list,
        /// and edits made in the attachment tab act on it.
        /// </summary>
        private void FillProductSaleReportAttachmentBy(ProductSaleReport saleReport)
        {
            saleReport.FillAttchments();
            _atachmentHelper.Atachments = saleReport.Attchments;
        }

        /// <summary>
        /// Binds the given list itself to the grid and fills the filters from its earliest report.
        /// The filters are always locked, and SetEvents is not called, so cell edits here neither
        /// switch OK to Edit nor go through the ShowingEditor rule.
        /// </summary>
        public ProductSaleReportByItemForm(List<ProductSaleReport> saleReports)
        {
            Permission.HasPermission(Security.ProductSaleReport, Obberel.DI.B1.UserPermissions.PermissionType.Included, true);

            InitializeComponent();
            Initialize();
            FillGridSaleReportBy(saleReports);
            FillSaleReportControlsBy(saleReports);
            SetViewEdit(Obberel.UI.BoFormMode.Add);
            UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Add);
        }

        /// <summary>
        /// The DB context and grid helper for the company database are used only while formatting
        /// the controls. The attachment helper is created here, before any constructor reaches
        /// FillProductSaleReportAttachmentBy.
        /// </summary>
        private void Initialize()
        {
            var db = new DBContractOne();
            string dataBase = Program.GetCompanyDb();
            var ext = new GridViewExtensionsHelper(dataBase);

            _contractQuery = new ContractQuery();
            _setting = Setting.GetSetting();
            _saleReportServ = new ProductSaleReportService();
            _prodSaleReports = new List<ProductSaleReport>();

            FormatGridSaleReportLine(db, ext);
            FormatSaleReportControls(db);
            FormatAtachmes();
            SetAllText();
        }

        private void FormatAtachmes()
        {
            // Binds the helper to the attachment grid view and its five buttons, in the order the
            // helper's constructor takes them.
            _atachmentHelper = new AtachmentHelper<ProductSaleReportAtach>(atachView, addAtachButton, updateAtachButton, delAtachButton, viewAtachButton, saveAsAtachButton);
            _atachmentHelper.FormatGrid();
        }

        private void SetEvents()
        {
            viewProdSaleReport.CellValueChanged += ViewProdSaleReport_CellValueChanged;
            viewProdSaleReport.ShowingEditor += ViewProdSaleReport_ShowingEditor;
            cboRevenueType.QueryPopUp += CboRevenueType_QueryPopUp;
        }

        /// <summary>
        /// Any edited cell marks the focused report as modified and switches OK to Edit mode. With
        /// no selected row the edit is left untouched.
        /// </summary>
        private void ViewProdSaleReport_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var saleReport = viewProdSaleReport.GetSelected<ProductSaleReport>();
                if (saleReport == null)
                    return;

                saleReport.SetModifyState();
                base.UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Edit);
            }
            catch (Exception ex)
            {
                // A failure here is reported through the error dialog used elsewhere.
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Decides per row whether a cell editor may open. The editor is cancelled for reports that
        /// are not active or for which IsSourceControlShop is true. Errors go to the status bar
        /// instead of a dialog.
        /// </summary>
        private void ViewProdSaleReport_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var saleReport = viewProdSaleReport.GetSelected<ProductSaleReport>();
                if (saleReport == null)
                    return;

                // Example: an active report whose IsSourceControlShop is false gives Cancel =
                // false, so the cell can be edited.
                e.Cancel = !saleReport.IsActive() || saleReport.IsSourceControlShop();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.Long, Obberel.UI.BoStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// Checks run before the revenue-type list opens. Each failed check throws a localized
        /// message, and the catch turns it into a cancelled popup plus an error dialog.
        /// </summary>
        private void CboRevenueType_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                int contractId = GetContractIdByControl();
                // A null EditValue becomes "", so the IsNullOrEmpty check below covers both cases.
                var itemCode = txtItemCode.EditValue?.To<string>() ?? "";

                if (decimal.Zero.Equals(contractId))
                    throw new Exception(LanguageExtension.i18n("Contrato não informado."));

                if (string.IsNullOrEmpty(itemCode))
                    throw new Exception(LanguageExtension.i18n("Item não informado."));
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Builds id-to-description maps for the Status and Source columns from their domain
        /// tables. FormatGrid uses them, together with the revenue types, to show descriptions
        /// instead of raw ids.
        /// </summary>
        private void FormatGridSaleReportLine(DBContractOne db, GridViewExtensionsHelper ext)
        {
            KeyValuePair<string, Dictionary<object, string>> status = GridViewExtension.CreateFormatGridParam<ProductSaleReportStatus>(
                  db, ProductSaleReport.FieldsName.Status,
                  Obberel.DI.TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ProductSaleReportStatusEnum>.FieldsName.Description });

            KeyValuePair<string, Dictionary<object, string>> source = GridViewExtension.CreateFormatGridParam<ProductSaleReportSource>(
                db, ProductSaleReport.FieldsName.Source,
                Obberel.DI.TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.Description });

            viewProdSaleReport.FormatGrid<ProductSaleReport>(db, status, source, ext.GetProductRevenueType());

            // These five columns are the only ones left visible by SetVisbleOnly below.
            List<string> orderColumns = new List<string>()
            {
                ProductSaleReport.FieldsName.SaleDate,
                ProductSaleReport.FieldsName.RevenueTypeId,
                ProductSaleReport.FieldsName.SaleValue,
                ProductSaleReport.FieldsName.Status,
                ProductSaleReport.FieldsName.TransactionsNumber
            };

            // Only value, revenue type and transaction count can be edited. ShowingEditor can
            // still refuse these per row.
            viewProdSaleReport.SetEditableOnly(new List<string>()
            {
                ProductSaleReport.FieldsName.SaleValue,
                ProductSaleReport.FieldsName.RevenueTypeId,
                ProductSaleReport.FieldsName.TransactionsNumber
            });

            viewProdSaleReport.SetVisbleOnly(orderColumns);
            // n2 shows the sale value with two decimals, n0 shows the count with none, and D is
            // the long date pattern.
            viewProdSaleReport.FormatNumericColumn("n2", ProductSaleReport.FieldsName.SaleValue);
            viewProdSaleReport.FormatNumericColumn("n0", ProductSaleReport.FieldsName.TransactionsNumber);
            viewProdSaleReport.FormatDateColumn("D", ProductSaleReport.FieldsName.SaleDate);
        }

        /// <summary>
        /// Links the contract button to txtContractId and sets up both choose-from-list lookups and
        /// the two combos.
        /// </summary>
        private void FormatSaleReportControls(DBContractOne db)
        {
            var linkBtnHelper = new LinkedButtonHelper();
            linkBtnHelper.SetContract(lnkContract, txtContractId);

            FormatContract();
            FormatContractLine();
            FormatRmvCalculationType(db);
            FormatRevenueType();
        }

        #region ABA FILTRO
        /// <summary>
        /// Only active contracts whose sale report type is Item. Choose_BeforeTryGetRecord rebuilds
        /// this query before every contract lookup.
        /// </summary>
        private Obberel.DI.TableQuery GetContractQuery()
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var query = new Obberel.DI.TableQuery(contract, false);

            query.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            query.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ProductSaleReportType], ProductSaleReportTypeEnum.Item));

            return query;
        }

        private Obberel.DI.TableQuery GetContractLineQuery(int contractId)
        {
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var query = new Obberel.DI.TableQuery(contractLine, false);

            query.Where.Add(new Obberel.DI.QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], contractId));
            // Only sale-based lines qualify. A line also qualifies if it has no disagreement
            // status, or if that status is None or Partial.
            query.Where.Add(new Obberel.DI.QueryParam(contractLine.Collumns[ContractLine.FieldsName.CalculationTypeId], CalculationTypeEnum.Report));

            // The three conditions are joined by Or inside their own collection, so together they
            // act as a single condition next to the contract and calculation-type filters above.
            query.Wheres.Add(new Obberel.DI.WhereCollection()
            {
                new Obberel.DI.QueryParam(contractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], Obberel.DI.eCondition.IsNull),
                new Obberel.DI.QueryParam(contractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None) { Relationship = Obberel.DI.eRelationship.Or },
                new Obberel.DI.QueryParam(contractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Partial) { Relationship = Obberel.DI.eRelationship.Or }
            });

            return query;
        }

        /// <summary>
        /// The query given here has no filter. Choose_BeforeTryGetRecord replaces it on each lookup
        /// with the Active/Item query.
        /// </summary>
        private void FormatContract()
        {
            var contractHelpper = DBContractOne.CreateObject<Contract>();
            var query = new Obberel.DI.TableQuery(contractHelpper, false);

            var cfl = new ChooseFromListHelper(txtContractId, txtBtnCntAlternativeNumber, query, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber,
                LanguageExtension.i18n("Contratos"));
            
            cfl.VisbleColumns.Add(Contract.FieldsName.Id);
            cfl.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            cfl.VisbleColumns.Add(Contract.FieldsName.CardCode);
            cfl.VisbleColumns.Add(Contract.FieldsName.CardName);

            cfl.BeforeTryGetRecord += new ChooseFromListHandler(Choose_BeforeTryGetRecord);
            cfl.AfterTryGetRecord += new ChooseFromListHandler(Choose_AfterTryGetRecord);
        }

        private void Choose_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                (sender as ChooseFromListHelper).Query = GetContractQuery();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Picking a contract clears the line id, item code and item name, so no line from the
        /// previous contract stays selected. It then shows the contract's RMV calculation type.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                int contractId = e.Record[Contract.FieldsName.Id].To<int>();
                ContractLineId = 0;
                txtItemCode.EditValue = null;
                txtItemName.EditValue = null;
                if (!decimal.Zero.Equals(contractId))
                    FillRmvCalculationTypeId(contractId);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void FormatContractLine()
        {
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var query = new Obberel.DI.TableQuery(contractLine, false);

            var cfl = new ChooseFromListHelper(txtItemCode, txtItemName, query, ContractLine.FieldsName.ItemCode, ContractLine.FieldsName.ItemName,
                                                LanguageExtension.i18n("Linhas do Contrato"));

            cfl.VisbleColumns.Add(ContractLine.FieldsName.Id);
            cfl.VisbleColumns.Add(ContractLine.FieldsName.ItemCode);
            cfl.VisbleColumns.Add(ContractLine.FieldsName.ItemName);
            cfl.VisbleColumns.Add(ContractLine.FieldsName.DueDateBase);
            cfl.VisbleColumns.Add(ContractLine.FieldsName.BirthdayDate);

            cfl.BeforeTryGetRecord += new ChooseFromListHandler(ChooseContractLine_BeforeTryGetRecord);
            cfl.AfterTryGetRecord += new ChooseFromListHandler(ChooseContractLine_AfterTryGetRecord);
        }

        /// <summary>
        /// The line lookup is refused, with a status-bar message, while the contract box is empty.
        /// Otherwise the service builds the line query for the current contract id.
        /// </summary>
        private void ChooseContractLine_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtContractId.Text))
                {
                    e.Cancel = true;
                    base.SetTextOnStatusBar(LanguageExtension.i18n("Informe o contrato."), Obberel.UI.BoMessageTime.Long, Obberel.UI.BoStatusBarMessageType.Error);
                    return;
                }
                
                (sender as ChooseFromListHelper).Query = _saleReportServ.GetContractLineQuery(GetContractIdByControl());
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Records the chosen line id, copies its base due date and birthday date only when they
        /// are not null, and locks both date fields. It then reloads the revenue types for this
        /// contract and line.
        /// </summary>
        private void ChooseContractLine_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                int contractId = GetContractIdByControl();
                int contractLineId = e.Record[ContractLine.FieldsName.Id].To<int>();
                ContractLineId = contractLineId;

                if (!e.Record[ContractLine.FieldsName.DueDateBase].IsNullOrDbNull())
                    txtDueDateBase.DateTime = e.Record[ContractLine.FieldsName.DueDateBase].To<DateTime>();

                if (!e.Record[ContractLine.FieldsName.BirthdayDate].IsNullOrDbNull())
                    txtBirthdayDate.DateTime = e.Record[ContractLine.FieldsName.BirthdayDate].To<DateTime>();

                txtDueDateBase.ReadOnly = true;
                txtBirthdayDate.ReadOnly = true;

                // An empty list is passed, so no revenue type is pre-checked from this list.
                FillRevenueType(revenueTypeToCheck: new List<int>(), contractId, contractLineId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        private void FormatRmvCalculationType(DBContractOne db)
        {
            cbRmvCalculationTypeId.FillValues<RmvCalculationType, RmvCalculationTypeEnum>(db: db);
        }

        /// <summary>
        /// Starts with an empty source. FillRevenueType replaces it once a contract line is known.
        /// </summary>
        private void FormatRevenueType()
        {
            var source = new List<ProductRevenueType>();
            cboRevenueType.Properties.DataSource = source;
            cboRevenueType.Properties.DisplayMember = ProductRevenueType.FieldsName.Description;
            cboRevenueType.Properties.ValueMember = ProductRevenueType.FieldsName.Id;
        }

        /// <summary>
        /// Replaces the checklist source with the service's revenue types for the contract and
        /// line, then checks each entry whose Id appears in revenueTypeToCheck. Example: with
        /// result ids {3, 5, 7} and revenueTypeToCheck {5, 9}, only 5 is checked, because 9 is not
        /// in the source.
        /// </summary>
        private void FillRevenueType(List<int> revenueTypeToCheck, int contractId, int contractLineId)
        {
            var items = gridProdSaleReport.DataSource as List<ProductSaleReport>;
            int defaultId = _setting.RevenueTypeDefault;

            if (items != null && decimal.Zero.Equals(revenueTypeToCheck.Count))
                revenueTypeToCheck = items.Select(c => c.RevenueTypeId).ToList();

            List<ProductRevenueType> result = _saleReportServ.GetRevenueTypesByContractId(contractId, contractLineId);

            if (result.IsEmpty() && !decimal.Zero.Equals(defaultId))
            {
                var defaultRevenue = DBContractOne.GetByKey<ProductRevenueType>(defaultId);
                result.Add(defaultRevenue);
            }

            cboRevenueType.Properties.DataSource = result;
            var itensToCheck = result.Where(c => revenueTypeToCheck.Any(x => x.Equals(c.Id)));
            foreach (var itemToCheck in itensToCheck)
                cboRevenueType.SetEditValue(itemToCheck.Id);

            // Refreshes the editor so the checks set in the loop are shown.
            cboRevenueType.RefreshEditValue();
        }

        /// <summary>
        /// Only Add mode changes anything: the grid, the filter inputs and the attachment actions
        /// become read-only. Other modes keep the designer's state.
        /// </summary>
        private void SetViewEdit(Obberel.UI.BoFormMode formMode)
        {
            if (Obberel.UI.BoFormMode.Add.Equals(formMode))
            {
                viewProdSaleReport.SetAllEditable(false);
                btnList.Enabled = txtPeriodInitial.Enabled = txtPeriodFinal.Enabled =
                    txtContractId.Enabled = txtBtnCntAlternativeNumber.Enabled = txtItemCode.Enabled =
                    txtItemName.Enabled = cboRevenueType.Enabled = false;

                _atachmentHelper.SetEditable(false);
            }
        }

        /// <summary>
        /// Bundles the contract id, period, checked revenue types and ContractLineId for the
        /// service. The contract id comes from the text box, not from the lookup event.
        /// </summary>
        private ProductSaleReportFilter GetFilter()
        {
            int contractId = GetContractIdByControl();
            var revenueTypeIds = GetRevenueTypeIds();

            // Only Active (open) entries are requested. The period comes straight from the two date
            // editors with no check that the start is on or before the end.
            return new ProductSaleReportFilter(contractId, txtPeriodInitial.DateTime, txtPeriodFinal.DateTime, ProductSaleReportStatusEnum.Active, revenueTypeIds, ContractLineId);
        }

        #endregion

        #region ABA CONTRATO

        /// <summary>
        /// Requires at least one checked revenue type. The report list is cleared and refilled in
        /// place, so the grid binding and Save keep working on the same instance. OK then switches
        /// to Edit mode.
        /// </summary>
        private void GenerateOrListSaleReports()
        {
            var filter = GetFilter();
            if (filter.RevenueTypeIds.IsEmpty())
                throw new Exception(LanguageExtension.i18n("Tipo de receita não informado."));

            _prodSaleReports.Clear();
            _prodSaleReports.AddRange(_saleReportServ.GenerateProdSaleReports(filter, ProductSaleReportTypeEnum.Item));

            gridProdSaleReport.DataSource = _prodSaleReports;
            viewProdSaleReport.BestFitColumns();

            UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Edit);
        }

        /// <summary>
        /// Binds the caller's list itself, leaving _prodSaleReports untouched.
        /// </summary>
        private void FillGridSaleReportBy(List<ProductSaleReport> saleReports)
        {
            gridProdSaleReport.DataSource = saleReports;
            viewProdSaleReport.BestFitColumns();
        }

        /// <summary>
        /// Replaces the contents of _prodSaleReports with the one report and binds that list.
        /// </summary>
        private void FillGridSaleReportBy(ProductSaleReport saleReport)
        {
            _prodSaleReports.Clear();
            _prodSaleReports.Add(saleReport);

            gridProdSaleReport.DataSource = _prodSaleReports;
            viewProdSaleReport.BestFitColumns();
        }

        /// <summary>
        /// Both period dates are set to the report's sale date, so the period covers that single
        /// day. Its revenue type is the only one pre-checked.
        /// </summary>
        private void FillSaleReportControlsBy(ProductSaleReport saleReport)
        {
            int contractId = saleReport.ContractId;
            int contractLineId = saleReport.ContractLineId;

            txtContractId.EditValue = contractId;
            txtItemCode.EditValue = saleReport.ItemCode;
            txtPeriodInitial.DateTime = saleReport.SaleDate;
            txtPeriodFinal.DateTime = saleReport.SaleDate;

            FillControlsByContractLine(contractLineId);
            FillRmvCalculationTypeId(contractId);
            FillRevenueType(new List<int>() { saleReport.RevenueTypeId }, contractId, contractLineId);
        }

        /// <summary>
        /// An empty list returns early and leaves the filters blank. Otherwise the filters come
        /// from the report with the earliest SaleDate, and every report's revenue type is
        /// pre-checked. Example: reports dated the 10th and the 3rd put the 3rd in both period
        /// fields.
        /// </summary>
        private void FillSaleReportControlsBy(List<ProductSaleReport> saleReports)
        {
            if (saleReports.IsEmpty())
                return;

            var orderedList = saleReports.OrderBy(c => c.SaleDate);
            var saleReport = orderedList.First();

            int contractId = saleReport.ContractId;
            int contractLineId = saleReport.ContractLineId;

            txtContractId.EditValue = contractId;
            txtItemCode.EditValue = saleReport.ItemCode;
            txtPeriodInitial.DateTime = saleReport.SaleDate;
            txtPeriodFinal.DateTime = saleReport.SaleDate;

            FillControlsByContractLine(contractLineId);
            FillRmvCalculationTypeId(contractId);
            FillRevenueType(saleReports.Select(c => c.RevenueTypeId).ToList(), contractId, contractLineId);
        }

        /// <summary>
        /// ContractLineId is set first because the query below reads the property, not the
        /// argument.
        /// </summary>
        private void FillControlsByContractLine(int contractLineId)
        {
            ContractLineId = contractLineId;

            var contractLine = _contractQuery.GetContractLineById(this.ContractLineId);

            txtDueDateBase.EditValue = contractLine.DueDateBase;
            txtBirthdayDate.EditValue = contractLine.BirthdayDate;
        }

        /// <summary>
        /// SelectedIndex takes the enum's numeric value. The combo's items must therefore follow
        /// the enum's numeric order from zero for the right entry to show.
        /// </summary>
        private void FillRmvCalculationTypeId(int contractId)
        {
            var contract = new ContractQuery().GetContractById(contractId);
            cbRmvCalculationTypeId.SelectedIndex = (int)contract.RmvCalculationTypeEnum;
        }

        /// <summary>
        /// Converts the checked values of the checklist to ints. The result is empty when nothing
        /// is checked.
        /// </summary>
        private List<int> GetRevenueTypeIds()
        {
            var chekedValues = cboRevenueType.Properties.GetItems().GetCheckedValues();
            var result = chekedValues.Select(c => c.To<int>()).ToList();
            return result;
        }

        /// <summary>
        /// Permissions are checked first. Then each report gets the form's contract, line and item,
        /// and Validate runs on each report not marked for deletion.
        /// </summary>
        private void SetContractIdAndValid()
        {
            ValidPermissions();
            int contractId = GetContractIdByControl();

            foreach (var itemProdSaleReport in _prodSaleReports)
            {
                itemProdSaleReport.ContractId = contractId;
                itemProdSaleReport.ContractLineId = ContractLineId;
                // The item code is read with ToString on EditValue, so an empty item code throws
                // here, while an empty item name keeps the entry's own name. This happens before the service Save is called.
                itemProdSaleReport.ItemCode = txtItemCode.EditValue.ToString();
                itemProdSaleReport.ItemName = txtItemName.EditValue?.ToString() ?? itemProdSaleReport.ItemName;
                // SetTypeItem runs after the item fields are assigned, so it sees the values set
                // on the lines above.
                itemProdSaleReport.SetTypeItem();

                if (!Obberel.DI.eState.Delete.Equals(itemProdSaleReport.StateRecord))
                    itemProdSaleReport.Validate();
            }
        }

        /// <summary>
        /// A null EditValue becomes 0.
        /// </summary>
        private int GetContractIdByControl()
        {
            var contractId = txtContractId.EditValue;
            return (contractId ?? 0).To<int>();
        }

        /// <summary>
        /// Each permission is checked only when at least one report is in the matching state.
        /// Reports in Delete or Unmodified state trigger neither check.
        /// </summary>
        private void ValidPermissions()
        {
            if (_prodSaleReports.Any(c => Obberel.DI.eState.Add.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductSaleReportAdd, Obberel.DI.B1.UserPermissions.PermissionType.Included, true);

            if (_prodSaleReports.Any(c => Obberel.DI.eState.Modify.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductSaleReportEdit, Obberel.DI.B1.UserPermissions.PermissionType.Included, true);
        }

        #endregion

        #region BUTTONS
        /// <summary>
        /// Returns without saving when there are no reports or the user declines the confirmation.
        /// Otherwise the order is stamp and validate, then attachments, then the service Save. Any
        /// exception goes to cmdOk_Click, which shows it and keeps the form open.
        /// </summary>
        private void Save()
        {
            if (_prodSaleReports.IsEmpty())
                return;

            if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações?")))
                return;

            this.SetContractIdAndValid();
            this.SetAttachments();
            _saleReportServ.Save(_prodSaleReports);

            base.ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// If any attachment is not Unmodified, every report is marked modified. All reports
        /// receive the same attachment list instance.
        /// </summary>
        private void SetAttachments()
        {
            foreach (var saleReport in _prodSaleReports)
            {
                if (_atachmentHelper.Atachments.Exists(c => !Obberel.DI.eState.Unmodified.Equals(c.StateRecord)))
                    saleReport.SetModifyState();

                saleReport.Attchments = _atachmentHelper.Atachments;
            }
        }

        /// <summary>
        /// The form closes with OK whenever Save returns without throwing. This includes Save's
        /// early returns, when there is nothing to save or the user declines.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();

                base.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Errors such as a missing revenue type are shown on the status bar, and the grid keeps
        /// its previous contents.
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            try
            {
                this.GenerateOrListSaleReports();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.Long, Obberel.UI.BoStatusBarMessageType.Error);
            }
        }
        #endregion

        /// <summary>
        /// Applies localized captions to the form, tabs, labels and buttons.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            pageInfo.SetText();
            lbBirthdayDate.SetText();
            lbDueDateBase.SetText();
            lbItem.SetText();
            lbRevenueType.SetText();
            lbRmvCalculationTypeId.SetText();
            btnList.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();
            lblContract.SetText();

            pageAttachment.SetText();
            saveAsAtachButton.SetText();
            updateAtachButton.SetText();
            viewAtachButton.SetText();
            delAtachButton.SetText();
            addAtachButton.SetText();
            cmdCancel.SetText();
        }

        #region DESIGNER

        /// <summary>
        /// Container released in Dispose below.
        /// </summary>
        private IContainer components = null;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pageInfo;
        private Obberel.UI.DataGrid gridProdSaleReport;
        private DevExpress.XtraGrid.Views.Grid.GridView viewProdSaleReport;
        private Obberel.UI.GroupBox groupBoxFilters;
        private Obberel.UI.LinkedButton linkedButton1;
        private Obberel.UI.StaticText lbBirthdayDate;
        private Obberel.UI.EditDateTime txtBirthdayDate;
        private Obberel.UI.StaticText lbDueDateBase;
        private Obberel.UI.EditDateTime txtDueDateBase;
        private Obberel.UI.StaticText lbItem;
        public Obberel.UI.EditTextButton txtItemName;
        private Obberel.UI.StaticText lbRevenueType;
        private CheckedComboBoxEdit cboRevenueType;
        private Obberel.UI.ComboBox cbRmvCalculationTypeId;
        private Obberel.UI.StaticText lbRmvCalculationTypeId;
        private Obberel.UI.Button btnList;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContract;
        public Obberel.UI.EditTextButton txtBtnCntAlternativeNumber;
        private DevExpress.XtraTab.XtraTabPage pageAttachment;
        private Obberel.UI.DataGrid atachGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView atachView;
        private Obberel.UI.Button updateAtachButton;
        private Obberel.UI.Button saveAsAtachButton;
        private Obberel.UI.Button viewAtachButton;
        private Obberel.UI.Button delAtachButton;
        private Obberel.UI.Button addAtachButton;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditText txtItemCode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The BeginInit and SuspendLayout calls at the top are matched by EndInit
        /// and ResumeLayout at the end. Clicks for btnList, cmdOk and cmdCancel are wired here,
        /// while the grid and checklist events are wired in SetEvents.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new Obberel.UI.TabControl();
            pageInfo = new DevExpress.XtraTab.XtraTabPage();
            gridProdSaleReport = new Obberel.UI.DataGrid();
            viewProdSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBoxFilters = new Obberel.UI.GroupBox();
            txtItemCode = new Obberel.UI.EditText();
            linkedButton1 = new Obberel.UI.LinkedButton();
            lbBirthdayDate = new Obberel.UI.StaticText();
            txtBirthdayDate = new Obberel.UI.EditDateTime();
            lbDueDateBase = new Obberel.UI.StaticText();
            txtDueDateBase = new Obberel.UI.EditDateTime();
            lbItem = new Obberel.UI.StaticText();
            txtItemName = new Obberel.UI.EditTextButton();
            lbRevenueType = new Obberel.UI.StaticText();
            cboRevenueType = new CheckedComboBoxEdit();
            cbRmvCalculationTypeId = new Obberel.UI.ComboBox();
            lbRmvCalculationTypeId = new Obberel.UI.StaticText();
            btnList = new Obberel.UI.Button();
            lblPeriod = new Obberel.UI.StaticText();
            txtPeriodInitial = new Obberel.UI.EditDateTime();
            txtPeriodFinal = new Obberel.UI.EditDateTime();
            lblEndDate = new Obberel.UI.StaticText();
            lnkContract = new Obberel.UI.LinkedButton();
            txtContractId = new Obberel.UI.EditText();
            lblContract = new Obberel.UI.StaticText();
            txtBtnCntAlternativeNumber = new Obberel.UI.EditTextButton();
            pageAttachment = new DevExpress.XtraTab.XtraTabPage();
            atachGrid = new Obberel.UI.DataGrid();
            atachView = new DevExpress.XtraGrid.Views.Grid.GridView();
            updateAtachButton = new Obberel.UI.Button();
            saveAsAtachButton = new Obberel.UI.Button();
            viewAtachButton = new Obberel.UI.Button();
            delAtachButton = new Obberel.UI.Button();
            addAtachButton = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            ((ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            pageInfo.SuspendLayout();
            ((ISupportInitialize)gridProdSaleReport).BeginInit();
            ((ISupportInitialize)viewProdSaleReport).BeginInit();
            groupBoxFilters.SuspendLayout();
            ((ISupportInitialize)txtItemCode.Properties).BeginInit();
            ((ISupportInitialize)txtBirthdayDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)txtBirthdayDate.Properties).BeginInit();
            ((ISupportInitialize)txtDueDateBase.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)txtDueDateBase.Properties).BeginInit();
            ((ISupportInitialize)txtItemName.Properties).BeginInit();
            ((ISupportInitialize)cboRevenueType.Properties).BeginInit();
            ((ISupportInitialize)cbRmvCalculationTypeId.Properties).BeginInit();
            ((ISupportInitialize)txtPeriodInitial.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)txtPeriodInitial.Properties).BeginInit();
            ((ISupportInitialize)txtPeriodFinal.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)txtPeriodFinal.Properties).BeginInit();
            ((ISupportInitialize)txtContractId.Properties).BeginInit();
            ((ISupportInitialize)txtBtnCntAlternativeNumber.Properties).BeginInit();
            pageAttachment.SuspendLayout();
            ((ISupportInitialize)atachGrid).BeginInit();
            ((ISupportInitialize)atachView).BeginInit();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Location = new System.Drawing.Point(7, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabPage = pageInfo;
            tabControl1.Size = new System.Drawing.Size(612, 414);
            tabControl1.TabIndex = 9;
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageInfo, pageAttachment });
            // 
            // pageInfo
            // 
            pageInfo.Controls.Add(gridProdSaleReport);
            pageInfo.Controls.Add(groupBoxFilters);
            pageInfo.Name = "pageInfo";
            pageInfo.Size = new System.Drawing.Size(605, 387);
            pageInfo.Text = "Informativo";
            // 
            // gridProdSaleReport
            // 
            gridProdSaleReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridProdSaleReport.DontSavePosition = false;
            gridProdSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridProdSaleReport.Location = new System.Drawing.Point(5, 154);
            gridProdSaleReport.MainView = viewProdSaleReport;
            gridProdSaleReport.Name = "gridProdSaleReport";
            gridProdSaleReport.Size = new System.Drawing.Size(597, 230);
            gridProdSaleReport.TabIndex = 4;
            gridProdSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewProdSaleReport });
            // 
            // viewProdSaleReport
            // 
            viewProdSaleReport.GridControl = gridProdSaleReport;
            viewProdSaleReport.Name = "viewProdSaleReport";
            viewProdSaleReport.OptionsView.ShowDetailButtons = false;
            viewProdSaleReport.OptionsView.ShowGroupPanel = false;
            // 
            // groupBoxFilters
            // 
            groupBoxFilters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxFilters.Controls.Add(txtItemCode);
            groupBoxFilters.Controls.Add(linkedButton1);
            groupBoxFilters.Controls.Add(lbBirthdayDate);
            groupBoxFilters.Controls.Add(lbDueDateBase);
            groupBoxFilters.Controls.Add(txtBirthdayDate);
            groupBoxFilters.Controls.Add(lbItem);
            groupBoxFilters.Controls.Add(txtItemName);
            groupBoxFilters.Controls.Add(lbRevenueType);
            groupBoxFilters.Controls.Add(cboRevenueType);
            groupBoxFilters.Controls.Add(cbRmvCalculationTypeId);
            groupBoxFilters.Controls.Add(lbRmvCalculationTypeId);
            groupBoxFilters.Controls.Add(btnList);
            groupBoxFilters.Controls.Add(lblPeriod);
            groupBoxFilters.Controls.Add(txtPeriodFinal);
            groupBoxFilters.Controls.Add(lblEndDate);
            groupBoxFilters.Controls.Add(txtPeriodInitial);
            groupBoxFilters.Controls.Add(lnkContract);
            groupBoxFilters.Controls.Add(lblContract);
            groupBoxFilters.Controls.Add(txtContractId);
            groupBoxFilters.Controls.Add(txtBtnCntAlternativeNumber);
            groupBoxFilters.Controls.Add(txtDueDateBase);
            groupBoxFilters.Location = new System.Drawing.Point(5, 0);
            groupBoxFilters.Name = "groupBoxFilters";
            groupBoxFilters.Size = new System.Drawing.Size(597, 148);
            groupBoxFilters.TabIndex = 3;
            groupBoxFilters.TabStop = false;
            // 
            // txtItemCode
            // 
            txtItemCode.DataSourceInformation = null;
            txtItemCode.Location = new System.Drawing.Point(117, 52);
            txtItemCode.Name = "txtItemCode";
            txtItemCode.Properties.AllowMouseWheel = false;
            txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemCode.Properties.Appearance.Options.UseFont = true;
            txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemCode.Properties.AutoHeight = false;
            txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Properties.EditFormat.FormatString = "f0";
            txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Size = new System.Drawing.Size(86, 17);
            txtItemCode.TabIndex = 205;
            // 
            // linkedButton1
            // 
            linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.Items;
            linkedButton1.LinkedTo = txtItemCode;
            linkedButton1.Location = new System.Drawing.Point(90, 52);
            linkedButton1.Name = "linkedButton1";
            linkedButton1.Size = new System.Drawing.Size(20, 14);
            linkedButton1.TabIndex = 204;
            linkedButton1.Text = "linkedButton2";
            // 
            // lbBirthdayDate
            // 
            lbBirthdayDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbBirthdayDate.LinkedTo = txtBirthdayDate;
            lbBirthdayDate.Location = new System.Drawing.Point(209, 70);
            lbBirthdayDate.Name = "lbBirthdayDate";
            lbBirthdayDate.Size = new System.Drawing.Size(107, 20);
            lbBirthdayDate.TabIndex = 203;
            lbBirthdayDate.Text = "Aniversário da Linha";
            // 
            // txtBirthdayDate
            // 
            txtBirthdayDate.DataSourceInformation = null;
            txtBirthdayDate.EditValue = null;
            txtBirthdayDate.Location = new System.Drawing.Point(316, 70);
            txtBirthdayDate.Name = "txtBirthdayDate";
            txtBirthdayDate.Properties.Appearance.Options.UseTextOptions = true;
            txtBirthdayDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBirthdayDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBirthdayDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBirthdayDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBirthdayDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBirthdayDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBirthdayDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBirthdayDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtBirthdayDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBirthdayDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtBirthdayDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtBirthdayDate.Properties.Mask.ShowPlaceHolders = false;
            txtBirthdayDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtBirthdayDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtBirthdayDate.Properties.MaskSettings.Set("allowBlankInput", true);
            txtBirthdayDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtBirthdayDate.Properties.MaskSettings.Set("showPlaceholders", false);
            txtBirthdayDate.Size = new System.Drawing.Size(271, 20);
            txtBirthdayDate.TabIndex = 201;
            // 
            // lbDueDateBase
            // 
            lbDueDateBase.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbDueDateBase.LinkedTo = txtDueDateBase;
            lbDueDateBase.Location = new System.Drawing.Point(8, 70);
            lbDueDateBase.Name = "lbDueDateBase";
            lbDueDateBase.Size = new System.Drawing.Size(109, 20);
            lbDueDateBase.TabIndex = 202;
            lbDueDateBase.Text = "Vencimento Base";
            // 
            // txtDueDateBase
            // 
            txtDueDateBase.DataSourceInformation = null;
            txtDueDateBase.EditValue = null;
            txtDueDateBase.Location = new System.Drawing.Point(117, 70);
            txtDueDateBase.Name = "txtDueDateBase";
            txtDueDateBase.Properties.Appearance.Options.UseTextOptions = true;
            txtDueDateBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDueDateBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtDueDateBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDueDateBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtDueDateBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDueDateBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtDueDateBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDueDateBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtDueDateBase.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtDueDateBase.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtDueDateBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtDueDateBase.Properties.Mask.ShowPlaceHolders = false;
            txtDueDateBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtDueDateBase.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtDueDateBase.Properties.MaskSettings.Set("allowBlankInput", true);
            txtDueDateBase.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtDueDateBase.Properties.MaskSettings.Set("showPlaceholders", false);
            txtDueDateBase.Size = new System.Drawing.Size(86, 20);
            txtDueDateBase.TabIndex = 200;
            // 
            // lbItem
            // 
            lbItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbItem.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lbItem.LinkedTo = txtItemCode;
            lbItem.Location = new System.Drawing.Point(8, 52);
            lbItem.Name = "lbItem";
            lbItem.Size = new System.Drawing.Size(109, 17);
            lbItem.TabIndex = 199;
            lbItem.Text = "Item";
            // 
            // txtItemName
            // 
            txtItemName.DataSourceInformation = null;
            txtItemName.Location = new System.Drawing.Point(205, 52);
            txtItemName.Name = "txtItemName";
            txtItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemName.Properties.Appearance.Options.UseFont = true;
            txtItemName.Properties.Appearance.Options.UseTextOptions = true;
            txtItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AutoHeight = false;
            txtItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtItemName.Properties.DisplayFormat.FormatString = "f0";
            txtItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemName.Properties.EditFormat.FormatString = "f0";
            txtItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemName.Size = new System.Drawing.Size(382, 17);
            txtItemName.TabIndex = 198;
            // 
            // lbRevenueType
            // 
            lbRevenueType.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbRevenueType.LinkedTo = cboRevenueType;
            lbRevenueType.Location = new System.Drawing.Point(8, 91);
            lbRevenueType.Name = "lbRevenueType";
            lbRevenueType.Size = new System.Drawing.Size(109, 17);
            lbRevenueType.TabIndex = 196;
            lbRevenueType.Text = "Tipo de Receita";
            // 
            // cboRevenueType
            // 
            cboRevenueType.EditValue = "";
            cboRevenueType.Location = new System.Drawing.Point(117, 91);
            cboRevenueType.Name = "cboRevenueType";
            cboRevenueType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboRevenueType.Properties.Appearance.Options.UseFont = true;
            cboRevenueType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboRevenueType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboRevenueType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboRevenueType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cboRevenueType.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboRevenueType.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboRevenueType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboRevenueType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboRevenueType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboRevenueType.Properties.AutoHeight = false;
            cboRevenueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboRevenueType.Size = new System.Drawing.Size(470, 17);
            cboRevenueType.TabIndex = 195;
            // 
            // cbRmvCalculationTypeId
            // 
            cbRmvCalculationTypeId.DataSourceInformation = null;
            cbRmvCalculationTypeId.Enabled = false;
            cbRmvCalculationTypeId.Location = new System.Drawing.Point(117, 34);
            cbRmvCalculationTypeId.Name = "cbRmvCalculationTypeId";
            cbRmvCalculationTypeId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cbRmvCalculationTypeId.Properties.Appearance.Options.UseFont = true;
            cbRmvCalculationTypeId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbRmvCalculationTypeId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbRmvCalculationTypeId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbRmvCalculationTypeId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cbRmvCalculationTypeId.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbRmvCalculationTypeId.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbRmvCalculationTypeId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbRmvCalculationTypeId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbRmvCalculationTypeId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbRmvCalculationTypeId.Properties.AutoHeight = false;
            cbRmvCalculationTypeId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbRmvCalculationTypeId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbRmvCalculationTypeId.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            cbRmvCalculationTypeId.Size = new System.Drawing.Size(470, 17);
            cbRmvCalculationTypeId.TabIndex = 190;
            cbRmvCalculationTypeId.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // lbRmvCalculationTypeId
            // 
            lbRmvCalculationTypeId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbRmvCalculationTypeId.LinkedTo = cbRmvCalculationTypeId;
            lbRmvCalculationTypeId.Location = new System.Drawing.Point(8, 34);
            lbRmvCalculationTypeId.Name = "lbRmvCalculationTypeId";
            lbRmvCalculationTypeId.Size = new System.Drawing.Size(109, 17);
            lbRmvCalculationTypeId.TabIndex = 189;
            lbRmvCalculationTypeId.Text = "Tipo de Cálculo RMV";
            // 
            // btnList
            // 
            btnList.Location = new System.Drawing.Point(502, 111);
            btnList.Name = "btnList";
            btnList.Size = new System.Drawing.Size(85, 23);
            btnList.TabIndex = 5;
            btnList.Text = "Gerar/Listar";
            btnList.Click += new EventHandler(btnList_Click);
            // 
            // lblPeriod
            // 
            lblPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lblPeriod.LinkedTo = txtPeriodInitial;
            lblPeriod.Location = new System.Drawing.Point(8, 109);
            lblPeriod.Name = "lblPeriod";
            lblPeriod.Size = new System.Drawing.Size(109, 20);
            lblPeriod.TabIndex = 188;
            lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            txtPeriodInitial.DataSourceInformation = null;
            txtPeriodInitial.EditValue = null;
            txtPeriodInitial.Location = new System.Drawing.Point(117, 109);
            txtPeriodInitial.Name = "txtPeriodInitial";
            txtPeriodInitial.Properties.Appearance.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtPeriodInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtPeriodInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtPeriodInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtPeriodInitial.Properties.Mask.ShowPlaceHolders = false;
            txtPeriodInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtPeriodInitial.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtPeriodInitial.Properties.MaskSettings.Set("allowBlankInput", true);
            txtPeriodInitial.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtPeriodInitial.Properties.MaskSettings.Set("showPlaceholders", false);
            txtPeriodInitial.Size = new System.Drawing.Size(86, 20);
            txtPeriodInitial.TabIndex = 3;
            // 
            // txtPeriodFinal
            // 
            txtPeriodFinal.DataSourceInformation = null;
            txtPeriodFinal.EditValue = null;
            txtPeriodFinal.Location = new System.Drawing.Point(256, 108);
            txtPeriodFinal.Name = "txtPeriodFinal";
            txtPeriodFinal.Properties.Appearance.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtPeriodFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtPeriodFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtPeriodFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtPeriodFinal.Properties.Mask.ShowPlaceHolders = false;
            txtPeriodFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtPeriodFinal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtPeriodFinal.Properties.MaskSettings.Set("allowBlankInput", true);
            txtPeriodFinal.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtPeriodFinal.Properties.MaskSettings.Set("showPlaceholders", false);
            txtPeriodFinal.Size = new System.Drawing.Size(105, 20);
            txtPeriodFinal.TabIndex = 4;
            // 
            // lblEndDate
            // 
            lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtPeriodFinal;
            lblEndDate.Location = new System.Drawing.Point(214, 108);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(42, 20);
            lblEndDate.TabIndex = 187;
            lblEndDate.Text = "até";
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(90, 17);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 184;
            lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = Obberel.UI.BoDataType.Integer;
            txtContractId.Location = new System.Drawing.Point(117, 16);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.AllowMouseWheel = false;
            txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.Mask.EditMask = "f0";
            txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtContractId.Properties.MaskSettings.Set("mask", "f0");
            txtContractId.Size = new System.Drawing.Size(86, 17);
            txtContractId.TabIndex = 1;
            // 
            // lblContract
            // 
            lblContract.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lblContract.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblContract.LinkedTo = txtContractId;
            lblContract.Location = new System.Drawing.Point(8, 16);
            lblContract.Name = "lblContract";
            lblContract.Size = new System.Drawing.Size(109, 17);
            lblContract.TabIndex = 183;
            lblContract.Text = "Contrato";
            // 
            // txtBtnCntAlternativeNumber
            // 
            txtBtnCntAlternativeNumber.DataSourceInformation = null;
            txtBtnCntAlternativeNumber.Location = new System.Drawing.Point(205, 16);
            txtBtnCntAlternativeNumber.Name = "txtBtnCntAlternativeNumber";
            txtBtnCntAlternativeNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseFont = true;
            txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnCntAlternativeNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCntAlternativeNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCntAlternativeNumber.Properties.AutoHeight = false;
            txtBtnCntAlternativeNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatString = "f0";
            txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnCntAlternativeNumber.Properties.EditFormat.FormatString = "f0";
            txtBtnCntAlternativeNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnCntAlternativeNumber.Size = new System.Drawing.Size(382, 17);
            txtBtnCntAlternativeNumber.TabIndex = 2;
            // 
            // pageAttachment
            // 
            pageAttachment.Controls.Add(atachGrid);
            pageAttachment.Controls.Add(updateAtachButton);
            pageAttachment.Controls.Add(saveAsAtachButton);
            pageAttachment.Controls.Add(viewAtachButton);
            pageAttachment.Controls.Add(delAtachButton);
            pageAttachment.Controls.Add(addAtachButton);
            pageAttachment.Name = "pageAttachment";
            pageAttachment.Size = new System.Drawing.Size(605, 387);
            pageAttachment.Text = "Anexos";
            // 
            // atachGrid
            // 
            atachGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            atachGrid.DontSavePosition = false;
            atachGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            atachGrid.Location = new System.Drawing.Point(0, 0);
            atachGrid.MainView = atachView;
            atachGrid.Name = "atachGrid";
            atachGrid.Size = new System.Drawing.Size(593, 254);
            atachGrid.TabIndex = 6;
            atachGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { atachView });
            // 
            // atachView
            // 
            atachView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            atachView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            atachView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            atachView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            atachView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            atachView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            atachView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            atachView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            atachView.GridControl = atachGrid;
            atachView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            atachView.Name = "atachView";
            atachView.OptionsCustomization.AllowColumnMoving = false;
            atachView.OptionsCustomization.AllowFilter = false;
            atachView.OptionsCustomization.AllowGroup = false;
            atachView.OptionsCustomization.AllowSort = false;
            atachView.OptionsView.ColumnAutoWidth = false;
            atachView.OptionsView.ShowGroupPanel = false;
            // 
            // updateAtachButton
            // 
            updateAtachButton.Location = new System.Drawing.Point(259, 260);
            updateAtachButton.Name = "updateAtachButton";
            updateAtachButton.Size = new System.Drawing.Size(75, 23);
            updateAtachButton.TabIndex = 10;
            updateAtachButton.Text = "Atualizar";
            // 
            // saveAsAtachButton
            // 
            saveAsAtachButton.Location = new System.Drawing.Point(502, 260);
            saveAsAtachButton.Name = "saveAsAtachButton";
            saveAsAtachButton.Size = new System.Drawing.Size(88, 23);
            saveAsAtachButton.TabIndex = 9;
            saveAsAtachButton.Text = "Salvar em...";
            // 
            // viewAtachButton
            // 
            viewAtachButton.Location = new System.Drawing.Point(421, 260);
            viewAtachButton.Name = "viewAtachButton";
            viewAtachButton.Size = new System.Drawing.Size(75, 23);
            viewAtachButton.TabIndex = 8;
            viewAtachButton.Text = "Visualizar";
            // 
            // delAtachButton
            // 
            delAtachButton.Location = new System.Drawing.Point(340, 260);
            delAtachButton.Name = "delAtachButton";
            delAtachButton.Size = new System.Drawing.Size(75, 23);
            delAtachButton.TabIndex = 7;
            delAtachButton.Text = "Remover";
            // 
            // addAtachButton
            // 
            addAtachButton.Location = new System.Drawing.Point(178, 260);
            addAtachButton.Name = "addAtachButton";
            addAtachButton.Size = new System.Drawing.Size(75, 23);
            addAtachButton.TabIndex = 5;
            addAtachButton.Text = "Anexar";
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 423);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 11;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(7, 423);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 10;
            cmdOk.Text = "OK";
            cmdOk.Click += new EventHandler(cmdOk_Click);
            // 
            // ProductSaleReportByItemForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(631, 455);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(tabControl1);
            IconOptions.ShowIcon = false;
            Name = "ProductSaleReportByItemForm";
            Text = "Informativo de Venda Por Item";
            ((ISupportInitialize)tabControl1).EndInit();
            tabControl1.ResumeLayout(false);
            pageInfo.ResumeLayout(false);
            ((ISupportInitialize)gridProdSaleReport).EndInit();
            ((ISupportInitialize)viewProdSaleReport).EndInit();
            groupBoxFilters.ResumeLayout(false);
            ((ISupportInitialize)txtItemCode.Properties).EndInit();
            ((ISupportInitialize)txtBirthdayDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtBirthdayDate.Properties).EndInit();
            ((ISupportInitialize)txtDueDateBase.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtDueDateBase.Properties).EndInit();
            ((ISupportInitialize)txtItemName.Properties).EndInit();
            ((ISupportInitialize)cboRevenueType.Properties).EndInit();
            ((ISupportInitialize)cbRmvCalculationTypeId.Properties).EndInit();
            ((ISupportInitialize)txtPeriodInitial.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtPeriodInitial.Properties).EndInit();
            ((ISupportInitialize)txtPeriodFinal.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)txtPeriodFinal.Properties).EndInit();
            ((ISupportInitialize)txtContractId.Properties).EndInit();
            ((ISupportInitialize)txtBtnCntAlternativeNumber.Properties).EndInit();
            pageAttachment.ResumeLayout(false);
            ((ISupportInitialize)atachGrid).EndInit();
            ((ISupportInitialize)atachView).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
