/*
 * Lists imported sale documents, filtered by the checked companies, a date period and a status,
 * and shows the history rows of the focused document in a second grid. The constructor builds the
 * repository and services, passing the other three into the importation service, then formats both
 * grids and the filter controls, wires events and localizes the texts. Import runs a new
 * importation for the checked companies over the period. Reimport takes two clicks: the first
 * switches the document grid to checkbox selection, and the second sends the checked error rows to
 * the service. Both actions reload the document grid, which in turn reloads the history grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.DI.Undertakings.Repositories;
using ContractOne.Infra.Undertakings.Products;
using ContractOne.Integration.ControlShop;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    public class DocumentSaleReportForm : Obberel.UI.Form, IFormLanguage
    {
        private IControlShopImportationRepository _controlShopImportationRepository;
        private IProductSaleReportService _saleReportServ;
        private ISaleService _saleServ;
        private IControlShopImportationService _cntShopImpServ;
        /// <summary>
        /// Set by Reimport while it runs. When it is still true in the reimport handler's finally
        /// block, the grid is left in checkbox mode so the user can tick rows. Each other path
        /// clears it, so the grid returns to single-row selection.
        /// </summary>
        private bool _setRowSelect;
        /// <summary>
        /// Filled once by FormatCompany and used as the data source of cboCompany.
        /// GetCompaniesByCheckCombo maps the checked values back to these objects.
        /// </summary>
        private List<CompanySource> Companies { get; set; }

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cboCompany;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.PictureBox pictureInfo;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid gridDocSaleReport;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDocSaleReport;
        private Obberel.UI.DataGrid gridHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewHist;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.Button btnList;
        private DevExpress.XtraEditors.DropDownButton btnImport;
        private DevExpress.XtraBars.PopupMenu popupMenuImport;
        private DevExpress.XtraBars.BarManager barManagerImport;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImport;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReimport;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Services are created before FormatGrids and FormatControls run. SetEvents comes after
        /// formatting, so loading the controls raises no handlers.
        /// </summary>
        public DocumentSaleReportForm()
        {
            InitializeComponent();

            _controlShopImportationRepository = new ControlShopImportationRepository();
            _saleReportServ = new ProductSaleReportService();
            _saleServ = new SaleService();
            _cntShopImpServ = new ControlShopImportationService(_saleReportServ, _saleServ, _controlShopImportationRepository);

            var db = new DBContractOne();

            FormatGrids(db);
            FormatControls();

            SetEvents();
            SetAllText();
        }

        private void SetEvents()
        {
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;

            barButtonItemImport.ItemClick += BarButtonItemImport_ItemClick;
            barButtonItemReimport.ItemClick += BarButtonItemReimport_ItemClick;

            viewDocSaleReport.FocusedRowChanged += ViewDocSaleReport_FocusedRowChanged;
        }

        /// <summary>
        /// Stretches the info image while the pointer is over it; MouseLeave sets it back to
        /// clipping.
        /// </summary>
        private void PictureInfo_MouseEnter(object sender, EventArgs e)
        {
            pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
        }

        private void PictureInfo_MouseLeave(object sender, EventArgs e)
        {
            pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
        }

        /// <summary>
        /// The cursor is reset in finally because Import may switch to the wait cursor and then
        /// throw.
        /// </summary>
        private void BarButtonItemImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Import();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// If Reimport throws, the flag is cleared so that finally restores single-row selection.
        /// If Reimport returned early to let the user tick rows, the flag is still true, so
        /// checkbox mode is kept. Either way the flag ends false.
        /// </summary>
        private void BarButtonItemReimport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Reimport();
            }
            catch (Exception ex)
            {
                _setRowSelect = false;
                ShowMessageError(ex);
            }
            finally
            {
                if (!_setRowSelect)
                    SetMultiSelectModeRowSelect();

                _setRowSelect = false;
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Each focus change reloads the history for the newly focused document, and errors are
        /// shown rather than rethrown.
        /// </summary>
        private void ViewDocSaleReport_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatGrids(DBContractOne db)
        {
            var lkButtonHelper = new LinkedButtonHelper();

            FormatGridDocSaleReport(db, lkButtonHelper);
            FormatGridHist(db);
        }

        /// <summary>
        /// The Status and Source columns are bound to lookup parameters that map stored IDs to
        /// their descriptions. Only the eight listed columns stay visible. ContractId becomes a
        /// linked button and is made read-only.
        /// </summary>
        private void FormatGridDocSaleReport(DBContractOne db, LinkedButtonHelper lkButtonHelper)
        {
            var fmtStatus = GridViewExtension.CreateFormatGridParam<DocumentImportStatus>(db,
                DocumentSaleReport.FieldsName.Status,
                TableAdapterDomain<ImportStatusEnum>.FieldsName.ID,
                new[] { TableAdapterDomain<ImportStatusEnum>.FieldsName.Description });

            var fmtSource = GridViewExtension.CreateFormatGridParam<ProductSaleReportSource>(db,
                DocumentSaleReport.FieldsName.Source,
                TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.ID,
                new[] { TableAdapterDomain<ProductSaleReportSourceEnum>.FieldsName.Description });

            viewDocSaleReport.FormatGrid<DocumentSaleReport>(db, fmtStatus, fmtSource);

            var cols = new List<string>()
            {
                DocumentSaleReport.FieldsName.Status, DocumentSaleReport.FieldsName.ContractId,
                DocumentSaleReport.FieldsName.StoreId, DocumentSaleReport.FieldsName.FantasyName,
                DocumentSaleReport.FieldsName.CompanyName, DocumentSaleReport.FieldsName.SaleDate,
                DocumentSaleReport.FieldsName.SatSale, DocumentSaleReport.FieldsName.CreateDate
            };

            viewDocSaleReport.SetVisbleOnly(cols);

            lkButtonHelper.SetContract(viewDocSaleReport, DocumentSaleReport.FieldsName.ContractId);
            GridViewFormatHelper.FormatNumericColumn(viewDocSaleReport, "n2", DocumentSaleReport.FieldsName.SatSale);
            GridViewFormatHelper.FormatDateColumn(viewDocSaleReport, "D", DocumentSaleReport.FieldsName.SaleDate);
            GridViewFormatHelper.FormatDateColumn(viewDocSaleReport, "dd/MM/yyyy HH:mm", DocumentSaleReport.FieldsName.CreateDate);
            GridViewFormatHelper.SetReadOnlyColumns(viewDocSaleReport, new List<string>() { DocumentSaleReport.FieldsName.ContractId }, true);

            SetColorStatus();
        }

        /// <summary>
        /// Each condition compares the Status column with one ImportStatusEnum value. The final
        /// true argument paints the whole row: yellow for waiting, salmon for error, light green
        /// for imported. Rows with any other status keep the default colour.
        /// </summary>
        private void SetColorStatus()
        {
            var colorPedding = new StyleFormatCondition(FormatConditionEnum.Equal, viewDocSaleReport.Columns[DocumentSaleReport.FieldsName.Status], null, (int)ImportStatusEnum.WaintingImportation, ImportStatusEnum.WaintingImportation, true);
            colorPedding.Appearance.BackColor = Color.Yellow;

            var colorError = new StyleFormatCondition(FormatConditionEnum.Equal, viewDocSaleReport.Columns[DocumentSaleReport.FieldsName.Status], null, (int)ImportStatusEnum.Error, ImportStatusEnum.Error, true);
            colorError.Appearance.BackColor = Color.Salmon;

            var colorSuccess = new StyleFormatCondition(FormatConditionEnum.Equal, viewDocSaleReport.Columns[DocumentSaleReport.FieldsName.Status], null, (int)ImportStatusEnum.Imported, ImportStatusEnum.Imported, true);
            colorSuccess.Appearance.BackColor = Color.LightGreen;

            viewDocSaleReport.FormatConditions.Add(colorPedding);
            viewDocSaleReport.FormatConditions.Add(colorError);
            viewDocSaleReport.FormatConditions.Add(colorSuccess);
        }

        /// <summary>
        /// The ReasonType column shows descriptions through a lookup. Only date, reason and message
        /// are visible, and the message column gets its own formatting through FormatColumnMessage.
        /// </summary>
        private void FormatGridHist(DBContractOne db)
        {
            var fmtReason = GridViewExtension.CreateFormatGridParam<ReasonType>(db,
                DocumentSaleReportHist.FieldsName.ReasonType,
                TableAdapterDomain<ReasonTypeEnum>.FieldsName.ID,
                new[] { TableAdapterDomain<ReasonTypeEnum>.FieldsName.Description });

            viewHist.FormatGrid<DocumentSaleReportHist>(db, fmtReason);

            var cols = new List<string>()
            {
                DocumentSaleReportHist.FieldsName.CreateDate,
                DocumentSaleReportHist.FieldsName.ReasonType,
                DocumentSaleReportHist.FieldsName.Message,
            };

            viewHist.SetVisbleOnly(cols);

            GridViewFormatHelper.FormatDateColumn(viewHist, "dd/MM/yyyy HH:mm", DocumentSaleReportHist.FieldsName.CreateDate);
            GridViewFormatHelper.FormatColumnMessage(viewHist, DocumentSaleReportHist.FieldsName.Message, true);
        }

        private void FormatControls()
        {
            FormatCompany();
            FormatStatus();
            FillDateParamsDefault();
            FormatToolTip();
        }

        /// <summary>
        /// The full CompanySource list is kept in Companies, so checked values can later be turned
        /// back into objects without a new query.
        /// </summary>
        private void FormatCompany()
        {
            List<CompanySource> companies = DBContractOne.GetAll<CompanySource>();
            Companies = companies;

            cboCompany.Properties.DataSource = Companies;
            cboCompany.Properties.DisplayMember = CompanySource.FieldsName.CompanyName;
            cboCompany.Properties.ValueMember = CompanySource.FieldsName.Id;
        }

        /// <summary>
        /// Adds every import status to the filter except WaintingImportation, so that status cannot
        /// be picked as a filter.
        /// </summary>
        private void FormatStatus()
        {
            var liststatus = DBContractOne.GetAll<DocumentImportStatus>();

            foreach (var status in liststatus)
            {
                if (status.ID != ImportStatusEnum.WaintingImportation)
                    cboStatus.ValidValues.Add(status.ID, status.Description);
            }
        }

        /// <summary>
        /// Both ends default to the server's current date: the initial edit gets its first hour and
        /// the final edit its last hour, so the first listing covers that one day.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtPeriodInitial.EditValue = DataBaseAdapter.GetServerDate().FirstHour();
            txtPeriodFinal.EditValue = DataBaseAdapter.GetServerDate().LastHour();
        }

        private void FormatToolTip()
        {
            // Keeps the long explanatory super tooltip open for 50000 ms instead of the shorter
            // default.
            pictureInfo.ToolTipController.AutoPopDelay = 50000;
        }

        /// <summary>
        /// The focused row handle is captured before the data source is replaced, then set back
        /// afterwards. Example: if row 3 was focused, row 3 of the new list is focused again, which
        /// may be a different document. With no status selected, 0 is cast to ImportStatusEnum and
        /// passed on. The history grid is refilled explicitly at the end, because replacing the
        /// data source might not raise FocusedRowChanged.
        /// </summary>
        private void FillGridDocument()
        {
            int focusedRowHandle = viewDocSaleReport.FocusedRowHandle;

            var compIds = GetCompaniesByCheckCombo(cboCompany);
            var status = (ImportStatusEnum)(cboStatus.Selected == null ? 0 : cboStatus.Selected.Value.To<int>());

            List<DocumentSaleReport> list = _controlShopImportationRepository
                .GetDocumentsSaleReport(compIds, txtPeriodInitial.DateTime, txtPeriodFinal.DateTime, status);

            gridDocSaleReport.DataSource = list;

            viewDocSaleReport.BestFitColumns();

            GridViewFormatHelper.SetFocusedRowHandle(viewDocSaleReport, focusedRowHandle);

            FillGridHist();
        }

        /// <summary>
        /// The history grid is cleared first, so it stays empty when no document is selected.
        /// History rows are loaded by the document's Id and ordered by descending Id, newest first.
        /// </summary>
        private void FillGridHist()
        {
            gridHist.DataSource = null;

            var doc = viewDocSaleReport.GetSelected<DocumentSaleReport>();
            if (doc == null)
                return;

            var listHist = DBContractOne.GetAll<DocumentSaleReportHist>(
                new KeyValuePair<string, object>(DocumentSaleReportHist.FieldsName.DocRefId, doc.Id))
                .OrderByDescending(c => c.Id).ToList();

            gridHist.DataSource = listHist;

            viewHist.BestFitColumns();
        }

        /// <summary>
        /// The parameter shadows the field of the same name. Returns the Companies entries whose Id
        /// equals any checked value, in the order of Companies. With nothing checked, the list is
        /// empty.
        /// </summary>
        private List<CompanySource> GetCompaniesByCheckCombo(DevExpress.XtraEditors.CheckedComboBoxEdit cboCompany)
        {
            var compIds = cboCompany.Properties.GetItems().GetCheckedValues();
            return Companies.Where(comp => compIds.Any(id => id.Equals(comp.Id))).Select(compSource => compSource).ToList();
        }

        /// <summary>
        /// Fails first if no default revenue type is configured. If the grid is still in checkbox
        /// mode from a reimport, this call only cancels that mode and imports nothing. Otherwise it
        /// asks for confirmation, requires at least one checked company, imports the period and
        /// reloads the grid.
        /// </summary>
        private void Import()
        {
            ValidRevenueTypeDef();

            if (DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect.Equals(viewDocSaleReport.OptionsSelection.MultiSelectMode))
            {
                SetMultiSelectModeRowSelect();
            }
            else
            {
                if (!FormHelper.UserConfirm(this, "Deseja realizar importação das vendas referente ao período {0} à {1}?".i18n(string.Format("{0:dd / MM / yyyy}", txtPeriodInitial.DateTime), string.Format("{0:dd / MM / yyyy}", txtPeriodFinal.DateTime))))
                    return;

                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                var compSource = GetCompaniesByCheckCombo(cboCompany);
                if (compSource.IsEmpty())
                    throw new Exception("Empresa não informada.".i18n());

                _cntShopImpServ.ImportControlShopSales(compSource, txtPeriodInitial.DateTime, txtPeriodFinal.DateTime);

                FillGridDocument();
            }
        }

        /// <summary>
        /// The flag is set before anything else, so an early return still counts as leaving
        /// checkbox mode open. If the grid was in single-row mode, IsRowSelect switches it to
        /// checkbox mode and the method returns, waiting for a second click. On the second click,
        /// the ticked rows must include at least one error row, or an exception is thrown.
        /// Declining the confirmation reaches the final line, which clears the flag.
        /// </summary>
        private void Reimport()
        {
            ValidRevenueTypeDef();

            _setRowSelect = true;

            var infoMsg = "Deve haver pelos menos uma linha selecionada.".i18n();
            var confirmMsg = "Deseja realizar importação das vendas referente ao período {0} à {1}?".i18n(string.Format("{0:dd/MM/yyyy}", txtPeriodInitial.DateTime), string.Format("{0:dd/MM/yyyy}", txtPeriodFinal.DateTime));

            if (IsRowSelect(viewDocSaleReport, infoMsg))
                return;

            var docs = GetSelectedsHelper.GetSelectedList<DocumentSaleReport>(viewDocSaleReport);
            if (docs.IsEmpty() || !docs.Any(c => c.IsError()))
                throw new Exception("Nenhum registro com erro selecionado.".i18n());

            if (FormHelper.UserConfirm(this, confirmMsg))
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                _cntShopImpServ.ReimportControlShopSales(docs);

                FillGridDocument();

                ShowSucessfullMessage("Operação realizada com sucesso.");
            }

            _setRowSelect = false;
        }

        /// <summary>
        /// Returns true only in single-row mode. In that case it shows a warning on the status bar,
        /// expands any groups so every row can be ticked, and switches to checkbox selection.
        /// </summary>
        private bool IsRowSelect(DevExpress.XtraGrid.Views.Grid.GridView view, string infoMsg)
        {
            if (DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect.Equals(view.OptionsSelection.MultiSelectMode))
            {
                SetTextOnStatusBar(infoMsg, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);

                view.ExpandAllGroups();
                SetMultiSelectModeCheckBoxRow();

                return true;
            }
            else
                return false;
        }

        private void SetMultiSelectModeCheckBoxRow()
        {
            viewDocSaleReport.OptionsSelection.MultiSelect = true;
            viewDocSaleReport.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
        }

        private void SetMultiSelectModeRowSelect()
        {
            viewDocSaleReport.OptionsSelection.MultiSelect = false;
            viewDocSaleReport.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
        }

        /// <summary>
        /// Throws when the global setting's RevenueTypeDefault equals zero. Both import paths call
        /// this before touching the grid or the services.
        /// </summary>
        private void ValidRevenueTypeDef()
        {
            Setting sett = Setting.GetSetting();

            var zero = decimal.Zero;
            if (zero.Equals(sett.RevenueTypeDefault))
                throw new Exception("Tipo de receita padrão não informado. Informe um tipo de receita padrão na tela de Parâmetros Gerais/Aba Cliente".i18n());
        }

        /// <summary>
        /// The finally block always returns the grid to single-row selection, so listing also
        /// cancels a pending reimport selection.
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                FillGridDocument();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetMultiSelectModeRowSelect();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Clicking the button body opens the same popup menu as its arrow, so both Import and
        /// Reimport can be reached from either part.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                btnImport.ShowDropDown();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets an OK dialog result before closing, so a caller that shows this form as a dialog
        /// sees OK.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Implements IFormLanguage by localizing the form title, labels, buttons, both menu items
        /// and each item of the info super tooltip.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            btnList.SetText();

            staticText2.SetText();
            staticText1.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();

            btnImport.SetText();
            barButtonItemImport.SetText();
            barButtonItemReimport.SetText();
            foreach (DevExpress.Utils.ToolTipItem item in pictureInfo.SuperTip.Items)
            {
                item.SetText();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip controller, popup menu and bar
        /// manager, before the base form's disposal runs.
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
        /// Builds the layout. The filter group sits on top, with a vertical splitter below it: the
        /// document grid is in the upper panel and the history grid in the lower one, which is the
        /// panel that can collapse. The import drop-down is bound to a popup menu holding the
        /// Import and Reimport items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentSaleReportForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.btnList = new Obberel.UI.Button();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.cboCompany = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridDocSaleReport = new Obberel.UI.DataGrid();
            this.viewDocSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridHist = new Obberel.UI.DataGrid();
            this.viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.pictureInfo = new Obberel.UI.PictureBox();
            this.cmdOk = new Obberel.UI.Button();
            this.btnImport = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuImport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemImport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReimport = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerImport = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDocSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerImport)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupBox1, DevExpress.Utils.DefaultBoolean.Default);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnList);
            this.groupBox1.Controls.Add(this.cboStatus);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.cboCompany);
            this.groupBox1.Location = new System.Drawing.Point(6, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(784, 69);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btnList
            // 
            this.btnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnList.Location = new System.Drawing.Point(699, 36);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(75, 23);
            this.btnList.TabIndex = 198;
            this.btnList.Text = "Listar";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Location = new System.Drawing.Point(574, 16);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboStatus.Size = new System.Drawing.Size(200, 17);
            this.cboStatus.TabIndex = 197;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText2, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.cboStatus;
            this.staticText2.Location = new System.Drawing.Point(517, 16);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(57, 17);
            this.staticText2.TabIndex = 196;
            this.staticText2.Text = "Status";
            // 
            // staticText1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText1, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.cboCompany;
            this.staticText1.Location = new System.Drawing.Point(9, 16);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(75, 17);
            this.staticText1.TabIndex = 194;
            this.staticText1.Text = "Empresas";
            // 
            // cboCompany
            // 
            this.cboCompany.Location = new System.Drawing.Point(84, 16);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboCompany.Properties.Appearance.Options.UseFont = true;
            this.cboCompany.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboCompany.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboCompany.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboCompany.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboCompany.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboCompany.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboCompany.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboCompany.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboCompany.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboCompany.Properties.AutoHeight = false;
            this.cboCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCompany.Size = new System.Drawing.Size(283, 17);
            this.cboCompany.TabIndex = 0;
            // 
            // lblPeriod
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblPeriod, DevExpress.Utils.DefaultBoolean.Default);
            this.lblPeriod.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(9, 34);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(75, 20);
            this.lblPeriod.TabIndex = 192;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(84, 34);
            this.txtPeriodInitial.Name = "txtPeriodInitial";
            this.txtPeriodInitial.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPeriodInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPeriodInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodInitial.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodInitial.Size = new System.Drawing.Size(121, 20);
            this.txtPeriodInitial.TabIndex = 1;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(246, 34);
            this.txtPeriodFinal.Name = "txtPeriodFinal";
            this.txtPeriodFinal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPeriodFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPeriodFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodFinal.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodFinal.Size = new System.Drawing.Size(121, 20);
            this.txtPeriodFinal.TabIndex = 2;
            // 
            // lblEndDate
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblEndDate, DevExpress.Utils.DefaultBoolean.Default);
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(213, 34);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(33, 20);
            this.lblEndDate.TabIndex = 191;
            this.lblEndDate.Text = "até";
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(6, 71);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.gridDocSaleReport);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.gridHist);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(784, 353);
            this.spliContainer1.SplitterPosition = 248;
            this.spliContainer1.TabIndex = 2;
            this.spliContainer1.Text = "spliContainer1";
            this.spliContainer1.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // gridDocSaleReport
            // 
            this.gridDocSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDocSaleReport.DontSavePosition = false;
            this.gridDocSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDocSaleReport.Location = new System.Drawing.Point(0, 0);
            this.gridDocSaleReport.MainView = this.viewDocSaleReport;
            this.gridDocSaleReport.Name = "gridDocSaleReport";
            this.gridDocSaleReport.Size = new System.Drawing.Size(784, 248);
            this.gridDocSaleReport.TabIndex = 4;
            this.gridDocSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDocSaleReport});
            // 
            // viewDocSaleReport
            // 
            this.viewDocSaleReport.GridControl = this.gridDocSaleReport;
            this.viewDocSaleReport.Name = "viewDocSaleReport";
            this.viewDocSaleReport.OptionsView.ShowDetailButtons = false;
            this.viewDocSaleReport.OptionsView.ShowGroupPanel = false;
            // 
            // gridHist
            // 
            this.gridHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHist.DontSavePosition = false;
            this.gridHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridHist.Location = new System.Drawing.Point(0, 0);
            this.gridHist.MainView = this.viewHist;
            this.gridHist.Name = "gridHist";
            this.gridHist.Size = new System.Drawing.Size(784, 99);
            this.gridHist.TabIndex = 5;
            this.gridHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewHist});
            // 
            // viewHist
            // 
            this.viewHist.GridControl = this.gridHist;
            this.viewHist.Name = "viewHist";
            this.viewHist.OptionsView.ShowDetailButtons = false;
            this.viewHist.OptionsView.ShowGroupPanel = false;
            // 
            // pictureInfo
            // 
            this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureInfo.EditValue = resources.GetObject("pictureInfo.EditValue");
            this.pictureInfo.Location = new System.Drawing.Point(619, 432);
            this.pictureInfo.Name = "pictureInfo";
            this.pictureInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureInfo.Size = new System.Drawing.Size(33, 30);
            toolTipTitleItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipTitleItem1.Text = "Realiza importação de vendas do ControlShop";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Serão importadas apenas vendas vinculadas a contratos ativos ou que possuam vínculo com  informativo de venda ativo, com mesma data de venda e valor de venda diferente do informativo de venda.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.pictureInfo.SuperTip = superToolTip1;
            this.pictureInfo.TabIndex = 12;
            this.pictureInfo.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(6, 436);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 10;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.DropDownControl = this.popupMenuImport;
            this.btnImport.Location = new System.Drawing.Point(658, 436);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(132, 23);
            this.btnImport.TabIndex = 194;
            this.btnImport.Text = "Realizar Importação";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // popupMenuImport
            // 
            this.popupMenuImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReimport)});
            this.popupMenuImport.Manager = this.barManagerImport;
            this.popupMenuImport.Name = "popupMenuImport";
            // 
            // barButtonItemImport
            // 
            this.barButtonItemImport.Caption = " Vendas";
            this.barButtonItemImport.Id = 0;
            this.barButtonItemImport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemImport.ImageOptions.Image")));
            this.barButtonItemImport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemImport.ImageOptions.LargeImage")));
            this.barButtonItemImport.Name = "barButtonItemImport";
            // 
            // barButtonItemReimport
            // 
            this.barButtonItemReimport.Caption = " Registros com Erro";
            this.barButtonItemReimport.Id = 1;
            this.barButtonItemReimport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemReimport.ImageOptions.Image")));
            this.barButtonItemReimport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemReimport.ImageOptions.LargeImage")));
            this.barButtonItemReimport.Name = "barButtonItemReimport";
            // 
            // barManagerImport
            // 
            this.barManagerImport.DockControls.Add(this.barDockControlTop);
            this.barManagerImport.DockControls.Add(this.barDockControlBottom);
            this.barManagerImport.DockControls.Add(this.barDockControlLeft);
            this.barManagerImport.DockControls.Add(this.barDockControlRight);
            this.barManagerImport.Form = this;
            this.barManagerImport.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemImport,
            this.barButtonItemReimport});
            this.barManagerImport.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerImport;
            this.barDockControlTop.Size = new System.Drawing.Size(796, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 471);
            this.barDockControlBottom.Manager = this.barManagerImport;
            this.barDockControlBottom.Size = new System.Drawing.Size(796, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerImport;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 471);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(796, 0);
            this.barDockControlRight.Manager = this.barManagerImport;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 471);
            // 
            // DocumentSaleReportForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 471);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.pictureInfo);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "DocumentSaleReportForm";
            this.Text = "Integração ControlShop";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDocSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDocSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerImport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
