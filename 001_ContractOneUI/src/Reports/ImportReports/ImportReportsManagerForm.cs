/*
 * A Windows Forms window lists the Report records whose StateRecord is not Removed in a DevExpress
 * grid and lets the user add, edit, print or remove them. The constructor builds the controls,
 * then sets up the grid wrapper and visible columns, and only then loads the data. New and Alter
 * open ImportReportEditForm without blocking this window, and the grid is reloaded only when that
 * form closes with OK. Print reads the selected report's archive bytes and passes them to
 * ReportEngine, which returns a Crystal Reports document for a preview window. Removal asks for
 * confirmation, marks the record Removed, calls Remove and reloads.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Reports.ImportReports;
using CrystalDecisions.CrystalReports.Engine;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Reports.ImportReports
{
    public class ImportReportsManagerForm : Form
    {
        #region Constructor and Initialization

        public ImportReportsManagerForm()
        {
            // InitializeComponent must run first, because InitializeForm uses ViewReports, which
            // is created there.
            InitializeComponent();

            InitializeForm();
        }

        /// <summary>
        /// Order of methods execution: 
        /// FormatGridViewReports() - FillGridViewReports()
        /// </summary>
        private void InitializeForm()
        {
            // FormatGridViewReports creates _reportGrid and FillGridViewReports assigns its Lines,
            // so swapping these two calls would dereference a null field.
            FormatGridViewReports();

            FillGridViewReports();
        }

        /// <summary>
        /// Fill datasource of gridview
        /// </summary>
        private void FillGridViewReports()
        {
            // Removed records stay in the store with their state set, so they are filtered out
            // here after GetAll has loaded every record.
            _reportGrid.Lines = ContractOne.DI.Factory.DBContractOne.GetAll<Report>().Where(c => c.StateRecord != eState.Removed).ToList();
            _reportGrid.FillAll();

            // Column widths are fitted after filling so that they match the loaded values.
            ViewReports.BestFitColumns();
        }

        /// <summary>
        /// Configuration and format of layout GridView
        /// </summary>
        private void FormatGridViewReports()
        {
            // The wrapper starts with an empty list, and FillGridViewReports supplies the real
            // rows.
            _reportGrid = new Obberel.UI.Helpers.GridViewEditable<Report>(ViewReports, new List<Report>());

            List<string> detailReports = new()
            {
                Report.FieldsName.Id,
                Report.FieldsName.Description,
                Report.FieldsName.ArchiveId
            };

            // Only the Id, Description and ArchiveId columns stay visible.
            ViewReports.SetVisbleOnly(detailReports);

            // Removing a row from the grid's own control goes through the same confirmation and
            // validation as the Excluir button.
            _reportGrid.OnRemoveList += _reportGrid_OnRemoveList;
        }

        /// <summary>
        /// Treatment of action when clicking the Remove button in the GridView component
        /// </summary>
        private void _reportGrid_OnRemoveList(object? sender, Obberel.UI.Helpers.GridViewEditableEventArgs e)
        {
            RemoveLine();
            // RemoveLine reloads the grid only after a confirmed removal, so this call also
            // refreshes the grid when the user declines or an error occurs.
            FillGridViewReports();
        }
        #endregion

        #region Panel Methods
        #region "Actions On Panel"

        private Report GetSelectedReport()
        {
            return ViewReports.GetSelected<Report>();
        }
        #endregion

        #region Action Buttons
        private void btnNewReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Add mode passes no report, so the edit form starts with an empty record.
                ImportReportEditForm formReport = new(Obberel.UI.BoFormMode.fm_ADD_MODE, null);

                // The lambda drops the closing event args and passes null, which is harmless
                // because the handler reads only sender.
                formReport.FormClosing += (s, e1) => ImportReportEditForm_FormClosing(s, null);
                formReport.Show();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;

                Close();
            }
            catch (System.Exception error)
            {
                System.Console.WriteLine(error);
                // Unlike the other handlers, this one writes the exception to the console and
                // rethrows it instead of calling ShowMessageError.
                throw;
            }
        }

        private void btnUpdateReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                // If no row is selected or the Id is null or zero, the validation throws, and
                // ShowMessageError displays its message.
                Report reportSelected = GetSelectedReport();
                validFieldsReport(reportSelected);
                // FillArchive runs before the report is handed to the edit form.
                reportSelected.FillArchive();

                ImportReportEditForm formReport = new(Obberel.UI.BoFormMode.fm_UPDATE_MODE, reportSelected);
                formReport.FormClosing += (s, e1) => ImportReportEditForm_FormClosing(s, null);
                formReport.Show();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// event that closes the import report edit form
        /// </summary>
        private void ImportReportEditForm_FormClosing(object? sender, System.EventArgs e)
        {
            ImportReportEditForm formReport = sender as ImportReportEditForm;
            // Any close other than OK, such as Cancelar or the window's close box, leaves the grid
            // unchanged.
            if (formReport.DialogResult != DialogResult.OK) return;
            FillGridViewReports();
        }

        private void btnPrintReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                ReportEngine reportEngine = new();

                Report reportSelected = GetSelectedReport();
                validFieldsReport(reportSelected);
                // The archive must be filled here because the next statement reads
                // Archive.ArchiveContent.
                reportSelected.FillArchive();

                // The report is generated with an empty parameter dictionary.
                ReportDocument report = reportEngine.GenerateReport(reportSelected.Archive.ArchiveContent.ToArray(), new SortedDictionary<string, object>(), false,
                    false);

                PrintPreviewForm form = new(report);
                form.Show();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            RemoveLine();
        }

        private void RemoveLine()
        {
            try
            {
                Report report = GetSelectedReport();
                validFieldsReport(report);

                // Declining returns before any field of the record is changed.
                if (MessageBox("Deseja remover o relatório?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                                                           DialogResult.Yes) return;

                report.FillArchive();

                // The state is set before Remove, and the filter in FillGridViewReports hides
                // records in this state.
                report.StateRecord = Obberel.DI.eState.Removed;
                report.Remove();

                FillGridViewReports();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void validFieldsReport(Report report)
        {
            // Callers catch these exceptions and show the message to the user, so each check
            // doubles as a prompt.
            if (Verify.IsNull(report)) throw new System.Exception("Por favor, selecione um relatório!");
            if (Verify.IsNullOrZero(report.Id)) throw new System.Exception("Código do relatório inválido!");
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // OK only closes with DialogResult.OK; this form saves nothing itself at this point.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
        #endregion
        #region Variables Definitions
        /// <summary>
        /// This field wraps ViewReports; it is null until FormatGridViewReports runs.
        /// </summary>
        private Obberel.UI.Helpers.GridViewEditable<Report> _reportGrid;
        private Button buttonRemove;
        private Button cmdCancel;
        private Button cmdOk;
        private Button btnPrintReport;

        private Button btnUpdateReport;
        private Button btnNewReport;
        private DataGrid grdReports;
        private DevExpress.XtraGrid.Views.Grid.GridView ViewReports;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonRemove = new Button();
            cmdCancel = new Button();
            cmdOk = new Button();
            btnPrintReport = new Button();
            btnUpdateReport = new Button();
            btnNewReport = new Button();
            grdReports = new DataGrid();
            ViewReports = new GridView();

            ((ISupportInitialize)grdReports).BeginInit();
            ((ISupportInitialize)ViewReports).BeginInit();
            SuspendLayout();

            buttonRemove.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            buttonRemove.Location = new Point(518, 420);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Size = new Size(96, 23);
            buttonRemove.TabIndex = 35;
            buttonRemove.Text = "Excluir";
            buttonRemove.Click += new System.EventHandler(buttonRemove_Click);

            cmdCancel.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            cmdCancel.Location = new Point(92, 420);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 34;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);

            cmdOk.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            cmdOk.Location = new Point(11, 420);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 33;
            cmdOk.Text = "Ok";
            cmdOk.Click += new System.EventHandler(cmdOk_Click);

            btnPrintReport.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnPrintReport.Location = new Point(620, 420);
            btnPrintReport.Name = "btnPrintReport";
            btnPrintReport.Size = new Size(96, 23);
            btnPrintReport.TabIndex = 32;
            btnPrintReport.Text = "Imprimir";
            btnPrintReport.Click += new System.EventHandler(btnPrintReport_Click);

            btnUpdateReport.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnUpdateReport.Location = new Point(416, 420);
            btnUpdateReport.Name = "btnUpdateReport";
            btnUpdateReport.Size = new Size(96, 23);
            btnUpdateReport.TabIndex = 31;
            btnUpdateReport.Text = "Alterar";
            btnUpdateReport.Click += new System.EventHandler(btnUpdateReport_Click);

            btnNewReport.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnNewReport.Location = new Point(314, 420);
            btnNewReport.Name = "btnNewReport";
            btnNewReport.Size = new Size(96, 23);
            btnNewReport.TabIndex = 30;
            btnNewReport.Text = "Novo";
            btnNewReport.Click += new System.EventHandler(btnNewReport_Click);

            grdReports.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            grdReports.DontSavePosition = false;
            grdReports.Font = new Font("Tahoma", 7.25F);
            grdReports.Location = new Point(13, 12);
            grdReports.MainView = ViewReports;
            grdReports.Name = "grdReports";
            grdReports.Size = new Size(703, 402);
            grdReports.TabIndex = 29;
            grdReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { ViewReports });

            ViewReports.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            ViewReports.Appearance.FocusedCell.ForeColor = Color.Black;
            ViewReports.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            ViewReports.Appearance.FocusedRow.ForeColor = Color.Black;
            ViewReports.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            ViewReports.Appearance.HideSelectionRow.ForeColor = Color.Black;
            ViewReports.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            ViewReports.Appearance.SelectedRow.ForeColor = Color.Black;
            ViewReports.GridControl = grdReports;
            ViewReports.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            ViewReports.Name = "ViewReports";
            ViewReports.OptionsCustomization.AllowColumnMoving = false;
            ViewReports.OptionsCustomization.AllowFilter = false;
            ViewReports.OptionsCustomization.AllowSort = false;
            ViewReports.OptionsDetail.AllowZoomDetail = false;
            ViewReports.OptionsDetail.EnableMasterViewMode = false;
            ViewReports.OptionsDetail.ShowDetailTabs = false;
            ViewReports.OptionsDetail.SmartDetailExpand = false;
            ViewReports.OptionsView.ShowDetailButtons = false;
            ViewReports.OptionsView.ShowGroupPanel = false;

            Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(727, 455);
            Controls.Add(buttonRemove);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(btnPrintReport);
            Controls.Add(btnUpdateReport);
            Controls.Add(btnNewReport);
            Controls.Add(grdReports);
            Name = "ImportReportsManagerForm";
            Text = "Importador de Relatórios";

            ((ISupportInitialize)grdReports).EndInit();
            ((ISupportInitialize)ViewReports).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }


}
