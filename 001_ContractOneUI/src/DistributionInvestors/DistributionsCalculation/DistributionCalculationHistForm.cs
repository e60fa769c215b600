/*
 * A dialog that shows the history entries of one distribution calculation in an upper grid and,
 * below it, the beneficiary history rows of whichever upper entry has focus. The constructor
 * builds the controls, translates their text, resolves the two history services, formats both
 * grids and fills the upper grid before the lower one. Only after both fills does it hook the
 * upper grid's focus change, so later focus moves refill the lower grid. The lower grid's context
 * menu can open a beneficiary row's payload file with the system's default application.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Exceptions;
using ContractOne.DI;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.IO;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationHistForm : Obberel.UI.Form
    {
        /// <summary>
        /// Resolved once in the constructor, with this form passed to the kernel; used only to load
        /// the upper grid for the given calculation id.
        /// </summary>
        private readonly IDistributionCalculationHistService _distributionCalculationHistService;
        /// <summary>
        /// Queried again on every focus change in the upper grid, with the focused history entry's
        /// Id.
        /// </summary>
        private readonly IDistributionCalculationBeneficiaryHistService _distributionCalculationBeneficiaryHistService;

        private Button cmdOk;
        private Obberel.UI.DataGrid gridDistributionCalcHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistributionCalcHist;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridDistributionCalcBeneficiaryHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistributionCalcBeneficiaryHist;

        private System.ComponentModel.IContainer? components = null;

        public DistributionCalculationHistForm(int distributionCalculationId)
        {
            InitializeComponent();
            SetAllText();

            // This context is used only by the two Format methods below; data loading goes through
            // the services.
            var db = new DBContractOne();

            _distributionCalculationHistService = AppContractOneKernel.Resolve<IDistributionCalculationHistService>(this);
            _distributionCalculationBeneficiaryHistService = AppContractOneKernel.Resolve<IDistributionCalculationBeneficiaryHistService>(this);

            FormatGridDistributionCalculationHist(db);
            FormatGridDistributionCalculationBeneficiaryHist(db);
            // The upper grid must be filled first, because the lower fill reads its focused row.
            FillGridDistributionCalculationHist(distributionCalculationId);
            FillGridDistributionCalculationBeneficiaryHist();
            // Hooked last, so the lower grid's first load comes from the explicit call above and
            // not from this handler.
            SetEvents();
        }

        private void SetEvents()
        {
            viewDistributionCalcHist.FocusedRowChanged += ViewDistributionCalcHist_FocusedRowChanged;
        }

        /// <summary>
        /// Errors from reloading the lower grid are shown in a message rather than escaping the
        /// event.
        /// </summary>
        private void ViewDistributionCalcHist_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridDistributionCalculationBeneficiaryHist();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FormatGridDistributionCalculationHist(DBContractOne db)
        {
            // Each param pairs a column of the history row with the ID and Description field names
            // of a domain type, and both params are passed to FormatGrid for the status and type
            // columns.
            var distributionCalculationStatus = GridViewExtension.CreateFormatGridParam<DistributionCalculationStatus>(
                db,
                DistributionCalculationHist.FieldsName.DistributionCalculationStatus,
                TableAdapterDomain<DistributionCalculationStatusEnum>.FieldsName.ID,
                TableAdapterDomain<DistributionCalculationStatusEnum>.FieldsName.Description);

            var distributionCalculationHistType = GridViewExtension.CreateFormatGridParam<DistributionCalculationHistType>(
                db,
                DistributionCalculationHist.FieldsName.Type,
                TableAdapterDomain<DistributionCalculationHistTypeEnum>.FieldsName.ID,
                TableAdapterDomain<DistributionCalculationHistTypeEnum>.FieldsName.Description);

            GridViewExtension.FormatGrid<DistributionCalculationHist>(viewDistributionCalcHist, db, new[]
            {
                distributionCalculationStatus,
                distributionCalculationHistType
            });

            // Every column not named here is hidden, so a new field on the history row stays
            // invisible unless it is added to this list.
            GridViewExtension.SetVisbleOnly(viewDistributionCalcHist, new List<string>
            {
                DistributionCalculationHist.FieldsName.Id,
                DistributionCalculationHist.FieldsName.Type,
                DistributionCalculationHist.FieldsName.DistributionCalculationStatus,
                DistributionCalculationHist.FieldsName.Hist,
                DistributionCalculationHist.FieldsName.DateAdd,
                DistributionCalculationHist.FieldsName.UserName
            });

            // Shows day/month/year with 24-hour time and no seconds.
            viewDistributionCalcHist.Columns[DistributionCalculationHist.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
        }

        private void FormatGridDistributionCalculationBeneficiaryHist(DBContractOne db)
        {
            GridViewExtension.FormatGrid<DistributionCalculationBeneficiaryHist>(viewDistributionCalcBeneficiaryHist, db);

            GridViewExtension.SetVisbleOnly(viewDistributionCalcBeneficiaryHist, new List<string>
            {
                DistributionCalculationBeneficiaryHist.FieldsName.Id,
                DistributionCalculationBeneficiaryHist.FieldsName.DocEntry,
                DistributionCalculationBeneficiaryHist.FieldsName.Hist,
                DistributionCalculationBeneficiaryHist.FieldsName.DateAdd,
                DistributionCalculationBeneficiaryHist.FieldsName.PayloadName,
                DistributionCalculationBeneficiaryHist.FieldsName.PayloadPath,
                DistributionCalculationBeneficiaryHist.FieldsName.PayloadExtension
            });

            viewDistributionCalcBeneficiaryHist.Columns[DistributionCalculationBeneficiaryHist.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

            GridViewExtensionLanguage.CreateMenuExportLocalized(viewDistributionCalcBeneficiaryHist);
            // Relies on the grid having a ContextMenuStrip by this point, which is why it comes
            // after CreateMenuExportLocalized.
            gridDistributionCalcBeneficiaryHist.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Visualizar"), null, ShowPayload_Click);

            GridViewFormatHelper.FormatColumnMessage(viewDistributionCalcBeneficiaryHist, DistributionCalculationBeneficiaryHist.FieldsName.Hist, true);
        }

        /// <summary>
        /// Opens the selected beneficiary row's payload, whose folder is in PayloadPath and whose
        /// file name is in PayloadName.
        /// </summary>
        private void ShowPayload_Click(object sender, EventArgs e)
        {
            try
            {
                var beneficiaryHist = GridViewExtension.GetSelected<DistributionCalculationBeneficiaryHist>(viewDistributionCalcBeneficiaryHist);
                // No selected row, or a blank payload name, ends quietly without any message.
                if (beneficiaryHist == null || string.IsNullOrWhiteSpace(beneficiaryHist.PayloadName))
                    return;

                var directory = beneficiaryHist.PayloadPath;
                // A missing folder and a missing file raise different exceptions, and the catch
                // below shows either one.
                if (!Directory.Exists(directory))
                    throw new InvalidExportDirectoryException();

                var filePath = Path.Combine(directory, beneficiaryHist.PayloadName);
                if (!File.Exists(filePath))
                    throw new FileNotFoundException(LanguageExtension.i18n("Arquivo não encontrado"));

                DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(filePath);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FillGridDistributionCalculationHist(int distributionCalculationId)
        {
            gridDistributionCalcHist.DataSource = _distributionCalculationHistService.GetByDistributionCalculationId(distributionCalculationId);
            viewDistributionCalcHist.BestFitColumns();
        }

        /// <summary>
        /// Reloads the lower grid for the focused upper entry.
        /// </summary>
        private void FillGridDistributionCalculationBeneficiaryHist()
        {
            // Cleared first, so when the upper grid has no focused row the lower grid ends up
            // empty instead of keeping the previous entry's rows.
            gridDistributionCalcBeneficiaryHist.DataSource = null;

            var hist = GridViewExtension.GetSelected<DistributionCalculationHist>(viewDistributionCalcHist);
            if (hist == null)
                return;

            gridDistributionCalcBeneficiaryHist.DataSource = _distributionCalculationBeneficiaryHistService.GetByDistributionCalculationHistId(hist.Id);
            viewDistributionCalcBeneficiaryHist.BestFitColumns();
        }

        private void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(cmdOk);
        }

        /// <summary>
        /// The dialog result is set before closing, so a caller that opened the form modally
        /// receives OK.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdOk = new Obberel.UI.Button();
            this.gridDistributionCalcHist = new Obberel.UI.DataGrid();
            this.viewDistributionCalcHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridDistributionCalcBeneficiaryHist = new Obberel.UI.DataGrid();
            this.viewDistributionCalcBeneficiaryHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistributionCalcHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistributionCalcHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistributionCalcBeneficiaryHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistributionCalcBeneficiaryHist)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 415);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridDistributionCalcHist
            // 
            this.gridDistributionCalcHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDistributionCalcHist.DontSavePosition = false;
            this.gridDistributionCalcHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDistributionCalcHist.Location = new System.Drawing.Point(0, 0);
            this.gridDistributionCalcHist.MainView = this.viewDistributionCalcHist;
            this.gridDistributionCalcHist.Name = "gridDistributionCalcHist";
            this.gridDistributionCalcHist.Size = new System.Drawing.Size(793, 167);
            this.gridDistributionCalcHist.TabIndex = 1;
            this.gridDistributionCalcHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDistributionCalcHist});
            // 
            // viewDistributionCalcHist
            // 
            this.viewDistributionCalcHist.GridControl = this.gridDistributionCalcHist;
            this.viewDistributionCalcHist.Name = "viewDistributionCalcHist";
            this.viewDistributionCalcHist.OptionsView.ShowDetailButtons = false;
            this.viewDistributionCalcHist.OptionsView.ShowGroupPanel = false;
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(3, 4);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridDistributionCalcHist);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.gridDistributionCalcBeneficiaryHist);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(793, 392);
            this.spliContainer1.SplitterPosition = 167;
            this.spliContainer1.TabIndex = 2;
            // 
            // gridDistributionCalcBeneficiaryHist
            // 
            this.gridDistributionCalcBeneficiaryHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDistributionCalcBeneficiaryHist.DontSavePosition = false;
            this.gridDistributionCalcBeneficiaryHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDistributionCalcBeneficiaryHist.Location = new System.Drawing.Point(0, 0);
            this.gridDistributionCalcBeneficiaryHist.MainView = this.viewDistributionCalcBeneficiaryHist;
            this.gridDistributionCalcBeneficiaryHist.Name = "gridDistributionCalcBeneficiaryHist";
            this.gridDistributionCalcBeneficiaryHist.Size = new System.Drawing.Size(793, 219);
            this.gridDistributionCalcBeneficiaryHist.TabIndex = 2;
            this.gridDistributionCalcBeneficiaryHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDistributionCalcBeneficiaryHist});
            // 
            // viewDistributionCalcBeneficiaryHist
            // 
            this.viewDistributionCalcBeneficiaryHist.GridControl = this.gridDistributionCalcBeneficiaryHist;
            this.viewDistributionCalcBeneficiaryHist.Name = "viewDistributionCalcBeneficiaryHist";
            this.viewDistributionCalcBeneficiaryHist.OptionsView.ShowDetailButtons = false;
            this.viewDistributionCalcBeneficiaryHist.OptionsView.ShowGroupPanel = false;
            // 
            // DistributionCalculationHistForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "DistributionCalculationHistForm";
            this.Text = "Log Distribuição";
            ((System.ComponentModel.ISupportInitialize)(this.gridDistributionCalcHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistributionCalcHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDistributionCalcBeneficiaryHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistributionCalcBeneficiaryHist)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
