namespace ContractOne.UI.Billings
{
    public partial class CondominiumMeasurementForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondominiumMeasurementForm));
            spliContainer1 = new Obberel.UI.SpliContainer();
            spliContainer3 = new Obberel.UI.SpliContainer();
            navBarUndertaking = new DevExpress.XtraNavBar.NavBarControl();
            navBarGroupCondMeasurement = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemAll = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemPartialAllowedProvisioned = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowed = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemProvisioned = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCanceled = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemCleanFilters = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemExpandAll = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCollapseAll = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemChangeTabPage = new DevExpress.XtraNavBar.NavBarItem();
            navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            spliContainer2 = new Obberel.UI.SpliContainer();
            groupBox1 = new Obberel.UI.GroupBox();
            lbDateAdd = new Obberel.UI.StaticText();
            txtStartDate = new Obberel.UI.EditDateTime();
            txtEndDate = new Obberel.UI.EditDateTime();
            lblEndDate = new Obberel.UI.StaticText();
            staticText3 = new Obberel.UI.StaticText();
            txtClassificationId = new Obberel.UI.EditText();
            txtClassificationDesc = new Obberel.UI.EditTextButton();
            staticText4 = new Obberel.UI.StaticText();
            txtCompanyId = new Obberel.UI.EditText();
            txtCompanyName = new Obberel.UI.EditTextButton();
            staticText2 = new Obberel.UI.StaticText();
            txtProductUnit = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            txtUndertaking = new Obberel.UI.EditText();
            txtProductUnitName = new Obberel.UI.EditTextButton();
            txtUndertakingName = new Obberel.UI.EditTextButton();
            lnkContract = new Obberel.UI.LinkedButton();
            txtContractId = new Obberel.UI.EditText();
            staticText15 = new Obberel.UI.StaticText();
            txtBtnContract = new Obberel.UI.EditTextButton();
            lnkCardCode = new Obberel.UI.LinkedButton();
            lblOwner = new Obberel.UI.StaticText();
            txtCardCode = new Obberel.UI.EditText();
            txtBtnCardCode = new Obberel.UI.EditTextButton();
            tabControlCondDist = new Obberel.UI.TabControl();
            tabPageDetail = new DevExpress.XtraTab.XtraTabPage();
            spliContainer4 = new Obberel.UI.SpliContainer();
            spliContainer5 = new Obberel.UI.SpliContainer();
            gridCondMsrDetail = new Obberel.UI.DataGrid();
            viewCondMsrDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridCondMsrLineDetail = new Obberel.UI.DataGrid();
            viewCondMsrLineDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridCondMsrUndkDetail = new Obberel.UI.DataGrid();
            viewCondMsrUndkDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageFull = new DevExpress.XtraTab.XtraTabPage();
            gridDist = new Obberel.UI.DataGrid();
            viewDist = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)spliContainer1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel1).BeginInit();
            spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel2).BeginInit();
            spliContainer1.Panel2.SuspendLayout();
            spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel1).BeginInit();
            spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel2).BeginInit();
            spliContainer3.Panel2.SuspendLayout();
            spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)navBarUndertaking).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).BeginInit();
            spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).BeginInit();
            spliContainer2.Panel2.SuspendLayout();
            spliContainer2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationDesc.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtProductUnit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtProductUnitName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlCondDist).BeginInit();
            tabControlCondDist.SuspendLayout();
            tabPageDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel1).BeginInit();
            spliContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel2).BeginInit();
            spliContainer4.Panel2.SuspendLayout();
            spliContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel1).BeginInit();
            spliContainer5.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel2).BeginInit();
            spliContainer5.Panel2.SuspendLayout();
            spliContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCondMsrDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCondMsrDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridCondMsrLineDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCondMsrLineDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridCondMsrUndkDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCondMsrUndkDetail).BeginInit();
            tabPageFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridDist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDist).BeginInit();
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
            // 
            // spliContainer1.Panel1
            // 
            spliContainer1.Panel1.Controls.Add(spliContainer3);
            spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            spliContainer1.Panel2.Controls.Add(cmdOk);
            spliContainer1.Panel2.Text = "Panel2";
            spliContainer1.Size = new System.Drawing.Size(1033, 572);
            spliContainer1.SplitterPosition = 46;
            spliContainer1.TabIndex = 0;
            spliContainer1.Text = "spliContainer1";
            // 
            // spliContainer3
            // 
            spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer3.Location = new System.Drawing.Point(0, 0);
            spliContainer3.Name = "spliContainer3";
            // 
            // spliContainer3.Panel1
            // 
            spliContainer3.Panel1.Controls.Add(navBarUndertaking);
            spliContainer3.Panel1.Text = "Panel1";
            // 
            // spliContainer3.Panel2
            // 
            spliContainer3.Panel2.Controls.Add(spliContainer2);
            spliContainer3.Panel2.Text = "Panel2";
            spliContainer3.Size = new System.Drawing.Size(1033, 520);
            spliContainer3.SplitterPosition = 163;
            spliContainer3.TabIndex = 1;
            spliContainer3.Text = "spliContainer3";
            // 
            // navBarUndertaking
            // 
            navBarUndertaking.ActiveGroup = navBarGroupCondMeasurement;
            navBarUndertaking.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            navBarUndertaking.ContentButtonHint = null;
            navBarUndertaking.Dock = System.Windows.Forms.DockStyle.Fill;
            navBarUndertaking.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] { navBarGroupCondMeasurement });
            navBarUndertaking.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] { navBarItem4, navBarSeparatorItem2, navBarItemAll, navBarItemPartialAllowedProvisioned, navBarItemAllowed, navBarItemProvisioned, navBarItemCanceled, navBarSeparatorItem1, navBarItemCleanFilters, navBarItemExpandAll, navBarItemCollapseAll, navBarSeparatorItem3, navBarItemChangeTabPage });
            navBarUndertaking.Location = new System.Drawing.Point(0, 0);
            navBarUndertaking.Name = "navBarUndertaking";
            navBarUndertaking.OptionsNavPane.ExpandedWidth = 163;
            navBarUndertaking.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            navBarUndertaking.Size = new System.Drawing.Size(163, 520);
            navBarUndertaking.StoreDefaultPaintStyleName = true;
            navBarUndertaking.TabIndex = 2;
            navBarUndertaking.Text = "Contrato";
            // 
            // navBarGroupCondMeasurement
            // 
            navBarGroupCondMeasurement.Caption = "Distribuição";
            navBarGroupCondMeasurement.Expanded = true;
            navBarGroupCondMeasurement.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarGroupCondMeasurement.ImageOptions.SmallImage");
            navBarGroupCondMeasurement.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAll), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemPartialAllowedProvisioned), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowed), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemProvisioned), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCanceled), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem1), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCleanFilters), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemExpandAll), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCollapseAll), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem3), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemChangeTabPage) });
            navBarGroupCondMeasurement.Name = "navBarGroupCondMeasurement";
            // 
            // navBarItemAll
            // 
            navBarItemAll.Caption = "Todos";
            navBarItemAll.ImageOptions.SmallImage = Properties.Resources.form_list_show_all;
            navBarItemAll.Name = "navBarItemAll";
            // 
            // navBarItemPartialAllowedProvisioned
            // 
            navBarItemPartialAllowedProvisioned.Caption = "Parcialmente Lib./Prov.";
            navBarItemPartialAllowedProvisioned.ImageOptions.SmallImage = Properties.Resources.status_offline;
            navBarItemPartialAllowedProvisioned.Name = "navBarItemPartialAllowedProvisioned";
            // 
            // navBarItemAllowed
            // 
            navBarItemAllowed.Caption = "Liberados";
            navBarItemAllowed.ImageOptions.SmallImage = Properties.Resources.form_list_show_pending;
            navBarItemAllowed.Name = "navBarItemAllowed";
            // 
            // navBarItemProvisioned
            // 
            navBarItemProvisioned.Caption = "Provisionados";
            navBarItemProvisioned.ImageOptions.SmallImage = Properties.Resources.form_list_show_active;
            navBarItemProvisioned.Name = "navBarItemProvisioned";
            // 
            // navBarItemCanceled
            // 
            navBarItemCanceled.Caption = "Cancelados";
            navBarItemCanceled.ImageOptions.SmallImage = Properties.Resources.form_list_show_reproved;
            navBarItemCanceled.Name = "navBarItemCanceled";
            // 
            // navBarSeparatorItem1
            // 
            navBarSeparatorItem1.CanDrag = false;
            navBarSeparatorItem1.Enabled = false;
            navBarSeparatorItem1.Hint = null;
            navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemCleanFilters
            // 
            navBarItemCleanFilters.Caption = "Limpar Filtros";
            navBarItemCleanFilters.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCleanFilters.ImageOptions.SmallImage");
            navBarItemCleanFilters.Name = "navBarItemCleanFilters";
            // 
            // navBarItemExpandAll
            // 
            navBarItemExpandAll.Caption = "Expandir";
            navBarItemExpandAll.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemExpandAll.ImageOptions.SmallImage");
            navBarItemExpandAll.Name = "navBarItemExpandAll";
            // 
            // navBarItemCollapseAll
            // 
            navBarItemCollapseAll.Caption = "Recolher";
            navBarItemCollapseAll.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCollapseAll.ImageOptions.SmallImage");
            navBarItemCollapseAll.Name = "navBarItemCollapseAll";
            // 
            // navBarSeparatorItem3
            // 
            navBarSeparatorItem3.CanDrag = false;
            navBarSeparatorItem3.Enabled = false;
            navBarSeparatorItem3.Hint = null;
            navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemChangeTabPage
            // 
            navBarItemChangeTabPage.Caption = "Alterar Visualização";
            navBarItemChangeTabPage.ImageOptions.SmallImage = Properties.Resources.orientation_16x16;
            navBarItemChangeTabPage.Name = "navBarItemChangeTabPage";
            // 
            // navBarItem4
            // 
            navBarItem4.Name = "navBarItem4";
            // 
            // navBarSeparatorItem2
            // 
            navBarSeparatorItem2.CanDrag = false;
            navBarSeparatorItem2.Enabled = false;
            navBarSeparatorItem2.Hint = null;
            navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // spliContainer2
            // 
            spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer2.Horizontal = false;
            spliContainer2.Location = new System.Drawing.Point(0, 0);
            spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            spliContainer2.Panel1.Controls.Add(groupBox1);
            spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            spliContainer2.Panel2.Controls.Add(tabControlCondDist);
            spliContainer2.Panel2.Text = "Panel2";
            spliContainer2.Size = new System.Drawing.Size(864, 520);
            spliContainer2.SplitterPosition = 102;
            spliContainer2.TabIndex = 1;
            spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lbDateAdd);
            groupBox1.Controls.Add(txtEndDate);
            groupBox1.Controls.Add(lblEndDate);
            groupBox1.Controls.Add(txtStartDate);
            groupBox1.Controls.Add(staticText3);
            groupBox1.Controls.Add(txtClassificationId);
            groupBox1.Controls.Add(txtClassificationDesc);
            groupBox1.Controls.Add(staticText4);
            groupBox1.Controls.Add(txtCompanyName);
            groupBox1.Controls.Add(txtCompanyId);
            groupBox1.Controls.Add(staticText2);
            groupBox1.Controls.Add(staticText1);
            groupBox1.Controls.Add(txtProductUnit);
            groupBox1.Controls.Add(txtProductUnitName);
            groupBox1.Controls.Add(txtUndertaking);
            groupBox1.Controls.Add(txtUndertakingName);
            groupBox1.Controls.Add(lnkContract);
            groupBox1.Controls.Add(staticText15);
            groupBox1.Controls.Add(txtContractId);
            groupBox1.Controls.Add(txtBtnContract);
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(lblOwner);
            groupBox1.Controls.Add(txtBtnCardCode);
            groupBox1.Controls.Add(txtCardCode);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox1.ForeColor = System.Drawing.Color.DimGray;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(864, 102);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // lbDateAdd
            // 
            lbDateAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            lbDateAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbDateAdd.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lbDateAdd.LinkedTo = txtStartDate;
            lbDateAdd.Location = new System.Drawing.Point(449, 54);
            lbDateAdd.Name = "lbDateAdd";
            lbDateAdd.Size = new System.Drawing.Size(96, 20);
            lbDateAdd.TabIndex = 195;
            lbDateAdd.Text = "Período";
            // 
            // txtStartDate
            // 
            txtStartDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            txtStartDate.DataSourceInformation = null;
            txtStartDate.EditValue = null;
            txtStartDate.Location = new System.Drawing.Point(545, 54);
            txtStartDate.Name = "txtStartDate";
            txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtStartDate.Size = new System.Drawing.Size(128, 20);
            txtStartDate.TabIndex = 190;
            // 
            // txtEndDate
            // 
            txtEndDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            txtEndDate.DataSourceInformation = null;
            txtEndDate.EditValue = null;
            txtEndDate.Location = new System.Drawing.Point(726, 54);
            txtEndDate.Name = "txtEndDate";
            txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtEndDate.Size = new System.Drawing.Size(128, 20);
            txtEndDate.TabIndex = 191;
            // 
            // lblEndDate
            // 
            lblEndDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtEndDate;
            lblEndDate.Location = new System.Drawing.Point(688, 54);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(38, 20);
            lblEndDate.TabIndex = 192;
            lblEndDate.Text = "até";
            // 
            // staticText3
            // 
            staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText3.ForeColor = System.Drawing.Color.DimGray;
            staticText3.LinkedTo = txtClassificationId;
            staticText3.Location = new System.Drawing.Point(9, 36);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(110, 17);
            staticText3.TabIndex = 188;
            staticText3.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            txtClassificationId.DataSourceInformation = null;
            txtClassificationId.DataType = Obberel.UI.BoDataType.du_Date;
            txtClassificationId.Location = new System.Drawing.Point(119, 36);
            txtClassificationId.Name = "txtClassificationId";
            txtClassificationId.Properties.AllowMouseWheel = false;
            txtClassificationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtClassificationId.Properties.Appearance.Options.UseFont = true;
            txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            txtClassificationId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtClassificationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtClassificationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtClassificationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtClassificationId.Properties.AutoHeight = false;
            txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationId.Properties.EditFormat.FormatString = "f0";
            txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationId.Properties.Mask.EditMask = "f0";
            txtClassificationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtClassificationId.Size = new System.Drawing.Size(78, 17);
            txtClassificationId.TabIndex = 186;
            // 
            // txtClassificationDesc
            // 
            txtClassificationDesc.DataSourceInformation = null;
            txtClassificationDesc.Location = new System.Drawing.Point(199, 36);
            txtClassificationDesc.Name = "txtClassificationDesc";
            txtClassificationDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AutoHeight = false;
            txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationDesc.Size = new System.Drawing.Size(229, 17);
            txtClassificationDesc.TabIndex = 187;
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText4.LinkedTo = txtCompanyId;
            staticText4.Location = new System.Drawing.Point(9, 18);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(110, 17);
            staticText4.TabIndex = 180;
            staticText4.Text = "Empresa";
            // 
            // txtCompanyId
            // 
            txtCompanyId.DataSourceInformation = null;
            txtCompanyId.Location = new System.Drawing.Point(119, 18);
            txtCompanyId.Name = "txtCompanyId";
            txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCompanyId.Properties.Appearance.Options.UseFont = true;
            txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCompanyId.Properties.AutoHeight = false;
            txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCompanyId.Properties.EditFormat.FormatString = "f0";
            txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCompanyId.Size = new System.Drawing.Size(78, 17);
            txtCompanyId.TabIndex = 1;
            // 
            // txtCompanyName
            // 
            txtCompanyName.DataSourceInformation = null;
            txtCompanyName.Location = new System.Drawing.Point(199, 18);
            txtCompanyName.Name = "txtCompanyName";
            txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCompanyName.Properties.Appearance.Options.UseFont = true;
            txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCompanyName.Properties.AutoHeight = false;
            txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCompanyName.Properties.EditFormat.FormatString = "f0";
            txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCompanyName.Size = new System.Drawing.Size(229, 17);
            txtCompanyName.TabIndex = 2;
            // 
            // staticText2
            // 
            staticText2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText2.LinkedTo = txtProductUnit;
            staticText2.Location = new System.Drawing.Point(449, 18);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(96, 17);
            staticText2.TabIndex = 163;
            staticText2.Text = "Produto";
            // 
            // txtProductUnit
            // 
            txtProductUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            txtProductUnit.DataSourceInformation = null;
            txtProductUnit.DataType = Obberel.UI.BoDataType.du_Date;
            txtProductUnit.Location = new System.Drawing.Point(545, 18);
            txtProductUnit.Name = "txtProductUnit";
            txtProductUnit.Properties.AllowMouseWheel = false;
            txtProductUnit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtProductUnit.Properties.Appearance.Options.UseFont = true;
            txtProductUnit.Properties.Appearance.Options.UseTextOptions = true;
            txtProductUnit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtProductUnit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtProductUnit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtProductUnit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtProductUnit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtProductUnit.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtProductUnit.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtProductUnit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtProductUnit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtProductUnit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtProductUnit.Properties.AutoHeight = false;
            txtProductUnit.Properties.DisplayFormat.FormatString = "f0";
            txtProductUnit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtProductUnit.Properties.EditFormat.FormatString = "f0";
            txtProductUnit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtProductUnit.Properties.Mask.EditMask = "f0";
            txtProductUnit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtProductUnit.Size = new System.Drawing.Size(78, 17);
            txtProductUnit.TabIndex = 12;
            // 
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText1.LinkedTo = txtUndertaking;
            staticText1.Location = new System.Drawing.Point(9, 72);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(110, 17);
            staticText1.TabIndex = 162;
            staticText1.Text = "Empreendimento";
            // 
            // txtUndertaking
            // 
            txtUndertaking.DataSourceInformation = null;
            txtUndertaking.DataType = Obberel.UI.BoDataType.du_Date;
            txtUndertaking.Location = new System.Drawing.Point(119, 72);
            txtUndertaking.Name = "txtUndertaking";
            txtUndertaking.Properties.AllowMouseWheel = false;
            txtUndertaking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtUndertaking.Properties.Appearance.Options.UseFont = true;
            txtUndertaking.Properties.Appearance.Options.UseTextOptions = true;
            txtUndertaking.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtUndertaking.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertaking.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtUndertaking.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtUndertaking.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtUndertaking.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtUndertaking.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtUndertaking.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertaking.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtUndertaking.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtUndertaking.Properties.AutoHeight = false;
            txtUndertaking.Properties.DisplayFormat.FormatString = "f0";
            txtUndertaking.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertaking.Properties.EditFormat.FormatString = "f0";
            txtUndertaking.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertaking.Properties.Mask.EditMask = "f0";
            txtUndertaking.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtUndertaking.Size = new System.Drawing.Size(78, 17);
            txtUndertaking.TabIndex = 10;
            // 
            // txtProductUnitName
            // 
            txtProductUnitName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            txtProductUnitName.DataSourceInformation = null;
            txtProductUnitName.Location = new System.Drawing.Point(625, 18);
            txtProductUnitName.Name = "txtProductUnitName";
            txtProductUnitName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtProductUnitName.Properties.Appearance.Options.UseFont = true;
            txtProductUnitName.Properties.Appearance.Options.UseTextOptions = true;
            txtProductUnitName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtProductUnitName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtProductUnitName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtProductUnitName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtProductUnitName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtProductUnitName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtProductUnitName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtProductUnitName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtProductUnitName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtProductUnitName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtProductUnitName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtProductUnitName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtProductUnitName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtProductUnitName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtProductUnitName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtProductUnitName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtProductUnitName.Properties.AutoHeight = false;
            txtProductUnitName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtProductUnitName.Properties.DisplayFormat.FormatString = "f0";
            txtProductUnitName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtProductUnitName.Properties.EditFormat.FormatString = "f0";
            txtProductUnitName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtProductUnitName.Size = new System.Drawing.Size(229, 17);
            txtProductUnitName.TabIndex = 13;
            // 
            // txtUndertakingName
            // 
            txtUndertakingName.DataSourceInformation = null;
            txtUndertakingName.Location = new System.Drawing.Point(199, 72);
            txtUndertakingName.Name = "txtUndertakingName";
            txtUndertakingName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtUndertakingName.Properties.Appearance.Options.UseFont = true;
            txtUndertakingName.Properties.Appearance.Options.UseTextOptions = true;
            txtUndertakingName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertakingName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtUndertakingName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtUndertakingName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtUndertakingName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtUndertakingName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtUndertakingName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtUndertakingName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtUndertakingName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtUndertakingName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtUndertakingName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtUndertakingName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtUndertakingName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtUndertakingName.Properties.AutoHeight = false;
            txtUndertakingName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtUndertakingName.Properties.DisplayFormat.FormatString = "f0";
            txtUndertakingName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertakingName.Properties.EditFormat.FormatString = "f0";
            txtUndertakingName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtUndertakingName.Size = new System.Drawing.Size(229, 17);
            txtUndertakingName.TabIndex = 11;
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(88, 53);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 157;
            lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = Obberel.UI.BoDataType.du_Date;
            txtContractId.Location = new System.Drawing.Point(119, 54);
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
            txtContractId.Size = new System.Drawing.Size(78, 17);
            txtContractId.TabIndex = 1;
            // 
            // staticText15
            // 
            staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText15.ForeColor = System.Drawing.Color.DimGray;
            staticText15.LinkedTo = txtContractId;
            staticText15.Location = new System.Drawing.Point(9, 54);
            staticText15.Name = "staticText15";
            staticText15.Size = new System.Drawing.Size(110, 17);
            staticText15.TabIndex = 156;
            staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            txtBtnContract.DataSourceInformation = null;
            txtBtnContract.Location = new System.Drawing.Point(199, 54);
            txtBtnContract.Name = "txtBtnContract";
            txtBtnContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnContract.Properties.Appearance.Options.UseFont = true;
            txtBtnContract.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AutoHeight = false;
            txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnContract.Properties.DisplayFormat.FormatString = "f0";
            txtBtnContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnContract.Properties.EditFormat.FormatString = "f0";
            txtBtnContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnContract.Size = new System.Drawing.Size(229, 17);
            txtBtnContract.TabIndex = 15;
            // 
            // lnkCardCode
            // 
            lnkCardCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.oBusinessPartners;
            lnkCardCode.LinkedTo = null;
            lnkCardCode.Location = new System.Drawing.Point(524, 37);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 147;
            lnkCardCode.Text = "linkedButton1";
            // 
            // lblOwner
            // 
            lblOwner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            lblOwner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblOwner.LinkedTo = txtCardCode;
            lblOwner.Location = new System.Drawing.Point(449, 36);
            lblOwner.Name = "lblOwner";
            lblOwner.Size = new System.Drawing.Size(96, 17);
            lblOwner.TabIndex = 32;
            lblOwner.Text = "Proprietário";
            // 
            // txtCardCode
            // 
            txtCardCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Location = new System.Drawing.Point(545, 36);
            txtCardCode.Name = "txtCardCode";
            txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCardCode.Properties.Appearance.Options.UseFont = true;
            txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardCode.Properties.AutoHeight = false;
            txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardCode.Properties.EditFormat.FormatString = "f0";
            txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardCode.Size = new System.Drawing.Size(78, 17);
            txtCardCode.TabIndex = 3;
            // 
            // txtBtnCardCode
            // 
            txtBtnCardCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            txtBtnCardCode.DataSourceInformation = null;
            txtBtnCardCode.Location = new System.Drawing.Point(625, 36);
            txtBtnCardCode.Name = "txtBtnCardCode";
            txtBtnCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnCardCode.Properties.Appearance.Options.UseFont = true;
            txtBtnCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnCardCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnCardCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AutoHeight = false;
            txtBtnCardCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnCardCode.Properties.DisplayFormat.FormatString = "f0";
            txtBtnCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnCardCode.Properties.EditFormat.FormatString = "f0";
            txtBtnCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnCardCode.Size = new System.Drawing.Size(229, 17);
            txtBtnCardCode.TabIndex = 4;
            // 
            // tabControlCondDist
            // 
            tabControlCondDist.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlCondDist.Location = new System.Drawing.Point(0, 0);
            tabControlCondDist.Name = "tabControlCondDist";
            tabControlCondDist.SelectedTabPage = tabPageDetail;
            tabControlCondDist.Size = new System.Drawing.Size(864, 412);
            tabControlCondDist.TabIndex = 0;
            tabControlCondDist.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageFull, tabPageDetail });
            // 
            // tabPageDetail
            // 
            tabPageDetail.Controls.Add(spliContainer4);
            tabPageDetail.Name = "tabPageDetail";
            tabPageDetail.Size = new System.Drawing.Size(857, 385);
            tabPageDetail.Text = "Dist. Detalhada";
            // 
            // spliContainer4
            // 
            spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer4.Horizontal = false;
            spliContainer4.Location = new System.Drawing.Point(0, 0);
            spliContainer4.Name = "spliContainer4";
            // 
            // spliContainer4.Panel1
            // 
            spliContainer4.Panel1.Controls.Add(spliContainer5);
            spliContainer4.Panel1.Text = "Panel1";
            // 
            // spliContainer4.Panel2
            // 
            spliContainer4.Panel2.Controls.Add(gridCondMsrUndkDetail);
            spliContainer4.Panel2.Text = "Panel2";
            spliContainer4.Size = new System.Drawing.Size(857, 385);
            spliContainer4.SplitterPosition = 175;
            spliContainer4.TabIndex = 0;
            // 
            // spliContainer5
            // 
            spliContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer5.Location = new System.Drawing.Point(0, 0);
            spliContainer5.Name = "spliContainer5";
            // 
            // spliContainer5.Panel1
            // 
            spliContainer5.Panel1.Controls.Add(gridCondMsrDetail);
            spliContainer5.Panel1.Text = "Panel1";
            // 
            // spliContainer5.Panel2
            // 
            spliContainer5.Panel2.Controls.Add(gridCondMsrLineDetail);
            spliContainer5.Panel2.Text = "Panel2";
            spliContainer5.Size = new System.Drawing.Size(857, 175);
            spliContainer5.SplitterPosition = 424;
            spliContainer5.TabIndex = 0;
            // 
            // gridCondMsrDetail
            // 
            gridCondMsrDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCondMsrDetail.DontSavePosition = false;
            gridCondMsrDetail.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCondMsrDetail.Location = new System.Drawing.Point(0, 0);
            gridCondMsrDetail.MainView = viewCondMsrDetail;
            gridCondMsrDetail.Name = "gridCondMsrDetail";
            gridCondMsrDetail.Size = new System.Drawing.Size(424, 175);
            gridCondMsrDetail.TabIndex = 0;
            gridCondMsrDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCondMsrDetail });
            // 
            // viewCondMsrDetail
            // 
            viewCondMsrDetail.GridControl = gridCondMsrDetail;
            viewCondMsrDetail.Name = "viewCondMsrDetail";
            viewCondMsrDetail.OptionsView.ColumnAutoWidth = false;
            viewCondMsrDetail.OptionsView.ShowDetailButtons = false;
            // 
            // gridCondMsrLineDetail
            // 
            gridCondMsrLineDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCondMsrLineDetail.DontSavePosition = false;
            gridCondMsrLineDetail.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCondMsrLineDetail.Location = new System.Drawing.Point(0, 0);
            gridCondMsrLineDetail.MainView = viewCondMsrLineDetail;
            gridCondMsrLineDetail.Name = "gridCondMsrLineDetail";
            gridCondMsrLineDetail.Size = new System.Drawing.Size(427, 175);
            gridCondMsrLineDetail.TabIndex = 0;
            gridCondMsrLineDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCondMsrLineDetail });
            // 
            // viewCondMsrLineDetail
            // 
            viewCondMsrLineDetail.GridControl = gridCondMsrLineDetail;
            viewCondMsrLineDetail.Name = "viewCondMsrLineDetail";
            viewCondMsrLineDetail.OptionsView.ColumnAutoWidth = false;
            viewCondMsrLineDetail.OptionsView.ShowDetailButtons = false;
            // 
            // gridCondMsrUndkDetail
            // 
            gridCondMsrUndkDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCondMsrUndkDetail.DontSavePosition = false;
            gridCondMsrUndkDetail.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCondMsrUndkDetail.Location = new System.Drawing.Point(0, 0);
            gridCondMsrUndkDetail.MainView = viewCondMsrUndkDetail;
            gridCondMsrUndkDetail.Name = "gridCondMsrUndkDetail";
            gridCondMsrUndkDetail.Size = new System.Drawing.Size(857, 204);
            gridCondMsrUndkDetail.TabIndex = 0;
            gridCondMsrUndkDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCondMsrUndkDetail });
            // 
            // viewCondMsrUndkDetail
            // 
            viewCondMsrUndkDetail.GridControl = gridCondMsrUndkDetail;
            viewCondMsrUndkDetail.Name = "viewCondMsrUndkDetail";
            viewCondMsrUndkDetail.OptionsView.ColumnAutoWidth = false;
            viewCondMsrUndkDetail.OptionsView.ShowDetailButtons = false;
            // 
            // tabPageFull
            // 
            tabPageFull.Controls.Add(gridDist);
            tabPageFull.Name = "tabPageFull";
            tabPageFull.Size = new System.Drawing.Size(857, 385);
            tabPageFull.Text = "Distribuição";
            // 
            // gridDist
            // 
            gridDist.Dock = System.Windows.Forms.DockStyle.Fill;
            gridDist.DontSavePosition = false;
            gridDist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridDist.Location = new System.Drawing.Point(0, 0);
            gridDist.MainView = viewDist;
            gridDist.Name = "gridDist";
            gridDist.Size = new System.Drawing.Size(857, 385);
            gridDist.TabIndex = 2;
            gridDist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDist });
            // 
            // viewDist
            // 
            viewDist.GridControl = gridDist;
            viewDist.Name = "viewDist";
            viewDist.OptionsView.ColumnAutoWidth = false;
            viewDist.OptionsView.ShowDetailButtons = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdOk.Location = new System.Drawing.Point(8, 12);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 19;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // CondominiumMeasurementForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1033, 572);
            Controls.Add(spliContainer1);
            IconOptions.ShowIcon = false;
            Name = "CondominiumMeasurementForm";
            Text = "Distribuição de Condomínio";
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel1).EndInit();
            spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel2).EndInit();
            spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1).EndInit();
            spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel1).EndInit();
            spliContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel2).EndInit();
            spliContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3).EndInit();
            spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)navBarUndertaking).EndInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).EndInit();
            spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).EndInit();
            spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2).EndInit();
            spliContainer2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationDesc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtProductUnit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtProductUnitName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlCondDist).EndInit();
            tabControlCondDist.ResumeLayout(false);
            tabPageDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel1).EndInit();
            spliContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel2).EndInit();
            spliContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer4).EndInit();
            spliContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel1).EndInit();
            spliContainer5.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel2).EndInit();
            spliContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer5).EndInit();
            spliContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCondMsrDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCondMsrDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridCondMsrLineDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCondMsrLineDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridCondMsrUndkDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCondMsrUndkDetail).EndInit();
            tabPageFull.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridDist).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDist).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
