/*
 * Builds a dialog that shows how one measurement line's sale-report value was reached, along with
 * its guaranteed items. The constructor first creates the designer controls and applies localized
 * texts. It then sets up columns, formats and measurement links on the four grids, and only after
 * that loads data from the line and from MeasurementQuerys. Guaranteed rows are fetched once and
 * split in memory into a customer tab and an owner tab. The owner tab's header boxes show the
 * measurement of the first owner row. OK closes the dialog with DialogResult.OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using static Obberel.UI.Helpers.Extentions.GridViewExtension;
using System.Collections.Generic;
using System.Linq;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Measurements
{
    /// <summary>
    /// Implements IFormLanguage through the public SetAllText, which the constructor also calls
    /// itself.
    /// </summary>
    public class MeasurementLineSaleGuaranteedForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// The line passed in by the caller; FillControls calls FillSaleRepRanges on this same
        /// object before reading its ranges.
        /// </summary>
        private MeasurementLine _measurementLine;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.StaticText lbQuantity;
        private Obberel.UI.GroupBox groupBox6;
        private Obberel.UI.EditMemo editMemoInfo;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.DataGrid gridGuaranteed;
        private DevExpress.XtraGrid.Views.Grid.GridView viewGuaranteed;
        private Obberel.UI.DataGrid gridSaleReport;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSaleReport;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.DataGrid gridSaleRepRange;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSaleRepRange;
        private Obberel.UI.SpliContainer spliContainer4;
        private Obberel.UI.StaticText lbSaleRepRangeType;
        private Obberel.UI.StaticText lbSaleReportValueBase;
        private Obberel.UI.StaticText lbSaleReportValueSource;
        private Obberel.UI.GroupBox groupBox3;
        private Obberel.UI.EditText txtSaleReportValueSource;
        private Obberel.UI.EditText txtSaleRepRangeType;
        private Obberel.UI.EditText txtSaleReportValueBase;
        private Obberel.UI.EditText txtQuantity;
        private Obberel.UI.EditText txtSaleRepValueAfterCalc;
        private Obberel.UI.StaticText lbSaleRepValueAfterCalc;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGuaranteed;
        private DevExpress.XtraTab.XtraTabPage tabPageGuaranteedOwner;
        private Obberel.UI.DataGrid gridGuaranteedOwner;
        private DevExpress.XtraGrid.Views.Grid.GridView viewGuaranteedOwner;
        private Obberel.UI.LinkedButton lnkMeasurement;
        private Obberel.UI.EditTextButton txtOwnerName;
        private Obberel.UI.EditText txtMeasurementOwnerId;
        private Obberel.UI.StaticText lbMeasurementOwnerId;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here: InitializeComponent creates every control the later steps touch, and
        /// FormatControls configures the grid columns before FillControls assigns data sources and
        /// best-fits them.
        /// </summary>
        public MeasurementLineSaleGuaranteedForm(MeasurementLine measurementLine)
        {
            InitializeComponent();

            // These objects live only for the constructor and are handed down; companyDb is used
            // only to build the helper that supplies the product revenue type for the ranges grid.
            DBContractOne db = new DBContractOne();
            string companyDb = Program.GetCompanyDb();
            LinkedButtonHelper lkHelper = new LinkedButtonHelper();
            GridViewExtensionsHelper ext = new GridViewExtensionsHelper(companyDb);

            _measurementLine = measurementLine;

            SetAllText();
            FormatControls(db, lkHelper, ext);
            FillControls();
        }
        private void FormatControls(DBContractOne db, LinkedButtonHelper lkHelper, GridViewExtensionsHelper ext)
        {
            FormatGridSaleReport(db);
            FormatGridGuaranteed(db, lkHelper);
            FormatGridGuaranteedOwner(db, lkHelper);
            FormatGridSaleRepRange(db, ext);
            // Wires the header link button to txtMeasurementOwnerId, the box FillControls fills
            // with the owner measurement id.
            lkHelper.SetMeasurement(lnkMeasurement, txtMeasurementOwnerId);
        }
        private void FormatGridSaleReport(DBContractOne db)
        {
            var visibleColumns = new List<string>
            {
                MsrLineSaleReportViewModel.FieldsName.SaleDate,
                MsrLineSaleReportViewModel.FieldsName.DocTotal,
                MsrLineSaleReportViewModel.FieldsName.TransactionsNumber,
            };

            viewSaleReport.FormatGrid<MsrLineSaleReportViewModel>(db);
            // Runs after FormatGrid has set up the view for the view-model type, then keeps only
            // the three listed columns visible.
            viewSaleReport.SetVisbleOnly(visibleColumns);

            // "D" applies the long date pattern to SaleDate only.
            GridViewFormatHelper.FormatDateColumn(viewSaleReport, "D",
                MsrLineSaleReportViewModel.FieldsName.SaleDate);
        }
        private void FormatGridGuaranteed(DBContractOne db, LinkedButtonHelper lkHelper)
        {
            var cols = new List<string>
            {
                MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId,
                MsrLineGuaranteedViewModel.FieldsName.ItemCode,
                MsrLineGuaranteedViewModel.FieldsName.ItemName,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementDiscount,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementBaseValue,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementBaseTotal,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementValue,
                MsrLineGuaranteedViewModel.FieldsName.Sequence,
            };

            viewGuaranteed.FormatGrid<MsrLineGuaranteedViewModel>(db);
            viewGuaranteed.SetVisbleOnly(cols);

            // Attaches the measurement link to the MeasurementRefId column, and the next call
            // makes that column read-only.
            lkHelper.SetMeasurement(viewGuaranteed, MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId);

            GridViewFormatHelper.SetReadOnlyColumns(viewGuaranteed,
                new List<string> { MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId }, true);

        }
        /// <summary>
        /// Uses the same visible columns and link as the customer grid; the only differences are
        /// the renamed MeasurementRefId caption and the owner rows bound to it.
        /// </summary>
        private void FormatGridGuaranteedOwner(DBContractOne db, LinkedButtonHelper lkHelper)
        {
            var cols = new List<string>
            {
                MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId,
                MsrLineGuaranteedViewModel.FieldsName.ItemCode,
                MsrLineGuaranteedViewModel.FieldsName.ItemName,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementDiscount,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementBaseValue,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementBaseTotal,
                MsrLineGuaranteedViewModel.FieldsName.MeasurementValue,
                MsrLineGuaranteedViewModel.FieldsName.Sequence,
            };

            viewGuaranteedOwner.FormatGrid<MsrLineGuaranteedViewModel>(db);
            viewGuaranteedOwner.SetVisbleOnly(cols);

            // The Columns lookup by field name depends on FormatGrid having created the column;
            // the caption is passed through i18n.
            viewGuaranteedOwner.Columns[MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId]
                .Caption = LanguageExtension.i18n("Medição de Origem");

            lkHelper.SetMeasurement(viewGuaranteedOwner, MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId);

            GridViewFormatHelper.SetReadOnlyColumns(viewGuaranteedOwner,
                new List<string> { MsrLineGuaranteedViewModel.FieldsName.MeasurementRefId }, true);

        }
        private void FormatGridSaleRepRange(DBContractOne db, GridViewExtensionsHelper ext)
        {
            var cols = new List<string>
            {
                MeasurementLineSaleReportRange.FieldsName.InitialValue,
                MeasurementLineSaleReportRange.FieldsName.EndValue,
                MeasurementLineSaleReportRange.FieldsName.RevenueTypeId,
                MeasurementLineSaleReportRange.FieldsName.EffectiveDateInitial,
                MeasurementLineSaleReportRange.FieldsName.EffectiveDateFinal,
                MeasurementLineSaleReportRange.FieldsName.BaseValue,
                MeasurementLineSaleReportRange.FieldsName.Percent,
                MeasurementLineSaleReportRange.FieldsName.Total,
            };

            // Unlike the other grids, this FormatGrid call also receives the product revenue type
            // from the company-database helper.
            viewSaleRepRange.FormatGrid<MeasurementLineSaleReportRange>(db, ext.GetProductRevenueType());
            viewSaleRepRange.SetVisbleOnly(cols);

            // "n2" shows two decimals on every numeric range column; for example, a Percent of
            // 12.5 displays as 12.50.
            GridViewFormatHelper.FormatNumericColumn(viewSaleRepRange, "n2",
                MeasurementLineSaleReportRange.FieldsName.InitialValue,
                MeasurementLineSaleReportRange.FieldsName.EndValue,
                MeasurementLineSaleReportRange.FieldsName.BaseValue,
                MeasurementLineSaleReportRange.FieldsName.Percent,
                MeasurementLineSaleReportRange.FieldsName.Total);
        }

        private void FillControls()
        {
            // Must run before SaleRepRanges is read below, because that list is what the ranges
            // grid binds to.
            _measurementLine.FillSaleRepRanges();

            // The enum values are cast to int and used as lookup keys, and only the Description of
            // each record is displayed.
            var sourceType = DBContractOne.GetByKey<SaleReportValueSource>((int)_measurementLine.SaleReportValueSourceEnum);
            var rangeType = DBContractOne.GetByKey<SaleRepRangeType>((int)_measurementLine.SaleRepRangeTypeEnum);

            var query = new MeasurementQuerys();
            var sales = query.GetMsrLineSaleReportViewModes(_measurementLine.Id);
            // Passes GuaranteedTypeEnum.None and splits the result in memory, so the database is
            // queried once for both tabs.
            var guaranteed = query.GetMsrLineGuaranteedViewModel(_measurementLine.Id, GuaranteedTypeEnum.None);

            // Rows that are customer or none type go to the first tab, and owner rows go to the
            // second; a row matching none of these checks appears in neither grid.
            var guaranteedCustomer = guaranteed.Where(c => c.IsTypeCustomer() || c.IsTypeNone()).ToList();
            var guaranteedOwner = guaranteed.Where(c => c.IsTypeOwner()).ToList();

            var saleRepRanges = _measurementLine.SaleRepRanges;

            editMemoInfo.Text = _measurementLine.ProductExpression;
            gridSaleReport.DataSource = sales;
            gridGuaranteed.DataSource = guaranteedCustomer;
            gridGuaranteedOwner.DataSource = guaranteedOwner;
            gridSaleRepRange.DataSource = saleRepRanges;

            // Best-fit runs after the data sources are set so that column widths match the loaded
            // rows.
            viewGuaranteed.BestFitColumns();
            viewGuaranteedOwner.BestFitColumns();
            viewSaleReport.BestFitColumns();
            viewSaleRepRange.BestFitColumns();

            txtSaleReportValueSource.EditValue = sourceType.Description;
            txtSaleRepRangeType.EditValue = rangeType.Description;
            // These three boxes use the "n2" mask from the designer, so a value of 1234.5 shows as
            // 1,234.50 under a comma-grouping culture.
            txtSaleReportValueBase.EditValue = _measurementLine.SaleReportValueBase;
            txtSaleRepValueAfterCalc.EditValue = _measurementLine.SaleRepValueAfterCalc;
            txtQuantity.EditValue = _measurementLine.Quantity;

            // With no owner rows, the owner id and name boxes stay empty.
            if(guaranteedOwner.Count() > 0)
            {
                // Only the first owner row's MeasurementLineRefOwnerId is used; other owner rows
                // are not checked.
                int measurementLineRefOwnerId = guaranteedOwner.FirstOrDefault().MeasurementLineRefOwnerId;
                var ownerMeasurement = new MeasurementQuerys().GetMeasurementByMsrLineId(measurementLineRefOwnerId);
                // If no measurement is found for that line id, the header boxes are left blank.
                if (ownerMeasurement != null)
                {
                    txtMeasurementOwnerId.EditValue = ownerMeasurement.Id;
                    // Joins code and name with a hyphen; for example, code C001 and name Alpha
                    // give "C001-Alpha".
                    txtOwnerName.EditValue = $"{ownerMeasurement.CardCode}-{ownerMeasurement.CardName}";
                }
            }
        }

        /// <summary>
        /// Sets the dialog result before closing, and any exception raised during this is shown
        /// through ShowMessageError instead of being propagated.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Calls the SetText extension on the form and on each captioned label, button, group box
        /// and tab page; groupBox3 and the edit boxes are not included.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lbSaleRepRangeType.SetText();
            lbSaleReportValueBase.SetText();
            lbSaleReportValueSource.SetText();
            lbSaleRepValueAfterCalc.SetText();
            lbQuantity.SetText();
            cmdOk.SetText();
            groupBox6.SetText();
            lbMeasurementOwnerId.SetText();
            tabPageGuaranteedOwner.SetText();
            tabPageGuaranteed.SetText();
            groupBox2.SetText();
        }

        /// <summary>
        /// Disposes the components container when it is present, then lets the base form dispose
        /// its controls.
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
        /// The layout nests as follows. spliContainer4 has the summary fields (groupBox3) on top
        /// and spliContainer1 below it. spliContainer1 holds spliContainer3 above the calculation
        /// memo. spliContainer3 holds spliContainer2 above the ranges grid, and spliContainer2
        /// places the sale-report grid beside the two guaranteed tabs. The edit boxes are created
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            spliContainer1 = new Obberel.UI.SpliContainer();
            spliContainer3 = new Obberel.UI.SpliContainer();
            spliContainer2 = new Obberel.UI.SpliContainer();
            groupBox2 = new Obberel.UI.GroupBox();
            gridSaleReport = new Obberel.UI.DataGrid();
            viewSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabControl1 = new Obberel.UI.TabControl();
            tabPageGuaranteed = new DevExpress.XtraTab.XtraTabPage();
            gridGuaranteed = new Obberel.UI.DataGrid();
            viewGuaranteed = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageGuaranteedOwner = new DevExpress.XtraTab.XtraTabPage();
            lnkMeasurement = new Obberel.UI.LinkedButton();
            txtOwnerName = new Obberel.UI.EditTextButton();
            txtMeasurementOwnerId = new Obberel.UI.EditText();
            lbMeasurementOwnerId = new Obberel.UI.StaticText();
            gridGuaranteedOwner = new Obberel.UI.DataGrid();
            viewGuaranteedOwner = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridSaleRepRange = new Obberel.UI.DataGrid();
            viewSaleRepRange = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox6 = new Obberel.UI.GroupBox();
            editMemoInfo = new Obberel.UI.EditMemo();
            cmdOk = new Obberel.UI.Button();
            lbQuantity = new Obberel.UI.StaticText();
            txtQuantity = new Obberel.UI.EditText();
            spliContainer4 = new Obberel.UI.SpliContainer();
            groupBox3 = new Obberel.UI.GroupBox();
            lbSaleRepValueAfterCalc = new Obberel.UI.StaticText();
            txtSaleRepValueAfterCalc = new Obberel.UI.EditText();
            txtSaleReportValueBase = new Obberel.UI.EditText();
            txtSaleRepRangeType = new Obberel.UI.EditText();
            txtSaleReportValueSource = new Obberel.UI.EditText();
            lbSaleReportValueSource = new Obberel.UI.StaticText();
            lbSaleReportValueBase = new Obberel.UI.StaticText();
            lbSaleRepRangeType = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(spliContainer1)).BeginInit();
            spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spliContainer3)).BeginInit();
            spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spliContainer2)).BeginInit();
            spliContainer2.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).BeginInit();
            tabControl1.SuspendLayout();
            tabPageGuaranteed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridGuaranteed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewGuaranteed)).BeginInit();
            tabPageGuaranteedOwner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtOwnerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMeasurementOwnerId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridGuaranteedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewGuaranteedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridSaleRepRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewSaleRepRange)).BeginInit();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(editMemoInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spliContainer4)).BeginInit();
            spliContainer4.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtSaleRepValueAfterCalc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSaleReportValueBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSaleRepRangeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSaleReportValueSource.Properties)).BeginInit();
            SuspendLayout();
            // 
            // spliContainer1
            // 
            spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer1.Horizontal = false;
            spliContainer1.Location = new System.Drawing.Point(0, 0);
            spliContainer1.Name = "spliContainer1";
            spliContainer1.Panel1.Controls.Add(spliContainer3);
            spliContainer1.Panel1.Text = "Panel1";
            spliContainer1.Panel2.Controls.Add(groupBox6);
            spliContainer1.Panel2.Text = "Panel2";
            spliContainer1.Size = new System.Drawing.Size(760, 347);
            spliContainer1.SplitterPosition = 61;
            spliContainer1.TabIndex = 0;
            spliContainer1.Text = "spliContainer1";
            // 
            // spliContainer3
            // 
            spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer3.Horizontal = false;
            spliContainer3.Location = new System.Drawing.Point(0, 0);
            spliContainer3.Name = "spliContainer3";
            spliContainer3.Panel1.Controls.Add(spliContainer2);
            spliContainer3.Panel1.Text = "Panel1";
            spliContainer3.Panel2.Controls.Add(gridSaleRepRange);
            spliContainer3.Panel2.Text = "Panel2";
            spliContainer3.Size = new System.Drawing.Size(760, 280);
            spliContainer3.SplitterPosition = 88;
            spliContainer3.TabIndex = 1;
            spliContainer3.Text = "spliContainer3";
            // 
            // spliContainer2
            // 
            spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer2.Location = new System.Drawing.Point(0, 0);
            spliContainer2.Name = "spliContainer2";
            spliContainer2.Panel1.Controls.Add(groupBox2);
            spliContainer2.Panel1.Text = "Panel1";
            spliContainer2.Panel2.Controls.Add(tabControl1);
            spliContainer2.Panel2.Text = "Panel2";
            spliContainer2.Size = new System.Drawing.Size(760, 186);
            spliContainer2.SplitterPosition = 445;
            spliContainer2.TabIndex = 0;
            spliContainer2.Text = "spliContainer2";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(gridSaleReport);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox2.ForeColor = System.Drawing.Color.DimGray;
            groupBox2.Location = new System.Drawing.Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(309, 186);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Informativos de Venda";
            // 
            // gridSaleReport
            // 
            gridSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
            gridSaleReport.DontSavePosition = false;
            gridSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridSaleReport.Location = new System.Drawing.Point(3, 17);
            gridSaleReport.MainView = viewSaleReport;
            gridSaleReport.Name = "gridSaleReport";
            gridSaleReport.Size = new System.Drawing.Size(303, 166);
            gridSaleReport.TabIndex = 1;
            gridSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSaleReport });
            // 
            // viewSaleReport
            // 
            viewSaleReport.GridControl = gridSaleReport;
            viewSaleReport.Name = "viewSaleReport";
            viewSaleReport.OptionsView.ShowDetailButtons = false;
            viewSaleReport.OptionsView.ShowGroupPanel = false;
            // 
            // tabControl1
            // 
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabPage = tabPageGuaranteed;
            tabControl1.Size = new System.Drawing.Size(445, 186);
            tabControl1.TabIndex = 3;
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageGuaranteed, tabPageGuaranteedOwner });
            // 
            // tabPageGuaranteed
            // 
            tabPageGuaranteed.Controls.Add(gridGuaranteed);
            tabPageGuaranteed.Name = "tabPageGuaranteed";
            tabPageGuaranteed.Size = new System.Drawing.Size(438, 159);
            tabPageGuaranteed.Text = "Garantidos";
            // 
            // gridGuaranteed
            // 
            gridGuaranteed.Dock = System.Windows.Forms.DockStyle.Fill;
            gridGuaranteed.DontSavePosition = false;
            gridGuaranteed.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridGuaranteed.Location = new System.Drawing.Point(0, 0);
            gridGuaranteed.MainView = viewGuaranteed;
            gridGuaranteed.Name = "gridGuaranteed";
            gridGuaranteed.Size = new System.Drawing.Size(438, 159);
            gridGuaranteed.TabIndex = 0;
            gridGuaranteed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewGuaranteed });
            // 
            // viewGuaranteed
            // 
            viewGuaranteed.GridControl = gridGuaranteed;
            viewGuaranteed.Name = "viewGuaranteed";
            viewGuaranteed.OptionsView.ColumnAutoWidth = false;
            viewGuaranteed.OptionsView.ShowDetailButtons = false;
            viewGuaranteed.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageGuaranteedOwner
            // 
            tabPageGuaranteedOwner.Controls.Add(lnkMeasurement);
            tabPageGuaranteedOwner.Controls.Add(txtOwnerName);
            tabPageGuaranteedOwner.Controls.Add(txtMeasurementOwnerId);
            tabPageGuaranteedOwner.Controls.Add(lbMeasurementOwnerId);
            tabPageGuaranteedOwner.Controls.Add(gridGuaranteedOwner);
            tabPageGuaranteedOwner.Name = "tabPageGuaranteedOwner";
            tabPageGuaranteedOwner.Size = new System.Drawing.Size(438, 159);
            tabPageGuaranteedOwner.Text = "Garantidos do Proprietário (Negativos/Limite Negociado)";
            // 
            // lnkMeasurement
            // 
            lnkMeasurement.LinkedTo = null;
            lnkMeasurement.Location = new System.Drawing.Point(92, 1);
            lnkMeasurement.Name = "lnkMeasurement";
            lnkMeasurement.Size = new System.Drawing.Size(16, 14);
            lnkMeasurement.TabIndex = 28;
            lnkMeasurement.Text = "lnkContract";
            // 
            // txtOwnerName
            // 
            txtOwnerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            txtOwnerName.DataSourceInformation = null;
            txtOwnerName.Enabled = false;
            txtOwnerName.Location = new System.Drawing.Point(188, 1);
            txtOwnerName.Name = "txtOwnerName";
            txtOwnerName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtOwnerName.Properties.Appearance.Options.UseFont = true;
            txtOwnerName.Properties.Appearance.Options.UseTextOptions = true;
            txtOwnerName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtOwnerName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtOwnerName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtOwnerName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtOwnerName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtOwnerName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtOwnerName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtOwnerName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtOwnerName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtOwnerName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtOwnerName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtOwnerName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtOwnerName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtOwnerName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtOwnerName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtOwnerName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtOwnerName.Properties.AutoHeight = false;
            txtOwnerName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            txtOwnerName.Properties.DisplayFormat.FormatString = "f0";
            txtOwnerName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtOwnerName.Properties.EditFormat.FormatString = "f0";
            txtOwnerName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtOwnerName.Size = new System.Drawing.Size(250, 17);
            txtOwnerName.TabIndex = 27;
            // 
            // txtMeasurementOwnerId
            // 
            txtMeasurementOwnerId.DataSourceInformation = null;
            txtMeasurementOwnerId.Enabled = false;
            txtMeasurementOwnerId.Location = new System.Drawing.Point(114, 1);
            txtMeasurementOwnerId.Name = "txtMeasurementOwnerId";
            txtMeasurementOwnerId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtMeasurementOwnerId.Properties.Appearance.Options.UseFont = true;
            txtMeasurementOwnerId.Properties.Appearance.Options.UseTextOptions = true;
            txtMeasurementOwnerId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtMeasurementOwnerId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtMeasurementOwnerId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMeasurementOwnerId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMeasurementOwnerId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtMeasurementOwnerId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMeasurementOwnerId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMeasurementOwnerId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtMeasurementOwnerId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMeasurementOwnerId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMeasurementOwnerId.Properties.AutoHeight = false;
            txtMeasurementOwnerId.Properties.DisplayFormat.FormatString = "f0";
            txtMeasurementOwnerId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasurementOwnerId.Properties.EditFormat.FormatString = "f0";
            txtMeasurementOwnerId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasurementOwnerId.Size = new System.Drawing.Size(73, 17);
            txtMeasurementOwnerId.TabIndex = 26;
            // 
            // lbMeasurementOwnerId
            // 
            lbMeasurementOwnerId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            lbMeasurementOwnerId.LinkedTo = txtMeasurementOwnerId;
            lbMeasurementOwnerId.Location = new System.Drawing.Point(4, 1);
            lbMeasurementOwnerId.Name = "lbMeasurementOwnerId";
            lbMeasurementOwnerId.Size = new System.Drawing.Size(110, 17);
            lbMeasurementOwnerId.TabIndex = 25;
            lbMeasurementOwnerId.Text = "Medição P/ Prop.";
            // 
            // gridGuaranteedOwner
            // 
            gridGuaranteedOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            gridGuaranteedOwner.DontSavePosition = false;
            gridGuaranteedOwner.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridGuaranteedOwner.Location = new System.Drawing.Point(0, 21);
            gridGuaranteedOwner.MainView = viewGuaranteedOwner;
            gridGuaranteedOwner.Name = "gridGuaranteedOwner";
            gridGuaranteedOwner.Size = new System.Drawing.Size(438, 138);
            gridGuaranteedOwner.TabIndex = 1;
            gridGuaranteedOwner.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewGuaranteedOwner });
            // 
            // viewGuaranteedOwner
            // 
            viewGuaranteedOwner.GridControl = gridGuaranteedOwner;
            viewGuaranteedOwner.Name = "viewGuaranteedOwner";
            viewGuaranteedOwner.OptionsView.ColumnAutoWidth = false;
            viewGuaranteedOwner.OptionsView.ShowDetailButtons = false;
            viewGuaranteedOwner.OptionsView.ShowGroupPanel = false;
            // 
            // gridSaleRepRange
            // 
            gridSaleRepRange.Dock = System.Windows.Forms.DockStyle.Fill;
            gridSaleRepRange.DontSavePosition = false;
            gridSaleRepRange.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridSaleRepRange.Location = new System.Drawing.Point(0, 0);
            gridSaleRepRange.MainView = viewSaleRepRange;
            gridSaleRepRange.Name = "gridSaleRepRange";
            gridSaleRepRange.Size = new System.Drawing.Size(760, 88);
            gridSaleRepRange.TabIndex = 7;
            gridSaleRepRange.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewSaleRepRange });
            // 
            // viewSaleRepRange
            // 
            viewSaleRepRange.GridControl = gridSaleRepRange;
            viewSaleRepRange.Name = "viewSaleRepRange";
            viewSaleRepRange.OptionsView.ShowDetailButtons = false;
            viewSaleRepRange.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(editMemoInfo);
            groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox6.ForeColor = System.Drawing.Color.DimGray;
            groupBox6.Location = new System.Drawing.Point(0, 0);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(760, 61);
            groupBox6.TabIndex = 1;
            groupBox6.TabStop = false;
            groupBox6.Text = "Cálculo do valor medido";
            // 
            // editMemoInfo
            // 
            editMemoInfo.DataSourceInformation = null;
            editMemoInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            editMemoInfo.Enabled = false;
            editMemoInfo.Location = new System.Drawing.Point(3, 17);
            editMemoInfo.Name = "editMemoInfo";
            editMemoInfo.Size = new System.Drawing.Size(754, 41);
            editMemoInfo.TabIndex = 0;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            cmdOk.Location = new System.Drawing.Point(7, 445);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += new System.EventHandler(cmdOk_Click);
            // 
            // lbQuantity
            // 
            lbQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lbQuantity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbQuantity.ForeColor = System.Drawing.Color.DimGray;
            lbQuantity.LinkedTo = txtQuantity;
            lbQuantity.Location = new System.Drawing.Point(465, 50);
            lbQuantity.Name = "lbQuantity";
            lbQuantity.Size = new System.Drawing.Size(190, 17);
            lbQuantity.TabIndex = 2;
            lbQuantity.Text = "Quantidade";
            // 
            // txtQuantity
            // 
            txtQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtQuantity.DataSourceInformation = null;
            txtQuantity.DataType = Obberel.UI.BoDataType.dt_SUM;
            txtQuantity.Enabled = false;
            txtQuantity.Location = new System.Drawing.Point(655, 50);
            txtQuantity.Name = "txtQuantity";
            txtQuantity.Properties.AllowMouseWheel = false;
            txtQuantity.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtQuantity.Properties.Appearance.Options.UseFont = true;
            txtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            txtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtQuantity.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtQuantity.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtQuantity.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtQuantity.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtQuantity.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtQuantity.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtQuantity.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtQuantity.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtQuantity.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtQuantity.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtQuantity.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtQuantity.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtQuantity.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtQuantity.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtQuantity.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtQuantity.Properties.AutoHeight = false;
            txtQuantity.Properties.DisplayFormat.FormatString = "n2";
            txtQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQuantity.Properties.EditFormat.FormatString = "n2";
            txtQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtQuantity.Properties.Mask.EditMask = "n2";
            txtQuantity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtQuantity.Size = new System.Drawing.Size(100, 17);
            txtQuantity.TabIndex = 9;
            // 
            // spliContainer4
            // 
            spliContainer4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            spliContainer4.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer4.Horizontal = false;
            spliContainer4.Location = new System.Drawing.Point(7, 0);
            spliContainer4.Name = "spliContainer4";
            spliContainer4.Panel1.Controls.Add(groupBox3);
            spliContainer4.Panel1.Text = "Panel1";
            spliContainer4.Panel2.Controls.Add(spliContainer1);
            spliContainer4.Panel2.Text = "Panel2";
            spliContainer4.Size = new System.Drawing.Size(760, 430);
            spliContainer4.SplitterPosition = 77;
            spliContainer4.TabIndex = 3;
            spliContainer4.Text = "spliContainer4";
            // 
            // groupBox3
            // 
            groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            groupBox3.Controls.Add(lbSaleRepValueAfterCalc);
            groupBox3.Controls.Add(txtSaleRepValueAfterCalc);
            groupBox3.Controls.Add(txtQuantity);
            groupBox3.Controls.Add(txtSaleReportValueBase);
            groupBox3.Controls.Add(txtSaleRepRangeType);
            groupBox3.Controls.Add(txtSaleReportValueSource);
            groupBox3.Controls.Add(lbSaleReportValueSource);
            groupBox3.Controls.Add(lbSaleReportValueBase);
            groupBox3.Controls.Add(lbQuantity);
            groupBox3.Controls.Add(lbSaleRepRangeType);
            groupBox3.Location = new System.Drawing.Point(0, -3);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(760, 78);
            groupBox3.TabIndex = 6;
            groupBox3.TabStop = false;
            // 
            // lbSaleRepValueAfterCalc
            // 
            lbSaleRepValueAfterCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lbSaleRepValueAfterCalc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbSaleRepValueAfterCalc.ForeColor = System.Drawing.Color.DimGray;
            lbSaleRepValueAfterCalc.LinkedTo = txtSaleRepValueAfterCalc;
            lbSaleRepValueAfterCalc.Location = new System.Drawing.Point(465, 32);
            lbSaleRepValueAfterCalc.Name = "lbSaleRepValueAfterCalc";
            lbSaleRepValueAfterCalc.Size = new System.Drawing.Size(190, 17);
            lbSaleRepValueAfterCalc.TabIndex = 11;
            lbSaleRepValueAfterCalc.Text = "Valor do inf. venda após cálculo";
            // 
            // txtSaleRepValueAfterCalc
            // 
            txtSaleRepValueAfterCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtSaleRepValueAfterCalc.DataSourceInformation = null;
            txtSaleRepValueAfterCalc.DataType = Obberel.UI.BoDataType.dt_SUM;
            txtSaleRepValueAfterCalc.Enabled = false;
            txtSaleRepValueAfterCalc.Location = new System.Drawing.Point(655, 32);
            txtSaleRepValueAfterCalc.Name = "txtSaleRepValueAfterCalc";
            txtSaleRepValueAfterCalc.Properties.AllowMouseWheel = false;
            txtSaleRepValueAfterCalc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSaleRepValueAfterCalc.Properties.Appearance.Options.UseFont = true;
            txtSaleRepValueAfterCalc.Properties.Appearance.Options.UseTextOptions = true;
            txtSaleRepValueAfterCalc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleRepValueAfterCalc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleRepValueAfterCalc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleRepValueAfterCalc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtSaleRepValueAfterCalc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleRepValueAfterCalc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleRepValueAfterCalc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtSaleRepValueAfterCalc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleRepValueAfterCalc.Properties.AutoHeight = false;
            txtSaleRepValueAfterCalc.Properties.DisplayFormat.FormatString = "n2";
            txtSaleRepValueAfterCalc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleRepValueAfterCalc.Properties.EditFormat.FormatString = "n2";
            txtSaleRepValueAfterCalc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleRepValueAfterCalc.Properties.Mask.EditMask = "n2";
            txtSaleRepValueAfterCalc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtSaleRepValueAfterCalc.Size = new System.Drawing.Size(100, 17);
            txtSaleRepValueAfterCalc.TabIndex = 10;
            // 
            // txtSaleReportValueBase
            // 
            txtSaleReportValueBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtSaleReportValueBase.DataSourceInformation = null;
            txtSaleReportValueBase.DataType = Obberel.UI.BoDataType.dt_SUM;
            txtSaleReportValueBase.Enabled = false;
            txtSaleReportValueBase.Location = new System.Drawing.Point(655, 14);
            txtSaleReportValueBase.Name = "txtSaleReportValueBase";
            txtSaleReportValueBase.Properties.AllowMouseWheel = false;
            txtSaleReportValueBase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSaleReportValueBase.Properties.Appearance.Options.UseFont = true;
            txtSaleReportValueBase.Properties.Appearance.Options.UseTextOptions = true;
            txtSaleReportValueBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleReportValueBase.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtSaleReportValueBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleReportValueBase.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtSaleReportValueBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleReportValueBase.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtSaleReportValueBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSaleReportValueBase.Properties.AutoHeight = false;
            txtSaleReportValueBase.Properties.DisplayFormat.FormatString = "n2";
            txtSaleReportValueBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleReportValueBase.Properties.EditFormat.FormatString = "n2";
            txtSaleReportValueBase.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleReportValueBase.Properties.Mask.EditMask = "n2";
            txtSaleReportValueBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtSaleReportValueBase.Size = new System.Drawing.Size(100, 17);
            txtSaleReportValueBase.TabIndex = 8;
            // 
            // txtSaleRepRangeType
            // 
            txtSaleRepRangeType.DataSourceInformation = null;
            txtSaleRepRangeType.Enabled = false;
            txtSaleRepRangeType.Location = new System.Drawing.Point(200, 32);
            txtSaleRepRangeType.Name = "txtSaleRepRangeType";
            txtSaleRepRangeType.Properties.AllowMouseWheel = false;
            txtSaleRepRangeType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSaleRepRangeType.Properties.Appearance.Options.UseFont = true;
            txtSaleRepRangeType.Properties.Appearance.Options.UseTextOptions = true;
            txtSaleRepRangeType.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtSaleRepRangeType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleRepRangeType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSaleRepRangeType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSaleRepRangeType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtSaleRepRangeType.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSaleRepRangeType.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSaleRepRangeType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleRepRangeType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSaleRepRangeType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSaleRepRangeType.Properties.AutoHeight = false;
            txtSaleRepRangeType.Properties.DisplayFormat.FormatString = "f0";
            txtSaleRepRangeType.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleRepRangeType.Properties.EditFormat.FormatString = "f0";
            txtSaleRepRangeType.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleRepRangeType.Size = new System.Drawing.Size(225, 17);
            txtSaleRepRangeType.TabIndex = 7;
            // 
            // txtSaleReportValueSource
            // 
            txtSaleReportValueSource.DataSourceInformation = null;
            txtSaleReportValueSource.Enabled = false;
            txtSaleReportValueSource.Location = new System.Drawing.Point(200, 14);
            txtSaleReportValueSource.Name = "txtSaleReportValueSource";
            txtSaleReportValueSource.Properties.AllowMouseWheel = false;
            txtSaleReportValueSource.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSaleReportValueSource.Properties.Appearance.Options.UseFont = true;
            txtSaleReportValueSource.Properties.Appearance.Options.UseTextOptions = true;
            txtSaleReportValueSource.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtSaleReportValueSource.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleReportValueSource.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSaleReportValueSource.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSaleReportValueSource.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            txtSaleReportValueSource.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSaleReportValueSource.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSaleReportValueSource.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            txtSaleReportValueSource.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSaleReportValueSource.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSaleReportValueSource.Properties.AutoHeight = false;
            txtSaleReportValueSource.Properties.DisplayFormat.FormatString = "f0";
            txtSaleReportValueSource.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleReportValueSource.Properties.EditFormat.FormatString = "f0";
            txtSaleReportValueSource.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSaleReportValueSource.Size = new System.Drawing.Size(225, 17);
            txtSaleReportValueSource.TabIndex = 6;
            // 
            // lbSaleReportValueSource
            // 
            lbSaleReportValueSource.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbSaleReportValueSource.ForeColor = System.Drawing.Color.DimGray;
            lbSaleReportValueSource.LinkedTo = txtSaleReportValueSource;
            lbSaleReportValueSource.Location = new System.Drawing.Point(6, 14);
            lbSaleReportValueSource.Name = "lbSaleReportValueSource";
            lbSaleReportValueSource.Size = new System.Drawing.Size(194, 17);
            lbSaleReportValueSource.TabIndex = 3;
            lbSaleReportValueSource.Text = "Origem do valor do inf. de venda";
            // 
            // lbSaleReportValueBase
            // 
            lbSaleReportValueBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lbSaleReportValueBase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbSaleReportValueBase.ForeColor = System.Drawing.Color.DimGray;
            lbSaleReportValueBase.LinkedTo = txtSaleReportValueBase;
            lbSaleReportValueBase.Location = new System.Drawing.Point(465, 14);
            lbSaleReportValueBase.Name = "lbSaleReportValueBase";
            lbSaleReportValueBase.Size = new System.Drawing.Size(190, 17);
            lbSaleReportValueBase.TabIndex = 4;
            lbSaleReportValueBase.Text = "Valor base do inf. de venda";
            // 
            // lbSaleRepRangeType
            // 
            lbSaleRepRangeType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbSaleRepRangeType.ForeColor = System.Drawing.Color.DimGray;
            lbSaleRepRangeType.LinkedTo = txtSaleRepRangeType;
            lbSaleRepRangeType.Location = new System.Drawing.Point(6, 32);
            lbSaleRepRangeType.Name = "lbSaleRepRangeType";
            lbSaleRepRangeType.Size = new System.Drawing.Size(194, 17);
            lbSaleRepRangeType.TabIndex = 5;
            lbSaleRepRangeType.Text = "Tipo de intervalo de valor";
            // 
            // MeasurementLineSaleGuaranteedForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(774, 477);
            Controls.Add(spliContainer4);
            Controls.Add(cmdOk);
            Name = "MeasurementLineSaleGuaranteedForm";
            this.Text = "Despesas Garantidas e Informativos de Venda";
            ((System.ComponentModel.ISupportInitialize)(spliContainer1)).EndInit();
            spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spliContainer3)).EndInit();
            spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spliContainer2)).EndInit();
            spliContainer2.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).EndInit();
            tabControl1.ResumeLayout(false);
            tabPageGuaranteed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridGuaranteed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewGuaranteed)).EndInit();
            tabPageGuaranteedOwner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtOwnerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMeasurementOwnerId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridGuaranteedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewGuaranteedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridSaleRepRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewSaleRepRange)).EndInit();
            groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(editMemoInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spliContainer4)).EndInit();
            spliContainer4.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtSaleRepValueAfterCalc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSaleReportValueBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSaleRepRangeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSaleReportValueSource.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
