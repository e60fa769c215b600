using DevExpress.Utils.MVVM;
using Obberel.UI;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationFormList : Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributionCalculationFormList));
            spliContainerFilterAllow = new SpliContainer();
            groupBox1 = new GroupBox();
            groupBox5 = new GroupBox();
            chkNotCreateOrder = new CheckBox();
            chkUseDateForProvision = new CheckBox();
            dtCalculationDocDate = new EditDateTime();
            lbCalculationTaxDate = new StaticText();
            dtCalculationTaxDate = new EditDateTime();
            lbCalculationDocDate = new StaticText();
            cbCalculationStatus = new ComboBox();
            staticText4 = new StaticText();
            txtStartReferenceDate = new EditDateTime();
            staticText3 = new StaticText();
            txtEndReferenceDate = new EditDateTime();
            lblEndDate = new StaticText();
            lnkUnderrtaking = new LinkedButton();
            txtUndertaking = new EditText();
            staticText1 = new StaticText();
            txtUndertakingName = new EditTextButton();
            lnkContract = new LinkedButton();
            txtContractId = new EditText();
            staticText15 = new StaticText();
            txtBtnContract = new EditTextButton();
            lnkCardCode = new LinkedButton();
            txtCardCode = new EditText();
            staticText5 = new StaticText();
            txtBtnCardCode = new EditTextButton();
            spliContainer4 = new SpliContainer();
            spliContainer5 = new SpliContainer();
            navBarControlDistCalc = new DevExpress.XtraNavBar.NavBarControl();
            navBarGroupDistManut = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemDistManutSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistManutCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistManutFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistManutOpen = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemDistManutNew = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistManutEdit = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistManutCancel = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistManutRemove = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupDistProcess = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemDistProcessSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessOpen = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessCalculated = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessReleased = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessDistributed = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemDistProcessCalculate = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessRelease = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessDistribution = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemDistProcessAccounting = new DevExpress.XtraNavBar.NavBarItem();
            tabControlDistCalc = new TabControl();
            tabPageDist = new DevExpress.XtraTab.XtraTabPage();
            spliContainer1 = new SpliContainer();
            grdDistribCalc = new DataGrid();
            viewDistribCalc = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabControlRelease = new TabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            grdDistRelease = new DataGrid();
            viewDistRelease = new DevExpress.XtraGrid.Views.Grid.GridView();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            splitContainerUnid = new SpliContainer();
            grdDistReleaseUnit = new DataGrid();
            viewDistReleaseUnit = new DevExpress.XtraGrid.Views.Grid.GridView();
            gbBeneficiary = new System.Windows.Forms.GroupBox();
            grdDistReleaseBeneficiary = new DataGrid();
            viewDistReleaseBeneficiary = new DevExpress.XtraGrid.Views.Grid.GridView();
            releaseTypeDescription = new EditText();
            staticText2 = new StaticText();
            releaseTypeOrdem = new EditText();
            cmdOk = new Button();
            navBarGroupMsrApp = new DevExpress.XtraNavBar.NavBarGroup();
            barManagerBillOpt = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            mnuCalculate = new DevExpress.XtraBars.BarSubItem();
            mnuCalculateIRRF = new DevExpress.XtraBars.BarSubItem();
            mnuRelease = new DevExpress.XtraBars.BarSubItem();
            mnuUndoRelease = new DevExpress.XtraBars.BarSubItem();
            mnuDistribute = new DevExpress.XtraBars.BarSubItem();
            mnuUndoDistribute = new DevExpress.XtraBars.BarSubItem();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView15 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView16 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView17 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView18 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView19 = new DevExpress.XtraGrid.Views.Grid.GridView();
            navBarGroupBilling = new DevExpress.XtraNavBar.NavBarGroup();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            bar1 = new DevExpress.XtraBars.Bar();
            bar2 = new DevExpress.XtraBars.Bar();
            bar3 = new DevExpress.XtraBars.Bar();
            bar4 = new DevExpress.XtraBars.Bar();
            imgColl = new DevExpress.Utils.ImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).BeginInit();
            spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).BeginInit();
            spliContainerFilterAllow.Panel2.SuspendLayout();
            spliContainerFilterAllow.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbCalculationStatus.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartReferenceDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartReferenceDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndReferenceDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndReferenceDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)navBarControlDistCalc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlDistCalc).BeginInit();
            tabControlDistCalc.SuspendLayout();
            tabPageDist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel1).BeginInit();
            spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel2).BeginInit();
            spliContainer1.Panel2.SuspendLayout();
            spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDistribCalc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDistribCalc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlRelease).BeginInit();
            tabControlRelease.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDistRelease).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDistRelease).BeginInit();
            xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerUnid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerUnid.Panel1).BeginInit();
            splitContainerUnid.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerUnid.Panel2).BeginInit();
            splitContainerUnid.Panel2.SuspendLayout();
            splitContainerUnid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDistReleaseUnit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDistReleaseUnit).BeginInit();
            gbBeneficiary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDistReleaseBeneficiary).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDistReleaseBeneficiary).BeginInit();
            ((System.ComponentModel.ISupportInitialize)releaseTypeDescription.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)releaseTypeOrdem.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManagerBillOpt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgColl).BeginInit();
            SuspendLayout();
            // 
            // spliContainerFilterAllow
            // 
            spliContainerFilterAllow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            spliContainerFilterAllow.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainerFilterAllow.Horizontal = false;
            spliContainerFilterAllow.Location = new System.Drawing.Point(5, 0);
            spliContainerFilterAllow.Name = "spliContainerFilterAllow";
            // 
            // spliContainerFilterAllow.Panel1
            // 
            spliContainerFilterAllow.Panel1.Controls.Add(groupBox1);
            spliContainerFilterAllow.Panel1.Text = "Panel1";
            // 
            // spliContainerFilterAllow.Panel2
            // 
            spliContainerFilterAllow.Panel2.Controls.Add(spliContainer4);
            spliContainerFilterAllow.Panel2.Text = "Panel2";
            spliContainerFilterAllow.Size = new System.Drawing.Size(1004, 574);
            spliContainerFilterAllow.SplitterPosition = 119;
            spliContainerFilterAllow.TabIndex = 1;
            spliContainerFilterAllow.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(groupBox5);
            groupBox1.Controls.Add(cbCalculationStatus);
            groupBox1.Controls.Add(staticText4);
            groupBox1.Controls.Add(staticText3);
            groupBox1.Controls.Add(txtEndReferenceDate);
            groupBox1.Controls.Add(lblEndDate);
            groupBox1.Controls.Add(txtStartReferenceDate);
            groupBox1.Controls.Add(lnkUnderrtaking);
            groupBox1.Controls.Add(staticText1);
            groupBox1.Controls.Add(txtUndertaking);
            groupBox1.Controls.Add(txtUndertakingName);
            groupBox1.Controls.Add(lnkContract);
            groupBox1.Controls.Add(staticText15);
            groupBox1.Controls.Add(txtContractId);
            groupBox1.Controls.Add(txtBtnContract);
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(staticText5);
            groupBox1.Controls.Add(txtBtnCardCode);
            groupBox1.Controls.Add(txtCardCode);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox1.ForeColor = System.Drawing.Color.DimGray;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1004, 119);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // groupBox5
            // 
            groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            groupBox5.Controls.Add(chkNotCreateOrder);
            groupBox5.Controls.Add(chkUseDateForProvision);
            groupBox5.Controls.Add(dtCalculationDocDate);
            groupBox5.Controls.Add(lbCalculationTaxDate);
            groupBox5.Controls.Add(dtCalculationTaxDate);
            groupBox5.Controls.Add(lbCalculationDocDate);
            groupBox5.Location = new System.Drawing.Point(510, 13);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(484, 92);
            groupBox5.TabIndex = 189;
            groupBox5.TabStop = false;
            groupBox5.Text = "Documento de pré-provisão e provisão";
            // 
            // chkNotCreateOrder
            // 
            chkNotCreateOrder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkNotCreateOrder.AutoSize = true;
            chkNotCreateOrder.DataSourceInformation = null;
            chkNotCreateOrder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkNotCreateOrder.Location = new System.Drawing.Point(11, 65);
            chkNotCreateOrder.Name = "chkNotCreateOrder";
            chkNotCreateOrder.Size = new System.Drawing.Size(179, 17);
            chkNotCreateOrder.TabIndex = 190;
            chkNotCreateOrder.Text = "Não gerar pedido ao liberar";
            chkNotCreateOrder.UseVisualStyleBackColor = true;
            // 
            // chkUseDateForProvision
            // 
            chkUseDateForProvision.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkUseDateForProvision.AutoSize = true;
            chkUseDateForProvision.DataSourceInformation = null;
            chkUseDateForProvision.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkUseDateForProvision.Location = new System.Drawing.Point(11, 18);
            chkUseDateForProvision.Name = "chkUseDateForProvision";
            chkUseDateForProvision.Size = new System.Drawing.Size(262, 17);
            chkUseDateForProvision.TabIndex = 185;
            chkUseDateForProvision.Text = "Definir datas de lançamento e documento";
            chkUseDateForProvision.UseVisualStyleBackColor = true;
            // 
            // dtCalculationDocDate
            // 
            dtCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtCalculationDocDate.DataSourceInformation = null;
            dtCalculationDocDate.EditValue = null;
            dtCalculationDocDate.Location = new System.Drawing.Point(372, 39);
            dtCalculationDocDate.Name = "dtCalculationDocDate";
            dtCalculationDocDate.Properties.Appearance.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtCalculationDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtCalculationDocDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCalculationDocDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCalculationDocDate.Properties.Mask.ShowPlaceHolders = false;
            dtCalculationDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCalculationDocDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtCalculationDocDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtCalculationDocDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtCalculationDocDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtCalculationDocDate.Size = new System.Drawing.Size(105, 20);
            dtCalculationDocDate.TabIndex = 183;
            // 
            // lbCalculationTaxDate
            // 
            lbCalculationTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationTaxDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationTaxDate.LinkedTo = dtCalculationDocDate;
            lbCalculationTaxDate.Location = new System.Drawing.Point(248, 39);
            lbCalculationTaxDate.Name = "lbCalculationTaxDate";
            lbCalculationTaxDate.Size = new System.Drawing.Size(124, 20);
            lbCalculationTaxDate.TabIndex = 184;
            lbCalculationTaxDate.Text = "Data do documento";
            // 
            // dtCalculationTaxDate
            // 
            dtCalculationTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtCalculationTaxDate.DataSourceInformation = null;
            dtCalculationTaxDate.EditValue = null;
            dtCalculationTaxDate.Location = new System.Drawing.Point(137, 39);
            dtCalculationTaxDate.Name = "dtCalculationTaxDate";
            dtCalculationTaxDate.Properties.Appearance.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtCalculationTaxDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtCalculationTaxDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCalculationTaxDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCalculationTaxDate.Properties.Mask.ShowPlaceHolders = false;
            dtCalculationTaxDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCalculationTaxDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtCalculationTaxDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtCalculationTaxDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtCalculationTaxDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtCalculationTaxDate.Size = new System.Drawing.Size(105, 20);
            dtCalculationTaxDate.TabIndex = 181;
            // 
            // lbCalculationDocDate
            // 
            lbCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationDocDate.LinkedTo = dtCalculationTaxDate;
            lbCalculationDocDate.Location = new System.Drawing.Point(8, 39);
            lbCalculationDocDate.Name = "lbCalculationDocDate";
            lbCalculationDocDate.Size = new System.Drawing.Size(129, 20);
            lbCalculationDocDate.TabIndex = 182;
            lbCalculationDocDate.Text = "Data de Lançamento";
            // 
            // cbCalculationStatus
            // 
            cbCalculationStatus.DataSourceInformation = null;
            cbCalculationStatus.Location = new System.Drawing.Point(138, 74);
            cbCalculationStatus.Name = "cbCalculationStatus";
            cbCalculationStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cbCalculationStatus.Properties.Appearance.Options.UseFont = true;
            cbCalculationStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbCalculationStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbCalculationStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbCalculationStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cbCalculationStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbCalculationStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbCalculationStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cbCalculationStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbCalculationStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbCalculationStatus.Properties.AutoHeight = false;
            cbCalculationStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbCalculationStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbCalculationStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Text;
            cbCalculationStatus.Size = new System.Drawing.Size(195, 17);
            cbCalculationStatus.TabIndex = 188;
            cbCalculationStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText4.LinkedTo = txtStartReferenceDate;
            staticText4.Location = new System.Drawing.Point(7, 92);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(131, 20);
            staticText4.TabIndex = 187;
            staticText4.Text = "Período Referência";
            // 
            // txtStartReferenceDate
            // 
            txtStartReferenceDate.DataSourceInformation = null;
            txtStartReferenceDate.EditValue = null;
            txtStartReferenceDate.Location = new System.Drawing.Point(138, 92);
            txtStartReferenceDate.Name = "txtStartReferenceDate";
            txtStartReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            txtStartReferenceDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartReferenceDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtStartReferenceDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartReferenceDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtStartReferenceDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartReferenceDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtStartReferenceDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtStartReferenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtStartReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtStartReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtStartReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            txtStartReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtStartReferenceDate.Size = new System.Drawing.Size(78, 20);
            txtStartReferenceDate.TabIndex = 17;
            // 
            // staticText3
            // 
            staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText3.LinkedTo = cbCalculationStatus;
            staticText3.Location = new System.Drawing.Point(7, 74);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(131, 17);
            staticText3.TabIndex = 187;
            staticText3.Text = "Status da Apuração";
            // 
            // txtEndReferenceDate
            // 
            txtEndReferenceDate.DataSourceInformation = null;
            txtEndReferenceDate.EditValue = null;
            txtEndReferenceDate.Location = new System.Drawing.Point(255, 93);
            txtEndReferenceDate.Name = "txtEndReferenceDate";
            txtEndReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            txtEndReferenceDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndReferenceDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtEndReferenceDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndReferenceDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtEndReferenceDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndReferenceDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtEndReferenceDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtEndReferenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtEndReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtEndReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtEndReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            txtEndReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtEndReferenceDate.Size = new System.Drawing.Size(78, 20);
            txtEndReferenceDate.TabIndex = 18;
            // 
            // lblEndDate
            // 
            lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtEndReferenceDate;
            lblEndDate.Location = new System.Drawing.Point(219, 93);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(36, 20);
            lblEndDate.TabIndex = 176;
            lblEndDate.Text = "até";
            // 
            // lnkUnderrtaking
            // 
            lnkUnderrtaking.LinkedTo = txtUndertaking;
            lnkUnderrtaking.Location = new System.Drawing.Point(117, 38);
            lnkUnderrtaking.Name = "lnkUnderrtaking";
            lnkUnderrtaking.Size = new System.Drawing.Size(20, 14);
            lnkUnderrtaking.TabIndex = 164;
            lnkUnderrtaking.Text = "linkedButton2";
            // 
            // txtUndertaking
            // 
            txtUndertaking.DataSourceInformation = null;
            txtUndertaking.DataType = Obberel.UI.BoDataType.InteiroLongo;
            txtUndertaking.Location = new System.Drawing.Point(138, 38);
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
            // staticText1
            // 
            staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText1.LinkedTo = txtUndertaking;
            staticText1.Location = new System.Drawing.Point(7, 38);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(131, 17);
            staticText1.TabIndex = 162;
            staticText1.Text = "Empreendimento";
            // 
            // txtUndertakingName
            // 
            txtUndertakingName.DataSourceInformation = null;
            txtUndertakingName.Location = new System.Drawing.Point(217, 38);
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
            txtUndertakingName.Size = new System.Drawing.Size(274, 17);
            txtUndertakingName.TabIndex = 11;
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(117, 21);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 157;
            lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = Obberel.UI.BoDataType.InteiroLongo;
            txtContractId.Location = new System.Drawing.Point(138, 20);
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
            staticText15.Location = new System.Drawing.Point(7, 20);
            staticText15.Name = "staticText15";
            staticText15.Size = new System.Drawing.Size(131, 17);
            staticText15.TabIndex = 156;
            staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            txtBtnContract.DataSourceInformation = null;
            txtBtnContract.Location = new System.Drawing.Point(217, 20);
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
            txtBtnContract.Size = new System.Drawing.Size(274, 17);
            txtBtnContract.TabIndex = 15;
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.SocioDeNegocio;
            lnkCardCode.LinkedTo = txtCardCode;
            lnkCardCode.Location = new System.Drawing.Point(117, 56);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 147;
            lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Location = new System.Drawing.Point(138, 56);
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
            // staticText5
            // 
            staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText5.LinkedTo = txtCardCode;
            staticText5.Location = new System.Drawing.Point(7, 56);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(131, 17);
            staticText5.TabIndex = 32;
            staticText5.Text = "Parceiro";
            // 
            // txtBtnCardCode
            // 
            txtBtnCardCode.DataSourceInformation = null;
            txtBtnCardCode.Location = new System.Drawing.Point(217, 56);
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
            txtBtnCardCode.Size = new System.Drawing.Size(274, 17);
            txtBtnCardCode.TabIndex = 4;
            // 
            // spliContainer4
            // 
            spliContainer4.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer4.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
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
            spliContainer4.Panel2.Controls.Add(cmdOk);
            spliContainer4.Panel2.Text = "Panel2";
            spliContainer4.Size = new System.Drawing.Size(1004, 445);
            spliContainer4.SplitterPosition = 40;
            spliContainer4.TabIndex = 22;
            spliContainer4.Text = "spliContainer4";
            // 
            // spliContainer5
            // 
            spliContainer5.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer5.Location = new System.Drawing.Point(0, 0);
            spliContainer5.Name = "spliContainer5";
            // 
            // spliContainer5.Panel1
            // 
            spliContainer5.Panel1.Controls.Add(navBarControlDistCalc);
            spliContainer5.Panel1.Text = "Panel1";
            // 
            // spliContainer5.Panel2
            // 
            spliContainer5.Panel2.Controls.Add(tabControlDistCalc);
            spliContainer5.Panel2.Text = "Panel2";
            spliContainer5.Size = new System.Drawing.Size(1004, 395);
            spliContainer5.SplitterPosition = 148;
            spliContainer5.TabIndex = 22;
            spliContainer5.Text = "spliContainer5";
            // 
            // navBarControlDistCalc
            // 
            this.navBarControlDistCalc.ActiveGroup = this.navBarGroupDistManut;

            this.navBarControlDistCalc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;

            this.navBarControlDistCalc.ContentButtonHint = null;
            this.navBarControlDistCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlDistCalc.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupDistManut,
            this.navBarGroupDistProcess});
            this.navBarControlDistCalc.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemDistManutSearch,
            this.navBarItemDistManutFilter,
            this.navBarItemDistManutCleanFilter,
            this.navBarItemDistManutNew,
            this.navBarItemDistManutEdit,
            this.navBarItemDistManutCancel,
            this.navBarItemDistManutRemove,
            this.navBarSeparatorItem1,
            this.navBarItemDistManutOpen,
            this.navBarItemDistProcessCalculate,
            this.navBarSeparatorItem2,
            this.navBarItemDistProcessSearch,
            this.navBarItemDistProcessCleanFilter,
            this.navBarItemDistProcessFilter,
            this.navBarItemDistProcessOpen,
            this.navBarItemDistProcessCalculated,
            this.navBarItemDistProcessReleased,
            this.navBarItemDistProcessDistributed,
            this.navBarItemDistProcessRelease,
            this.navBarItemDistProcessDistribution,
            this.navBarItemDistProcessAccounting});
            this.navBarControlDistCalc.Location = new System.Drawing.Point(0, 0);
            this.navBarControlDistCalc.Name = "navBarControlDistCalc";
            this.navBarControlDistCalc.OptionsNavPane.ExpandedWidth = 148;
            this.navBarControlDistCalc.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.SideBar;
            this.navBarControlDistCalc.Size = new System.Drawing.Size(148, 395);
            this.navBarControlDistCalc.StoreDefaultPaintStyleName = true;
            this.navBarControlDistCalc.TabIndex = 2;
            this.navBarControlDistCalc.Text = "Contrato";
            // 
            // navBarGroupDistManut
            // 
            this.navBarGroupDistManut.Caption = "Manutenção";

            this.navBarGroupDistManut.Expanded = true;

            this.navBarGroupDistManut.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupDistManut.ImageOptions.SmallImage")));
            this.navBarGroupDistManut.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutCleanFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutOpen),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutCancel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistManutRemove)});
            this.navBarGroupDistManut.Name = "navBarGroupDistManut";
            // 
            // navBarItemDistManutSearch
            // 
            this.navBarItemDistManutSearch.Caption = "Pesquisar";
            this.navBarItemDistManutSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutSearch.ImageOptions.SmallImage")));
            this.navBarItemDistManutSearch.Name = "navBarItemDistManutSearch";

            this.navBarItemDistManutCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemDistManutCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemDistManutCleanFilter.Name = "navBarItemDistManutCleanFilter";
            // 
            // navBarItemDistManutFilter
            // 
            this.navBarItemDistManutFilter.Caption = "Filtros";
            this.navBarItemDistManutFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutFilter.ImageOptions.SmallImage")));
            this.navBarItemDistManutFilter.Name = "navBarItemDistManutFilter";
            // 
            // navBarItemDistManutOpen
            // 
            this.navBarItemDistManutOpen.Caption = "Abertas";
            this.navBarItemDistManutOpen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutOpen.ImageOptions.LargeImage")));
            this.navBarItemDistManutOpen.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutOpen.ImageOptions.SmallImage")));
            this.navBarItemDistManutOpen.Name = "navBarItemDistManutOpen";
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemDistManutNew
            // 
            this.navBarItemDistManutNew.Caption = "Novo";
            this.navBarItemDistManutNew.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutNew.ImageOptions.SmallImage")));
            this.navBarItemDistManutNew.Name = "navBarItemDistManutNew";
            // 
            // navBarItemDistManutEdit
            // 
            this.navBarItemDistManutEdit.Caption = "Editar";
            this.navBarItemDistManutEdit.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutEdit.ImageOptions.SmallImage")));
            this.navBarItemDistManutEdit.Name = "navBarItemDistManutEdit";
            // 
            // navBarItemDistManutCancel
            // 
            this.navBarItemDistManutCancel.Caption = "Cancelar";
            this.navBarItemDistManutCancel.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutCancel.ImageOptions.SmallImage")));
            this.navBarItemDistManutCancel.Name = "navBarItemDistManutCancel";
            // 
            // navBarItemDistManutRemove
            // 
            this.navBarItemDistManutRemove.Caption = "Remover";
            this.navBarItemDistManutRemove.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistManutRemove.ImageOptions.SmallImage")));
            this.navBarItemDistManutRemove.Name = "navBarItemDistManutRemove";
            // 
            // navBarGroupDistProcess
            // 
            this.navBarGroupDistProcess.Caption = "Processamento";

            this.navBarGroupDistProcess.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupDistProcess.ImageOptions.SmallImage")));
            this.navBarGroupDistProcess.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessCleanFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessOpen),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessCalculated),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessReleased),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessDistributed),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessCalculate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessRelease),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessDistribution),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessAccounting)});
            this.navBarGroupDistProcess.Name = "navBarGroupDistProcess";
            // 
            // navBarItemDistProcessSearch
            // 
            this.navBarItemDistProcessSearch.Caption = "Pesquisar";
            this.navBarItemDistProcessSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessSearch.ImageOptions.SmallImage")));
            this.navBarItemDistProcessSearch.Name = "navBarItemDistProcessSearch";

            this.navBarItemDistProcessCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemDistProcessCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemDistProcessCleanFilter.Name = "navBarItemDistProcessCleanFilter";
            // 
            // navBarItemDistProcessFilter
            // 
            this.navBarItemDistProcessFilter.Caption = "Filtros";
            this.navBarItemDistProcessFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessFilter.ImageOptions.SmallImage")));
            this.navBarItemDistProcessFilter.Name = "navBarItemDistProcessFilter";
            // 
            // navBarItemDistProcessOpen
            // 
            this.navBarItemDistProcessOpen.Caption = "Abertas";
            this.navBarItemDistProcessOpen.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessOpen.ImageOptions.SmallImage")));
            this.navBarItemDistProcessOpen.Name = "navBarItemDistProcessOpen";
            // 
            // navBarItemDistProcessCalculated
            // 
            this.navBarItemDistProcessCalculated.Caption = "Calculadas";
            this.navBarItemDistProcessCalculated.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessCalculated.ImageOptions.SmallImage")));
            this.navBarItemDistProcessCalculated.Name = "navBarItemDistProcessCalculated";
            // 
            // navBarItemDistProcessReleased
            // 
            this.navBarItemDistProcessReleased.Caption = "Liberadas";
            this.navBarItemDistProcessReleased.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessReleased.ImageOptions.SmallImage")));
            this.navBarItemDistProcessReleased.Name = "navBarItemDistProcessReleased";
            // 
            // navBarItemDistProcessDistributed
            // 
            this.navBarItemDistProcessDistributed.Caption = "Distribuídas";
            this.navBarItemDistProcessDistributed.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessDistributed.ImageOptions.SmallImage")));
            this.navBarItemDistProcessDistributed.Name = "navBarItemDistProcessDistributed";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemDistProcessCalculate
            // 
            this.navBarItemDistProcessCalculate.Caption = "Calcular";
            this.navBarItemDistProcessCalculate.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessCalculate.ImageOptions.SmallImage")));
            this.navBarItemDistProcessCalculate.Name = "navBarItemDistProcessCalculate";
            this.navBarItemDistProcessCalculate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDistProcessCalculate_LinkClicked);
            // 
            // navBarItemDistProcessRelease
            // 
            this.navBarItemDistProcessRelease.Caption = "Liberar";

            this.navBarItemDistProcessRelease.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessRelease.ImageOptions.SmallImage")));
            this.navBarItemDistProcessRelease.Name = "navBarItemDistProcessRelease";
            this.navBarItemDistProcessRelease.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDistProcessRelease_LinkClicked);
            // 
            // navBarItemDistProcessDistribution
            // 
            this.navBarItemDistProcessDistribution.Caption = "Distribuir";
            this.navBarItemDistProcessDistribution.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessDistribution.ImageOptions.SmallImage")));
            this.navBarItemDistProcessDistribution.Name = "navBarItemDistProcessDistribution";
            this.navBarItemDistProcessDistribution.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDistProcessDistribution_LinkClicked);
            // 
            // navBarItemDistProcessAccounting
            // 
            this.navBarItemDistProcessAccounting.Caption = "Contabilizar";
            this.navBarItemDistProcessAccounting.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessAccounting.ImageOptions.SmallImage")));
            this.navBarItemDistProcessAccounting.Name = "navBarItemDistProcessAccounting";
            // 
            // tabControlDistCalc
            // 
            tabControlDistCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlDistCalc.Location = new System.Drawing.Point(0, 0);
            tabControlDistCalc.Name = "tabControlDistCalc";
            tabControlDistCalc.SelectedTabPage = tabPageDist;
            tabControlDistCalc.Size = new System.Drawing.Size(846, 395);
            tabControlDistCalc.TabIndex = 21;
            tabControlDistCalc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageDist });
            // 
            // tabPageDist
            // 
            tabPageDist.Controls.Add(spliContainer1);
            tabPageDist.Name = "tabPageDist";
            tabPageDist.Size = new System.Drawing.Size(844, 370);
            tabPageDist.Text = "Apurações";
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
            spliContainer1.Panel1.Controls.Add(grdDistribCalc);
            spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            spliContainer1.Panel2.Controls.Add(tabControlRelease);
            spliContainer1.Panel2.Text = "Panel2";
            spliContainer1.Size = new System.Drawing.Size(844, 370);
            spliContainer1.SplitterPosition = 231;
            spliContainer1.TabIndex = 0;
            spliContainer1.Text = "spliContainer1";
            // 
            // grdDistribCalc
            // 
            grdDistribCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDistribCalc.DontSavePosition = false;
            grdDistribCalc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdDistribCalc.Location = new System.Drawing.Point(0, 0);
            grdDistribCalc.MainView = viewDistribCalc;
            grdDistribCalc.Name = "grdDistribCalc";
            grdDistribCalc.Size = new System.Drawing.Size(844, 129);
            grdDistribCalc.TabIndex = 1;
            grdDistribCalc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDistribCalc });
            // 
            // viewDistribCalc
            // 
            viewDistribCalc.GridControl = grdDistribCalc;
            viewDistribCalc.Name = "viewDistribCalc";
            viewDistribCalc.OptionsSelection.MultiSelect = true;
            viewDistribCalc.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewDistribCalc.OptionsView.ColumnAutoWidth = false;
            viewDistribCalc.OptionsView.ShowDetailButtons = false;
            viewDistribCalc.OptionsView.ShowGroupPanel = false;
            // 
            // tabControlRelease
            // 
            tabControlRelease.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlRelease.Location = new System.Drawing.Point(0, 0);
            tabControlRelease.Name = "tabControlRelease";
            tabControlRelease.SelectedTabPage = xtraTabPage1;
            tabControlRelease.Size = new System.Drawing.Size(844, 231);
            tabControlRelease.TabIndex = 0;
            tabControlRelease.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2 });
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(grdDistRelease);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(842, 206);
            xtraTabPage1.Text = "Tipos de Lançamentos";
            // 
            // grdDistRelease
            // 
            grdDistRelease.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDistRelease.DontSavePosition = false;
            grdDistRelease.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdDistRelease.Location = new System.Drawing.Point(0, 0);
            grdDistRelease.MainView = viewDistRelease;
            grdDistRelease.Name = "grdDistRelease";
            grdDistRelease.Size = new System.Drawing.Size(842, 206);
            grdDistRelease.TabIndex = 3;
            grdDistRelease.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDistRelease });
            // 
            // viewDistRelease
            // 
            viewDistRelease.GridControl = grdDistRelease;
            viewDistRelease.Name = "viewDistRelease";
            viewDistRelease.OptionsView.ColumnAutoWidth = false;
            viewDistRelease.OptionsView.ShowDetailButtons = false;
            viewDistRelease.OptionsView.ShowFooter = true;
            viewDistRelease.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(splitContainerUnid);
            xtraTabPage2.Controls.Add(releaseTypeDescription);
            xtraTabPage2.Controls.Add(staticText2);
            xtraTabPage2.Controls.Add(releaseTypeOrdem);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size(836, 204);
            xtraTabPage2.Text = "Unidades / Beneficiários";
            // 
            // splitContainerUnid
            // 
            splitContainerUnid.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            splitContainerUnid.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerUnid.Horizontal = false;
            splitContainerUnid.IsSplitterFixed = true;
            splitContainerUnid.Location = new System.Drawing.Point(0, 0);
            splitContainerUnid.Name = "splitContainerUnid";
            // 
            // splitContainerUnid.Panel1
            // 
            splitContainerUnid.Panel1.Controls.Add(grdDistReleaseUnit);
            // 
            // splitContainerUnid.Panel2
            // 
            splitContainerUnid.Panel2.Controls.Add(gbBeneficiary);
            splitContainerUnid.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            splitContainerUnid.Size = new System.Drawing.Size(836, 204);
            splitContainerUnid.SplitterPosition = 180;
            splitContainerUnid.TabIndex = 161;
            // 
            // grdDistReleaseUnit
            // 
            grdDistReleaseUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDistReleaseUnit.DontSavePosition = false;
            grdDistReleaseUnit.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdDistReleaseUnit.Location = new System.Drawing.Point(0, 0);
            grdDistReleaseUnit.MainView = viewDistReleaseUnit;
            grdDistReleaseUnit.Name = "grdDistReleaseUnit";
            grdDistReleaseUnit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            grdDistReleaseUnit.Size = new System.Drawing.Size(836, 180);
            grdDistReleaseUnit.TabIndex = 163;
            grdDistReleaseUnit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDistReleaseUnit });
            // 
            // viewDistReleaseUnit
            // 
            viewDistReleaseUnit.GridControl = grdDistReleaseUnit;
            viewDistReleaseUnit.Name = "viewDistReleaseUnit";
            viewDistReleaseUnit.OptionsView.ColumnAutoWidth = false;
            viewDistReleaseUnit.OptionsView.ShowDetailButtons = false;
            viewDistReleaseUnit.OptionsView.ShowFooter = true;
            viewDistReleaseUnit.OptionsView.ShowGroupPanel = false;
            // 
            // gbBeneficiary
            // 
            gbBeneficiary.Controls.Add(grdDistReleaseBeneficiary);
            gbBeneficiary.Dock = System.Windows.Forms.DockStyle.Fill;
            gbBeneficiary.Location = new System.Drawing.Point(0, 0);
            gbBeneficiary.Name = "gbBeneficiary";
            gbBeneficiary.Size = new System.Drawing.Size(836, 14);
            gbBeneficiary.TabIndex = 161;
            gbBeneficiary.TabStop = false;
            gbBeneficiary.Text = "Beneficiários";
            // 
            // grdDistReleaseBeneficiary
            // 
            grdDistReleaseBeneficiary.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDistReleaseBeneficiary.DontSavePosition = false;
            grdDistReleaseBeneficiary.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdDistReleaseBeneficiary.Location = new System.Drawing.Point(3, 17);
            grdDistReleaseBeneficiary.MainView = viewDistReleaseBeneficiary;
            grdDistReleaseBeneficiary.Name = "grdDistReleaseBeneficiary";
            grdDistReleaseBeneficiary.Size = new System.Drawing.Size(830, 0);
            grdDistReleaseBeneficiary.TabIndex = 5;
            grdDistReleaseBeneficiary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDistReleaseBeneficiary });
            // 
            // viewDistReleaseBeneficiary
            // 
            viewDistReleaseBeneficiary.GridControl = grdDistReleaseBeneficiary;
            viewDistReleaseBeneficiary.Name = "viewDistReleaseBeneficiary";
            viewDistReleaseBeneficiary.OptionsView.ColumnAutoWidth = false;
            viewDistReleaseBeneficiary.OptionsView.ShowDetailButtons = false;
            viewDistReleaseBeneficiary.OptionsView.ShowFooter = true;
            viewDistReleaseBeneficiary.OptionsView.ShowGroupPanel = false;
            // 
            // releaseTypeDescription
            // 
            releaseTypeDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            releaseTypeDescription.DataSourceInformation = null;
            releaseTypeDescription.DataType = Obberel.UI.BoDataType.Alfanumerico;
            releaseTypeDescription.DecimalPlaces = 0;
            releaseTypeDescription.Location = new System.Drawing.Point(191, 7);
            releaseTypeDescription.Name = "releaseTypeDescription";
            releaseTypeDescription.Properties.AllowMouseWheel = false;
            releaseTypeDescription.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            releaseTypeDescription.Properties.Appearance.Options.UseFont = true;
            releaseTypeDescription.Properties.Appearance.Options.UseTextOptions = true;
            releaseTypeDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            releaseTypeDescription.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            releaseTypeDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            releaseTypeDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            releaseTypeDescription.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            releaseTypeDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            releaseTypeDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            releaseTypeDescription.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            releaseTypeDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            releaseTypeDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            releaseTypeDescription.Properties.AutoHeight = false;
            releaseTypeDescription.Properties.ReadOnly = true;
            releaseTypeDescription.Size = new System.Drawing.Size(358, 17);
            releaseTypeDescription.TabIndex = 160;
            // 
            // staticText2
            // 
            staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText2.ForeColor = System.Drawing.Color.DimGray;
            staticText2.LinkedTo = releaseTypeOrdem;
            staticText2.Location = new System.Drawing.Point(2, 7);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(105, 17);
            staticText2.TabIndex = 162;
            staticText2.Text = "Tipo de Lançamento";
            // 
            // releaseTypeOrdem
            // 
            releaseTypeOrdem.DataSourceInformation = null;
            releaseTypeOrdem.DataType = Obberel.UI.BoDataType.InteiroLongo;
            releaseTypeOrdem.Location = new System.Drawing.Point(107, 7);
            releaseTypeOrdem.Name = "releaseTypeOrdem";
            releaseTypeOrdem.Properties.AllowMouseWheel = false;
            releaseTypeOrdem.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            releaseTypeOrdem.Properties.Appearance.Options.UseFont = true;
            releaseTypeOrdem.Properties.Appearance.Options.UseTextOptions = true;
            releaseTypeOrdem.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            releaseTypeOrdem.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            releaseTypeOrdem.Properties.AppearanceDisabled.Options.UseBackColor = true;
            releaseTypeOrdem.Properties.AppearanceDisabled.Options.UseForeColor = true;
            releaseTypeOrdem.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            releaseTypeOrdem.Properties.AppearanceFocused.Options.UseBackColor = true;
            releaseTypeOrdem.Properties.AppearanceFocused.Options.UseForeColor = true;
            releaseTypeOrdem.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            releaseTypeOrdem.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            releaseTypeOrdem.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            releaseTypeOrdem.Properties.AutoHeight = false;
            releaseTypeOrdem.Properties.DisplayFormat.FormatString = "f0";
            releaseTypeOrdem.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            releaseTypeOrdem.Properties.EditFormat.FormatString = "f0";
            releaseTypeOrdem.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            releaseTypeOrdem.Properties.Mask.EditMask = "f0";
            releaseTypeOrdem.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            releaseTypeOrdem.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            releaseTypeOrdem.Properties.MaskSettings.Set("mask", "f0");
            releaseTypeOrdem.Properties.ReadOnly = true;
            releaseTypeOrdem.Size = new System.Drawing.Size(78, 17);
            releaseTypeOrdem.TabIndex = 161;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(0, 46);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 18;
            cmdOk.Text = "OK";
            cmdOk.Click += new System.EventHandler(cmdOk_Click);
            // 
            // navBarGroupMsrApp
            // 
            this.navBarGroupMsrApp.Caption = "Provisionar";

            this.navBarGroupMsrApp.Expanded = true;

            this.navBarGroupMsrApp.Name = "navBarGroupMsrApp";
            // 
            // barManagerBillOpt
            // 
            barManagerBillOpt.DockControls.Add(barDockControlTop);
            barManagerBillOpt.DockControls.Add(barDockControlBottom);
            barManagerBillOpt.DockControls.Add(barDockControlLeft);
            barManagerBillOpt.DockControls.Add(barDockControl1);
            barManagerBillOpt.Form = this;
            barManagerBillOpt.Items.AddRange(new DevExpress.XtraBars.BarItem[] { mnuCalculate, mnuCalculateIRRF, mnuRelease, mnuUndoRelease, mnuDistribute, mnuUndoDistribute });
            barManagerBillOpt.MaxItemId = 15;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManagerBillOpt;
            barDockControlTop.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 573);
            barDockControlBottom.Manager = barManagerBillOpt;
            barDockControlBottom.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManagerBillOpt;
            barDockControlLeft.Size = new System.Drawing.Size(0, 573);
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl1.Location = new System.Drawing.Point(1014, 0);
            barDockControl1.Manager = barManagerBillOpt;
            barDockControl1.Size = new System.Drawing.Size(0, 573);
            // 
            // mnuCalculate
            // 
            mnuCalculate.Caption = "Calcular";
            mnuCalculate.Id = 9;
            mnuCalculate.Name = "mnuCalculate";
            // 
            // mnuCalculateIRRF
            // 
            mnuCalculateIRRF.Caption = "Calcular IRRF";
            mnuCalculateIRRF.Id = 10;
            mnuCalculateIRRF.Name = "mnuCalculateIRRF";
            // 
            // mnuRelease
            // 
            mnuRelease.Caption = "Liberar";
            mnuRelease.Id = 11;
            mnuRelease.Name = "mnuRelease";
            // 
            // mnuUndoRelease
            // 
            mnuUndoRelease.Caption = "Desfazer Liberação";
            mnuUndoRelease.Id = 12;
            mnuUndoRelease.Name = "mnuUndoRelease";
            // 
            // mnuDistribute
            // 
            mnuDistribute.Caption = "Distribuir";
            mnuDistribute.Id = 13;
            mnuDistribute.Name = "mnuDistribute";
            // 
            // mnuUndoDistribute
            // 
            mnuUndoDistribute.Caption = "Desfazer Distribuição";
            mnuUndoDistribute.Id = 14;
            mnuUndoDistribute.Name = "mnuUndoDistribute";
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1014, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 573);
            // 
            // gridView6
            // 
            gridView6.Name = "gridView6";
            // 
            // gridView7
            // 
            gridView7.Name = "gridView7";
            // 
            // gridView8
            // 
            gridView8.Name = "gridView8";
            // 
            // gridView9
            // 
            gridView9.Name = "gridView9";
            // 
            // gridView10
            // 
            gridView10.Name = "gridView10";
            // 
            // gridView11
            // 
            gridView11.Name = "gridView11";
            // 
            // gridView12
            // 
            gridView12.Name = "gridView12";
            // 
            // gridView13
            // 
            gridView13.Name = "gridView13";
            // 
            // gridView14
            // 
            gridView14.Name = "gridView14";
            // 
            // gridView15
            // 
            gridView15.Name = "gridView15";
            // 
            // gridView16
            // 
            gridView16.Name = "gridView16";
            // 
            // gridView17
            // 
            gridView17.Name = "gridView17";
            // 
            // gridView18
            // 
            gridView18.Name = "gridView18";
            // 
            // gridView19
            // 
            gridView19.Name = "gridView19";
            // 
            // navBarGroupBilling
            // 
            this.navBarGroupBilling.Caption = "Provisionado";
            this.navBarGroupBilling.Expanded = true;
            this.navBarGroupBilling.Name = "navBarGroupBilling";
            // 
            // gridView1
            // 
            gridView1.Name = "gridView1";
            // 
            // bar1
            // 
            bar1.BarName = "Custom 2";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.Text = "Custom 2";
            // 
            // bar2
            // 
            bar2.BarName = "Custom 2";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.Text = "Custom 2";
            // 
            // bar3
            // 
            bar3.BarName = "Custom 3";
            bar3.DockCol = 0;
            bar3.DockRow = 1;
            bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar3.Text = "Custom 3";
            // 
            // bar4
            // 
            bar4.BarName = "Custom 4";
            bar4.DockCol = 0;
            bar4.DockRow = 2;
            bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar4.Text = "Custom 4";
            // 
            // imgColl
            // 
            imgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgColl.ImageStream")));
            imgColl.Images.SetKeyName(0, "calculate.png");
            imgColl.Images.SetKeyName(1, "calculateIrrf.png");
            imgColl.Images.SetKeyName(2, "release.png");
            imgColl.Images.SetKeyName(3, "releaseUndo.png");
            imgColl.Images.SetKeyName(4, "distribution.png");
            imgColl.Images.SetKeyName(5, "distributionUndo.png");
            imgColl.Images.SetKeyName(6, "accounting.png");
            imgColl.Images.SetKeyName(7, "accountingUndo.png");
            imgColl.Images.SetKeyName(8, "previewAccounting.png");
            imgColl.Images.SetKeyName(9, "calculateUndo.png");
            // 
            // DistributionCalculationFormList
            // 
            Appearance.Options.UseFont = true;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1014, 573);
            Controls.Add(spliContainerFilterAllow);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControl1);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);

            IconOptions.ShowIcon = false;

            Name = "DistributionCalculationFormList";
            Text = "Apuração da Distribuição a Investidores";
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).EndInit();
            spliContainerFilterAllow.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).EndInit();
            spliContainerFilterAllow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).EndInit();
            spliContainerFilterAllow.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbCalculationStatus.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartReferenceDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartReferenceDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndReferenceDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndReferenceDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)this.navBarControlDistCalc).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlDistCalc).EndInit();
            tabControlDistCalc.ResumeLayout(false);
            tabPageDist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel1).EndInit();
            spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1.Panel2).EndInit();
            spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer1).EndInit();
            spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDistribCalc).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDistribCalc).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlRelease).EndInit();
            tabControlRelease.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDistRelease).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDistRelease).EndInit();
            xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerUnid.Panel1).EndInit();
            splitContainerUnid.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerUnid.Panel2).EndInit();
            splitContainerUnid.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerUnid).EndInit();
            splitContainerUnid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDistReleaseUnit).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDistReleaseUnit).EndInit();
            gbBeneficiary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDistReleaseBeneficiary).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDistReleaseBeneficiary).EndInit();
            ((System.ComponentModel.ISupportInitialize)releaseTypeDescription.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)releaseTypeOrdem.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManagerBillOpt).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView6).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView7).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView8).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView9).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView10).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView11).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView12).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView13).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView14).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView15).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView16).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView17).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView18).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView19).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgColl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
