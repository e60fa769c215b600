using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using Obberel.UI;
using Obberel.DI;
using ContractOne.Domain;
using ContractOne.DI;
using ContractOne.Common;

namespace ContractOne.UI.Billings {
	public partial class CondominiumDistributionForm : Obberel.UI.Form {
		private void InitializeComponentPart3() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractOne.UI.Billings.CondominiumDistributionForm));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			this.txtBtnCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtBtnCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtBtnCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtBtnCardCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtBtnCardCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtBtnCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtBtnCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtBtnCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtBtnCardCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.txtBtnCardCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.txtBtnCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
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
			this.spliContainer4.Dock = DockStyle.Fill;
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
			this.spliContainer5.Dock = DockStyle.Fill;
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
			this.navBarControlBillCalc.Dock = DockStyle.Fill;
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
            this.navBarItemMsrPartialAllow,
            this.navBarSeparatorItem5,
            this.navBarItemSearchMsrPartialAllow,
            this.navBarItemFilterMsrPartialAllow,
            this.navBarItemCleanFilterMsrPartialAllow,
            this.navBarItemOrientation});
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
			this.navBarGroupBillCalc.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupBillCalc.ImageOptions.LargeImage")));
			this.navBarGroupBillCalc.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupBillCalc.ImageOptions.SmallImage")));
			this.navBarGroupBillCalc.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAttention),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllowBill),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillCalcSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillCalcFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBillCalcCleanFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem4),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCheckItems),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllowInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemOrientation)});
			this.navBarGroupBillCalc.Name = "navBarGroupBillCalc";
			// 
			// navBarItemAttention
			// 
			this.navBarItemAttention.Caption = "Atenção";
			this.navBarItemAttention.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.Signal_attention_icon_16x16;
			this.navBarItemAttention.Name = "navBarItemAttention";
			toolTipItem1.Text = "Exibe mensagem de erro gerada ao executar expressão";
			superToolTip1.Items.Add(toolTipItem1);
			this.navBarItemAttention.SuperTip = superToolTip1;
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
			toolTipItem2.Text = "Seleciona todos os itens dos contratos selecionados";
			superToolTip2.Items.Add(toolTipItem2);
			this.navBarItemCheckItems.SuperTip = superToolTip2;
			// 
			// navBarItemAllowInfo
			// 
			this.navBarItemAllowInfo.Caption = "Inf. Cálculo";
			this.navBarItemAllowInfo.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAllowInfo.ImageOptions.SmallImage")));
			this.navBarItemAllowInfo.Name = "navBarItemAllowInfo";
			// 
			// navBarItemOrientation
			// 
			this.navBarItemOrientation.Caption = "Orientação";
			this.navBarItemOrientation.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.orientation_16x16;
			this.navBarItemOrientation.Name = "navBarItemOrientation";
			// 
			// navBarGroupPartialAllow
			// 
			this.navBarGroupPartialAllow.Caption = "Liberar Parcial";
			this.navBarGroupPartialAllow.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupPartialAllow.ImageOptions.LargeImage")));
			this.navBarGroupPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupPartialAllow.ImageOptions.SmallImage")));
			this.navBarGroupPartialAllow.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAttentionPartial),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrPartialAllow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem5),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSearchMsrPartialAllow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemFilterMsrPartialAllow),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCleanFilterMsrPartialAllow)});
			this.navBarGroupPartialAllow.Name = "navBarGroupPartialAllow";
			// 
			// navBarItemAttentionPartial
			// 
			this.navBarItemAttentionPartial.Caption = "Atenção";
			this.navBarItemAttentionPartial.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.Signal_attention_icon_16x16;
			this.navBarItemAttentionPartial.Name = "navBarItemAttentionPartial";
			// 
			// navBarItemMsrPartialAllow
			// 
			this.navBarItemMsrPartialAllow.Caption = "Liberar";
			this.navBarItemMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMsrPartialAllow.ImageOptions.SmallImage")));
			this.navBarItemMsrPartialAllow.Name = "navBarItemMsrPartialAllow";
			// 
			// navBarSeparatorItem5
			// 
			this.navBarSeparatorItem5.CanDrag = false;
			this.navBarSeparatorItem5.Enabled = false;
			this.navBarSeparatorItem5.Hint = null;
			this.navBarSeparatorItem5.Name = "navBarSeparatorItem5";
			// 
			// navBarItemSearchMsrPartialAllow
			// 
			this.navBarItemSearchMsrPartialAllow.Caption = "Pesquisar";
			this.navBarItemSearchMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemSearchMsrPartialAllow.ImageOptions.SmallImage")));
			this.navBarItemSearchMsrPartialAllow.Name = "navBarItemSearchMsrPartialAllow";
			// 
			// navBarItemFilterMsrPartialAllow
			// 
			this.navBarItemFilterMsrPartialAllow.Caption = "Filtros";
			this.navBarItemFilterMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemFilterMsrPartialAllow.ImageOptions.SmallImage")));
			this.navBarItemFilterMsrPartialAllow.Name = "navBarItemFilterMsrPartialAllow";
			// 
			// navBarItemCleanFilterMsrPartialAllow
			// 
			this.navBarItemCleanFilterMsrPartialAllow.Caption = "Limpar Filtros";
			this.navBarItemCleanFilterMsrPartialAllow.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemCleanFilterMsrPartialAllow.ImageOptions.SmallImage")));
			this.navBarItemCleanFilterMsrPartialAllow.Name = "navBarItemCleanFilterMsrPartialAllow";
			// 
			// navBarGroupMsrApp
			// 
			this.navBarGroupMsrApp.Caption = "Faturar";
			this.navBarGroupMsrApp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupMsrApp.ImageOptions.LargeImage")));
			this.navBarGroupMsrApp.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupMsrApp.ImageOptions.SmallImage")));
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
			this.navBarItemBill.Caption = "Faturar";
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
			this.navBarGroupBilling.Caption = "Faturado";
			this.navBarGroupBilling.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupBilling.ImageOptions.LargeImage")));
			this.navBarGroupBilling.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarGroupBilling.ImageOptions.SmallImage")));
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
			this.tabControlBillingCalc.Dock = DockStyle.Fill;
			this.tabControlBillingCalc.Location = new System.Drawing.Point(0, 0);
			this.tabControlBillingCalc.Name = "tabControlBillingCalc";
			this.tabControlBillingCalc.SelectedTabPage = this.tabPgeAllowDocs;
			this.tabControlBillingCalc.Size = new System.Drawing.Size(850, 367);
			this.tabControlBillingCalc.TabIndex = 21;
			this.tabControlBillingCalc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPgeAllowDocs,
            this.tabPagePartialAllowed,
            this.tabPageMsrOrder,
            this.tabPageMsrInvoice});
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
			this.spliContainer3.Dock = DockStyle.Fill;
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
			this.groupBox4.Dock = DockStyle.Fill;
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
			this.gridContract.Dock = DockStyle.Fill;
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
			this.spliContainerAllowInfo.Dock = DockStyle.Fill;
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
			this.spliContainer2.Dock = DockStyle.Fill;
			this.spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.spliContainer2.Location = new System.Drawing.Point(0, 0);
			this.spliContainer2.Name = "spliContainer2";
			// 
			// spliContainer2.Panel1
			// 
			this.spliContainer2.Panel1.Controls.Add(this.groupBox3);
			this.spliContainer2.Panel1.Text = "Panel1";
			// 
			// spliContainer2.Panel2
			// 
			this.spliContainer2.Panel2.Controls.Add(this.tabControlDistributionAndSummary);
			this.spliContainer2.Panel2.Text = "Panel2";
			this.spliContainer2.Size = new System.Drawing.Size(843, 157);
			this.spliContainer2.SplitterPosition = 361;
			this.spliContainer2.TabIndex = 3;
			this.spliContainer2.Text = "spliContainer2";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtLineTotal);
			this.groupBox3.Controls.Add(this.staticText9);
			this.groupBox3.Controls.Add(this.txtLineSelectedTotal);
			this.groupBox3.Controls.Add(this.staticText11);
			this.groupBox3.Controls.Add(this.gridLine);
			this.groupBox3.Dock = DockStyle.Fill;
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox3.ForeColor = System.Drawing.Color.DimGray;
			this.groupBox3.Location = new System.Drawing.Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(476, 157);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Itens para faturamento";
			// 
			// txtLineTotal
			// 
			this.txtLineTotal.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.txtLineTotal.DataSourceInformation = null;
			this.txtLineTotal.DataType = Obberel.UI.BoDataType.Rate;
			this.txtLineTotal.Enabled = false;
			this.txtLineTotal.Location = new System.Drawing.Point(373, 134);
			this.txtLineTotal.Name = "txtLineTotal";
			this.txtLineTotal.Properties.AllowMouseWheel = false;
			this.txtLineTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtLineTotal.Properties.Appearance.Options.UseFont = true;
			this.txtLineTotal.Properties.Appearance.Options.UseTextOptions = true;
			this.txtLineTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtLineTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtLineTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtLineTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtLineTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtLineTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtLineTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtLineTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.txtLineTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtLineTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtLineTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtLineTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.txtLineTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineTotal.Properties.AutoHeight = false;
			this.txtLineTotal.Properties.DisplayFormat.FormatString = "n2";
			this.txtLineTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtLineTotal.Properties.EditFormat.FormatString = "n2";
			this.txtLineTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtLineTotal.Properties.Mask.EditMask = "n2";
			this.txtLineTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtLineTotal.Size = new System.Drawing.Size(100, 17);
			this.txtLineTotal.TabIndex = 72;
			// 
			// staticText9
			// 
			this.staticText9.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.staticText9.LinkedTo = this.txtLineTotal;
			this.staticText9.Location = new System.Drawing.Point(330, 134);
			this.staticText9.Name = "staticText9";
			this.staticText9.Size = new System.Drawing.Size(43, 17);
			this.staticText9.TabIndex = 71;
			this.staticText9.Text = "Total";
			// 
			// txtLineSelectedTotal
			// 
			this.txtLineSelectedTotal.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.txtLineSelectedTotal.DataSourceInformation = null;
			this.txtLineSelectedTotal.DataType = Obberel.UI.BoDataType.Rate;
			this.txtLineSelectedTotal.Enabled = false;
			this.txtLineSelectedTotal.Location = new System.Drawing.Point(219, 134);
			this.txtLineSelectedTotal.Name = "txtLineSelectedTotal";
			this.txtLineSelectedTotal.Properties.AllowMouseWheel = false;
			this.txtLineSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.txtLineSelectedTotal.Properties.Appearance.Options.UseFont = true;
			this.txtLineSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
			this.txtLineSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.txtLineSelectedTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.txtLineSelectedTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.txtLineSelectedTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.txtLineSelectedTotal.Properties.AutoHeight = false;
			this.txtLineSelectedTotal.Properties.DisplayFormat.FormatString = "n2";
			this.txtLineSelectedTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtLineSelectedTotal.Properties.EditFormat.FormatString = "n2";
			this.txtLineSelectedTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtLineSelectedTotal.Properties.Mask.EditMask = "n2";
			this.txtLineSelectedTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtLineSelectedTotal.Size = new System.Drawing.Size(100, 17);
			this.txtLineSelectedTotal.TabIndex = 70;
			// 
			// staticText11
			// 
			this.staticText11.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.staticText11.LinkedTo = this.txtLineSelectedTotal;
			this.staticText11.Location = new System.Drawing.Point(105, 134);
			this.staticText11.Name = "staticText11";
			this.staticText11.Size = new System.Drawing.Size(114, 17);
			this.staticText11.TabIndex = 69;
			this.staticText11.Text = "Total Selecionado";
			// 
			// gridLine
			// 
			this.gridLine.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.gridLine.DontSavePosition = false;
			this.gridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridLine.Location = new System.Drawing.Point(3, 17);
			this.gridLine.MainView = this.viewLine;
			this.gridLine.Name = "gridLine";
			this.gridLine.Size = new System.Drawing.Size(470, 114);
			this.gridLine.TabIndex = 0;
			this.gridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLine,
            this.gridView1});
			// 
			// viewLine
			// 
			this.viewLine.GridControl = this.gridLine;
			this.viewLine.Name = "viewLine";
			this.viewLine.OptionsSelection.MultiSelect = true;
			this.viewLine.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
			this.viewLine.OptionsView.ColumnAutoWidth = false;
			this.viewLine.OptionsView.ShowDetailButtons = false;
			this.viewLine.OptionsView.ShowGroupPanel = false;
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridLine;
			this.gridView1.Name = "gridView1";
			// 
			// tabControlDistributionAndSummary
			// 
			this.tabControlDistributionAndSummary.Dock = DockStyle.Fill;
			this.tabControlDistributionAndSummary.Location = new System.Drawing.Point(0, 0);
			this.tabControlDistributionAndSummary.Name = "tabControlDistributionAndSummary";
			this.tabControlDistributionAndSummary.SelectedTabPage = this.tabPageDistribution;
			this.tabControlDistributionAndSummary.Size = new System.Drawing.Size(361, 157);
			this.tabControlDistributionAndSummary.TabIndex = 1;
			this.tabControlDistributionAndSummary.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDistribution,
            this.tabPageSummary});
			// 
			// tabPageDistribution
			// 
			this.tabPageDistribution.Controls.Add(this.gridDist);
			this.tabPageDistribution.Name = "tabPageDistribution";
			this.tabPageDistribution.Size = new System.Drawing.Size(354, 130);
			this.tabPageDistribution.Text = "Distribuição";
			// 
			// gridDist
			// 
			this.gridDist.Dock = DockStyle.Fill;
			this.gridDist.DontSavePosition = false;
			this.gridDist.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridDist.Location = new System.Drawing.Point(0, 0);
			this.gridDist.MainView = this.viewDist;
			this.gridDist.Name = "gridDist";
			this.gridDist.Size = new System.Drawing.Size(354, 130);
			this.gridDist.TabIndex = 0;
			this.gridDist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDist});
			// 
			// viewDist
			// 
			this.viewDist.GridControl = this.gridDist;
			this.viewDist.Name = "viewDist";
			this.viewDist.OptionsView.ColumnAutoWidth = false;
			this.viewDist.OptionsView.ShowDetailButtons = false;
			this.viewDist.OptionsView.ShowFooter = true;
			this.viewDist.OptionsView.ShowGroupPanel = false;
			// 
			// tabPageSummary
			// 
			this.tabPageSummary.Controls.Add(this.tabControlSummary);
			this.tabPageSummary.Name = "tabPageSummary";
			this.tabPageSummary.Size = new System.Drawing.Size(354, 130);
			this.tabPageSummary.Text = "Resumo";
			// 
			// tabControlSummary
			// 
			this.tabControlSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tabControlSummary.Dock = DockStyle.Fill;
			this.tabControlSummary.Location = new System.Drawing.Point(0, 0);
			this.tabControlSummary.Name = "tabControlSummary";
			this.tabControlSummary.SelectedTabPage = this.tabPageLineCalculation;
			this.tabControlSummary.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
			this.tabControlSummary.Size = new System.Drawing.Size(354, 130);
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
			this.tabPageLineCalculation.Size = new System.Drawing.Size(347, 103);
			this.tabPageLineCalculation.Text = "Calculado";
			// 
			// gridCntLine
			// 
			this.gridCntLine.Dock = DockStyle.Fill;
			this.gridCntLine.DontSavePosition = false;
			this.gridCntLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridCntLine.Location = new System.Drawing.Point(0, 0);
			this.gridCntLine.MainView = this.viewCntLine;
			this.gridCntLine.Name = "gridCntLine";
			this.gridCntLine.Size = new System.Drawing.Size(347, 103);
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
			this.tabPageInstallment.Size = new System.Drawing.Size(347, 103);
			this.tabPageInstallment.Text = "Parcelado";
			// 
			// gridInstallment
			// 
			this.gridInstallment.Dock = DockStyle.Fill;
			this.gridInstallment.DontSavePosition = false;
			this.gridInstallment.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridInstallment.Location = new System.Drawing.Point(0, 0);
			this.gridInstallment.MainView = this.viewInstallment;
			this.gridInstallment.Name = "gridInstallment";
			this.gridInstallment.Size = new System.Drawing.Size(347, 103);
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
			this.tabPageMeasurement.Size = new System.Drawing.Size(347, 103);
			this.tabPageMeasurement.Text = "Medição";
			// 
			// gridMeasurement
			// 
			this.gridMeasurement.Dock = DockStyle.Fill;
			this.gridMeasurement.DontSavePosition = false;
			this.gridMeasurement.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.gridMeasurement.Location = new System.Drawing.Point(0, 0);
			this.gridMeasurement.MainView = this.viewMeasurement;
		}
	}
}
