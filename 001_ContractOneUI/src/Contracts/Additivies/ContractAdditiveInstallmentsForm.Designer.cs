namespace ContractOne.UI.Contracts.Additivies
{
    partial class ContractAdditiveInstallmentsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractAdditiveInstallmentsForm));
            this.splitClient = new Obberel.UI.SpliContainer();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.chkProrated = new Obberel.UI.CheckBox();
            this.txtParticipationPercent = new Obberel.UI.EditText();
            this.chkByParticipation = new Obberel.UI.CheckBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.groupBoxApplyInstallments = new Obberel.UI.GroupBox();
            this.buttonApply = new Obberel.UI.Button();
            this.comboBoxMonth = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.comboBoxDay = new Obberel.UI.ComboBox();
            this.staticText1 = new Obberel.UI.StaticText();
            this.editDateTimeFirstDueDate = new Obberel.UI.EditDateTime();
            this.editTextInstamentQuantity = new Obberel.UI.EditText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.editTextItemCode = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.editTextItemName = new Obberel.UI.EditTextButton();
            this.staticTextDueDate = new Obberel.UI.StaticText();
            this.lblCardName = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.cbBaseDayOfBilling = new Obberel.UI.ComboBox();
            this.staticText4 = new Obberel.UI.StaticText();
            this.btnChangeDatesDay = new Obberel.UI.Button();
            this.cbBaseDayOfDueDate = new Obberel.UI.ComboBox();
            this.staticText6 = new Obberel.UI.StaticText();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.tblContract = new Obberel.UI.TabControl();
            this.pageInstallments = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridLine = new Obberel.UI.DataGrid();
            this.gridViewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.staticText5 = new Obberel.UI.StaticText();
            this.editTextDocTotal = new Obberel.UI.EditText();
            this.lblDocTotal = new Obberel.UI.StaticText();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOK = new Obberel.UI.Button();
            this.btnSetProrateds = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtParticipationPercent.Properties)).BeginInit();
            this.groupBoxApplyInstallments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeFirstDueDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeFirstDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextInstamentQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextItemName.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaseDayOfBilling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaseDayOfDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).BeginInit();
            this.tblContract.SuspendLayout();
            this.pageInstallments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitClient
            // 
            this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(4, 6);
            this.splitClient.Name = "splitClient";
            // 
            // splitClient.Panel1
            // 
            this.splitClient.Panel1.Controls.Add(this.tabControl1);
            this.splitClient.Panel1.Text = "Panel1";
            // 
            // splitClient.Panel2
            // 
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(620, 462);
            this.splitClient.SplitterPosition = 130;
            this.splitClient.TabIndex = 17;
            this.splitClient.Text = "spliContainer1";
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(612, 125);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.chkProrated);
            this.xtraTabPage1.Controls.Add(this.txtParticipationPercent);
            this.xtraTabPage1.Controls.Add(this.chkByParticipation);
            this.xtraTabPage1.Controls.Add(this.staticText3);
            this.xtraTabPage1.Controls.Add(this.groupBoxApplyInstallments);
            this.xtraTabPage1.Controls.Add(this.editDateTimeFirstDueDate);
            this.xtraTabPage1.Controls.Add(this.editTextInstamentQuantity);
            this.xtraTabPage1.Controls.Add(this.lnkCardCode);
            this.xtraTabPage1.Controls.Add(this.staticText11);
            this.xtraTabPage1.Controls.Add(this.editTextItemName);
            this.xtraTabPage1.Controls.Add(this.staticTextDueDate);
            this.xtraTabPage1.Controls.Add(this.lblCardName);
            this.xtraTabPage1.Controls.Add(this.editTextItemCode);
            this.xtraTabPage1.Controls.Add(this.lblCardCode);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(605, 98);
            this.xtraTabPage1.Text = "Adiministração de Parcelas";
            // 
            // chkProrated
            // 
            this.chkProrated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkProrated.AutoSize = true;
            this.chkProrated.DataSourceInformation = null;
            this.chkProrated.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkProrated.Location = new System.Drawing.Point(517, 73);
            this.chkProrated.Name = "chkProrated";
            this.chkProrated.Size = new System.Drawing.Size(68, 17);
            this.chkProrated.TabIndex = 60;
            this.chkProrated.Text = "Pro Rata";
            this.chkProrated.UseVisualStyleBackColor = true;
            // 
            // txtParticipationPercent
            // 
            this.txtParticipationPercent.DataSourceInformation = null;
            this.txtParticipationPercent.DataType = Obberel.UI.BoDataType.dtFloat;
            this.txtParticipationPercent.DecimalPlaces = 0;
            this.txtParticipationPercent.Enabled = false;
            this.txtParticipationPercent.Location = new System.Drawing.Point(226, 72);
            this.txtParticipationPercent.Name = "txtParticipationPercent";
            this.txtParticipationPercent.Properties.AllowMouseWheel = false;
            this.txtParticipationPercent.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtParticipationPercent.Properties.Appearance.Options.UseFont = true;
            this.txtParticipationPercent.Properties.Appearance.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtParticipationPercent.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtParticipationPercent.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtParticipationPercent.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtParticipationPercent.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtParticipationPercent.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtParticipationPercent.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtParticipationPercent.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtParticipationPercent.Properties.AutoHeight = false;
            this.txtParticipationPercent.Properties.DisplayFormat.FormatString = "f2";
            this.txtParticipationPercent.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtParticipationPercent.Properties.EditFormat.FormatString = "f2";
            this.txtParticipationPercent.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtParticipationPercent.Properties.Mask.EditMask = "f0";
            this.txtParticipationPercent.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtParticipationPercent.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtParticipationPercent.Properties.MaskSettings.Set("mask", "f0");
            this.txtParticipationPercent.Size = new System.Drawing.Size(100, 17);
            this.txtParticipationPercent.TabIndex = 59;
            // 
            // chkByParticipation
            // 
            this.chkByParticipation.AutoSize = true;
            this.chkByParticipation.DataSourceInformation = null;
            this.chkByParticipation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkByParticipation.Location = new System.Drawing.Point(10, 71);
            this.chkByParticipation.Name = "chkByParticipation";
            this.chkByParticipation.Size = new System.Drawing.Size(103, 17);
            this.chkByParticipation.TabIndex = 58;
            this.chkByParticipation.Text = "Por Participação";
            this.chkByParticipation.UseVisualStyleBackColor = true;
            // 
            // staticText3
            // 
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.LinkedTo = this.txtParticipationPercent;
            this.staticText3.Location = new System.Drawing.Point(130, 72);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(96, 17);
            this.staticText3.TabIndex = 57;
            this.staticText3.Text = "% Participação";
            // 
            // groupBoxApplyInstallments
            // 
            this.groupBoxApplyInstallments.Controls.Add(this.buttonApply);
            this.groupBoxApplyInstallments.Controls.Add(this.comboBoxMonth);
            this.groupBoxApplyInstallments.Controls.Add(this.staticText2);
            this.groupBoxApplyInstallments.Controls.Add(this.comboBoxDay);
            this.groupBoxApplyInstallments.Controls.Add(this.staticText1);
            this.groupBoxApplyInstallments.Location = new System.Drawing.Point(203, 21);
            this.groupBoxApplyInstallments.Name = "groupBoxApplyInstallments";
            this.groupBoxApplyInstallments.Size = new System.Drawing.Size(382, 47);
            this.groupBoxApplyInstallments.TabIndex = 56;
            this.groupBoxApplyInstallments.TabStop = false;
            this.groupBoxApplyInstallments.Text = "Faturamento";
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(301, 17);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 4;
            this.buttonApply.Text = "Aplicar";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DataSourceInformation = null;
            this.comboBoxMonth.Location = new System.Drawing.Point(175, 20);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxMonth.Properties.Appearance.Options.UseFont = true;
            this.comboBoxMonth.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.comboBoxMonth.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxMonth.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxMonth.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.comboBoxMonth.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxMonth.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxMonth.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.comboBoxMonth.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxMonth.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxMonth.Properties.AutoHeight = false;
            this.comboBoxMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxMonth.ShowTextCombo = Obberel.UI.eShowTextCombo.Value;
            this.comboBoxMonth.Size = new System.Drawing.Size(76, 17);
            this.comboBoxMonth.TabIndex = 3;
            this.comboBoxMonth.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.comboBoxMonth;
            this.staticText2.Location = new System.Drawing.Point(133, 20);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(42, 17);
            this.staticText2.TabIndex = 2;
            this.staticText2.Text = "Mês";
            // 
            // comboBoxDay
            // 
            this.comboBoxDay.DataSourceInformation = null;
            this.comboBoxDay.Location = new System.Drawing.Point(51, 20);
            this.comboBoxDay.Name = "comboBoxDay";
            this.comboBoxDay.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxDay.Properties.Appearance.Options.UseFont = true;
            this.comboBoxDay.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.comboBoxDay.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxDay.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxDay.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.comboBoxDay.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxDay.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxDay.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.comboBoxDay.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxDay.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxDay.Properties.AutoHeight = false;
            this.comboBoxDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxDay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxDay.ShowTextCombo = Obberel.UI.eShowTextCombo.Index;
            this.comboBoxDay.Size = new System.Drawing.Size(76, 17);
            this.comboBoxDay.TabIndex = 1;
            this.comboBoxDay.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.comboBoxDay;
            this.staticText1.Location = new System.Drawing.Point(6, 20);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(45, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Dia";
            // 
            // editDateTimeFirstDueDate
            // 
            this.editDateTimeFirstDueDate.DataSourceInformation = null;
            this.editDateTimeFirstDueDate.EditValue = null;
            this.editDateTimeFirstDueDate.Location = new System.Drawing.Point(93, 25);
            this.editDateTimeFirstDueDate.Name = "editDateTimeFirstDueDate";
            this.editDateTimeFirstDueDate.Properties.Appearance.Options.UseTextOptions = true;
            this.editDateTimeFirstDueDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeFirstDueDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editDateTimeFirstDueDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeFirstDueDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editDateTimeFirstDueDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeFirstDueDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editDateTimeFirstDueDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeFirstDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeFirstDueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeFirstDueDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.editDateTimeFirstDueDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.editDateTimeFirstDueDate.Properties.Mask.ShowPlaceHolders = false;
            this.editDateTimeFirstDueDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editDateTimeFirstDueDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.editDateTimeFirstDueDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.editDateTimeFirstDueDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.editDateTimeFirstDueDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.editDateTimeFirstDueDate.Size = new System.Drawing.Size(100, 20);
            toolTipTitleItem12.Text = "Vencimento Base";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "O vencimento base é utilizado para calcular automaticamente as datas de todas as" +
    " parcelas de acordo com a Recorrência.";
            superToolTip6.Items.Add(toolTipTitleItem12);
            superToolTip6.Items.Add(toolTipItem12);
            this.editDateTimeFirstDueDate.SuperTip = superToolTip6;
            this.editDateTimeFirstDueDate.TabIndex = 53;
            // 
            // editTextInstamentQuantity
            // 
            this.editTextInstamentQuantity.DataSourceInformation = null;
            this.editTextInstamentQuantity.DataType = Obberel.UI.BoDataType.dtFloat;
            this.editTextInstamentQuantity.DecimalPlaces = 0;
            this.editTextInstamentQuantity.Enabled = false;
            this.editTextInstamentQuantity.Location = new System.Drawing.Point(93, 48);
            this.editTextInstamentQuantity.Name = "editTextInstamentQuantity";
            this.editTextInstamentQuantity.Properties.AllowMouseWheel = false;
            this.editTextInstamentQuantity.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextInstamentQuantity.Properties.Appearance.Options.UseFont = true;
            this.editTextInstamentQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextInstamentQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextInstamentQuantity.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextInstamentQuantity.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextInstamentQuantity.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextInstamentQuantity.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextInstamentQuantity.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextInstamentQuantity.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextInstamentQuantity.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextInstamentQuantity.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextInstamentQuantity.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextInstamentQuantity.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextInstamentQuantity.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextInstamentQuantity.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextInstamentQuantity.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextInstamentQuantity.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextInstamentQuantity.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextInstamentQuantity.Properties.AutoHeight = false;
            this.editTextInstamentQuantity.Properties.DisplayFormat.FormatString = "f0";
            this.editTextInstamentQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextInstamentQuantity.Properties.EditFormat.FormatString = "f0";
            this.editTextInstamentQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextInstamentQuantity.Properties.Mask.EditMask = "f0";
            this.editTextInstamentQuantity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextInstamentQuantity.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTextInstamentQuantity.Properties.MaskSettings.Set("mask", "f0");
            this.editTextInstamentQuantity.Size = new System.Drawing.Size(100, 17);
            this.editTextInstamentQuantity.TabIndex = 54;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkCardCode.LinkedTo = this.editTextItemCode;
            this.lnkCardCode.Location = new System.Drawing.Point(71, 5);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 51;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // editTextItemCode
            // 
            this.editTextItemCode.DataSourceInformation = null;
            this.editTextItemCode.Location = new System.Drawing.Point(93, 4);
            this.editTextItemCode.Name = "editTextItemCode";
            this.editTextItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextItemCode.Properties.Appearance.Options.UseFont = true;
            this.editTextItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextItemCode.Properties.AutoHeight = false;
            this.editTextItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.editTextItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextItemCode.Properties.EditFormat.FormatString = "f0";
            this.editTextItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextItemCode.Properties.ReadOnly = true;
            this.editTextItemCode.Size = new System.Drawing.Size(100, 17);
            this.editTextItemCode.TabIndex = 50;
            // 
            // staticText11
            // 
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText11.LinkedTo = this.editTextInstamentQuantity;
            this.staticText11.Location = new System.Drawing.Point(11, 48);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(82, 17);
            this.staticText11.TabIndex = 55;
            this.staticText11.Text = "Parcelas";
            // 
            // editTextItemName
            // 
            this.editTextItemName.DataSourceInformation = null;
            this.editTextItemName.Location = new System.Drawing.Point(265, 3);
            this.editTextItemName.Name = "editTextItemName";
            this.editTextItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextItemName.Properties.Appearance.Options.UseFont = true;
            this.editTextItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextItemName.Properties.AutoHeight = false;
            this.editTextItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextItemName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextItemName.Properties.EditFormat.FormatString = "f0";
            this.editTextItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextItemName.Properties.ReadOnly = true;
            this.editTextItemName.Size = new System.Drawing.Size(320, 17);
            this.editTextItemName.TabIndex = 52;
            // 
            // staticTextDueDate
            // 
            this.staticTextDueDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextDueDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticTextDueDate.LinkedTo = this.editDateTimeFirstDueDate;
            this.staticTextDueDate.Location = new System.Drawing.Point(11, 25);
            this.staticTextDueDate.Name = "staticTextDueDate";
            this.staticTextDueDate.Size = new System.Drawing.Size(82, 20);
            this.staticTextDueDate.TabIndex = 48;
            this.staticTextDueDate.Text = "Vencimento";
            // 
            // lblCardName
            // 
            this.lblCardName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardName.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCardName.LinkedTo = this.editTextItemName;
            this.lblCardName.Location = new System.Drawing.Point(199, 3);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(66, 17);
            this.lblCardName.TabIndex = 49;
            this.lblCardName.Text = "Nome";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCardCode.LinkedTo = this.editTextItemCode;
            this.lblCardCode.Location = new System.Drawing.Point(11, 4);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(82, 17);
            this.lblCardCode.TabIndex = 47;
            this.lblCardCode.Text = "Item";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.cbBaseDayOfBilling);
            this.xtraTabPage2.Controls.Add(this.staticText4);
            this.xtraTabPage2.Controls.Add(this.btnChangeDatesDay);
            this.xtraTabPage2.Controls.Add(this.cbBaseDayOfDueDate);
            this.xtraTabPage2.Controls.Add(this.staticText6);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(605, 98);
            this.xtraTabPage2.Text = "Dia de Vencimento/Faturamento base";
            // 
            // cbBaseDayOfBilling
            // 
            this.cbBaseDayOfBilling.DataSourceInformation = null;
            this.cbBaseDayOfBilling.Location = new System.Drawing.Point(376, 9);
            this.cbBaseDayOfBilling.Name = "cbBaseDayOfBilling";
            this.cbBaseDayOfBilling.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbBaseDayOfBilling.Properties.Appearance.Options.UseFont = true;
            this.cbBaseDayOfBilling.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbBaseDayOfBilling.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbBaseDayOfBilling.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbBaseDayOfBilling.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cbBaseDayOfBilling.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbBaseDayOfBilling.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbBaseDayOfBilling.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbBaseDayOfBilling.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbBaseDayOfBilling.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbBaseDayOfBilling.Properties.AutoHeight = false;
            this.cbBaseDayOfBilling.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBaseDayOfBilling.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbBaseDayOfBilling.ShowTextCombo = Obberel.UI.eShowTextCombo.Index;
            this.cbBaseDayOfBilling.Size = new System.Drawing.Size(76, 17);
            this.cbBaseDayOfBilling.TabIndex = 13;
            this.cbBaseDayOfBilling.ToolTip = "Dia base para faturamento das parcelas Obs: Servirá como base nas datas de fatura" +
    "mento das parcelas de reajuste recorrente";
            this.cbBaseDayOfBilling.ValueAlign = Obberel.UI.eValueAlign.Left;
            this.cbBaseDayOfBilling.SelectedIndexChanged += new System.EventHandler(this.CbBaseDayOfBilling_SelectedIndexChanged);
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.LinkedTo = this.cbBaseDayOfBilling;
            this.staticText4.Location = new System.Drawing.Point(234, 9);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(142, 17);
            this.staticText4.TabIndex = 12;
            this.staticText4.Text = "Dia base para faturamento";
            // 
            // btnChangeDatesDay
            // 
            this.btnChangeDatesDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeDatesDay.Location = new System.Drawing.Point(6, 70);
            this.btnChangeDatesDay.Name = "btnChangeDatesDay";
            this.btnChangeDatesDay.Size = new System.Drawing.Size(135, 23);
            this.btnChangeDatesDay.TabIndex = 11;
            this.btnChangeDatesDay.Text = "Ajustar parcelas";
            this.btnChangeDatesDay.ToolTip = "Ajusta o dia de vencimento/faturamento das parcelas com status \"Aberta\"";
            this.btnChangeDatesDay.Click += new System.EventHandler(this.btnChangeDatesDay_Click);
            // 
            // cbBaseDayOfDueDate
            // 
            this.cbBaseDayOfDueDate.DataSourceInformation = null;
            this.cbBaseDayOfDueDate.Location = new System.Drawing.Point(148, 9);
            this.cbBaseDayOfDueDate.Name = "cbBaseDayOfDueDate";
            this.cbBaseDayOfDueDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbBaseDayOfDueDate.Properties.Appearance.Options.UseFont = true;
            this.cbBaseDayOfDueDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbBaseDayOfDueDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbBaseDayOfDueDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbBaseDayOfDueDate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cbBaseDayOfDueDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbBaseDayOfDueDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbBaseDayOfDueDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbBaseDayOfDueDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbBaseDayOfDueDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbBaseDayOfDueDate.Properties.AutoHeight = false;
            this.cbBaseDayOfDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBaseDayOfDueDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbBaseDayOfDueDate.ShowTextCombo = Obberel.UI.eShowTextCombo.Index;
            this.cbBaseDayOfDueDate.Size = new System.Drawing.Size(76, 17);
            this.cbBaseDayOfDueDate.TabIndex = 10;
            this.cbBaseDayOfDueDate.ToolTip = "Dia base para vencimento das parcelas. Obs: Servirá como base nas datas de vencim" +
    "ento das parcelas de reajuste recorrente";
            this.cbBaseDayOfDueDate.ValueAlign = Obberel.UI.eValueAlign.Left;
            this.cbBaseDayOfDueDate.SelectedIndexChanged += new System.EventHandler(this.CbBaseDayOfDueDate_SelectedIndexChanged);
            // 
            // staticText6
            // 
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.LinkedTo = this.cbBaseDayOfDueDate;
            this.staticText6.Location = new System.Drawing.Point(6, 9);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(142, 17);
            this.staticText6.TabIndex = 9;
            this.staticText6.Text = "Dia base para vencimento";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";
            // 
            // splitContent.Panel1
            // 
            this.splitContent.Panel1.Controls.Add(this.tblContract);
            this.splitContent.Panel1.Text = "Panel1";
            // 
            // splitContent.Panel2
            // 
            this.splitContent.Panel2.Controls.Add(this.staticText5);
            this.splitContent.Panel2.Controls.Add(this.editTextDocTotal);
            this.splitContent.Panel2.Controls.Add(this.lblDocTotal);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(610, 316);
            this.splitContent.SplitterPosition = 29;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            // 
            // tblContract
            // 
            this.tblContract.AppearancePage.Header.Options.UseTextOptions = true;
            this.tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tblContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContract.Location = new System.Drawing.Point(0, 0);
            this.tblContract.Name = "tblContract";
            this.tblContract.SelectedTabPage = this.pageInstallments;
            this.tblContract.Size = new System.Drawing.Size(610, 281);
            this.tblContract.TabIndex = 0;
            this.tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageInstallments});
            this.tblContract.TabPageWidth = 100;
            // 
            // pageInstallments
            // 
            this.pageInstallments.Controls.Add(this.dataGridLine);
            this.pageInstallments.Name = "pageInstallments";
            this.pageInstallments.Size = new System.Drawing.Size(603, 254);
            this.pageInstallments.Text = "Parcelas";
            // 
            // dataGridLine
            // 
            this.dataGridLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridLine.DontSavePosition = false;
            this.dataGridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridLine.Location = new System.Drawing.Point(0, 0);
            this.dataGridLine.MainView = this.gridViewLines;
            this.dataGridLine.Name = "dataGridLine";
            this.dataGridLine.Size = new System.Drawing.Size(603, 254);
            this.dataGridLine.TabIndex = 10;
            this.dataGridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLines});
            // 
            // gridViewLines
            // 
            this.gridViewLines.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewLines.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewLines.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewLines.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewLines.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridViewLines.Appearance.HeaderPanel.Image")));
            this.gridViewLines.Appearance.HeaderPanel.Options.UseImage = true;
            this.gridViewLines.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewLines.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewLines.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewLines.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewLines.GridControl = this.dataGridLine;
            this.gridViewLines.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewLines.Name = "gridViewLines";
            this.gridViewLines.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewLines.OptionsCustomization.AllowFilter = false;
            this.gridViewLines.OptionsCustomization.AllowGroup = false;
            this.gridViewLines.OptionsCustomization.AllowSort = false;
            this.gridViewLines.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewLines.OptionsView.ColumnAutoWidth = false;
            this.gridViewLines.OptionsView.ShowFooter = true;
            this.gridViewLines.OptionsView.ShowGroupPanel = false;
            // 
            // staticText5
            // 
            this.staticText5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.ForeColor = System.Drawing.Color.Blue;
            this.staticText5.LinkedTo = null;
            this.staticText5.Location = new System.Drawing.Point(419, 9);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(34, 13);
            this.staticText5.TabIndex = 11;
            this.staticText5.Text = "$";
            // 
            // editTextDocTotal
            // 
            this.editTextDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextDocTotal.DataSourceInformation = null;
            this.editTextDocTotal.DataType = Obberel.UI.BoDataType.dtSum;
            this.editTextDocTotal.DecimalPlaces = 6;
            this.editTextDocTotal.Location = new System.Drawing.Point(459, 8);
            this.editTextDocTotal.Name = "editTextDocTotal";
            this.editTextDocTotal.Properties.AllowMouseWheel = false;
            this.editTextDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDocTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AutoHeight = false;
            this.editTextDocTotal.Properties.DisplayFormat.FormatString = "n6";
            this.editTextDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.EditFormat.FormatString = "n6";
            this.editTextDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.Mask.EditMask = "n6";
            this.editTextDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextDocTotal.Properties.ReadOnly = true;
            this.editTextDocTotal.Size = new System.Drawing.Size(148, 17);
            this.editTextDocTotal.TabIndex = 5;
            // 
            // lblDocTotal
            // 
            this.lblDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblDocTotal.LinkedTo = this.editTextDocTotal;
            this.lblDocTotal.Location = new System.Drawing.Point(296, 8);
            this.lblDocTotal.Name = "lblDocTotal";
            this.lblDocTotal.Size = new System.Drawing.Size(163, 17);
            this.lblDocTotal.TabIndex = 2;
            this.lblDocTotal.Text = "Total";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(90, 475);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 19;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(10, 475);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 18;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // btnSetProrateds
            // 
            this.btnSetProrateds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetProrateds.Location = new System.Drawing.Point(525, 475);
            this.btnSetProrateds.Name = "btnSetProrateds";
            this.btnSetProrateds.Size = new System.Drawing.Size(94, 23);
            this.btnSetProrateds.TabIndex = 20;
            this.btnSetProrateds.Text = "Pro Rata";
            this.btnSetProrateds.Click += new System.EventHandler(this.btnSetProrateds_Click);
            // 
            // ContractAdditiveInstallmentsForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 504);
            this.Controls.Add(this.btnSetProrateds);
            this.Controls.Add(this.splitClient);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractAdditiveInstallmentsForm";
            this.Text = "Parcelas de aditivo";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtParticipationPercent.Properties)).EndInit();
            this.groupBoxApplyInstallments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeFirstDueDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeFirstDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextInstamentQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextItemName.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbBaseDayOfBilling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaseDayOfDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).EndInit();
            this.tblContract.ResumeLayout(false);
            this.pageInstallments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.TabControl tblContract;
        private DevExpress.XtraTab.XtraTabPage pageInstallments;
        private Obberel.UI.DataGrid dataGridLine;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLines;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditText editTextDocTotal;
        private Obberel.UI.StaticText lblDocTotal;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.Button btnSetProrateds;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private Obberel.UI.CheckBox chkProrated;
        private Obberel.UI.EditText txtParticipationPercent;
        private Obberel.UI.CheckBox chkByParticipation;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.GroupBox groupBoxApplyInstallments;
        private Obberel.UI.Button buttonApply;
        private Obberel.UI.ComboBox comboBoxMonth;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.ComboBox comboBoxDay;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditDateTime editDateTimeFirstDueDate;
        private Obberel.UI.EditText editTextInstamentQuantity;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText editTextItemCode;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.EditTextButton editTextItemName;
        private Obberel.UI.StaticText staticTextDueDate;
        private Obberel.UI.StaticText lblCardName;
        private Obberel.UI.StaticText lblCardCode;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Obberel.UI.ComboBox cbBaseDayOfBilling;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.Button btnChangeDatesDay;
        private Obberel.UI.ComboBox cbBaseDayOfDueDate;
        private Obberel.UI.StaticText staticText6;
    }
}
