using Obberel.DI;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts
{
	public partial class ContractManagerForm : global::Obberel.UI.Form, IFormLanguage
	{
		private void InitializeComponentPart4() {
			this.editTextSearch.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextSearch.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.editTextSearch.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.editTextSearch.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(255, 243, 156);
			this.editTextSearch.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.editTextSearch.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.editTextSearch.Properties.AppearanceReadOnly.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextSearch.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.editTextSearch.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.editTextSearch.Properties.AutoHeight = false;
			this.editTextSearch.Properties.DisplayFormat.FormatString = "f0";
			this.editTextSearch.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
			this.editTextSearch.Properties.EditFormat.FormatString = "f0";
			this.editTextSearch.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
			this.editTextSearch.Size = new global::System.Drawing.Size(873, 17);
			this.editTextSearch.TabIndex = 3;
			this.editTextSearch.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
			this.editTextSearch.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.editTextSearch_KeyDown);
			// 
			// staticText1
			// 
			this.staticText1.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.staticText1.LinkedTo = this.editTextSearch;
			this.staticText1.Location = new global::System.Drawing.Point(3, 5);
			this.staticText1.Name = "staticText1";
			this.staticText1.Size = new global::System.Drawing.Size(100, 17);
			this.staticText1.TabIndex = 2;
			this.staticText1.Text = "Pesquisa";
			// 
			// dataGridContract
			// 
			this.dataGridContract.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
						| global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right);
			this.dataGridContract.DontSavePosition = false;
			this.dataGridContract.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridContract.Location = new global::System.Drawing.Point(0, 27);
			this.dataGridContract.MainView = this.gridViewContract;
			this.dataGridContract.Name = "dataGridContract";
			this.dataGridContract.Size = new global::System.Drawing.Size(987, 251);
			this.dataGridContract.TabIndex = 0;
			this.dataGridContract.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContract,
            this.gridView16,
            this.gridView32});
			// 
			// gridViewContract
			// 
			this.gridViewContract.DetailHeight = 379;
			this.gridViewContract.GridControl = this.dataGridContract;
			this.gridViewContract.Name = "gridViewContract";
			this.gridViewContract.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewContract.OptionsView.ColumnAutoWidth = false;
			this.gridViewContract.OptionsView.ShowFooter = true;
			this.gridViewContract.OptionsView.ShowGroupPanel = false;
			this.gridViewContract.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewContract_ColumnWidthChanged);
			this.gridViewContract.ColumnPositionChanged += new global::System.EventHandler(this.gridViewContract_ColumnPositionChanged);
			this.gridViewContract.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewContract_FocusedRowChanged);
			// 
			// gridView16
			// 
			this.gridView16.DetailHeight = 379;
			this.gridView16.GridControl = this.dataGridContract;
			this.gridView16.Name = "gridView16";
			// 
			// gridView32
			// 
			this.gridView32.DetailHeight = 379;
			this.gridView32.GridControl = this.dataGridContract;
			this.gridView32.Name = "gridView32";
			// 
			// tabControlContractLines
			// 
			this.tabControlContractLines.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tabControlContractLines.Location = new global::System.Drawing.Point(0, 0);
			this.tabControlContractLines.Name = "tabControlContractLines";
			this.tabControlContractLines.SelectedTabPage = this.xtraTabPageContractItens;
			this.tabControlContractLines.Size = new global::System.Drawing.Size(1003, 180);
			this.tabControlContractLines.TabIndex = 0;
			this.tabControlContractLines.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageContractItens,
            this.tabPageContractApproval});
			// 
			// xtraTabPageContractItens
			// 
			this.xtraTabPageContractItens.Controls.Add(this.dataGridContractLines);
			this.xtraTabPageContractItens.MaxTabPageWidth = 100;
			this.xtraTabPageContractItens.Name = "xtraTabPageContractItens";
			this.xtraTabPageContractItens.Size = new global::System.Drawing.Size(996, 153);
			this.xtraTabPageContractItens.TabPageWidth = 90;
			this.xtraTabPageContractItens.Text = "Itens do contrato";
			// 
			// dataGridContractLines
			// 
			this.dataGridContractLines.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.dataGridContractLines.DontSavePosition = false;
			this.dataGridContractLines.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridContractLines.Location = new global::System.Drawing.Point(0, 0);
			this.dataGridContractLines.MainView = this.gridViewContractLines;
			this.dataGridContractLines.Name = "dataGridContractLines";
			this.dataGridContractLines.Size = new global::System.Drawing.Size(996, 153);
			this.dataGridContractLines.TabIndex = 4;
			this.dataGridContractLines.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContractLines,
            this.gridView15,
            this.gridView31});
			// 
			// gridViewContractLines
			// 
			this.gridViewContractLines.DetailHeight = 379;
			this.gridViewContractLines.GridControl = this.dataGridContractLines;
			this.gridViewContractLines.Name = "gridViewContractLines";
			this.gridViewContractLines.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewContractLines.OptionsView.ColumnAutoWidth = false;
			this.gridViewContractLines.OptionsView.ShowFooter = true;
			this.gridViewContractLines.OptionsView.ShowGroupPanel = false;
			this.gridViewContractLines.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewContractLines_ColumnWidthChanged);
			this.gridViewContractLines.ColumnPositionChanged += new global::System.EventHandler(this.gridViewContractLines_ColumnPositionChanged);
			// 
			// gridView15
			// 
			this.gridView15.DetailHeight = 379;
			this.gridView15.GridControl = this.dataGridContractLines;
			this.gridView15.Name = "gridView15";
			// 
			// gridView31
			// 
			this.gridView31.DetailHeight = 379;
			this.gridView31.GridControl = this.dataGridContractLines;
			this.gridView31.Name = "gridView31";
			// 
			// tabPageContractApproval
			// 
			this.tabPageContractApproval.Controls.Add(this.spliContainer8);
			this.tabPageContractApproval.Name = "tabPageContractApproval";
			this.tabPageContractApproval.Size = new global::System.Drawing.Size(996, 153);
			this.tabPageContractApproval.Text = "Níveis de Aprovação";
			// 
			// spliContainer8
			// 
			this.spliContainer8.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.spliContainer8.Location = new global::System.Drawing.Point(0, 0);
			this.spliContainer8.Name = "spliContainer8";
			// 
			// spliContainer8.Panel1
			// 
			this.spliContainer8.Panel1.Controls.Add(this.dataGridApprovalFlow);
			this.spliContainer8.Panel1.Text = "Panel1";
			// 
			// spliContainer8.Panel2
			// 
			this.spliContainer8.Panel2.Controls.Add(this.gridContractSeqUser);
			this.spliContainer8.Panel2.Text = "Panel2";
			this.spliContainer8.Size = new global::System.Drawing.Size(996, 153);
			this.spliContainer8.SplitterPosition = 792;
			this.spliContainer8.TabIndex = 5;
			// 
			// dataGridApprovalFlow
			// 
			this.dataGridApprovalFlow.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.dataGridApprovalFlow.DontSavePosition = false;
			this.dataGridApprovalFlow.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridApprovalFlow.Location = new global::System.Drawing.Point(0, 0);
			this.dataGridApprovalFlow.MainView = this.gridViewApprovalFlow;
			this.dataGridApprovalFlow.Name = "dataGridApprovalFlow";
			this.dataGridApprovalFlow.Size = new global::System.Drawing.Size(792, 153);
			this.dataGridApprovalFlow.TabIndex = 4;
			this.dataGridApprovalFlow.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewApprovalFlow,
            this.gridView13,
            this.gridView29});
			// 
			// gridViewApprovalFlow
			// 
			this.gridViewApprovalFlow.DetailHeight = 379;
			this.gridViewApprovalFlow.GridControl = this.dataGridApprovalFlow;
			this.gridViewApprovalFlow.Name = "gridViewApprovalFlow";
			this.gridViewApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewApprovalFlow.OptionsView.ColumnAutoWidth = false;
			this.gridViewApprovalFlow.OptionsView.ShowGroupPanel = false;
			this.gridViewApprovalFlow.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewApprovalFlow_ColumnWidthChanged);
			this.gridViewApprovalFlow.ColumnPositionChanged += new global::System.EventHandler(this.gridViewApprovalFlow_ColumnPositionChanged);
			// 
			// gridView13
			// 
			this.gridView13.DetailHeight = 379;
			this.gridView13.GridControl = this.dataGridApprovalFlow;
			this.gridView13.Name = "gridView13";
			// 
			// gridView29
			// 
			this.gridView29.DetailHeight = 379;
			this.gridView29.GridControl = this.dataGridApprovalFlow;
			this.gridView29.Name = "gridView29";
			// 
			// gridContractSeqUser
			// 
			this.gridContractSeqUser.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridContractSeqUser.DontSavePosition = false;
			this.gridContractSeqUser.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.gridContractSeqUser.Location = new global::System.Drawing.Point(0, 0);
			this.gridContractSeqUser.MainView = this.viewContractSeqUser;
			this.gridContractSeqUser.Name = "gridContractSeqUser";
			this.gridContractSeqUser.Size = new global::System.Drawing.Size(198, 153);
			this.gridContractSeqUser.TabIndex = 2;
			this.gridContractSeqUser.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContractSeqUser});
			// 
			// viewContractSeqUser
			// 
			this.viewContractSeqUser.DetailHeight = 379;
			this.viewContractSeqUser.GridControl = this.gridContractSeqUser;
			this.viewContractSeqUser.Name = "viewContractSeqUser";
			this.viewContractSeqUser.OptionsCustomization.AllowFilter = false;
			this.viewContractSeqUser.OptionsCustomization.AllowGroup = false;
			this.viewContractSeqUser.OptionsCustomization.AllowSort = false;
			this.viewContractSeqUser.OptionsDetail.EnableMasterViewMode = false;
			this.viewContractSeqUser.OptionsDetail.ShowDetailTabs = false;
			this.viewContractSeqUser.OptionsView.ShowDetailButtons = false;
			this.viewContractSeqUser.OptionsView.ShowGroupPanel = false;
			// 
			// xtraTabPageAdditive
			// 
			this.xtraTabPageAdditive.Controls.Add(this.spliContainer2);
			this.xtraTabPageAdditive.Name = "xtraTabPageAdditive";
			this.xtraTabPageAdditive.Size = new global::System.Drawing.Size(1003, 464);
			this.xtraTabPageAdditive.TabPageWidth = 55;
			this.xtraTabPageAdditive.Text = "Aditivos";
			// 
			// spliContainer2
			// 
			this.spliContainer2.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.spliContainer2.Horizontal = false;
			this.spliContainer2.Location = new global::System.Drawing.Point(0, 0);
			this.spliContainer2.Name = "spliContainer2";
			// 
			// spliContainer2.Panel1
			// 
			this.spliContainer2.Panel1.Controls.Add(this.editTextSearchAdditive);
			this.spliContainer2.Panel1.Controls.Add(this.staticTextSearchAdditive);
			this.spliContainer2.Panel1.Controls.Add(this.dataGridAdditive);
			this.spliContainer2.Panel1.Text = "Panel1";
			// 
			// spliContainer2.Panel2
			// 
			this.spliContainer2.Panel2.Controls.Add(this.tabControl1);
			this.spliContainer2.Panel2.Text = "Panel2";
			this.spliContainer2.Size = new global::System.Drawing.Size(1003, 464);
			this.spliContainer2.SplitterPosition = 282;
			this.spliContainer2.TabIndex = 3;
			this.spliContainer2.Text = "spliContainer2";
			// 
			// editTextSearchAdditive
			// 
			this.editTextSearchAdditive.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)
						| global::System.Windows.Forms.AnchorStyles.Left));
			this.editTextSearchAdditive.DataSourceInformation = null;
			this.editTextSearchAdditive.Location = new global::System.Drawing.Point(103, 5);
			this.editTextSearchAdditive.Name = "editTextSearchAdditive";
			this.editTextSearchAdditive.Properties.Appearance.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.editTextSearchAdditive.Properties.Appearance.Options.UseFont = true;
			this.editTextSearchAdditive.Properties.Appearance.Options.UseTextOptions = true;
			this.editTextSearchAdditive.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
			this.editTextSearchAdditive.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextSearchAdditive.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.editTextSearchAdditive.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.editTextSearchAdditive.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(255, 243, 156);
			this.editTextSearchAdditive.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.editTextSearchAdditive.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.editTextSearchAdditive.Properties.AppearanceReadOnly.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextSearchAdditive.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.editTextSearchAdditive.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.editTextSearchAdditive.Properties.AutoHeight = false;
			this.editTextSearchAdditive.Properties.NullValuePromptForeColor = global::System.Drawing.Color.DarkGray;
			this.editTextSearchAdditive.Size = new global::System.Drawing.Size(887, 17);
			this.editTextSearchAdditive.TabIndex = 2;
			this.editTextSearchAdditive.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
			this.editTextSearchAdditive.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.editTextSearchAdditive_KeyDown);
			// 
			// staticTextSearchAdditive
			// 
			this.staticTextSearchAdditive.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.staticTextSearchAdditive.LinkedTo = this.editTextSearchAdditive;
			this.staticTextSearchAdditive.Location = new global::System.Drawing.Point(3, 5);
			this.staticTextSearchAdditive.Name = "staticTextSearchAdditive";
			this.staticTextSearchAdditive.Size = new global::System.Drawing.Size(100, 17);
			this.staticTextSearchAdditive.TabIndex = 1;
			this.staticTextSearchAdditive.Text = "Pesquisa";
			// 
			// dataGridAdditive
			// 
			this.dataGridAdditive.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
						| global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right);
			this.dataGridAdditive.DontSavePosition = false;
			this.dataGridAdditive.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridAdditive.Location = new global::System.Drawing.Point(0, 27);
			this.dataGridAdditive.MainView = this.gridViewAdditive;
			this.dataGridAdditive.Name = "dataGridAdditive";
			this.dataGridAdditive.Size = new global::System.Drawing.Size(1003, 255);
			this.dataGridAdditive.TabIndex = 0;
			this.dataGridAdditive.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdditive,
            this.gridView12,
            this.gridView28});
			// 
			// gridViewAdditive
			// 
			this.gridViewAdditive.DetailHeight = 379;
			this.gridViewAdditive.GridControl = this.dataGridAdditive;
			this.gridViewAdditive.Name = "gridViewAdditive";
			this.gridViewAdditive.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewAdditive.OptionsView.ColumnAutoWidth = false;
			this.gridViewAdditive.OptionsView.ShowGroupPanel = false;
			this.gridViewAdditive.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewAdditive_ColumnWidthChanged);
			this.gridViewAdditive.ColumnPositionChanged += new global::System.EventHandler(this.gridViewAdditive_ColumnPositionChanged);
			// 
			// gridView12
			// 
			this.gridView12.DetailHeight = 379;
			this.gridView12.GridControl = this.dataGridAdditive;
			this.gridView12.Name = "gridView12";
			// 
			// gridView28
			// 
			this.gridView28.DetailHeight = 379;
			this.gridView28.GridControl = this.dataGridAdditive;
			this.gridView28.Name = "gridView28";
			// 
			// tabControl1
			// 
			this.tabControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new global::System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.xtraTabPageAdditiveLines;
			this.tabControl1.Size = new global::System.Drawing.Size(1003, 176);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageAdditiveLines,
            this.tabPageAdditiveApproval});
			// 
			// xtraTabPageAdditiveLines
			// 
			this.xtraTabPageAdditiveLines.Controls.Add(this.dataGridAdditiveLine);
			this.xtraTabPageAdditiveLines.MaxTabPageWidth = 100;
			this.xtraTabPageAdditiveLines.Name = "xtraTabPageAdditiveLines";
			this.xtraTabPageAdditiveLines.Size = new global::System.Drawing.Size(996, 149);
			this.xtraTabPageAdditiveLines.TabPageWidth = 80;
			this.xtraTabPageAdditiveLines.Text = "Itens do aditivo";
			// 
			// dataGridAdditiveLine
			// 
			this.dataGridAdditiveLine.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.dataGridAdditiveLine.DontSavePosition = false;
			this.dataGridAdditiveLine.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridAdditiveLine.Location = new global::System.Drawing.Point(0, 0);
			this.dataGridAdditiveLine.MainView = this.gridViewAdditiveLine;
			this.dataGridAdditiveLine.Name = "dataGridAdditiveLine";
			this.dataGridAdditiveLine.Size = new global::System.Drawing.Size(996, 149);
			this.dataGridAdditiveLine.TabIndex = 2;
			this.dataGridAdditiveLine.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdditiveLine});
			// 
			// gridViewAdditiveLine
			// 
			this.gridViewAdditiveLine.DetailHeight = 379;
			this.gridViewAdditiveLine.GridControl = this.dataGridAdditiveLine;
			this.gridViewAdditiveLine.Name = "gridViewAdditiveLine";
			this.gridViewAdditiveLine.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewAdditiveLine.OptionsView.ColumnAutoWidth = false;
			this.gridViewAdditiveLine.OptionsView.ShowFooter = true;
			this.gridViewAdditiveLine.OptionsView.ShowGroupPanel = false;
			this.gridViewAdditiveLine.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewAdditiveLine_ColumnWidthChanged);
			this.gridViewAdditiveLine.ColumnPositionChanged += new global::System.EventHandler(this.gridViewAdditiveLine_ColumnPositionChanged);
			// 
			// tabPageAdditiveApproval
			// 
			this.tabPageAdditiveApproval.Controls.Add(this.spliContainer9);
			this.tabPageAdditiveApproval.Name = "tabPageAdditiveApproval";
			this.tabPageAdditiveApproval.Size = new global::System.Drawing.Size(996, 149);
			this.tabPageAdditiveApproval.Text = "Níveis de Aprovação";
			// 
			// spliContainer9
			// 
			this.spliContainer9.CollapsePanel = global::DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
			this.spliContainer9.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.spliContainer9.FixedPanel = global::DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.spliContainer9.Location = new global::System.Drawing.Point(0, 0);
			this.spliContainer9.Name = "spliContainer9";
			// 
			// spliContainer9.Panel1
			// 
			this.spliContainer9.Panel1.Controls.Add(this.gridAdditiveApprovalFlow);
			this.spliContainer9.Panel1.Text = "Panel1";
			// 
			// spliContainer9.Panel2
			// 
			this.spliContainer9.Panel2.Controls.Add(this.gridAdditiveSeqUser);
			this.spliContainer9.Panel2.Text = "Panel2";
			this.spliContainer9.Size = new global::System.Drawing.Size(996, 149);
			this.spliContainer9.SplitterPosition = 251;
			this.spliContainer9.TabIndex = 1;
			// 
			// gridAdditiveApprovalFlow
			// 
			this.gridAdditiveApprovalFlow.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridAdditiveApprovalFlow.DontSavePosition = false;
			this.gridAdditiveApprovalFlow.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.gridAdditiveApprovalFlow.Location = new global::System.Drawing.Point(0, 0);
			this.gridAdditiveApprovalFlow.MainView = this.viewAdditiveApprovalFlow;
			this.gridAdditiveApprovalFlow.Name = "gridAdditiveApprovalFlow";
			this.gridAdditiveApprovalFlow.Size = new global::System.Drawing.Size(739, 149);
			this.gridAdditiveApprovalFlow.TabIndex = 0;
			this.gridAdditiveApprovalFlow.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveApprovalFlow});
			// 
			// viewAdditiveApprovalFlow
			// 
			this.viewAdditiveApprovalFlow.DetailHeight = 379;
			this.viewAdditiveApprovalFlow.GridControl = this.gridAdditiveApprovalFlow;
			this.viewAdditiveApprovalFlow.Name = "viewAdditiveApprovalFlow";
			this.viewAdditiveApprovalFlow.OptionsCustomization.AllowFilter = false;
			this.viewAdditiveApprovalFlow.OptionsCustomization.AllowGroup = false;
			this.viewAdditiveApprovalFlow.OptionsCustomization.AllowSort = false;
			this.viewAdditiveApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
			this.viewAdditiveApprovalFlow.OptionsDetail.ShowDetailTabs = false;
			this.viewAdditiveApprovalFlow.OptionsView.ShowDetailButtons = false;
			this.viewAdditiveApprovalFlow.OptionsView.ShowGroupPanel = false;
			// 
			// gridAdditiveSeqUser
			// 
			this.gridAdditiveSeqUser.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridAdditiveSeqUser.DontSavePosition = false;
			this.gridAdditiveSeqUser.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.gridAdditiveSeqUser.Location = new global::System.Drawing.Point(0, 0);
			this.gridAdditiveSeqUser.MainView = this.viewAdditiveSeqUser;
			this.gridAdditiveSeqUser.Name = "gridAdditiveSeqUser";
			this.gridAdditiveSeqUser.Size = new global::System.Drawing.Size(251, 149);
			this.gridAdditiveSeqUser.TabIndex = 1;
			this.gridAdditiveSeqUser.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAdditiveSeqUser});
			// 
			// viewAdditiveSeqUser
			// 
			this.viewAdditiveSeqUser.DetailHeight = 379;
			this.viewAdditiveSeqUser.GridControl = this.gridAdditiveSeqUser;
			this.viewAdditiveSeqUser.Name = "viewAdditiveSeqUser";
			this.viewAdditiveSeqUser.OptionsCustomization.AllowFilter = false;
			this.viewAdditiveSeqUser.OptionsCustomization.AllowGroup = false;
			this.viewAdditiveSeqUser.OptionsCustomization.AllowSort = false;
			this.viewAdditiveSeqUser.OptionsDetail.EnableMasterViewMode = false;
			this.viewAdditiveSeqUser.OptionsDetail.ShowDetailTabs = false;
			this.viewAdditiveSeqUser.OptionsView.ShowDetailButtons = false;
			this.viewAdditiveSeqUser.OptionsView.ShowGroupPanel = false;
			// 
			// xtraTabPageDownPmt
			// 
			this.xtraTabPageDownPmt.Controls.Add(this.spliContainer3);
			this.xtraTabPageDownPmt.Name = "xtraTabPageDownPmt";
			this.xtraTabPageDownPmt.Size = new global::System.Drawing.Size(1003, 464);
			this.xtraTabPageDownPmt.TabPageWidth = 55;
			this.xtraTabPageDownPmt.Text = "Adiantamento";
			// 
			// spliContainer3
			// 
			this.spliContainer3.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.spliContainer3.Horizontal = false;
			this.spliContainer3.Location = new global::System.Drawing.Point(0, 0);
			this.spliContainer3.Name = "spliContainer3";
			// 
			// spliContainer3.Panel1
			// 
			this.spliContainer3.Panel1.Controls.Add(this.editTextSearchDownPayment);
			this.spliContainer3.Panel1.Controls.Add(this.staticTextSearchDownPayment);
			this.spliContainer3.Panel1.Controls.Add(this.dataGridDownPayment);
			this.spliContainer3.Panel1.Text = "Panel1";
			// 
			// spliContainer3.Panel2
			// 
			this.spliContainer3.Panel2.Controls.Add(this.tabControl2);
			this.spliContainer3.Panel2.Text = "Panel2";
			this.spliContainer3.Size = new global::System.Drawing.Size(1003, 464);
			this.spliContainer3.SplitterPosition = 282;
			this.spliContainer3.TabIndex = 0;
			// 
			// editTextSearchDownPayment
			// 
			this.editTextSearchDownPayment.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)
						| global::System.Windows.Forms.AnchorStyles.Left));
			this.editTextSearchDownPayment.DataSourceInformation = null;
			this.editTextSearchDownPayment.Location = new global::System.Drawing.Point(103, 5);
			this.editTextSearchDownPayment.Name = "editTextSearchDownPayment";
			this.editTextSearchDownPayment.Properties.Appearance.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.editTextSearchDownPayment.Properties.Appearance.Options.UseFont = true;
			this.editTextSearchDownPayment.Properties.Appearance.Options.UseTextOptions = true;
			this.editTextSearchDownPayment.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
			this.editTextSearchDownPayment.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextSearchDownPayment.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.editTextSearchDownPayment.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.editTextSearchDownPayment.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(255, 243, 156);
			this.editTextSearchDownPayment.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.editTextSearchDownPayment.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.editTextSearchDownPayment.Properties.AppearanceReadOnly.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextSearchDownPayment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.editTextSearchDownPayment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.editTextSearchDownPayment.Properties.AutoHeight = false;
			this.editTextSearchDownPayment.Properties.NullValuePromptForeColor = global::System.Drawing.Color.DarkGray;
			this.editTextSearchDownPayment.Properties.NullValuePromptShowForEmptyValue = true;
			this.editTextSearchDownPayment.Size = new global::System.Drawing.Size(890, 17);
			this.editTextSearchDownPayment.TabIndex = 3;
			this.editTextSearchDownPayment.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
			this.editTextSearchDownPayment.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.editTextSearchDownPayment_KeyDown);
			// 
			// staticTextSearchDownPayment
			// 
			this.staticTextSearchDownPayment.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.staticTextSearchDownPayment.LinkedTo = this.editTextSearchDownPayment;
			this.staticTextSearchDownPayment.Location = new global::System.Drawing.Point(3, 5);
			this.staticTextSearchDownPayment.Name = "staticTextSearchDownPayment";
			this.staticTextSearchDownPayment.Size = new global::System.Drawing.Size(100, 17);
			this.staticTextSearchDownPayment.TabIndex = 2;
			this.staticTextSearchDownPayment.Text = "Pesquisa";
			// 
			// dataGridDownPayment
			// 
			this.dataGridDownPayment.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
						| global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right);
			this.dataGridDownPayment.DontSavePosition = false;
			this.dataGridDownPayment.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridDownPayment.Location = new global::System.Drawing.Point(0, 27);
			this.dataGridDownPayment.MainView = this.gridViewDownPayment;
			this.dataGridDownPayment.Name = "dataGridDownPayment";
			this.dataGridDownPayment.Size = new global::System.Drawing.Size(1003, 255);
			this.dataGridDownPayment.TabIndex = 1;
			this.dataGridDownPayment.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDownPayment,
            this.gridView10,
            this.gridView26});
			// 
			// gridViewDownPayment
			// 
			this.gridViewDownPayment.DetailHeight = 379;
			this.gridViewDownPayment.GridControl = this.dataGridDownPayment;
			this.gridViewDownPayment.Name = "gridViewDownPayment";
			this.gridViewDownPayment.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewDownPayment.OptionsView.ColumnAutoWidth = false;
			this.gridViewDownPayment.OptionsView.ShowGroupPanel = false;
			// 
			// gridView10
			// 
			this.gridView10.DetailHeight = 379;
			this.gridView10.GridControl = this.dataGridDownPayment;
			this.gridView10.Name = "gridView10";
			// 
			// gridView26
			// 
			this.gridView26.DetailHeight = 379;
			this.gridView26.GridControl = this.dataGridDownPayment;
			this.gridView26.Name = "gridView26";
			// 
			// tabControl2
			// 
			this.tabControl2.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new global::System.Drawing.Point(0, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedTabPage = this.tabPageDowPaymentApproval;
			this.tabControl2.Size = new global::System.Drawing.Size(1003, 176);
			this.tabControl2.TabIndex = 0;
			this.tabControl2.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDowPaymentApproval});
			// 
			// tabPageDowPaymentApproval
			// 
			this.tabPageDowPaymentApproval.Controls.Add(this.spliContainer11);
			this.tabPageDowPaymentApproval.Name = "tabPageDowPaymentApproval";
			this.tabPageDowPaymentApproval.Size = new global::System.Drawing.Size(996, 149);
			this.tabPageDowPaymentApproval.Text = "Níveis de Aprovação";
			// 
			// spliContainer11
			// 
			this.spliContainer11.CollapsePanel = global::DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
			this.spliContainer11.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.spliContainer11.FixedPanel = global::DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.spliContainer11.Location = new global::System.Drawing.Point(0, 0);
			this.spliContainer11.Name = "spliContainer11";
			// 
			// spliContainer11.Panel1
			// 
			this.spliContainer11.Panel1.Controls.Add(this.gridDowPaymentApproval);
			this.spliContainer11.Panel1.Text = "Panel1";
			// 
			// spliContainer11.Panel2
			// 
			this.spliContainer11.Panel2.Controls.Add(this.gridDowPaymentSeqUser);
			this.spliContainer11.Panel2.Text = "Panel2";
			this.spliContainer11.Size = new global::System.Drawing.Size(996, 149);
			this.spliContainer11.SplitterPosition = 215;
			this.spliContainer11.TabIndex = 3;
			// 
			// gridDowPaymentApproval
			// 
			this.gridDowPaymentApproval.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridDowPaymentApproval.DontSavePosition = false;
			this.gridDowPaymentApproval.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.gridDowPaymentApproval.Location = new global::System.Drawing.Point(0, 0);
			this.gridDowPaymentApproval.MainView = this.viewDowPaymentApproval;
			this.gridDowPaymentApproval.Name = "gridDowPaymentApproval";
			this.gridDowPaymentApproval.Size = new global::System.Drawing.Size(775, 149);
			this.gridDowPaymentApproval.TabIndex = 0;
			this.gridDowPaymentApproval.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDowPaymentApproval});
			// 
			// viewDowPaymentApproval
			// 
			this.viewDowPaymentApproval.DetailHeight = 379;
			this.viewDowPaymentApproval.GridControl = this.gridDowPaymentApproval;
			this.viewDowPaymentApproval.Name = "viewDowPaymentApproval";
			this.viewDowPaymentApproval.OptionsCustomization.AllowFilter = false;
			this.viewDowPaymentApproval.OptionsCustomization.AllowGroup = false;
			this.viewDowPaymentApproval.OptionsCustomization.AllowSort = false;
			this.viewDowPaymentApproval.OptionsDetail.EnableMasterViewMode = false;
			this.viewDowPaymentApproval.OptionsDetail.ShowDetailTabs = false;
			this.viewDowPaymentApproval.OptionsView.ShowDetailButtons = false;
			this.viewDowPaymentApproval.OptionsView.ShowGroupPanel = false;
			// 
			// gridDowPaymentSeqUser
			// 
			this.gridDowPaymentSeqUser.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridDowPaymentSeqUser.DontSavePosition = false;
			this.gridDowPaymentSeqUser.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.gridDowPaymentSeqUser.Location = new global::System.Drawing.Point(0, 0);
			this.gridDowPaymentSeqUser.MainView = this.viewDowPaymentSeqUser;
			this.gridDowPaymentSeqUser.Name = "gridDowPaymentSeqUser";
			this.gridDowPaymentSeqUser.Size = new global::System.Drawing.Size(215, 149);
			this.gridDowPaymentSeqUser.TabIndex = 1;
			this.gridDowPaymentSeqUser.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDowPaymentSeqUser});
			// 
			// viewDowPaymentSeqUser
			// 
			this.viewDowPaymentSeqUser.DetailHeight = 379;
			this.viewDowPaymentSeqUser.GridControl = this.gridDowPaymentSeqUser;
			this.viewDowPaymentSeqUser.Name = "viewDowPaymentSeqUser";
			this.viewDowPaymentSeqUser.OptionsCustomization.AllowFilter = false;
			this.viewDowPaymentSeqUser.OptionsCustomization.AllowGroup = false;
			this.viewDowPaymentSeqUser.OptionsCustomization.AllowSort = false;
			this.viewDowPaymentSeqUser.OptionsDetail.EnableMasterViewMode = false;
			this.viewDowPaymentSeqUser.OptionsDetail.ShowDetailTabs = false;
			this.viewDowPaymentSeqUser.OptionsView.ShowDetailButtons = false;
			this.viewDowPaymentSeqUser.OptionsView.ShowGroupPanel = false;
			// 
			// xtraTabPageMeasurement
			// 
			this.xtraTabPageMeasurement.Controls.Add(this.spliContainer4);
			this.xtraTabPageMeasurement.Name = "xtraTabPageMeasurement";
			this.xtraTabPageMeasurement.Size = new global::System.Drawing.Size(1003, 464);
			this.xtraTabPageMeasurement.TabPageWidth = 55;
			this.xtraTabPageMeasurement.Text = "Medições";
			// 
			// spliContainer4
			// 
			this.spliContainer4.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.spliContainer4.Horizontal = false;
			this.spliContainer4.Location = new global::System.Drawing.Point(0, 0);
			this.spliContainer4.Name = "spliContainer4";
			// 
			// spliContainer4.Panel1
			// 
			this.spliContainer4.Panel1.Controls.Add(this.editTextMsrSearch);
			this.spliContainer4.Panel1.Controls.Add(this.staticTextMsrSearch);
			this.spliContainer4.Panel1.Controls.Add(this.dataGridMsr);
			this.spliContainer4.Panel1.Text = "Panel1";
			// 
			// spliContainer4.Panel2
			// 
			this.spliContainer4.Panel2.Controls.Add(this.tabControl3);
			this.spliContainer4.Panel2.Text = "Panel2";
			this.spliContainer4.Size = new global::System.Drawing.Size(1003, 464);
			this.spliContainer4.SplitterPosition = 282;
			this.spliContainer4.TabIndex = 1;
			this.spliContainer4.Text = "spliContainer2";
			// 
			// editTextMsrSearch
			// 
			this.editTextMsrSearch.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)
						| global::System.Windows.Forms.AnchorStyles.Left));
			this.editTextMsrSearch.DataSourceInformation = null;
			this.editTextMsrSearch.Location = new global::System.Drawing.Point(103, 5);
			this.editTextMsrSearch.Name = "editTextMsrSearch";
			this.editTextMsrSearch.Properties.Appearance.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.editTextMsrSearch.Properties.Appearance.Options.UseFont = true;
			this.editTextMsrSearch.Properties.Appearance.Options.UseTextOptions = true;
			this.editTextMsrSearch.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Near;
			this.editTextMsrSearch.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextMsrSearch.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.editTextMsrSearch.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.editTextMsrSearch.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(255, 243, 156);
			this.editTextMsrSearch.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.editTextMsrSearch.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.editTextMsrSearch.Properties.AppearanceReadOnly.BackColor = global::System.Drawing.Color.FromArgb(217, 229, 242);
			this.editTextMsrSearch.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.editTextMsrSearch.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.editTextMsrSearch.Properties.AutoHeight = false;
			this.editTextMsrSearch.Properties.NullValuePromptForeColor = global::System.Drawing.Color.DarkGray;
			this.editTextMsrSearch.Properties.NullValuePromptShowForEmptyValue = true;
			this.editTextMsrSearch.Properties.ShowNullValuePromptWhenFocused = true;
			this.editTextMsrSearch.Size = new global::System.Drawing.Size(889, 17);
			this.editTextMsrSearch.TabIndex = 3;
			this.editTextMsrSearch.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
			this.editTextMsrSearch.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.editTextMsrSearch_KeyDown);
			// 
			// staticTextMsrSearch
			// 
			this.staticTextMsrSearch.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.staticTextMsrSearch.LinkedTo = this.editTextMsrSearch;
			this.staticTextMsrSearch.Location = new global::System.Drawing.Point(3, 5);
			this.staticTextMsrSearch.Name = "staticTextMsrSearch";
			this.staticTextMsrSearch.Size = new global::System.Drawing.Size(100, 17);
			this.staticTextMsrSearch.TabIndex = 2;
			this.staticTextMsrSearch.Text = "Pesquisa";
			// 
			// dataGridMsr
			// 
			this.dataGridMsr.Anchor = (global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
						| global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right);
			this.dataGridMsr.DontSavePosition = false;
			this.dataGridMsr.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridMsr.Location = new global::System.Drawing.Point(0, 27);
			this.dataGridMsr.MainView = this.gridViewMsr;
			this.dataGridMsr.Name = "dataGridMsr";
			this.dataGridMsr.Size = new global::System.Drawing.Size(1003, 255);
			this.dataGridMsr.TabIndex = 0;
			this.dataGridMsr.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMsr,
            this.gridView8,
            this.gridView24});
			// 
			// gridViewMsr
			// 
			this.gridViewMsr.DetailHeight = 379;
			this.gridViewMsr.GridControl = this.dataGridMsr;
			this.gridViewMsr.Name = "gridViewMsr";
			this.gridViewMsr.OptionsDetail.EnableMasterViewMode = false;
			this.gridViewMsr.OptionsView.ColumnAutoWidth = false;
			this.gridViewMsr.OptionsView.ShowGroupPanel = false;
			this.gridViewMsr.ColumnWidthChanged += new global::DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewMsr_ColumnWidthChanged);
			this.gridViewMsr.ColumnPositionChanged += new global::System.EventHandler(this.gridViewMsr_ColumnPositionChanged);
			// 
			// gridView8
			// 
			this.gridView8.DetailHeight = 379;
			this.gridView8.GridControl = this.dataGridMsr;
			this.gridView8.Name = "gridView8";
			// 
			// gridView24
			// 
			this.gridView24.DetailHeight = 379;
			this.gridView24.GridControl = this.dataGridMsr;
			this.gridView24.Name = "gridView24";
			// 
			// tabControl3
			// 
			this.tabControl3.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tabControl3.Location = new global::System.Drawing.Point(0, 0);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedTabPage = this.xtraTabPage3;
			this.tabControl3.Size = new global::System.Drawing.Size(1003, 176);
			this.tabControl3.TabIndex = 0;
			this.tabControl3.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.tabPageMsrApprovals});
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.dataGridMsrLine);
			this.xtraTabPage3.MaxTabPageWidth = 100;
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new global::System.Drawing.Size(996, 149);
			this.xtraTabPage3.TabPageWidth = 90;
			this.xtraTabPage3.Text = "Itens do contrato";
			// 
			// dataGridMsrLine
			// 
			this.dataGridMsrLine.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.dataGridMsrLine.DontSavePosition = false;
			this.dataGridMsrLine.Font = new global::System.Drawing.Font("Tahoma", 7.25F);
			this.dataGridMsrLine.Location = new global::System.Drawing.Point(0, 0);
			this.dataGridMsrLine.MainView = this.gridViewMsrLine;
			this.dataGridMsrLine.Name = "dataGridMsrLine";
			this.dataGridMsrLine.Size = new global::System.Drawing.Size(996, 149);
			this.dataGridMsrLine.TabIndex = 4;
			this.dataGridMsrLine.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMsrLine,
            this.gridView7,
            this.gridView23});
			// 
			// gridViewMsrLine
			// 
			this.gridViewMsrLine.DetailHeight = 379;
			this.gridViewMsrLine.GridControl = this.dataGridMsrLine;
			this.gridViewMsrLine.Name = "gridViewMsrLine";
			this.gridViewMsrLine.OptionsDetail.EnableMasterViewMode = false;
		}
	}
}
