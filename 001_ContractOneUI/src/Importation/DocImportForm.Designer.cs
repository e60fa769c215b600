using DevExpress.XtraTab;

namespace ContractOne.UI.Importation
{
    partial class DocImportForm
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPageLines = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridLines = new Obberel.UI.DataGrid();
            this.gridViewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageComments = new DevExpress.XtraTab.XtraTabPage();
            this.editMemoComments = new Obberel.UI.EditMemo();
            this.buttonOk = new Obberel.UI.Button();
            this.staticText1 = new Obberel.UI.StaticText();
            this.editTextCardCode = new Obberel.UI.EditText();
            this.editTextButtonCardName = new Obberel.UI.EditTextButton();
            this.staticText2 = new Obberel.UI.StaticText();
            this.editDateTimeDocDate = new Obberel.UI.EditDateTime();
            this.editTextDocTotal = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.comboBoxStatus = new Obberel.UI.ComboBox();
            this.staticText5 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPageLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).BeginInit();
            this.xtraTabPageComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editMemoComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(12, 51);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPageLines;
            this.tabControl1.Size = new System.Drawing.Size(568, 261);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageLines,
            this.xtraTabPageComments});
            // 
            // xtraTabPageLines
            // 
            this.xtraTabPageLines.Controls.Add(this.dataGridLines);
            this.xtraTabPageLines.Name = "xtraTabPageLines";
            this.xtraTabPageLines.Size = new System.Drawing.Size(561, 234);
            this.xtraTabPageLines.TabPageWidth = 80;
            this.xtraTabPageLines.Text = "Conteúdo";
            // 
            // dataGridLines
            // 
            this.dataGridLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridLines.DontSavePosition = false;
            this.dataGridLines.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridLines.Location = new System.Drawing.Point(0, 0);
            this.dataGridLines.MainView = this.gridViewLines;
            this.dataGridLines.Name = "dataGridLines";
            this.dataGridLines.Size = new System.Drawing.Size(561, 234);
            this.dataGridLines.TabIndex = 4;
            this.dataGridLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLines});
            // 
            // gridViewLines
            // 
            this.gridViewLines.GridControl = this.dataGridLines;
            this.gridViewLines.Name = "gridViewLines";
            this.gridViewLines.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewLines.OptionsView.ColumnAutoWidth = false;
            this.gridViewLines.OptionsView.ShowFooter = true;
            this.gridViewLines.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPageComments
            // 
            this.xtraTabPageComments.Controls.Add(this.editMemoComments);
            this.xtraTabPageComments.Name = "xtraTabPageComments";
            this.xtraTabPageComments.Size = new System.Drawing.Size(561, 234);
            this.xtraTabPageComments.TabPageWidth = 80;
            this.xtraTabPageComments.Text = "Observações";
            // 
            // editMemoComments
            // 
            this.editMemoComments.DataSourceInformation = null;
            this.editMemoComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editMemoComments.Location = new System.Drawing.Point(0, 0);
            this.editMemoComments.Name = "editMemoComments";
            this.editMemoComments.Size = new System.Drawing.Size(561, 234);
            this.editMemoComments.TabIndex = 0;
            this.editMemoComments.UseOptimizedRendering = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOk.Location = new System.Drawing.Point(12, 318);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.editTextCardCode;
            this.staticText1.Location = new System.Drawing.Point(12, 5);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(81, 17);
            this.staticText1.TabIndex = 3;
            this.staticText1.Text = "Cliente";
            // 
            // editTextCardCode
            // 
            this.editTextCardCode.DataSourceInformation = null;
            this.editTextCardCode.Location = new System.Drawing.Point(93, 5);
            this.editTextCardCode.Name = "editTextCardCode";
            this.editTextCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextCardCode.Properties.Appearance.Options.UseFont = true;
            this.editTextCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextCardCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextCardCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextCardCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCardCode.Properties.AutoHeight = false;
            this.editTextCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCardCode.Properties.EditFormat.FormatString = "f0";
            this.editTextCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCardCode.Properties.ReadOnly = true;
            this.editTextCardCode.Size = new System.Drawing.Size(100, 17);
            this.editTextCardCode.TabIndex = 4;
            // 
            // editTextButtonCardName
            // 
            this.editTextButtonCardName.DataSourceInformation = null;
            this.editTextButtonCardName.Location = new System.Drawing.Point(93, 24);
            this.editTextButtonCardName.Name = "editTextButtonCardName";
            this.editTextButtonCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AutoHeight = false;
            this.editTextButtonCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCardName.Properties.ReadOnly = true;
            this.editTextButtonCardName.Size = new System.Drawing.Size(171, 17);
            this.editTextButtonCardName.TabIndex = 5;
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.LinkedTo = this.editDateTimeDocDate;
            this.staticText2.Location = new System.Drawing.Point(398, 6);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(78, 20);
            this.staticText2.TabIndex = 6;
            this.staticText2.Text = "Data";
            // 
            // editDateTimeDocDate
            // 
            this.editDateTimeDocDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editDateTimeDocDate.DataSourceInformation = null;
            this.editDateTimeDocDate.EditValue = null;
            this.editDateTimeDocDate.Location = new System.Drawing.Point(476, 6);
            this.editDateTimeDocDate.Name = "editDateTimeDocDate";
            this.editDateTimeDocDate.Properties.Appearance.Options.UseTextOptions = true;
            this.editDateTimeDocDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editDateTimeDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editDateTimeDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editDateTimeDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeDocDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.editDateTimeDocDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.editDateTimeDocDate.Properties.Mask.ShowPlaceHolders = false;
            this.editDateTimeDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editDateTimeDocDate.Properties.ReadOnly = true;
            this.editDateTimeDocDate.Size = new System.Drawing.Size(104, 20);
            this.editDateTimeDocDate.TabIndex = 8;
            // 
            // editTextDocTotal
            // 
            this.editTextDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextDocTotal.DataSourceInformation = null;
            this.editTextDocTotal.DataType = Obberel.UI.BoDataType.Numbers;
            this.editTextDocTotal.Location = new System.Drawing.Point(480, 318);
            this.editTextDocTotal.Name = "editTextDocTotal";
            this.editTextDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDocTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AutoHeight = false;
            this.editTextDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.EditFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.Mask.EditMask = "n2";
            this.editTextDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextDocTotal.Properties.ReadOnly = true;
            this.editTextDocTotal.Size = new System.Drawing.Size(100, 17);
            this.editTextDocTotal.TabIndex = 10;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.LinkedTo = this.editTextDocTotal;
            this.staticText3.Location = new System.Drawing.Point(399, 318);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(81, 17);
            this.staticText3.TabIndex = 9;
            this.staticText3.Text = "Total";
            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.LinkedTo = this.comboBoxStatus;
            this.staticText4.Location = new System.Drawing.Point(398, 28);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(78, 17);
            this.staticText4.TabIndex = 11;
            this.staticText4.Text = "Status";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxStatus.DataSourceInformation = null;
            this.comboBoxStatus.Location = new System.Drawing.Point(476, 28);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxStatus.Properties.Appearance.Options.UseFont = true;
            this.comboBoxStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.comboBoxStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxStatus.Properties.AutoHeight = false;
            this.comboBoxStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxStatus.Properties.ReadOnly = true;
            this.comboBoxStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Value;
            this.comboBoxStatus.Size = new System.Drawing.Size(104, 17);
            this.comboBoxStatus.TabIndex = 12;
            this.comboBoxStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.editTextButtonCardName;
            this.staticText5.Location = new System.Drawing.Point(13, 24);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(80, 17);
            this.staticText5.TabIndex = 13;
            this.staticText5.Text = "Nome";
            // 
            // DocImportForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 353);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.editTextDocTotal);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.editDateTimeDocDate);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.editTextButtonCardName);
            this.Controls.Add(this.editTextCardCode);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.tabControl1);
            this.MinimumSize = new System.Drawing.Size(600, 380);
            this.Name = "frmDocImport";
            this.Text = "Informações do documento";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPageLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).EndInit();
            this.xtraTabPageComments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editMemoComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxStatus.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Obberel.UI.TabControl tabControl1;
        private XtraTabPage xtraTabPageLines;
        private Obberel.UI.Button buttonOk;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText editTextCardCode;
        private Obberel.UI.EditTextButton editTextButtonCardName;
        private Obberel.UI.DataGrid dataGridLines;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLines;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditDateTime editDateTimeDocDate;
        private Obberel.UI.EditText editTextDocTotal;
        private Obberel.UI.StaticText staticText3;
        private XtraTabPage xtraTabPageComments;
        private Obberel.UI.EditMemo editMemoComments;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.ComboBox comboBoxStatus;
        private Obberel.UI.StaticText staticText5;
    }
}
