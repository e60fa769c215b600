/*
 * Shows one email manager's send history in a grid and lets the user reload it for a range of
 * creation dates. The constructor resolves the history service and stores the manager id. It then
 * builds the designer controls, and only after that sets up the grid and the localized texts. The
 * Filtrar button triggers a new service query that replaces the whole data source. The close
 * button just closes the form.
 */
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI;
using Obberel.UI;
using GroupBox = Obberel.UI.GroupBox;
using DataGrid = Obberel.UI.DataGrid;
using Button = Obberel.UI.Button;
using Obberel.UI.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Logs
{
    public class EmailLogForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Resolved once in the constructor, with this form passed to the kernel. It serves both
        /// the initial load and every later date filter.
        /// </summary>
        IEmailManagerSendHistService _emailManagerSendHistService;
        private GridViewEditable<EmailManagerSendHist> gridEditEmailLog;
        /// <summary>
        /// Passed to every service query, both at load and when filtering, so each load targets
        /// this one manager.
        /// </summary>
        private int _emailManagerId;
        private GroupBox groupBox1;
        private DataGrid logGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView logView;
        private GroupBox groupBox2;
        private StaticText lblPeriod;
        private EditDateTime dtCreateDateStart;
        private EditDateTime dtCreateDateEnd;
        private StaticText lblEndDate;
        private Button button1;
        private Button OkButton;
        private System.ComponentModel.IContainer components = null;

        public EmailLogForm(int emailManagerId)
        {
            _emailManagerSendHistService = AppContractOneKernel.Resolve<IEmailManagerSendHistService>(this);

            _emailManagerId = emailManagerId;

            // Must come before InitalizeForm, because the grid setup and SetAllText use controls
            // that stay null until this method creates them.
            InitializeComponent();
            InitalizeForm();
        }

        private void InitalizeForm()
        {
            InitializeGrid();
            SetAllText();
        }

        private void InitializeGrid()
        {
            gridEditEmailLog = new
                GridViewEditable<EmailManagerSendHist>(
                    logView,
                    [],
                    []);

            // Runs before the data source is assigned, so the status editor and column visibility
            // are set on the view first.
            FormatContractStatusColumn();
            SetVisibleColumns();

            logGrid.DataSource = _emailManagerSendHistService.GetById(_emailManagerId);
        }

        private void FormatContractStatusColumn()
        {
            // When the view has no column for the contract status field, the lookup step is
            // skipped and that column is left as it is.
            var col = logView.Columns.ColumnByFieldName(EmailManagerSendHist.FieldsName.ContractStatusId);

            if (col is not null)
            {
                // Displays the status description in place of the stored id. Status rows are read
                // once here, when the form is built.
                var lookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit
                {
                    ValueMember = ContractStatus.FieldsName.ID,
                    DisplayMember = ContractStatus.FieldsName.Description,
                    DataSource = DBContractOne.CreateObject<ContractStatus>().GetData()
                };

                col.ColumnEdit = lookUp;

                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            }
        }

        private void SetVisibleColumns()
            => logView.SetVisbleOnly(
                    [
                    EmailManagerSendHist.FieldsName.CreateDate,
                     EmailManagerSendHist.FieldsName.Email,
                     EmailManagerSendHist.FieldsName.ContractId,
                     EmailManagerSendHist.FieldsName.Message
                 ]);

        /// <summary>
        /// Reads both date pickers and queries again for this manager. The new result replaces the
        /// previous rows entirely, while the column setup on the view stays in place.
        /// </summary>
        private void FilterByDate(object sender, EventArgs e)
        {
            var dtIni = dtCreateDateStart.DateTime;
            var dtFim = dtCreateDateEnd.DateTime;

            logGrid.DataSource = _emailManagerSendHistService.GetByDate(dtIni, dtFim, _emailManagerId);
        }

        private void OnCloseDialog(object sender, EventArgs e)
            => this.Close();

        public void SetAllText()
        {
            this.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();
            OkButton.SetText();
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            logGrid = new DataGrid();
            logView = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox2 = new GroupBox();
            button1 = new Button();
            lblPeriod = new StaticText();
            dtCreateDateStart = new EditDateTime();
            dtCreateDateEnd = new EditDateTime();
            lblEndDate = new StaticText();
            OkButton = new Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)logGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)logView).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateStart.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateStart.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateEnd.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateEnd.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(logGrid);
            groupBox1.Location = new Point(3, 71);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(548, 207);
            groupBox1.TabIndex = 60;
            groupBox1.TabStop = false;
            groupBox1.Text = "Logs";
            // 
            // logGrid
            // 
            logGrid.Dock = DockStyle.Fill;
            logGrid.DontSavePosition = false;
            logGrid.Font = new Font("Tahoma", 7.25F);
            logGrid.Location = new Point(3, 16);
            logGrid.MainView = logView;
            logGrid.Name = "logGrid";
            logGrid.Size = new Size(542, 188);
            logGrid.TabIndex = 1;
            logGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { logView });
            // 
            // logView
            // 
            logView.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            logView.Appearance.FocusedCell.ForeColor = Color.Black;
            logView.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            logView.Appearance.FocusedRow.ForeColor = Color.Black;
            logView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            logView.Appearance.HideSelectionRow.ForeColor = Color.Black;
            logView.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            logView.Appearance.SelectedRow.ForeColor = Color.Black;
            logView.GridControl = logGrid;
            logView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            logView.Name = "logView";
            logView.OptionsView.ColumnAutoWidth = false;
            logView.OptionsView.ShowFooter = true;
            logView.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(button1);
            groupBox2.Controls.Add(lblPeriod);
            groupBox2.Controls.Add(dtCreateDateEnd);
            groupBox2.Controls.Add(lblEndDate);
            groupBox2.Controls.Add(dtCreateDateStart);
            groupBox2.Location = new Point(6, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(542, 53);
            groupBox2.TabIndex = 61;
            groupBox2.TabStop = false;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button1.DialogResult = DialogResult.None;
            button1.Location = new Point(315, 18);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 193;
            button1.Text = "Filtrar";
            button1.Click += FilterByDate;
            // 
            // lblPeriod
            // 
            lblPeriod.Font = new Font("Tahoma", 8.25F);
            lblPeriod.LinkedTo = dtCreateDateStart;
            lblPeriod.Location = new Point(11, 19);
            lblPeriod.Name = "lblPeriod";
            lblPeriod.Size = new Size(71, 20);
            lblPeriod.TabIndex = 192;
            lblPeriod.Text = "Enviados de";
            // 
            // dtCreateDateStart
            // 
            dtCreateDateStart.DataSourceInformation = null;
            dtCreateDateStart.EditValue = null;
            dtCreateDateStart.Location = new Point(82, 19);
            dtCreateDateStart.Name = "dtCreateDateStart";
            dtCreateDateStart.Properties.Appearance.Options.UseTextOptions = true;
            dtCreateDateStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateStart.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCreateDateStart.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateStart.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCreateDateStart.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCreateDateStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtCreateDateStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtCreateDateStart.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCreateDateStart.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCreateDateStart.Properties.Mask.ShowPlaceHolders = false;
            dtCreateDateStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCreateDateStart.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtCreateDateStart.Properties.MaskSettings.Set("allowBlankInput", true);
            dtCreateDateStart.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtCreateDateStart.Properties.MaskSettings.Set("showPlaceholders", false);
            dtCreateDateStart.Size = new Size(86, 20);
            dtCreateDateStart.TabIndex = 189;
            // 
            // dtCreateDateEnd
            // 
            dtCreateDateEnd.DataSourceInformation = null;
            dtCreateDateEnd.EditValue = null;
            dtCreateDateEnd.Location = new Point(205, 19);
            dtCreateDateEnd.Name = "dtCreateDateEnd";
            dtCreateDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            dtCreateDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCreateDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCreateDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCreateDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCreateDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtCreateDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtCreateDateEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCreateDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCreateDateEnd.Properties.Mask.ShowPlaceHolders = false;
            dtCreateDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCreateDateEnd.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtCreateDateEnd.Properties.MaskSettings.Set("allowBlankInput", true);
            dtCreateDateEnd.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtCreateDateEnd.Properties.MaskSettings.Set("showPlaceholders", false);
            dtCreateDateEnd.Size = new Size(105, 20);
            dtCreateDateEnd.TabIndex = 190;
            // 
            // lblEndDate
            // 
            lblEndDate.Font = new Font("Tahoma", 8.25F);
            lblEndDate.ForeColor = Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = dtCreateDateEnd;
            lblEndDate.Location = new Point(175, 19);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new Size(30, 20);
            lblEndDate.TabIndex = 191;
            lblEndDate.Text = "até";
            // 
            // OkButton
            // 
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            OkButton.DialogResult = DialogResult.Cancel;
            OkButton.Location = new Point(6, 284);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(75, 23);
            OkButton.TabIndex = 62;
            OkButton.Text = "Fechar";
            OkButton.Click += OnCloseDialog;
            // 
            // EmailLogForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(563, 317);
            Controls.Add(OkButton);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            IconOptions.ShowIcon = false;
            Name = "EmailLogForm";
            Text = "Log De E-mail";
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)logGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)logView).EndInit();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dtCreateDateStart.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateStart.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateEnd.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCreateDateEnd.Properties).EndInit();
            ResumeLayout(false);
        }


        #endregion
    }
}
