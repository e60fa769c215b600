namespace ContractOne.UI.Approvations
{
    partial class ApprovalModelManagerForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.splContainerAppModels = new Obberel.UI.SpliContainer();
            this.gridAppRange = new Obberel.UI.DataGrid();
            this.viewAppRange = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rangeStatic = new Obberel.UI.StaticText();
            this.splContainerSeqAndUsers = new Obberel.UI.SpliContainer();
            this.gridAppSeq = new Obberel.UI.DataGrid();
            this.viewAppSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.seqStatic = new Obberel.UI.StaticText();
            this.gridAppSeqUser = new Obberel.UI.DataGrid();
            this.viewAppSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.userStatic = new Obberel.UI.StaticText();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hasRangeCheck = new Obberel.UI.CheckBox();
            this.isAutoCheck = new Obberel.UI.CheckBox();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtEffectiveDate = new Obberel.UI.EditDateTime();
            this.hasRangeQueryCheck = new Obberel.UI.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerAppModels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerAppModels.Panel1)).BeginInit();
            this.splContainerAppModels.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerAppModels.Panel2)).BeginInit();
            this.splContainerAppModels.Panel2.SuspendLayout();
            this.splContainerAppModels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerSeqAndUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerSeqAndUsers.Panel1)).BeginInit();
            this.splContainerSeqAndUsers.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerSeqAndUsers.Panel2)).BeginInit();
            this.splContainerSeqAndUsers.Panel2.SuspendLayout();
            this.splContainerSeqAndUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSeqUser)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(91, 434);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(10, 434);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.CmdOk_Click);
            // 
            // splContainerAppModels
            // 
            this.splContainerAppModels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splContainerAppModels.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splContainerAppModels.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splContainerAppModels.Horizontal = false;
            this.splContainerAppModels.Location = new System.Drawing.Point(10, 46);
            this.splContainerAppModels.Name = "splContainerAppModels";
            // 
            // splContainerAppModels.Panel1
            // 
            this.splContainerAppModels.Panel1.Controls.Add(this.gridAppRange);
            this.splContainerAppModels.Panel1.Controls.Add(this.rangeStatic);
            this.splContainerAppModels.Panel1.Text = "panelRanges";
            // 
            // splContainerAppModels.Panel2
            // 
            this.splContainerAppModels.Panel2.Controls.Add(this.splContainerSeqAndUsers);
            this.splContainerAppModels.Panel2.Text = "panelSeqAndUsers";
            this.splContainerAppModels.Size = new System.Drawing.Size(686, 373);
            this.splContainerAppModels.SplitterPosition = 143;
            this.splContainerAppModels.TabIndex = 6;
            this.splContainerAppModels.Text = "spliContainer2";
            // 
            // gridAppRange
            // 
            this.gridAppRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppRange.DontSavePosition = false;
            this.gridAppRange.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppRange.Location = new System.Drawing.Point(0, 14);
            this.gridAppRange.MainView = this.viewAppRange;
            this.gridAppRange.Name = "gridAppRange";
            this.gridAppRange.Size = new System.Drawing.Size(682, 129);
            this.gridAppRange.TabIndex = 12;
            this.gridAppRange.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppRange});
            // 
            // viewAppRange
            // 
            this.viewAppRange.GridControl = this.gridAppRange;
            this.viewAppRange.Name = "viewAppRange";
            this.viewAppRange.OptionsCustomization.AllowFilter = false;
            this.viewAppRange.OptionsCustomization.AllowGroup = false;
            this.viewAppRange.OptionsView.ShowDetailButtons = false;
            this.viewAppRange.OptionsView.ShowGroupPanel = false;
            // 
            // rangeStatic
            // 
            this.rangeStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.rangeStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rangeStatic.LinkedTo = null;
            this.rangeStatic.Location = new System.Drawing.Point(0, 0);
            this.rangeStatic.Name = "rangeStatic";
            this.rangeStatic.Size = new System.Drawing.Size(682, 14);
            this.rangeStatic.TabIndex = 11;
            this.rangeStatic.Text = "Intervalo de Valores";
            // 
            // splContainerSeqAndUsers
            // 
            this.splContainerSeqAndUsers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splContainerSeqAndUsers.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splContainerSeqAndUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splContainerSeqAndUsers.Location = new System.Drawing.Point(0, 0);
            this.splContainerSeqAndUsers.Name = "splContainerSeqAndUsers";
            // 
            // splContainerSeqAndUsers.Panel1
            // 
            this.splContainerSeqAndUsers.Panel1.Controls.Add(this.gridAppSeq);
            this.splContainerSeqAndUsers.Panel1.Controls.Add(this.seqStatic);
            this.splContainerSeqAndUsers.Panel1.Text = "panelPatternSeq";
            // 
            // splContainerSeqAndUsers.Panel2
            // 
            this.splContainerSeqAndUsers.Panel2.Controls.Add(this.gridAppSeqUser);
            this.splContainerSeqAndUsers.Panel2.Controls.Add(this.userStatic);
            this.splContainerSeqAndUsers.Panel2.Text = "panelPatternSeqUser";
            this.splContainerSeqAndUsers.Size = new System.Drawing.Size(682, 220);
            this.splContainerSeqAndUsers.SplitterPosition = 489;
            this.splContainerSeqAndUsers.TabIndex = 1;
            this.splContainerSeqAndUsers.Text = "spliContainer1";
            // 
            // gridAppSeq
            // 
            this.gridAppSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppSeq.DontSavePosition = false;
            this.gridAppSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppSeq.Location = new System.Drawing.Point(0, 13);
            this.gridAppSeq.MainView = this.viewAppSeq;
            this.gridAppSeq.Name = "gridAppSeq";
            this.gridAppSeq.Size = new System.Drawing.Size(489, 203);
            this.gridAppSeq.TabIndex = 10;
            this.gridAppSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppSeq});
            // 
            // viewAppSeq
            // 
            this.viewAppSeq.GridControl = this.gridAppSeq;
            this.viewAppSeq.Name = "viewAppSeq";
            this.viewAppSeq.OptionsCustomization.AllowFilter = false;
            this.viewAppSeq.OptionsCustomization.AllowGroup = false;
            this.viewAppSeq.OptionsView.ShowDetailButtons = false;
            this.viewAppSeq.OptionsView.ShowGroupPanel = false;
            // 
            // seqStatic
            // 
            this.seqStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.seqStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.seqStatic.LinkedTo = null;
            this.seqStatic.Location = new System.Drawing.Point(0, 0);
            this.seqStatic.Name = "seqStatic";
            this.seqStatic.Size = new System.Drawing.Size(489, 13);
            this.seqStatic.TabIndex = 9;
            this.seqStatic.Text = "Níveis de Aprovação";
            // 
            // gridAppSeqUser
            // 
            this.gridAppSeqUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppSeqUser.DontSavePosition = false;
            this.gridAppSeqUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppSeqUser.Location = new System.Drawing.Point(0, 13);
            this.gridAppSeqUser.MainView = this.viewAppSeqUser;
            this.gridAppSeqUser.Name = "gridAppSeqUser";
            this.gridAppSeqUser.Size = new System.Drawing.Size(183, 203);
            this.gridAppSeqUser.TabIndex = 7;
            this.gridAppSeqUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppSeqUser});
            // 
            // viewAppSeqUser
            // 
            this.viewAppSeqUser.GridControl = this.gridAppSeqUser;
            this.viewAppSeqUser.Name = "viewAppSeqUser";
            this.viewAppSeqUser.OptionsCustomization.AllowFilter = false;
            this.viewAppSeqUser.OptionsCustomization.AllowGroup = false;
            this.viewAppSeqUser.OptionsView.ShowDetailButtons = false;
            this.viewAppSeqUser.OptionsView.ShowGroupPanel = false;
            // 
            // userStatic
            // 
            this.userStatic.Dock = System.Windows.Forms.DockStyle.Top;
            this.userStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.userStatic.LinkedTo = null;
            this.userStatic.Location = new System.Drawing.Point(0, 0);
            this.userStatic.Name = "userStatic";
            this.userStatic.Size = new System.Drawing.Size(183, 13);
            this.userStatic.TabIndex = 6;
            this.userStatic.Text = "Aprovadores";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.hasRangeQueryCheck);
            this.panel1.Controls.Add(this.hasRangeCheck);
            this.panel1.Controls.Add(this.isAutoCheck);
            this.panel1.Controls.Add(this.staticText1);
            this.panel1.Controls.Add(this.txtEffectiveDate);
            this.panel1.Location = new System.Drawing.Point(2, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(694, 34);
            this.panel1.TabIndex = 5;
            // 
            // hasRangeCheck
            // 
            this.hasRangeCheck.AutoSize = true;
            this.hasRangeCheck.DataSourceInformation = null;
            this.hasRangeCheck.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hasRangeCheck.Location = new System.Drawing.Point(262, 10);
            this.hasRangeCheck.Name = "hasRangeCheck";
            this.hasRangeCheck.Size = new System.Drawing.Size(123, 17);
            this.hasRangeCheck.TabIndex = 3;
            this.hasRangeCheck.Text = "Intervalo de Valores";
            this.hasRangeCheck.UseVisualStyleBackColor = true;
            // 
            // isAutoCheck
            // 
            this.isAutoCheck.AutoSize = true;
            this.isAutoCheck.DataSourceInformation = null;
            this.isAutoCheck.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.isAutoCheck.Location = new System.Drawing.Point(175, 10);
            this.isAutoCheck.Name = "isAutoCheck";
            this.isAutoCheck.Size = new System.Drawing.Size(80, 17);
            this.isAutoCheck.TabIndex = 2;
            this.isAutoCheck.Text = "Automático";
            this.isAutoCheck.UseVisualStyleBackColor = true;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.txtEffectiveDate;
            this.staticText1.Location = new System.Drawing.Point(8, 8);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(53, 20);
            this.staticText1.TabIndex = 1;
            this.staticText1.Text = "Vigência";
            // 
            // txtEffectiveDate
            // 
            this.txtEffectiveDate.DataSourceInformation = null;
            this.txtEffectiveDate.EditValue = null;
            this.txtEffectiveDate.Location = new System.Drawing.Point(61, 8);
            this.txtEffectiveDate.Name = "txtEffectiveDate";
            this.txtEffectiveDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtEffectiveDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtEffectiveDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEffectiveDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEffectiveDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEffectiveDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEffectiveDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEffectiveDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEffectiveDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEffectiveDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEffectiveDate.Size = new System.Drawing.Size(100, 20);
            this.txtEffectiveDate.TabIndex = 0;
            // 
            // hasRangeQueryCheck
            // 
            this.hasRangeQueryCheck.AutoSize = true;
            this.hasRangeQueryCheck.DataSourceInformation = null;
            this.hasRangeQueryCheck.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hasRangeQueryCheck.Location = new System.Drawing.Point(391, 10);
            this.hasRangeQueryCheck.Name = "hasRangQueryCheck";
            this.hasRangeQueryCheck.Size = new System.Drawing.Size(68, 17);
            this.hasRangeQueryCheck.TabIndex = 17;
            this.hasRangeQueryCheck.Text = "Consulta";
            this.hasRangeQueryCheck.UseVisualStyleBackColor = true;
            // 
            // ApprovalModelManagerForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 463);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.splContainerAppModels);
            this.Controls.Add(this.panel1);
            this.IconOptions.ShowIcon = false;
            this.Name = "ApprovalModelManagerForm";
            this.Text = "Editar Modelo de Aprovação";
            ((System.ComponentModel.ISupportInitialize)(this.splContainerAppModels.Panel1)).EndInit();
            this.splContainerAppModels.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splContainerAppModels.Panel2)).EndInit();
            this.splContainerAppModels.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splContainerAppModels)).EndInit();
            this.splContainerAppModels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splContainerSeqAndUsers.Panel1)).EndInit();
            this.splContainerSeqAndUsers.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splContainerSeqAndUsers.Panel2)).EndInit();
            this.splContainerSeqAndUsers.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splContainerSeqAndUsers)).EndInit();
            this.splContainerSeqAndUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppSeqUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppSeqUser)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEffectiveDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.SpliContainer splContainerAppModels;
        private Obberel.UI.DataGrid gridAppRange;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppRange;
        private Obberel.UI.StaticText rangeStatic;
        private Obberel.UI.SpliContainer splContainerSeqAndUsers;
        private Obberel.UI.DataGrid gridAppSeq;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppSeq;
        private Obberel.UI.StaticText seqStatic;
        private Obberel.UI.DataGrid gridAppSeqUser;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppSeqUser;
        private Obberel.UI.StaticText userStatic;
        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.CheckBox hasRangeCheck;
        private Obberel.UI.CheckBox isAutoCheck;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditDateTime txtEffectiveDate;
        private Obberel.UI.CheckBox hasRangeQueryCheck;
    }
}
