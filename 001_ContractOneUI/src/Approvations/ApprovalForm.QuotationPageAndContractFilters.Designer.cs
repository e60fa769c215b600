namespace ContractOne.UI.Approvations
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Layout;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    partial class ApprovalForm
    {
        private void InitializeComponentPart3()
        {
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            companyNameQuotEdit.DataSourceInformation = null;
            companyNameQuotEdit.Location = new System.Drawing.Point(184, 1);
            companyNameQuotEdit.Name = "companyNameQuotEdit";
            companyNameQuotEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            companyNameQuotEdit.Properties.Appearance.Options.UseFont = true;
            companyNameQuotEdit.Properties.Appearance.Options.UseTextOptions = true;
            companyNameQuotEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            companyNameQuotEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            companyNameQuotEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            companyNameQuotEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            companyNameQuotEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            companyNameQuotEdit.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            companyNameQuotEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            companyNameQuotEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            companyNameQuotEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            companyNameQuotEdit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            companyNameQuotEdit.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            companyNameQuotEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            companyNameQuotEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            companyNameQuotEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            companyNameQuotEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            companyNameQuotEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            companyNameQuotEdit.Properties.AutoHeight = false;
            companyNameQuotEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            companyNameQuotEdit.Properties.DisplayFormat.FormatString = "f0";
            companyNameQuotEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            companyNameQuotEdit.Properties.EditFormat.FormatString = "f0";
            companyNameQuotEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            companyNameQuotEdit.Size = new System.Drawing.Size(273, 17);
            companyNameQuotEdit.TabIndex = 61;
            contractNameQuotEdit.DataSourceInformation = null;
            contractNameQuotEdit.Location = new System.Drawing.Point(184, 58);
            contractNameQuotEdit.Name = "contractNameQuotEdit";
            contractNameQuotEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            contractNameQuotEdit.Properties.Appearance.Options.UseFont = true;
            contractNameQuotEdit.Properties.Appearance.Options.UseTextOptions = true;
            contractNameQuotEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            contractNameQuotEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            contractNameQuotEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            contractNameQuotEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            contractNameQuotEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            contractNameQuotEdit.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            contractNameQuotEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            contractNameQuotEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            contractNameQuotEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            contractNameQuotEdit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            contractNameQuotEdit.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            contractNameQuotEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            contractNameQuotEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            contractNameQuotEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            contractNameQuotEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            contractNameQuotEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            contractNameQuotEdit.Properties.AutoHeight = false;
            contractNameQuotEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            contractNameQuotEdit.Properties.DisplayFormat.FormatString = "f0";
            contractNameQuotEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            contractNameQuotEdit.Properties.EditFormat.FormatString = "f0";
            contractNameQuotEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            contractNameQuotEdit.Size = new System.Drawing.Size(273, 17);
            contractNameQuotEdit.TabIndex = 69;
            this.prjStaticQuot.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.prjStaticQuot.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.prjStaticQuot.LinkedTo = this.prjCodeQuotEdit;
            this.prjStaticQuot.Location = new System.Drawing.Point(3, 20);
            this.prjStaticQuot.Name = "prjStaticQuot";
            this.prjStaticQuot.Size = new System.Drawing.Size(100, 17);
            this.prjStaticQuot.TabIndex = 72;
            this.prjStaticQuot.Text = "Projeto";
            prjCodeQuotEdit.DataSourceInformation = null;
            prjCodeQuotEdit.DataType = Obberel.UI.BoDataType.Number;
            prjCodeQuotEdit.Location = new System.Drawing.Point(103, 20);
            prjCodeQuotEdit.Name = "prjCodeQuotEdit";
            prjCodeQuotEdit.Properties.AllowMouseWheel = false;
            prjCodeQuotEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            prjCodeQuotEdit.Properties.Appearance.Options.UseFont = true;
            prjCodeQuotEdit.Properties.Appearance.Options.UseTextOptions = true;
            prjCodeQuotEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            prjCodeQuotEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            prjCodeQuotEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            prjCodeQuotEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            prjCodeQuotEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            prjCodeQuotEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            prjCodeQuotEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            prjCodeQuotEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            prjCodeQuotEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            prjCodeQuotEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            prjCodeQuotEdit.Properties.AutoHeight = false;
            prjCodeQuotEdit.Properties.DisplayFormat.FormatString = "f0";
            prjCodeQuotEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            prjCodeQuotEdit.Properties.EditFormat.FormatString = "f0";
            prjCodeQuotEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            prjCodeQuotEdit.Properties.Mask.EditMask = "f0";
            prjCodeQuotEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            prjCodeQuotEdit.Size = new System.Drawing.Size(78, 17);
            prjCodeQuotEdit.TabIndex = 62;
            contractIdQuotEdit.DataSourceInformation = null;
            contractIdQuotEdit.DataType = Obberel.UI.BoDataType.Number;
            contractIdQuotEdit.Location = new System.Drawing.Point(103, 58);
            contractIdQuotEdit.Name = "contractIdQuotEdit";
            contractIdQuotEdit.Properties.AllowMouseWheel = false;
            contractIdQuotEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            contractIdQuotEdit.Properties.Appearance.Options.UseFont = true;
            contractIdQuotEdit.Properties.Appearance.Options.UseTextOptions = true;
            contractIdQuotEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            contractIdQuotEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            contractIdQuotEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            contractIdQuotEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            contractIdQuotEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            contractIdQuotEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            contractIdQuotEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            contractIdQuotEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            contractIdQuotEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            contractIdQuotEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            contractIdQuotEdit.Properties.AutoHeight = false;
            contractIdQuotEdit.Properties.DisplayFormat.FormatString = "f0";
            contractIdQuotEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            contractIdQuotEdit.Properties.EditFormat.FormatString = "f0";
            contractIdQuotEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            contractIdQuotEdit.Properties.Mask.EditMask = "f0";
            contractIdQuotEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            contractIdQuotEdit.Size = new System.Drawing.Size(78, 17);
            contractIdQuotEdit.TabIndex = 68;
            this.contractQuotStatic.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.contractQuotStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.contractQuotStatic.LinkedTo = this.contractIdQuotEdit;
            this.contractQuotStatic.Location = new System.Drawing.Point(3, 58);
            this.contractQuotStatic.Name = "contractQuotStatic";
            this.contractQuotStatic.Size = new System.Drawing.Size(100, 17);
            this.contractQuotStatic.TabIndex = 77;
            this.contractQuotStatic.Text = "Contrato";
            // requesterQuotLinkedButton
            this.requesterQuotLinkedButton.LinkedTo = null;
            this.requesterQuotLinkedButton.Location = new System.Drawing.Point(82, 39);
            this.requesterQuotLinkedButton.Name = "requesterQuotLinkedButton";
            this.requesterQuotLinkedButton.Size = new System.Drawing.Size(21, 15);
            this.requesterQuotLinkedButton.TabIndex = 76;
            this.requesterQuotLinkedButton.Text = "linkedButton3";
            prjNameQuotEdit.DataSourceInformation = null;
            prjNameQuotEdit.Location = new System.Drawing.Point(184, 20);
            prjNameQuotEdit.Name = "prjNameQuotEdit";
            prjNameQuotEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            prjNameQuotEdit.Properties.Appearance.Options.UseFont = true;
            prjNameQuotEdit.Properties.Appearance.Options.UseTextOptions = true;
            prjNameQuotEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            prjNameQuotEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            prjNameQuotEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            prjNameQuotEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            prjNameQuotEdit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            prjNameQuotEdit.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            prjNameQuotEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            prjNameQuotEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            prjNameQuotEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            prjNameQuotEdit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            prjNameQuotEdit.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            prjNameQuotEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            prjNameQuotEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            prjNameQuotEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            prjNameQuotEdit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            prjNameQuotEdit.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            prjNameQuotEdit.Properties.AutoHeight = false;
            prjNameQuotEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            prjNameQuotEdit.Properties.DisplayFormat.FormatString = "f0";
            prjNameQuotEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            prjNameQuotEdit.Properties.EditFormat.FormatString = "f0";
            prjNameQuotEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            prjNameQuotEdit.Size = new System.Drawing.Size(273, 17);
            prjNameQuotEdit.TabIndex = 63;
            // undertakingQuotLinkedButton
            this.undertakingQuotLinkedButton.LinkedTo = null;
            this.undertakingQuotLinkedButton.Location = new System.Drawing.Point(82, 19);
            this.undertakingQuotLinkedButton.Name = "undertakingQuotLinkedButton";
            this.undertakingQuotLinkedButton.Size = new System.Drawing.Size(21, 15);
            this.undertakingQuotLinkedButton.TabIndex = 74;
            this.undertakingQuotLinkedButton.Text = "linkedButton1";
            // urgentQuotEdit
            this.urgentQuotEdit.AutoSize = true;
            this.urgentQuotEdit.DataSourceInformation = null;
            this.urgentQuotEdit.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.urgentQuotEdit.Location = new System.Drawing.Point(463, 60);
            this.urgentQuotEdit.Name = "urgentQuotEdit";
            this.urgentQuotEdit.Size = new System.Drawing.Size(65, 17);
            this.urgentQuotEdit.TabIndex = 73;
            this.urgentQuotEdit.Text = "Urgente";
            this.urgentQuotEdit.UseVisualStyleBackColor = true;
            this.requestetQuotStatic.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.requestetQuotStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.requestetQuotStatic.LinkedTo = this.requesterIdQuotEdit;
            this.requestetQuotStatic.Location = new System.Drawing.Point(3, 39);
            this.requestetQuotStatic.Name = "requestetQuotStatic";
            this.requestetQuotStatic.Size = new System.Drawing.Size(100, 17);
            this.requestetQuotStatic.TabIndex = 70;
            this.requestetQuotStatic.Text = "Solicitante";
            requesterIdQuotEdit.DataSourceInformation = null;
            requesterIdQuotEdit.DataType = Obberel.UI.BoDataType.Number;
            requesterIdQuotEdit.Location = new System.Drawing.Point(103, 39);
            requesterIdQuotEdit.Name = "requesterIdQuotEdit";
            requesterIdQuotEdit.Properties.AllowMouseWheel = false;
            requesterIdQuotEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            requesterIdQuotEdit.Properties.Appearance.Options.UseFont = true;
            requesterIdQuotEdit.Properties.Appearance.Options.UseTextOptions = true;
            requesterIdQuotEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            requesterIdQuotEdit.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            requesterIdQuotEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            requesterIdQuotEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            requesterIdQuotEdit.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            requesterIdQuotEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            requesterIdQuotEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            requesterIdQuotEdit.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            requesterIdQuotEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            requesterIdQuotEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            requesterIdQuotEdit.Properties.AutoHeight = false;
            requesterIdQuotEdit.Properties.DisplayFormat.FormatString = "f0";
            requesterIdQuotEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            requesterIdQuotEdit.Properties.EditFormat.FormatString = "f0";
            requesterIdQuotEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            requesterIdQuotEdit.Properties.Mask.EditMask = "f0";
            requesterIdQuotEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            requesterIdQuotEdit.Size = new System.Drawing.Size(78, 17);
            requesterIdQuotEdit.TabIndex = 66;
            // spliContainerQuotationLine
            this.spliContainerQuotationLine.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainerQuotationLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerQuotationLine.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainerQuotationLine.Horizontal = false;
            this.spliContainerQuotationLine.Location = new System.Drawing.Point(0, 0);
            this.spliContainerQuotationLine.Name = "spliContainerQuotationLine";
            // 
            // spliContainerQuotationLine.Panel1
            // 
            this.spliContainerQuotationLine.Panel1.Controls.Add(this.quotGrid);
            this.spliContainerQuotationLine.Panel1.Controls.Add(this.panel2);
            this.spliContainerQuotationLine.Panel1.Text = "Panel1";
            // 
            // spliContainerQuotationLine.Panel2
            // 
            this.spliContainerQuotationLine.Panel2.Controls.Add(this.dataGridQuotaFlowStatus);
            this.spliContainerQuotationLine.Panel2.Text = "Panel2";
            this.spliContainerQuotationLine.Size = new System.Drawing.Size(787, 406);
            this.spliContainerQuotationLine.SplitterPosition = 137;
            this.spliContainerQuotationLine.TabIndex = 4;
            this.spliContainerQuotationLine.Text = "spliContainer2";
            // 
            // quotGrid
            // 
            this.quotGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quotGrid.DontSavePosition = false;
            this.quotGrid.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.quotGrid.Location = new System.Drawing.Point(0, 0);
            this.quotGrid.MainView = this.quotView;
            this.quotGrid.Name = "quotGrid";
            this.quotGrid.Size = new System.Drawing.Size(787, 228);
            this.quotGrid.TabIndex = 0;
            this.quotGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.quotView});
            // 
            // quotView
            // 
            this.quotView.Appearance.FocusedCell.BackColor = Color.FromArgb(244, 231, 156);
            this.quotView.Appearance.FocusedCell.ForeColor = Color.Black;

            this.quotView.Appearance.FocusedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.quotView.Appearance.FocusedRow.ForeColor = Color.Black;

            this.quotView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(244, 231, 156);
            this.quotView.Appearance.HideSelectionRow.ForeColor = Color.Black;

            this.quotView.Appearance.SelectedRow.BackColor = Color.FromArgb(244, 231, 156);
            this.quotView.Appearance.SelectedRow.ForeColor = Color.Black;

            this.quotView.GridControl = this.quotGrid;
            this.quotView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.quotView.Name = "quotView";
            this.quotView.OptionsDetail.AllowZoomDetail = false;
            this.quotView.OptionsDetail.EnableMasterViewMode = false;
            this.quotView.OptionsDetail.ShowDetailTabs = false;
            this.quotView.OptionsDetail.SmartDetailExpand = false;
            this.quotView.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.quotView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.quotView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.quotView.OptionsSelection.UseIndicatorForSelection = false;
            this.quotView.OptionsView.ColumnAutoWidth = false;
            this.quotView.OptionsView.ShowFooter = true;
            this.quotView.OptionsView.ShowGroupPanel = false;


            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dropDownButton1);
            this.panel2.Controls.Add(this.lblTotal);
            this.panel2.Controls.Add(this.txtTotalApp);
            this.panel2.Controls.Add(this.corrationRequestQuotButton);
            this.panel2.Controls.Add(this.updateQuotButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 228);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(787, 31);
            this.panel2.TabIndex = 5;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.DropDownControl = this.popupMenu1;
            this.dropDownButton1.Location = new System.Drawing.Point(6, 5);
            this.dropDownButton1.MenuManager = this.barManager1;
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(135, 23);
            toolTipItem3.Text = "Selecione a opção Marcar como Aprovado para configurar como aprovado todos os pedidos selecionados ou a opção Marcar como Reprovado para configurar como reprovado todos os pedidos selecionados.";
            superToolTip3.Items.Add(toolTipItem3);
            this.dropDownButton1.SuperTip = superToolTip3;
            this.dropDownButton1.TabIndex = 63;
            this.dropDownButton1.Text = "Opções";
            this.dropDownButton1.Click += new System.EventHandler(this.dropDownButton1_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemApprovalSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReprovalSelected)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.lblTotal.LinkedTo = this.txtTotalApp;
            this.lblTotal.Location = new System.Drawing.Point(549, 8);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(95, 17);
            this.lblTotal.TabIndex = 62;
            this.lblTotal.Text = "Total Selecionado";
            // 
            // txtTotalApp
            // 
            this.txtTotalApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalApp.DataSourceInformation = null;
            this.txtTotalApp.DataType = Obberel.UI.BoDataType.Float;
            this.txtTotalApp.EditValue = "";
            this.txtTotalApp.Enabled = false;
            this.txtTotalApp.Location = new System.Drawing.Point(644, 8);
            this.txtTotalApp.Name = "txtTotalApp";
            this.txtTotalApp.Properties.AllowMouseWheel = false;
            this.txtTotalApp.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.txtTotalApp.Properties.Appearance.ForeColor = Color.Black;
            this.txtTotalApp.Properties.Appearance.Options.UseFont = true;
            this.txtTotalApp.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalApp.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalApp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalApp.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtTotalApp.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotalApp.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotalApp.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtTotalApp.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotalApp.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotalApp.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtTotalApp.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotalApp.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotalApp.Properties.AutoHeight = false;
            this.txtTotalApp.Properties.DisplayFormat.FormatString = "n2";
            this.txtTotalApp.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalApp.Properties.EditFormat.FormatString = "n2";
            this.txtTotalApp.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalApp.Properties.Mask.EditMask = "n2";
            this.txtTotalApp.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalApp.Size = new System.Drawing.Size(141, 17);
            this.txtTotalApp.TabIndex = 61;
            this.txtTotalApp.Tag = "";
            // 
            // corrationRequestQuotButton
            // 
            this.corrationRequestQuotButton.Location = new System.Drawing.Point(274, 5);
            this.corrationRequestQuotButton.Name = "corrationRequestQuotButton";
            this.corrationRequestQuotButton.Size = new System.Drawing.Size(115, 23);
            this.corrationRequestQuotButton.TabIndex = 12;
            this.corrationRequestQuotButton.Text = "Pedido de Correção";
            // 
            // updateQuotButton
            // 
            this.updateQuotButton.Location = new System.Drawing.Point(146, 5);
            this.updateQuotButton.Name = "updateQuotButton";
            this.updateQuotButton.Size = new System.Drawing.Size(122, 23);
            this.updateQuotButton.TabIndex = 11;
            this.updateQuotButton.Text = "Aprovar / Reprovar";
            // 
            // dataGridQuotaFlowStatus
            // 
            this.dataGridQuotaFlowStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridQuotaFlowStatus.DontSavePosition = false;
            this.dataGridQuotaFlowStatus.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.dataGridQuotaFlowStatus.Location = new System.Drawing.Point(0, 0);
            this.dataGridQuotaFlowStatus.MainView = this.gridViewQuotaFlowStatus;
            this.dataGridQuotaFlowStatus.Name = "dataGridQuotaFlowStatus";
            this.dataGridQuotaFlowStatus.Size = new System.Drawing.Size(787, 137);
            this.dataGridQuotaFlowStatus.TabIndex = 1;
            this.dataGridQuotaFlowStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewQuotaFlowStatus});
            // 
            // gridViewQuotaFlowStatus
            // 
            this.gridViewQuotaFlowStatus.GridControl = this.dataGridQuotaFlowStatus;
            this.gridViewQuotaFlowStatus.Name = "gridViewQuotaFlowStatus";
            this.gridViewQuotaFlowStatus.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewQuotaFlowStatus.OptionsView.ColumnAutoWidth = false;
            this.gridViewQuotaFlowStatus.OptionsView.ShowDetailButtons = false;
            this.gridViewQuotaFlowStatus.OptionsView.ShowGroupPanel = false;
            this.gridViewQuotaFlowStatus.OptionsView.ShowIndicator = false;

            // contractPage
            this.contractPage.Controls.Add(this.spliContainer5);
            this.contractPage.Controls.Add(this.checkBox1);
            this.contractPage.Name = "contractPage";
            this.contractPage.Size = new System.Drawing.Size(787, 519);
            this.contractPage.Text = "Contratos";
            // 
            // spliContainer5
            // 
            this.spliContainer5.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer5.Horizontal = false;
            this.spliContainer5.Location = new System.Drawing.Point(0, 0);
            this.spliContainer5.Name = "spliContainer5";
            // 
            // spliContainer5.Panel1
            // 
            this.spliContainer5.Panel1.Controls.Add(this.editTextContractSerchValue);
            this.spliContainer5.Panel1.Controls.Add(this.staticText8);
            this.spliContainer5.Panel1.Controls.Add(this.staticText7);
            this.spliContainer5.Panel1.Controls.Add(this.buttonClearContractFilters);
            this.spliContainer5.Panel1.Controls.Add(this.staticText2);
            this.spliContainer5.Panel1.Controls.Add(this.buttonListContracts);
            this.spliContainer5.Panel1.Controls.Add(this.editTextCompanyIdContract);
            this.spliContainer5.Panel1.Controls.Add(this.editTextButtonCompanyContract);
            this.spliContainer5.Panel1.Controls.Add(this.linkedButton4);
            this.spliContainer5.Panel1.Controls.Add(this.staticText5);
            this.spliContainer5.Panel1.Controls.Add(this.editTextPrjCodeContract);
            this.spliContainer5.Panel1.Controls.Add(this.editTextButtonPrjNameContract);
            this.spliContainer5.Panel1.Text = "Panel1";
            // 
            // spliContainer5.Panel2
            // 
            this.spliContainer5.Panel2.Controls.Add(this.spliContainer2);
            this.spliContainer5.Panel2.Text = "Panel2";
            this.spliContainer5.Size = new System.Drawing.Size(787, 519);
            this.spliContainer5.SplitterPosition = 79;
            this.spliContainer5.TabIndex = 103;
            this.spliContainer5.Text = "spliContainer5";
            // 
            // editTextContractSerchValue
            // 
            this.editTextContractSerchValue.DataSourceInformation = null;
            this.editTextContractSerchValue.Location = new System.Drawing.Point(103, 0);
            this.editTextContractSerchValue.Name = "editTextContractSerchValue";
            this.editTextContractSerchValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.editTextContractSerchValue.Properties.Appearance.Options.UseFont = true;
            this.editTextContractSerchValue.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractSerchValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextContractSerchValue.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextContractSerchValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractSerchValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractSerchValue.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.editTextContractSerchValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractSerchValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractSerchValue.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextContractSerchValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractSerchValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractSerchValue.Properties.AutoHeight = false;
            this.editTextContractSerchValue.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContractSerchValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractSerchValue.Properties.EditFormat.FormatString = "f0";
            this.editTextContractSerchValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractSerchValue.Size = new System.Drawing.Size(354, 17);
            this.editTextContractSerchValue.TabIndex = 102;
            this.editTextContractSerchValue.ToolTip = "Do que você lembra neste contrato? Fornecedor? comentário?";
            // 
            // staticText8
            // 
            this.staticText8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText8.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText8.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.staticText8.LinkedTo = null;
            this.staticText8.Location = new System.Drawing.Point(702, 0);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(82, 18);
            this.staticText8.TabIndex = 83;
            this.staticText8.Text = "Contratos";

            this.staticText7.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.staticText7.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText7.LinkedTo = this.editTextCompanyIdContract;
            this.staticText7.Location = new System.Drawing.Point(3, 18);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(100, 17);
            this.staticText7.TabIndex = 84;
            this.staticText7.Text = "Empresa";
            // 
            // editTextCompanyIdContract
            // 
            this.editTextCompanyIdContract.DataSourceInformation = null;
            this.editTextCompanyIdContract.Location = new System.Drawing.Point(103, 18);
            this.editTextCompanyIdContract.Name = "editTextCompanyIdContract";
            this.editTextCompanyIdContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            this.editTextCompanyIdContract.Properties.Appearance.Options.UseFont = true;
            this.editTextCompanyIdContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCompanyIdContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCompanyIdContract.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextCompanyIdContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCompanyIdContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCompanyIdContract.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.editTextCompanyIdContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCompanyIdContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCompanyIdContract.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.editTextCompanyIdContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCompanyIdContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCompanyIdContract.Properties.AutoHeight = false;
        }
    }
}
