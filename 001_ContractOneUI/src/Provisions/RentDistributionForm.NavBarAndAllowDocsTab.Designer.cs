namespace ContractOne.UI.Provisions {
    public partial class RentDistributionForm : Obberel.UI.Form {
        private void InitializeComponentPart3() {
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RentDistributionForm));
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            // 
            // txtBtnCardCode
            // 
            this.txtBtnCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCardCode.Properties.AutoHeight = false;
            this.txtBtnCardCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtBtnCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCardCode.Size = new System.Drawing.Size(274, 17);
            this.txtBtnCardCode.TabIndex = 4;
            // 
            // spliContainer4
            // 
            this.spliContainer4.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer4.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer4.Horizontal = false;
            this.spliContainer4.Location = new System.Drawing.Point(0, 0);
            this.spliContainer4.Name = "spliContainer4";
            // 
            // spliContainer4.Panel1
            // 
            this.spliContainer4.Panel1.Controls.Add(this.spliContainer5);
            this.spliContainer4.Panel1.Text = "Panel1";
            // 
            // spliContainer4.Panel2
            // 
            this.spliContainer4.Panel2.Controls.Add(this.btnCalcDist);
            this.spliContainer4.Panel2.Controls.Add(this.txtTotal);
            this.spliContainer4.Panel2.Controls.Add(this.staticText10);
            this.spliContainer4.Panel2.Controls.Add(this.cmdOk);
            this.spliContainer4.Panel2.Controls.Add(this.txtSelectedTotal);
            this.spliContainer4.Panel2.Controls.Add(this.lbDocSelectedTotal);
            this.spliContainer4.Panel2.Text = "Panel2";
            this.spliContainer4.Size = new System.Drawing.Size(1004, 413);
            this.spliContainer4.SplitterPosition = 40;
            this.spliContainer4.TabIndex = 22;
            this.spliContainer4.Text = "spliContainer4";
            // 
            // spliContainer5
            // 
            this.spliContainer5.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer5.Location = new System.Drawing.Point(0, 0);
            this.spliContainer5.Name = "spliContainer5";
            // 
            // spliContainer5.Panel1
            // 
            this.spliContainer5.Panel1.Controls.Add(this.navBarControlBillCalc);
            this.spliContainer5.Panel1.Text = "Panel1";
            // 
            // spliContainer5.Panel2
            // 
            this.spliContainer5.Panel2.Controls.Add(this.tabControlBillingCalc);
            this.spliContainer5.Panel2.Text = "Panel2";
            this.spliContainer5.Size = new System.Drawing.Size(1004, 367);
            this.spliContainer5.SplitterPosition = 148;
            this.spliContainer5.TabIndex = 22;
            this.spliContainer5.Text = "spliContainer5";
            // 
            // navBarControlBillCalc
            // 
            this.navBarControlBillCalc.ActiveGroup = this.navBarGroupBillCalc;
            this.navBarControlBillCalc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarControlBillCalc.ContentButtonHint = null;
            this.navBarControlBillCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlBillCalc.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupBillCalc,
            this.navBarGroupPartialAllow,
            this.navBarGroupMsrApp,
            this.navBarGroupBilling});
            this.navBarControlBillCalc.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemAllowBill,
            this.navBarItemBillCalcSearch,
            this.navBarItemBillCalcFilter,
            this.navBarItemBill,
            this.navBarItemCancelMsrApp,
            this.navBarItemMsrAppSearch,
            this.navBarItemMsrAppFilter,
            this.navBarItemCancelBilling,
            this.navBarItemBillingSearch,
            this.navBarItemBillingFilter,
            this.navBarSeparatorItem1,
            this.navBarSeparatorItem2,
            this.navBarSeparatorItem3,
            this.navBarItemBillCalcCleanFilter,
            this.navBarItemMsrAppCleanFilter,
            this.navBarItemBillingCleanFilter,
            this.navBarItemAllowInfo,
            this.navBarItemAttention,
            this.navBarSeparatorItem4,
            this.navBarItemCheckItems,
            this.navBarItemAttentionPartial,
            this.navBarItemRentMsrPartialAllow,
            this.navBarSeparatorItem5,
            this.navBarItemSearchRentMsrPartialAllow,
            this.navBarItemFilterRentMsrPartialAllow,
            this.navBarItemCleanFilterRentMsrPartialAllow});
            this.navBarControlBillCalc.Location = new System.Drawing.Point(0, 0);
            this.navBarControlBillCalc.Name = "navBarControlBillCalc";
            this.navBarControlBillCalc.OptionsNavPane.ExpandedWidth = 148;
            this.navBarControlBillCalc.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlBillCalc.Size = new System.Drawing.Size(148, 367);
            this.navBarControlBillCalc.StoreDefaultPaintStyleName = true;
            this.navBarControlBillCalc.TabIndex = 1;
            this.navBarControlBillCalc.Text = "Contrato";
            // 
            // navBarGroupBillCalc
            // 
            this.navBarGroupBillCalc.Caption = "Liberar";
            this.navBarGroupBillCalc.Expanded = true;
            this.navBarGroupBillCalc.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAttention),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllowBill),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillCalcSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillCalcFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillCalcCleanFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem4),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCheckItems),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllowInfo)});
            this.navBarGroupBillCalc.Name = "navBarGroupBillCalc";
            // 
            // navBarItemAttention
            // 
            this.navBarItemAttention.Caption = "Atenção";
            this.navBarItemAttention.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.Signal_attention_icon_16x16;
            this.navBarItemAttention.Name = "navBarItemAttention";
            toolTipItem3.Text = "Exibe mensagem de erro gerada ao executar expressão";
            superToolTip3.Items.Add(toolTipItem3);
            this.navBarItemAttention.SuperTip = superToolTip3;
            // 
            // navBarItemAllowBill
            // 
            this.navBarItemAllowBill.Caption = "Liberar";
            this.navBarItemAllowBill.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAllowBill.ImageOptions.SmallImage")));
            this.navBarItemAllowBill.Name = "navBarItemAllowBill";
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemBillCalcSearch
            // 
            this.navBarItemBillCalcSearch.Caption = "Pesquisar";
            this.navBarItemBillCalcSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBillCalcSearch.ImageOptions.SmallImage")));
            this.navBarItemBillCalcSearch.Name = "navBarItemBillCalcSearch";
            // 
            // navBarItemBillCalcFilter
            // 
            this.navBarItemBillCalcFilter.Caption = "Filtros";
            this.navBarItemBillCalcFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBillCalcFilter.ImageOptions.SmallImage")));
            this.navBarItemBillCalcFilter.Name = "navBarItemBillCalcFilter";
            // 
            // navBarItemBillCalcCleanFilter
            // 
            this.navBarItemBillCalcCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemBillCalcCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBillCalcCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemBillCalcCleanFilter.Name = "navBarItemBillCalcCleanFilter";
            // 
            // navBarSeparatorItem4
            // 
            this.navBarSeparatorItem4.CanDrag = false;
            this.navBarSeparatorItem4.Enabled = false;
            this.navBarSeparatorItem4.Hint = null;
            this.navBarSeparatorItem4.Name = "navBarSeparatorItem4";
            // 
            // navBarItemCheckItems
            // 
            this.navBarItemCheckItems.Caption = "Selecionar";
            this.navBarItemCheckItems.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCheckItems.ImageOptions.SmallImage")));
            this.navBarItemCheckItems.Name = "navBarItemCheckItems";
            toolTipItem4.Text = "Seleciona todos os itens dos contratos selecionados";
            superToolTip4.Items.Add(toolTipItem4);
            this.navBarItemCheckItems.SuperTip = superToolTip4;
            // 
            // navBarItemAllowInfo
            // 
            this.navBarItemAllowInfo.Caption = "Inf. Cálculo";
            this.navBarItemAllowInfo.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAllowInfo.ImageOptions.SmallImage")));
            this.navBarItemAllowInfo.Name = "navBarItemAllowInfo";
            // 
            // navBarGroupPartialAllow
            // 
            this.navBarGroupPartialAllow.Caption = "Liberar Parcial";
            this.navBarGroupPartialAllow.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAttentionPartial),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemRentMsrPartialAllow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem5),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSearchRentMsrPartialAllow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemFilterRentMsrPartialAllow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilterRentMsrPartialAllow)});
            this.navBarGroupPartialAllow.Name = "navBarGroupPartialAllow";
            // 
            // navBarItemAttentionPartial
            // 
            this.navBarItemAttentionPartial.Caption = "Atenção";
            this.navBarItemAttentionPartial.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.Signal_attention_icon_16x16;
            this.navBarItemAttentionPartial.Name = "navBarItemAttentionPartial";
            // 
            // navBarItemRentMsrPartialAllow
            // 
            this.navBarItemRentMsrPartialAllow.Caption = "Liberar";
            this.navBarItemRentMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemRentMsrPartialAllow.ImageOptions.SmallImage")));
            this.navBarItemRentMsrPartialAllow.Name = "navBarItemRentMsrPartialAllow";
            // 
            // navBarSeparatorItem5
            // 
            this.navBarSeparatorItem5.CanDrag = false;
            this.navBarSeparatorItem5.Enabled = false;
            this.navBarSeparatorItem5.Hint = null;
            this.navBarSeparatorItem5.Name = "navBarSeparatorItem5";
            // 
            // navBarItemSearchRentMsrPartialAllow
            // 
            this.navBarItemSearchRentMsrPartialAllow.Caption = "Pesquisar";
            this.navBarItemSearchRentMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemSearchRentMsrPartialAllow.ImageOptions.SmallImage")));
            this.navBarItemSearchRentMsrPartialAllow.Name = "navBarItemSearchRentMsrPartialAllow";
            // 
            // navBarItemFilterRentMsrPartialAllow
            // 
            this.navBarItemFilterRentMsrPartialAllow.Caption = "Filtros";
            this.navBarItemFilterRentMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemFilterRentMsrPartialAllow.ImageOptions.SmallImage")));
            this.navBarItemFilterRentMsrPartialAllow.Name = "navBarItemFilterRentMsrPartialAllow";
            // 
            // navBarItemCleanFilterRentMsrPartialAllow
            // 
            this.navBarItemCleanFilterRentMsrPartialAllow.Caption = "Limpar Filtros";
            this.navBarItemCleanFilterRentMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilterRentMsrPartialAllow.ImageOptions.SmallImage")));
            this.navBarItemCleanFilterRentMsrPartialAllow.Name = "navBarItemCleanFilterRentMsrPartialAllow";
            // 
            // navBarGroupMsrApp
            // 
            this.navBarGroupMsrApp.Caption = "Provisionar";
            this.navBarGroupMsrApp.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBill),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCancelMsrApp),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrAppSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrAppFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrAppCleanFilter)});
            this.navBarGroupMsrApp.Name = "navBarGroupMsrApp";
            // 
            // navBarItemBill
            // 
            this.navBarItemBill.Caption = "Provisionar";
            this.navBarItemBill.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBill.ImageOptions.SmallImage")));
            this.navBarItemBill.Name = "navBarItemBill";
            // 
            // navBarItemCancelMsrApp
            // 
            this.navBarItemCancelMsrApp.Caption = "Cancelar";
            this.navBarItemCancelMsrApp.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCancelMsrApp.ImageOptions.SmallImage")));
            this.navBarItemCancelMsrApp.Name = "navBarItemCancelMsrApp";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemMsrAppSearch
            // 
            this.navBarItemMsrAppSearch.Caption = "Pesquisar";
            this.navBarItemMsrAppSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMsrAppSearch.ImageOptions.SmallImage")));
            this.navBarItemMsrAppSearch.Name = "navBarItemMsrAppSearch";
            // 
            // navBarItemMsrAppFilter
            // 
            this.navBarItemMsrAppFilter.Caption = "Filtros";
            this.navBarItemMsrAppFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMsrAppFilter.ImageOptions.SmallImage")));
            this.navBarItemMsrAppFilter.Name = "navBarItemMsrAppFilter";
            // 
            // navBarItemMsrAppCleanFilter
            // 
            this.navBarItemMsrAppCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemMsrAppCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMsrAppCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemMsrAppCleanFilter.Name = "navBarItemMsrAppCleanFilter";
            // 
            // navBarGroupBilling
            // 
            this.navBarGroupBilling.Caption = "Provisionado";
            this.navBarGroupBilling.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCancelBilling),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillingSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillingFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillingCleanFilter)});
            this.navBarGroupBilling.Name = "navBarGroupBilling";
            // 
            // navBarItemCancelBilling
            // 
            this.navBarItemCancelBilling.Caption = "Cancelar";
            this.navBarItemCancelBilling.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCancelBilling.ImageOptions.SmallImage")));
            this.navBarItemCancelBilling.Name = "navBarItemCancelBilling";
            // 
            // navBarSeparatorItem3
            // 
            this.navBarSeparatorItem3.CanDrag = false;
            this.navBarSeparatorItem3.Enabled = false;
            this.navBarSeparatorItem3.Hint = null;
            this.navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemBillingSearch
            // 
            this.navBarItemBillingSearch.Caption = "Pesquisar";
            this.navBarItemBillingSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBillingSearch.ImageOptions.SmallImage")));
            this.navBarItemBillingSearch.Name = "navBarItemBillingSearch";
            // 
            // navBarItemBillingFilter
            // 
            this.navBarItemBillingFilter.Caption = "Filtros";
            this.navBarItemBillingFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBillingFilter.ImageOptions.SmallImage")));
            this.navBarItemBillingFilter.Name = "navBarItemBillingFilter";
            // 
            // navBarItemBillingCleanFilter
            // 
            this.navBarItemBillingCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemBillingCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemBillingCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemBillingCleanFilter.Name = "navBarItemBillingCleanFilter";
            // 
            // tabControlBillingCalc
            // 
            this.tabControlBillingCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBillingCalc.Location = new System.Drawing.Point(0, 0);
            this.tabControlBillingCalc.Name = "tabControlBillingCalc";
            this.tabControlBillingCalc.SelectedTabPage = this.tabPgeAllowDocs;
            this.tabControlBillingCalc.Size = new System.Drawing.Size(850, 367);
            this.tabControlBillingCalc.TabIndex = 21;
            this.tabControlBillingCalc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPgeAllowDocs,
            this.tabPagePartialAllowed,
            this.tabPageRentMsrOrder,
            this.tabPageRentMsrInvoice});
            // 
            // tabPgeAllowDocs
            // 
            this.tabPgeAllowDocs.Controls.Add(this.spliContainer3);
            this.tabPgeAllowDocs.Name = "tabPgeAllowDocs";
            this.tabPgeAllowDocs.Size = new System.Drawing.Size(843, 340);
            this.tabPgeAllowDocs.Text = "Liberação de Documentos";
            // 
            // spliContainer3
            // 
            this.spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer3.Horizontal = false;
            this.spliContainer3.Location = new System.Drawing.Point(0, 0);
            this.spliContainer3.Name = "spliContainer3";
            // 
            // spliContainer3.Panel1
            // 
            this.spliContainer3.Panel1.Controls.Add(this.groupBox4);
            this.spliContainer3.Panel1.Text = "Panel1";
            // 
            // spliContainer3.Panel2
            // 
            this.spliContainer3.Panel2.Controls.Add(this.spliContainerAllowInfo);
            this.spliContainer3.Panel2.Text = "Panel2";
            this.spliContainer3.Size = new System.Drawing.Size(843, 340);
            this.spliContainer3.SplitterPosition = 171;
            this.spliContainer3.TabIndex = 4;
            this.spliContainer3.Text = "spliContainer3";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.gridContract);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox4.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(843, 171);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Contratos";
            // 
            // gridContract
            // 
            this.gridContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContract.DontSavePosition = false;
            this.gridContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridContract.Location = new System.Drawing.Point(3, 17);
            this.gridContract.MainView = this.viewContract;
            this.gridContract.Name = "gridContract";
            this.gridContract.Size = new System.Drawing.Size(837, 151);
            this.gridContract.TabIndex = 0;
            this.gridContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContract,
            this.gridView5});
            // 
            // viewContract
            // 
            this.viewContract.GridControl = this.gridContract;
            this.viewContract.Name = "viewContract";
            this.viewContract.OptionsSelection.MultiSelect = true;
            this.viewContract.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewContract.OptionsView.ColumnAutoWidth = false;
            this.viewContract.OptionsView.ShowDetailButtons = false;
            this.viewContract.OptionsView.ShowGroupPanel = false;
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gridContract;
            this.gridView5.Name = "gridView5";
            // 
            // spliContainerAllowInfo
            // 
            this.spliContainerAllowInfo.Collapsed = true;
            this.spliContainerAllowInfo.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainerAllowInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerAllowInfo.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainerAllowInfo.Horizontal = false;
            this.spliContainerAllowInfo.Location = new System.Drawing.Point(0, 0);
            this.spliContainerAllowInfo.Name = "spliContainerAllowInfo";
            // 
            // spliContainerAllowInfo.Panel1
            // 
            this.spliContainerAllowInfo.Panel1.Controls.Add(this.spliContainer2);
            this.spliContainerAllowInfo.Panel1.Text = "Panel1";
            // 
            // spliContainerAllowInfo.Panel2
            // 
            this.spliContainerAllowInfo.Panel2.Controls.Add(this.groupBox6);
            this.spliContainerAllowInfo.Panel2.Text = "Panel2";
            this.spliContainerAllowInfo.Size = new System.Drawing.Size(843, 163);
            this.spliContainerAllowInfo.SplitterPosition = 60;
            this.spliContainerAllowInfo.TabIndex = 4;
            this.spliContainerAllowInfo.Text = "spliContainer1";
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            this.spliContainer2.Panel1.Controls.Add(this.tabControlDistributionAndSummary);
            this.spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            this.spliContainer2.Panel2.Controls.Add(this.groupBox3);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(843, 157);
            this.spliContainer2.SplitterPosition = 337;
            this.spliContainer2.TabIndex = 3;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // tabControlDistributionAndSummary
            // 
            this.tabControlDistributionAndSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDistributionAndSummary.Location = new System.Drawing.Point(0, 0);
            this.tabControlDistributionAndSummary.Name = "tabControlDistributionAndSummary";
            this.tabControlDistributionAndSummary.SelectedTabPage = this.tabPageDistribution;
            this.tabControlDistributionAndSummary.Size = new System.Drawing.Size(337, 157);
            this.tabControlDistributionAndSummary.TabIndex = 1;
            this.tabControlDistributionAndSummary.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDistribution,
            this.tabPageSummary});
            // 
            // tabPageDistribution
            // 
            this.tabPageDistribution.Controls.Add(this.gridRentDist);
            this.tabPageDistribution.Name = "tabPageDistribution";
            this.tabPageDistribution.Size = new System.Drawing.Size(330, 130);
            this.tabPageDistribution.Text = "Distribuição";
            // 
            // gridRentDist
            // 
            this.gridRentDist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRentDist.DontSavePosition = false;
            this.gridRentDist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRentDist.Location = new System.Drawing.Point(0, 0);
            this.gridRentDist.MainView = this.viewRentDist;
            this.gridRentDist.MenuManager = this.barManagerBillOpt;
            this.gridRentDist.Name = "gridRentDist";
            this.gridRentDist.Size = new System.Drawing.Size(330, 130);
            this.gridRentDist.TabIndex = 0;
            this.gridRentDist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewRentDist});
            // 
            // viewRentDist
            // 
            this.viewRentDist.GridControl = this.gridRentDist;
            this.viewRentDist.Name = "viewRentDist";
            this.viewRentDist.OptionsView.ColumnAutoWidth = false;
            this.viewRentDist.OptionsView.ShowDetailButtons = false;
            this.viewRentDist.OptionsView.ShowFooter = true;
            this.viewRentDist.OptionsView.ShowGroupPanel = false;
            // 
            // barManagerBillOpt
            // 
            this.barManagerBillOpt.DockControls.Add(this.barDockControlTop);
            this.barManagerBillOpt.DockControls.Add(this.barDockControlBottom);
            this.barManagerBillOpt.DockControls.Add(this.barDockControlLeft);
            this.barManagerBillOpt.DockControls.Add(this.barDockControl1);
            this.barManagerBillOpt.Form = this;
            this.barManagerBillOpt.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAllowBill,
            this.barButtonItemBill,
            this.barButtonItemCancelMsrApp,
            this.barButtonItemCancelBill,
            this.barButtonItemAllowPartial});
            this.barManagerBillOpt.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerBillOpt;
            this.barDockControlTop.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 572);
            this.barDockControlBottom.Manager = this.barManagerBillOpt;
            this.barDockControlBottom.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerBillOpt;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 572);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl1.Location = new System.Drawing.Point(1014, 0);
            this.barDockControl1.Manager = this.barManagerBillOpt;
            this.barDockControl1.Size = new System.Drawing.Size(0, 572);
            // 
            // barButtonItemAllowBill
            // 
            this.barButtonItemAllowBill.Caption = " Liberar";
            this.barButtonItemAllowBill.Id = 0;
            this.barButtonItemAllowBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBill.ImageOptions.Image")));
            this.barButtonItemAllowBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBill.ImageOptions.LargeImage")));
            this.barButtonItemAllowBill.Name = "barButtonItemAllowBill";
            // 
            // barButtonItemBill
            // 
            this.barButtonItemBill.Caption = " Faturar";
            this.barButtonItemBill.Id = 2;
            this.barButtonItemBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemBill.ImageOptions.Image")));
            this.barButtonItemBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemBill.ImageOptions.LargeImage")));
            this.barButtonItemBill.Name = "barButtonItemBill";
            // 
            // barButtonItemCancelMsrApp
            // 
            this.barButtonItemCancelMsrApp.Caption = " Cancelar";
            this.barButtonItemCancelMsrApp.Id = 3;
            this.barButtonItemCancelMsrApp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.Image")));
            this.barButtonItemCancelMsrApp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.LargeImage")));
            this.barButtonItemCancelMsrApp.Name = "barButtonItemCancelMsrApp";
            // 
            // barButtonItemCancelBill
            // 
            this.barButtonItemCancelBill.Caption = " Cancelar";
            this.barButtonItemCancelBill.Id = 4;
            this.barButtonItemCancelBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelBill.ImageOptions.Image")));
            this.barButtonItemCancelBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelBill.ImageOptions.LargeImage")));
            this.barButtonItemCancelBill.Name = "barButtonItemCancelBill";
            // 
            // barButtonItemAllowPartial
            // 
            this.barButtonItemAllowPartial.Caption = " Liberar";
            this.barButtonItemAllowPartial.Id = 5;
            this.barButtonItemAllowPartial.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowPartial.ImageOptions.Image")));
            this.barButtonItemAllowPartial.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowPartial.ImageOptions.LargeImage")));
            this.barButtonItemAllowPartial.Name = "barButtonItemAllowPartial";
            // 
            // tabPageSummary
            // 
            this.tabPageSummary.Controls.Add(this.tabControlSummary);
            this.tabPageSummary.Name = "tabPageSummary";
            this.tabPageSummary.Size = new System.Drawing.Size(330, 130);
            this.tabPageSummary.Text = "Resumo";
            // 
            // tabControlSummary
            // 
            this.tabControlSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControlSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSummary.Location = new System.Drawing.Point(0, 0);
            this.tabControlSummary.Name = "tabControlSummary";
            this.tabControlSummary.SelectedTabPage = this.tabPageLineCalculation;
            this.tabControlSummary.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabControlSummary.Size = new System.Drawing.Size(330, 130);
            this.tabControlSummary.TabIndex = 1;
            this.tabControlSummary.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageLineCalculation,
            this.tabPageInstallment,
            this.tabPageMeasurement,
            this.tabPageExpense,
            this.tabPageExpression,
            this.tabPageCalcSaleReport,
            this.tabPageExpApp});
            // 
            // tabPageLineCalculation
            // 
            this.tabPageLineCalculation.Controls.Add(this.gridCntLine);
            this.tabPageLineCalculation.Name = "tabPageLineCalculation";
            this.tabPageLineCalculation.Size = new System.Drawing.Size(323, 103);
            this.tabPageLineCalculation.Text = "Calculado";
            // 
            // gridCntLine
            // 
            this.gridCntLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCntLine.DontSavePosition = false;
            this.gridCntLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCntLine.Location = new System.Drawing.Point(0, 0);
            this.gridCntLine.MainView = this.viewCntLine;
            this.gridCntLine.Name = "gridCntLine";
            this.gridCntLine.Size = new System.Drawing.Size(323, 103);
            this.gridCntLine.TabIndex = 0;
            this.gridCntLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCntLine,
            this.gridView4});
            // 
            // viewCntLine
            // 
            this.viewCntLine.GridControl = this.gridCntLine;
            this.viewCntLine.Name = "viewCntLine";
            this.viewCntLine.OptionsView.ColumnAutoWidth = false;
            this.viewCntLine.OptionsView.ShowDetailButtons = false;
            this.viewCntLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridCntLine;
            this.gridView4.Name = "gridView4";
            // 
            // tabPageInstallment
            // 
            this.tabPageInstallment.Controls.Add(this.gridInstallment);
            this.tabPageInstallment.Name = "tabPageInstallment";
            this.tabPageInstallment.Size = new System.Drawing.Size(323, 103);
            this.tabPageInstallment.Text = "Parcelado";
            // 
            // gridInstallment
            // 
            this.gridInstallment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInstallment.DontSavePosition = false;
            this.gridInstallment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridInstallment.Location = new System.Drawing.Point(0, 0);
            this.gridInstallment.MainView = this.viewInstallment;
            this.gridInstallment.Name = "gridInstallment";
            this.gridInstallment.Size = new System.Drawing.Size(323, 103);
            this.gridInstallment.TabIndex = 0;
            this.gridInstallment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewInstallment,
            this.gridView3});
            // 
            // viewInstallment
            // 
            this.viewInstallment.GridControl = this.gridInstallment;
            this.viewInstallment.Name = "viewInstallment";
            this.viewInstallment.OptionsView.ColumnAutoWidth = false;
            this.viewInstallment.OptionsView.ShowDetailButtons = false;
            this.viewInstallment.OptionsView.ShowGroupPanel = false;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridInstallment;
            this.gridView3.Name = "gridView3";
            // 
            // tabPageMeasurement
            // 
            this.tabPageMeasurement.Controls.Add(this.gridMeasurement);
            this.tabPageMeasurement.Name = "tabPageMeasurement";
            this.tabPageMeasurement.Size = new System.Drawing.Size(323, 103);
            this.tabPageMeasurement.Text = "Medição";
            // 
            // gridMeasurement
            // 
            this.gridMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMeasurement.DontSavePosition = false;
            this.gridMeasurement.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMeasurement.Location = new System.Drawing.Point(0, 0);
            this.gridMeasurement.MainView = this.viewMeasurement;
            this.gridMeasurement.Name = "gridMeasurement";
            this.gridMeasurement.Size = new System.Drawing.Size(323, 103);
            this.gridMeasurement.TabIndex = 0;
            this.gridMeasurement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMeasurement,
            this.gridView2});
            // 
            // viewMeasurement
            // 
            this.viewMeasurement.GridControl = this.gridMeasurement;
            this.viewMeasurement.Name = "viewMeasurement";
            this.viewMeasurement.OptionsView.ColumnAutoWidth = false;
            this.viewMeasurement.OptionsView.ShowDetailButtons = false;
            this.viewMeasurement.OptionsView.ShowGroupPanel = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridMeasurement;
            this.gridView2.Name = "gridView2";
            // 
            // tabPageExpense
            // 
            this.tabPageExpense.Controls.Add(this.gridExpense);
            this.tabPageExpense.Name = "tabPageExpense";
            this.tabPageExpense.Size = new System.Drawing.Size(323, 103);
            this.tabPageExpense.Text = "Calculado Quantidade";
            // 
            // gridExpense
            // 
            this.gridExpense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpense.DontSavePosition = false;
            this.gridExpense.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridExpense.Location = new System.Drawing.Point(0, 0);
            this.gridExpense.MainView = this.viewExpense;
            this.gridExpense.Name = "gridExpense";
            this.gridExpense.Size = new System.Drawing.Size(323, 103);
            this.gridExpense.TabIndex = 0;
            this.gridExpense.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewExpense});
            // 
            // viewExpense
            // 
            this.viewExpense.GridControl = this.gridExpense;
            this.viewExpense.Name = "viewExpense";
            this.viewExpense.OptionsView.ColumnAutoWidth = false;
            this.viewExpense.OptionsView.ShowDetailButtons = false;
            this.viewExpense.OptionsView.ShowFooter = true;
            this.viewExpense.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageExpression
            // 
            this.tabPageExpression.Controls.Add(this.gridExpression);
            this.tabPageExpression.Name = "tabPageExpression";
            this.tabPageExpression.Size = new System.Drawing.Size(323, 103);
            this.tabPageExpression.Text = "Calculado Valor";
            // 
            // gridExpression
            // 
            this.gridExpression.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpression.DontSavePosition = false;
            this.gridExpression.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridExpression.Location = new System.Drawing.Point(0, 0);
            this.gridExpression.MainView = this.viewExpression;
            this.gridExpression.Name = "gridExpression";
            this.gridExpression.Size = new System.Drawing.Size(323, 103);
            this.gridExpression.TabIndex = 1;
            this.gridExpression.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewExpression});
            // 
            // viewExpression
            // 
            this.viewExpression.GridControl = this.gridExpression;
            this.viewExpression.Name = "viewExpression";
            this.viewExpression.OptionsDetail.AllowExpandEmptyDetails = true;
            this.viewExpression.OptionsDetail.ShowDetailTabs = false;
            this.viewExpression.OptionsDetail.SmartDetailExpand = false;
            this.viewExpression.OptionsView.ColumnAutoWidth = false;
            this.viewExpression.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageCalcSaleReport
            // 
            this.tabPageCalcSaleReport.Controls.Add(this.gridCalcSaleReport);
            this.tabPageCalcSaleReport.Name = "tabPageCalcSaleReport";
            this.tabPageCalcSaleReport.Size = new System.Drawing.Size(323, 103);
            this.tabPageCalcSaleReport.Text = "Aluguel Complementar (Inf. Venda)";
            // 
            // gridCalcSaleReport
            // 
            this.gridCalcSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCalcSaleReport.DontSavePosition = false;
            this.gridCalcSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCalcSaleReport.Location = new System.Drawing.Point(0, 0);
            this.gridCalcSaleReport.MainView = this.viewCalcSaleReport;
            this.gridCalcSaleReport.Name = "gridCalcSaleReport";
            this.gridCalcSaleReport.Size = new System.Drawing.Size(323, 103);
            this.gridCalcSaleReport.TabIndex = 0;
            this.gridCalcSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCalcSaleReport});
            // 
            // viewCalcSaleReport
            // 
            this.viewCalcSaleReport.GridControl = this.gridCalcSaleReport;
            this.viewCalcSaleReport.Name = "viewCalcSaleReport";
            this.viewCalcSaleReport.OptionsView.ColumnAutoWidth = false;
            this.viewCalcSaleReport.OptionsView.ShowDetailButtons = false;
            this.viewCalcSaleReport.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageExpApp
            // 
            this.tabPageExpApp.Controls.Add(this.gridExpApp);
            this.tabPageExpApp.Name = "tabPageExpApp";
            this.tabPageExpApp.Size = new System.Drawing.Size(323, 103);
            this.tabPageExpApp.Text = "Rateio de Despesas";
            // 
            // gridExpApp
            // 
            this.gridExpApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExpApp.DontSavePosition = false;
            this.gridExpApp.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridExpApp.Location = new System.Drawing.Point(0, 0);
            this.gridExpApp.MainView = this.viewExpApp;
            this.gridExpApp.Name = "gridExpApp";
            this.gridExpApp.Size = new System.Drawing.Size(323, 103);
            this.gridExpApp.TabIndex = 1;
            this.gridExpApp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewExpApp});
            // 
            // viewExpApp
            // 
            this.viewExpApp.GridControl = this.gridExpApp;
            this.viewExpApp.Name = "viewExpApp";
            this.viewExpApp.OptionsView.ColumnAutoWidth = false;
            this.viewExpApp.OptionsView.ShowDetailButtons = false;
            this.viewExpApp.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtLineTotal);
            this.groupBox3.Controls.Add(this.staticText9);
            this.groupBox3.Controls.Add(this.txtLineSelectedTotal);
            this.groupBox3.Controls.Add(this.staticText11);
            this.groupBox3.Controls.Add(this.gridLine);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox3.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(500, 157);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Itens para faturamento";
            // 
            // txtLineTotal
            // 
            this.txtLineTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLineTotal.DataSourceInformation = null;
            this.txtLineTotal.DataType = Obberel.UI.BoDataType.Price;
            this.txtLineTotal.Enabled = false;
            this.txtLineTotal.Location = new System.Drawing.Point(397, 134);
            this.txtLineTotal.Name = "txtLineTotal";
            this.txtLineTotal.Properties.AllowMouseWheel = false;
            this.txtLineTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtLineTotal.Properties.Appearance.Options.UseFont = true;
            this.txtLineTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLineTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtLineTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtLineTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtLineTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtLineTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtLineTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtLineTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtLineTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtLineTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtLineTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtLineTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtLineTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        }
    }
}
