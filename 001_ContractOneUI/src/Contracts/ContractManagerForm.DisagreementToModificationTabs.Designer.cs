
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;

using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors;
using Obberel.UI;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage 
    {
        private void InitializeComponentPart5()
        {
            gridViewMsrLine.OptionsView.ColumnAutoWidth = false;
            gridViewMsrLine.OptionsView.ShowFooter = true;
            gridViewMsrLine.OptionsView.ShowGroupPanel = false;
            gridViewMsrLine.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewMsrLine_ColumnWidthChanged);
            gridViewMsrLine.ColumnPositionChanged += new System.EventHandler(gridViewMsrLine_ColumnPositionChanged);
            // 
            // gridView7
            // 
            gridView7.DetailHeight = 379;
            gridView7.GridControl = dataGridMsrLine;
            gridView7.Name = "gridView7";
            // 
            // gridView23
            // 
            gridView23.DetailHeight = 379;
            gridView23.GridControl = dataGridMsrLine;
            gridView23.Name = "gridView23";
            // 
            // tabPageMsrApprovals
            // 
            tabPageMsrApprovals.Controls.Add(spliContainer7);
            tabPageMsrApprovals.Name = "tabPageMsrApprovals";
            tabPageMsrApprovals.Size = new System.Drawing.Size(996, 149);
            tabPageMsrApprovals.Text = "Níveis de Aprovação";
            // 
            // spliContainer7
            // 
            spliContainer7.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer7.Dock = DockStyle.Fill;
            spliContainer7.FixedPanel = SplitFixedPanel.Panel2;
            spliContainer7.Location = new System.Drawing.Point(0, 0);
            spliContainer7.Name = "spliContainer7";
            // 
            // spliContainer7.Panel1
            // 
            spliContainer7.Panel1.Controls.Add(gridMsrApprovalFlow);
            spliContainer7.Panel1.Text = "Panel1";
            // 
            // spliContainer7.Panel2
            // 
            spliContainer7.Panel2.Controls.Add(gridMsrSeqUser);
            spliContainer7.Panel2.Text = "Panel2";
            spliContainer7.Size = new System.Drawing.Size(996, 149);
            spliContainer7.SplitterPosition = 252;
            spliContainer7.TabIndex = 0;
            // 
            // gridMsrApprovalFlow
            // 
            gridMsrApprovalFlow.Dock = DockStyle.Fill;
            gridMsrApprovalFlow.DontSavePosition = false;
            gridMsrApprovalFlow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrApprovalFlow.Location = new System.Drawing.Point(0, 0);
            gridMsrApprovalFlow.MainView = viewMsrApprovalFlow;
            gridMsrApprovalFlow.Name = "gridMsrApprovalFlow";
            gridMsrApprovalFlow.Size = new System.Drawing.Size(738, 149);
            gridMsrApprovalFlow.TabIndex = 0;
            gridMsrApprovalFlow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrApprovalFlow });
            // 
            // viewMsrApprovalFlow
            // 
            viewMsrApprovalFlow.DetailHeight = 379;
            viewMsrApprovalFlow.GridControl = gridMsrApprovalFlow;
            viewMsrApprovalFlow.Name = "viewMsrApprovalFlow";
            viewMsrApprovalFlow.OptionsCustomization.AllowFilter = false;
            viewMsrApprovalFlow.OptionsCustomization.AllowGroup = false;
            viewMsrApprovalFlow.OptionsCustomization.AllowSort = false;
            viewMsrApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
            viewMsrApprovalFlow.OptionsDetail.ShowDetailTabs = false;
            viewMsrApprovalFlow.OptionsView.ShowDetailButtons = false;
            viewMsrApprovalFlow.OptionsView.ShowGroupPanel = false;
            // 
            // gridMsrSeqUser
            // 
            gridMsrSeqUser.Dock = DockStyle.Fill;
            gridMsrSeqUser.DontSavePosition = false;
            gridMsrSeqUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrSeqUser.Location = new System.Drawing.Point(0, 0);
            gridMsrSeqUser.MainView = viewMsrSeqUser;
            gridMsrSeqUser.Name = "gridMsrSeqUser";
            gridMsrSeqUser.Size = new System.Drawing.Size(252, 149);
            gridMsrSeqUser.TabIndex = 1;
            gridMsrSeqUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrSeqUser });
            // 
            // viewMsrSeqUser
            // 
            viewMsrSeqUser.DetailHeight = 379;
            viewMsrSeqUser.GridControl = gridMsrSeqUser;
            viewMsrSeqUser.Name = "viewMsrSeqUser";
            viewMsrSeqUser.OptionsCustomization.AllowFilter = false;
            viewMsrSeqUser.OptionsCustomization.AllowGroup = false;
            viewMsrSeqUser.OptionsCustomization.AllowSort = false;
            viewMsrSeqUser.OptionsDetail.EnableMasterViewMode = false;
            viewMsrSeqUser.OptionsDetail.ShowDetailTabs = false;
            viewMsrSeqUser.OptionsView.ShowDetailButtons = false;
            viewMsrSeqUser.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPageDisagrament
            // 
            xtraTabPageDisagrament.Controls.Add(spliContainer5);
            xtraTabPageDisagrament.Name = "xtraTabPageDisagrament";
            xtraTabPageDisagrament.Size = new System.Drawing.Size(1003, 464);
            xtraTabPageDisagrament.TabPageWidth = 55;
            xtraTabPageDisagrament.Text = "Distrato";
            // 
            // spliContainer5
            // 
            spliContainer5.Dock = DockStyle.Fill;
            spliContainer5.Horizontal = false;
            spliContainer5.Location = new System.Drawing.Point(0, 0);
            spliContainer5.Name = "spliContainer5";
            // 
            // spliContainer5.Panel1
            // 
            spliContainer5.Panel1.Controls.Add(editTextDisagrSearch);
            spliContainer5.Panel1.Controls.Add(staticTextDisagrSearch);
            spliContainer5.Panel1.Controls.Add(dataGridDisagr);
            spliContainer5.Panel1.Text = "Panel1";
            // 
            // spliContainer5.Panel2
            // 
            spliContainer5.Panel2.Controls.Add(tabControl4);
            spliContainer5.Panel2.Text = "Panel2";
            spliContainer5.Size = new System.Drawing.Size(1003, 464);
            spliContainer5.SplitterPosition = 282;
            spliContainer5.TabIndex = 2;
            spliContainer5.Text = "spliContainer2";
            // 
            // editTextDisagrSearch
            // 
            editTextDisagrSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            editTextDisagrSearch.DataSourceInformation = null;
            editTextDisagrSearch.Location = new System.Drawing.Point(103, 5);
            editTextDisagrSearch.Name = "editTextDisagrSearch";
            editTextDisagrSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextDisagrSearch.Properties.Appearance.Options.UseFont = true;
            editTextDisagrSearch.Properties.Appearance.Options.UseTextOptions = true;
            editTextDisagrSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextDisagrSearch.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextDisagrSearch.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextDisagrSearch.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextDisagrSearch.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextDisagrSearch.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextDisagrSearch.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextDisagrSearch.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextDisagrSearch.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextDisagrSearch.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextDisagrSearch.Properties.AutoHeight = false;
            editTextDisagrSearch.Properties.NullValuePromptForeColor = System.Drawing.Color.DarkGray;
            editTextDisagrSearch.Properties.NullValuePromptShowForEmptyValue = true;
            editTextDisagrSearch.Properties.ShowNullValuePromptWhenFocused = true;
            editTextDisagrSearch.Size = new System.Drawing.Size(889, 17);
            editTextDisagrSearch.TabIndex = 3;
            editTextDisagrSearch.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
            editTextDisagrSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(editTextDisagrSearch_KeyDown);
            // 
            // staticTextDisagrSearch
            // 
            staticTextDisagrSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticTextDisagrSearch.LinkedTo = editTextDisagrSearch;
            staticTextDisagrSearch.Location = new System.Drawing.Point(3, 5);
            staticTextDisagrSearch.Name = "staticTextDisagrSearch";
            staticTextDisagrSearch.Size = new System.Drawing.Size(100, 17);
            staticTextDisagrSearch.TabIndex = 2;
            staticTextDisagrSearch.Text = "Pesquisa";
            // 
            // dataGridDisagr
            // 
            dataGridDisagr.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridDisagr.DontSavePosition = false;
            dataGridDisagr.Font = new System.Drawing.Font("Tahoma", 7.25F);
            dataGridDisagr.Location = new System.Drawing.Point(0, 27);
            dataGridDisagr.MainView = gridViewDisagreement;
            dataGridDisagr.Name = "dataGridDisagr";
            dataGridDisagr.Size = new System.Drawing.Size(1003, 255);
            dataGridDisagr.TabIndex = 0;
            dataGridDisagr.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewDisagreement, gridView5, gridView21 });
            // 
            // gridViewDisagreement
            // 
            gridViewDisagreement.DetailHeight = 379;
            gridViewDisagreement.GridControl = dataGridDisagr;
            gridViewDisagreement.Name = "gridViewDisagreement";
            gridViewDisagreement.OptionsDetail.EnableMasterViewMode = false;
            gridViewDisagreement.OptionsView.ColumnAutoWidth = false;
            gridViewDisagreement.OptionsView.ShowGroupPanel = false;
            gridViewDisagreement.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewDisagreement_ColumnWidthChanged);
            gridViewDisagreement.ColumnPositionChanged += new System.EventHandler(gridViewDisagreement_ColumnPositionChanged);
            // 
            // gridView5
            // 
            gridView5.DetailHeight = 379;
            gridView5.GridControl = dataGridDisagr;
            gridView5.Name = "gridView5";
            // 
            // gridView21
            // 
            gridView21.DetailHeight = 379;
            gridView21.GridControl = dataGridDisagr;
            gridView21.Name = "gridView21";
            // 
            // tabControl4
            // 
            tabControl4.Dock = DockStyle.Fill;
            tabControl4.Location = new System.Drawing.Point(0, 0);
            tabControl4.Name = "tabControl4";
            tabControl4.SelectedTabPage = xtraTabPage5;
            tabControl4.Size = new System.Drawing.Size(1003, 176);
            tabControl4.TabIndex = 0;
            tabControl4.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage5, tabPageDisagreementApproval });
            // 
            // xtraTabPage5
            // 
            xtraTabPage5.Controls.Add(dataGridDisagrLine);
            xtraTabPage5.MaxTabPageWidth = 100;
            xtraTabPage5.Name = "xtraTabPage5";
            xtraTabPage5.Size = new System.Drawing.Size(996, 149);
            xtraTabPage5.TabPageWidth = 90;
            xtraTabPage5.Text = "Itens do contrato";
            // 
            // dataGridDisagrLine
            // 
            dataGridDisagrLine.Dock = DockStyle.Fill;
            dataGridDisagrLine.DontSavePosition = false;
            dataGridDisagrLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            dataGridDisagrLine.Location = new System.Drawing.Point(0, 0);
            dataGridDisagrLine.MainView = gridViewDisagrLine;
            dataGridDisagrLine.Name = "dataGridDisagrLine";
            dataGridDisagrLine.Size = new System.Drawing.Size(996, 149);
            dataGridDisagrLine.TabIndex = 4;
            dataGridDisagrLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewDisagrLine, gridView4, gridView20 });
            // 
            // gridViewDisagrLine
            // 
            gridViewDisagrLine.DetailHeight = 379;
            gridViewDisagrLine.GridControl = dataGridDisagrLine;
            gridViewDisagrLine.Name = "gridViewDisagrLine";
            gridViewDisagrLine.OptionsDetail.EnableMasterViewMode = false;
            gridViewDisagrLine.OptionsView.ColumnAutoWidth = false;
            gridViewDisagrLine.OptionsView.ShowFooter = true;
            gridViewDisagrLine.OptionsView.ShowGroupPanel = false;
            gridViewDisagrLine.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridViewDisagrLine_ColumnWidthChanged);
            gridViewDisagrLine.ColumnPositionChanged += new System.EventHandler(gridViewDisagrLine_ColumnPositionChanged);
            // 
            // gridView4
            // 
            gridView4.DetailHeight = 379;
            gridView4.GridControl = dataGridDisagrLine;
            gridView4.Name = "gridView4";
            // 
            // gridView20
            // 
            gridView20.DetailHeight = 379;
            gridView20.GridControl = dataGridDisagrLine;
            gridView20.Name = "gridView20";
            // 
            // tabPageDisagreementApproval
            // 
            tabPageDisagreementApproval.Controls.Add(spliContainer10);
            tabPageDisagreementApproval.Name = "tabPageDisagreementApproval";
            tabPageDisagreementApproval.Size = new System.Drawing.Size(996, 149);
            tabPageDisagreementApproval.Text = "Níveis de Aprovação";
            // 
            // spliContainer10
            // 
            spliContainer10.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer10.Dock = DockStyle.Fill;
            spliContainer10.FixedPanel = SplitFixedPanel.Panel2;
            spliContainer10.Location = new System.Drawing.Point(0, 0);
            spliContainer10.Name = "spliContainer10";
            // 
            // spliContainer10.Panel1
            // 
            spliContainer10.Panel1.Controls.Add(gridDisagreementApproval);
            spliContainer10.Panel1.Text = "Panel1";
            // 
            // spliContainer10.Panel2
            // 
            spliContainer10.Panel2.Controls.Add(gridDisagreementSeqUser);
            spliContainer10.Panel2.Text = "Panel2";
            spliContainer10.Size = new System.Drawing.Size(996, 149);
            spliContainer10.SplitterPosition = 251;
            spliContainer10.TabIndex = 2;
            // 
            // gridDisagreementApproval
            // 
            gridDisagreementApproval.Dock = DockStyle.Fill;
            gridDisagreementApproval.DontSavePosition = false;
            gridDisagreementApproval.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridDisagreementApproval.Location = new System.Drawing.Point(0, 0);
            gridDisagreementApproval.MainView = viewDisagreementApproval;
            gridDisagreementApproval.Name = "gridDisagreementApproval";
            gridDisagreementApproval.Size = new System.Drawing.Size(739, 149);
            gridDisagreementApproval.TabIndex = 0;
            gridDisagreementApproval.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDisagreementApproval });
            // 
            // viewDisagreementApproval
            // 
            viewDisagreementApproval.DetailHeight = 379;
            viewDisagreementApproval.GridControl = gridDisagreementApproval;
            viewDisagreementApproval.Name = "viewDisagreementApproval";
            viewDisagreementApproval.OptionsCustomization.AllowFilter = false;
            viewDisagreementApproval.OptionsCustomization.AllowGroup = false;
            viewDisagreementApproval.OptionsCustomization.AllowSort = false;
            viewDisagreementApproval.OptionsDetail.EnableMasterViewMode = false;
            viewDisagreementApproval.OptionsDetail.ShowDetailTabs = false;
            viewDisagreementApproval.OptionsView.ShowDetailButtons = false;
            viewDisagreementApproval.OptionsView.ShowGroupPanel = false;
            // 
            // gridDisagreementSeqUser
            // 
            gridDisagreementSeqUser.Dock = DockStyle.Fill;
            gridDisagreementSeqUser.DontSavePosition = false;
            gridDisagreementSeqUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridDisagreementSeqUser.Location = new System.Drawing.Point(0, 0);
            gridDisagreementSeqUser.MainView = viewDisagreementSeqUser;
            gridDisagreementSeqUser.Name = "gridDisagreementSeqUser";
            gridDisagreementSeqUser.Size = new System.Drawing.Size(251, 149);
            gridDisagreementSeqUser.TabIndex = 1;
            gridDisagreementSeqUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDisagreementSeqUser });
            // 
            // viewDisagreementSeqUser
            // 
            viewDisagreementSeqUser.DetailHeight = 379;
            viewDisagreementSeqUser.GridControl = gridDisagreementSeqUser;
            viewDisagreementSeqUser.Name = "viewDisagreementSeqUser";
            viewDisagreementSeqUser.OptionsCustomization.AllowFilter = false;
            viewDisagreementSeqUser.OptionsCustomization.AllowGroup = false;
            viewDisagreementSeqUser.OptionsCustomization.AllowSort = false;
            viewDisagreementSeqUser.OptionsDetail.EnableMasterViewMode = false;
            viewDisagreementSeqUser.OptionsDetail.ShowDetailTabs = false;
            viewDisagreementSeqUser.OptionsView.ShowDetailButtons = false;
            viewDisagreementSeqUser.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPageGuarantee
            // 
            xtraTabPageGuarantee.Controls.Add(spliContainer6);
            xtraTabPageGuarantee.Name = "xtraTabPageGuarantee";
            xtraTabPageGuarantee.Size = new System.Drawing.Size(1003, 464);
            xtraTabPageGuarantee.TabPageWidth = 55;
            xtraTabPageGuarantee.Text = "Retenção";
            // 
            // spliContainer6
            // 
            spliContainer6.Dock = DockStyle.Fill;
            spliContainer6.Horizontal = false;
            spliContainer6.Location = new System.Drawing.Point(0, 0);
            spliContainer6.Name = "spliContainer6";
            // 
            // spliContainer6.Panel1
            // 
            spliContainer6.Panel1.Controls.Add(editTextGuaranteeSearch);
            spliContainer6.Panel1.Controls.Add(staticTextGuaranteeSearch);
            spliContainer6.Panel1.Controls.Add(dataGridGuarantee);
            spliContainer6.Panel1.Text = "Panel1";
            // 
            // spliContainer6.Panel2
            // 
            spliContainer6.Panel2.Controls.Add(tabControl5);
            spliContainer6.Panel2.Text = "Panel2";
            spliContainer6.Size = new System.Drawing.Size(1003, 464);
            spliContainer6.SplitterPosition = 282;
            spliContainer6.TabIndex = 0;
            // 
            // editTextGuaranteeSearch
            // 
            editTextGuaranteeSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            editTextGuaranteeSearch.DataSourceInformation = null;
            editTextGuaranteeSearch.Location = new System.Drawing.Point(103, 5);
            editTextGuaranteeSearch.Name = "editTextGuaranteeSearch";
            editTextGuaranteeSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextGuaranteeSearch.Properties.Appearance.Options.UseFont = true;
            editTextGuaranteeSearch.Properties.Appearance.Options.UseTextOptions = true;
            editTextGuaranteeSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextGuaranteeSearch.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextGuaranteeSearch.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextGuaranteeSearch.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextGuaranteeSearch.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextGuaranteeSearch.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextGuaranteeSearch.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextGuaranteeSearch.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextGuaranteeSearch.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextGuaranteeSearch.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextGuaranteeSearch.Properties.AutoHeight = false;
            editTextGuaranteeSearch.Properties.NullValuePromptForeColor = System.Drawing.Color.DarkGray;
            editTextGuaranteeSearch.Properties.NullValuePromptShowForEmptyValue = true;
            editTextGuaranteeSearch.Properties.ShowNullValuePromptWhenFocused = true;
            editTextGuaranteeSearch.Size = new System.Drawing.Size(889, 17);
            editTextGuaranteeSearch.TabIndex = 3;
            editTextGuaranteeSearch.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
            editTextGuaranteeSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(editTextGuaranteeSearch_KeyDown);
            // 
            // staticTextGuaranteeSearch
            // 
            staticTextGuaranteeSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            staticTextGuaranteeSearch.LinkedTo = editTextGuaranteeSearch;
            staticTextGuaranteeSearch.Location = new System.Drawing.Point(3, 5);
            staticTextGuaranteeSearch.Name = "staticTextGuaranteeSearch";
            staticTextGuaranteeSearch.Size = new System.Drawing.Size(100, 17);
            staticTextGuaranteeSearch.TabIndex = 2;
            staticTextGuaranteeSearch.Text = "Pesquisa";
            // 
            // dataGridGuarantee
            // 
            dataGridGuarantee.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridGuarantee.DontSavePosition = false;
            dataGridGuarantee.Font = new System.Drawing.Font("Tahoma", 7.25F);
            dataGridGuarantee.Location = new System.Drawing.Point(0, 27);
            dataGridGuarantee.MainView = gridViewGuarantee;
            dataGridGuarantee.Name = "dataGridGuarantee";
            dataGridGuarantee.Size = new System.Drawing.Size(1003, 255);
            dataGridGuarantee.TabIndex = 1;
            dataGridGuarantee.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewGuarantee, gridView2, gridView18 });
            // 
            // gridViewGuarantee
            // 
            gridViewGuarantee.DetailHeight = 379;
            gridViewGuarantee.GridControl = dataGridGuarantee;
            gridViewGuarantee.Name = "gridViewGuarantee";
            gridViewGuarantee.OptionsDetail.EnableMasterViewMode = false;
            gridViewGuarantee.OptionsView.ColumnAutoWidth = false;
            gridViewGuarantee.OptionsView.ShowGroupPanel = false;
            // 
            // gridView2
            // 
            gridView2.DetailHeight = 379;
            gridView2.GridControl = dataGridGuarantee;
            gridView2.Name = "gridView2";
            // 
            // gridView18
            // 
            gridView18.DetailHeight = 379;
            gridView18.GridControl = dataGridGuarantee;
            gridView18.Name = "gridView18";
            // 
            // tabControl5
            // 
            tabControl5.Dock = DockStyle.Fill;
            tabControl5.Location = new System.Drawing.Point(0, 0);
            tabControl5.Name = "tabControl5";
            tabControl5.SelectedTabPage = tabPageGuaranteeApproval;
            tabControl5.Size = new System.Drawing.Size(1003, 176);
            tabControl5.TabIndex = 1;
            tabControl5.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageGuaranteeApproval });
            // 
            // tabPageGuaranteeApproval
            // 
            tabPageGuaranteeApproval.Controls.Add(spliContainer12);
            tabPageGuaranteeApproval.Name = "tabPageGuaranteeApproval";
            tabPageGuaranteeApproval.Size = new System.Drawing.Size(996, 149);
            tabPageGuaranteeApproval.Text = "Níveis de Aprovação";
            // 
            // spliContainer12
            // 
            spliContainer12.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer12.Dock = DockStyle.Fill;
            spliContainer12.FixedPanel = SplitFixedPanel.Panel2;
            spliContainer12.Location = new System.Drawing.Point(0, 0);
            spliContainer12.Name = "spliContainer12";
            // 
            // spliContainer12.Panel1
            // 
            spliContainer12.Panel1.Controls.Add(gridGuaranteeApproval);
            spliContainer12.Panel1.Text = "Panel1";
            // 
            // spliContainer12.Panel2
            // 
            spliContainer12.Panel2.Controls.Add(gridGuaranteeSeqUser);
            spliContainer12.Panel2.Text = "Panel2";
            spliContainer12.Size = new System.Drawing.Size(996, 149);
            spliContainer12.SplitterPosition = 215;
            spliContainer12.TabIndex = 3;
            // 
            // gridGuaranteeApproval
            // 
            gridGuaranteeApproval.Dock = DockStyle.Fill;
            gridGuaranteeApproval.DontSavePosition = false;
            gridGuaranteeApproval.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridGuaranteeApproval.Location = new System.Drawing.Point(0, 0);
            gridGuaranteeApproval.MainView = viewGuaranteeApproval;
            gridGuaranteeApproval.Name = "gridGuaranteeApproval";
            gridGuaranteeApproval.Size = new System.Drawing.Size(775, 149);
            gridGuaranteeApproval.TabIndex = 0;
            gridGuaranteeApproval.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewGuaranteeApproval });
            // 
            // viewGuaranteeApproval
            // 
            viewGuaranteeApproval.DetailHeight = 379;
            viewGuaranteeApproval.GridControl = gridGuaranteeApproval;
            viewGuaranteeApproval.Name = "viewGuaranteeApproval";
            viewGuaranteeApproval.OptionsCustomization.AllowFilter = false;
            viewGuaranteeApproval.OptionsCustomization.AllowGroup = false;
            viewGuaranteeApproval.OptionsCustomization.AllowSort = false;
            viewGuaranteeApproval.OptionsDetail.EnableMasterViewMode = false;
            viewGuaranteeApproval.OptionsDetail.ShowDetailTabs = false;
            viewGuaranteeApproval.OptionsView.ShowDetailButtons = false;
            viewGuaranteeApproval.OptionsView.ShowGroupPanel = false;
            // 
            // gridGuaranteeSeqUser
            // 
            gridGuaranteeSeqUser.Dock = DockStyle.Fill;
            gridGuaranteeSeqUser.DontSavePosition = false;
            gridGuaranteeSeqUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridGuaranteeSeqUser.Location = new System.Drawing.Point(0, 0);
            gridGuaranteeSeqUser.MainView = viewGuaranteeSeqUser;
            gridGuaranteeSeqUser.Name = "gridGuaranteeSeqUser";
            gridGuaranteeSeqUser.Size = new System.Drawing.Size(215, 149);
            gridGuaranteeSeqUser.TabIndex = 1;
            gridGuaranteeSeqUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewGuaranteeSeqUser });
            // 
            // viewGuaranteeSeqUser
            // 
            viewGuaranteeSeqUser.DetailHeight = 379;
            viewGuaranteeSeqUser.GridControl = gridGuaranteeSeqUser;
            viewGuaranteeSeqUser.Name = "viewGuaranteeSeqUser";
            viewGuaranteeSeqUser.OptionsCustomization.AllowFilter = false;
            viewGuaranteeSeqUser.OptionsCustomization.AllowGroup = false;
            viewGuaranteeSeqUser.OptionsCustomization.AllowSort = false;
            viewGuaranteeSeqUser.OptionsDetail.EnableMasterViewMode = false;
            viewGuaranteeSeqUser.OptionsDetail.ShowDetailTabs = false;
            viewGuaranteeSeqUser.OptionsView.ShowDetailButtons = false;
            viewGuaranteeSeqUser.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPageContractModification
            // 
            xtraTabPageContractModification.Controls.Add(spliContainer13);
            xtraTabPageContractModification.Name = "xtraTabPageContractModification";
            xtraTabPageContractModification.Size = new System.Drawing.Size(1003, 464);
            xtraTabPageContractModification.Text = "Alteração Contratual";
            // 
            // spliContainer13
            // 
            spliContainer13.Dock = DockStyle.Fill;
            spliContainer13.Horizontal = false;
            spliContainer13.Location = new System.Drawing.Point(0, 0);
            spliContainer13.Name = "spliContainer13";
            // 
            // spliContainer13.Panel1
            // 
            spliContainer13.Panel1.Controls.Add(editTextSearchContractModification);
            spliContainer13.Panel1.Controls.Add(staticTextSearchContractModification);
            spliContainer13.Panel1.Controls.Add(gridContractModification);
            spliContainer13.Panel1.Text = "Panel1";
            // 
            // spliContainer13.Panel2
            // 
            spliContainer13.Panel2.Controls.Add(tabControl6);
            spliContainer13.Panel2.Text = "Panel2";
            spliContainer13.Size = new System.Drawing.Size(1003, 464);
            spliContainer13.SplitterPosition = 282;
            spliContainer13.TabIndex = 4;
            spliContainer13.Text = "spliContainer13";
            // 
            // editTextSearchContractModification
            // 
            editTextSearchContractModification.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            editTextSearchContractModification.DataSourceInformation = null;
            editTextSearchContractModification.Location = new System.Drawing.Point(103, 5);
            editTextSearchContractModification.Name = "editTextSearchContractModification";
            editTextSearchContractModification.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextSearchContractModification.Properties.Appearance.Options.UseFont = true;
            editTextSearchContractModification.Properties.Appearance.Options.UseTextOptions = true;
            editTextSearchContractModification.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            editTextSearchContractModification.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextSearchContractModification.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextSearchContractModification.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextSearchContractModification.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextSearchContractModification.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextSearchContractModification.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextSearchContractModification.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextSearchContractModification.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextSearchContractModification.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextSearchContractModification.Properties.AutoHeight = false;
            editTextSearchContractModification.Properties.NullValuePromptForeColor = System.Drawing.Color.DarkGray;
            editTextSearchContractModification.Properties.NullValuePromptShowForEmptyValue = true;
            editTextSearchContractModification.Size = new System.Drawing.Size(890, 17);
            editTextSearchContractModification.TabIndex = 3;
            editTextSearchContractModification.ToolTip = "Digite um valor para pesquisa e pressione [Enter]";
            editTextSearchContractModification.KeyDown += new System.Windows.Forms.KeyEventHandler(editTextSearchContractModification_KeyDown);
            // 
            // staticTextSearchContractModification
            // 
            staticTextSearchContractModification.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticTextSearchContractModification.LinkedTo = editTextSearchContractModification;
            staticTextSearchContractModification.Location = new System.Drawing.Point(3, 5);
            staticTextSearchContractModification.Name = "staticTextSearchContractModification";
            staticTextSearchContractModification.Size = new System.Drawing.Size(100, 17);
            staticTextSearchContractModification.TabIndex = 2;
            staticTextSearchContractModification.Text = "Pesquisa";
            // 
            // gridContractModification
            // 
            gridContractModification.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridContractModification.DontSavePosition = false;
            gridContractModification.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContractModification.Location = new System.Drawing.Point(0, 27);
            gridContractModification.MainView = viewContractModification;
            gridContractModification.Name = "gridContractModification";
            gridContractModification.Size = new System.Drawing.Size(1003, 255);
            gridContractModification.TabIndex = 0;
            gridContractModification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContractModification, gridView3, gridView6 });
            // 
            // viewContractModification
            // 
            viewContractModification.DetailHeight = 379;
            viewContractModification.GridControl = gridContractModification;
            viewContractModification.Name = "viewContractModification";
            viewContractModification.OptionsDetail.EnableMasterViewMode = false;
            viewContractModification.OptionsView.ColumnAutoWidth = false;
            viewContractModification.OptionsView.ShowGroupPanel = false;
            // 
            // gridView3
            // 
            gridView3.DetailHeight = 379;
            gridView3.GridControl = gridContractModification;
            gridView3.Name = "gridView3";
            // 
            // gridView6
            // 
            gridView6.DetailHeight = 379;
            gridView6.GridControl = gridContractModification;
            gridView6.Name = "gridView6";
            // 
            // tabControl6
            // 
            tabControl6.Dock = DockStyle.Fill;
            tabControl6.Location = new System.Drawing.Point(0, 0);
            tabControl6.Name = "tabControl6";
            tabControl6.SelectedTabPage = xtraTabPageContractModificationLine;
            tabControl6.Size = new System.Drawing.Size(1003, 176);
            tabControl6.TabIndex = 0;
            tabControl6.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPageContractModificationLine, xtraTabPageContractModificationApproval });
            // 
            // xtraTabPageContractModificationLine
            // 
            xtraTabPageContractModificationLine.Controls.Add(gridContractModificationLine);
            xtraTabPageContractModificationLine.MaxTabPageWidth = 100;
            xtraTabPageContractModificationLine.Name = "xtraTabPageContractModificationLine";
            xtraTabPageContractModificationLine.Size = new System.Drawing.Size(996, 149);
            xtraTabPageContractModificationLine.TabPageWidth = 80;
            xtraTabPageContractModificationLine.Text = "Itens";
            // 
            // gridContractModificationLine
            // 
            gridContractModificationLine.Dock = DockStyle.Fill;
            gridContractModificationLine.DontSavePosition = false;
            gridContractModificationLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContractModificationLine.Location = new System.Drawing.Point(0, 0);
            gridContractModificationLine.MainView = viewContractModificationLine;
            gridContractModificationLine.Name = "gridContractModificationLine";
            gridContractModificationLine.Size = new System.Drawing.Size(996, 149);
            gridContractModificationLine.TabIndex = 2;
            gridContractModificationLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContractModificationLine });
            // 
            // viewContractModificationLine
            // 
            viewContractModificationLine.DetailHeight = 379;
            viewContractModificationLine.GridControl = gridContractModificationLine;
            viewContractModificationLine.Name = "viewContractModificationLine";
            viewContractModificationLine.OptionsDetail.EnableMasterViewMode = false;
            viewContractModificationLine.OptionsView.ColumnAutoWidth = false;
            viewContractModificationLine.OptionsView.ShowFooter = true;
            viewContractModificationLine.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPageContractModificationApproval
            // 
            xtraTabPageContractModificationApproval.Controls.Add(spliContainer14);
            xtraTabPageContractModificationApproval.Name = "xtraTabPageContractModificationApproval";
            xtraTabPageContractModificationApproval.Size = new System.Drawing.Size(996, 149);
            xtraTabPageContractModificationApproval.Text = "Níveis de Aprovação";
            // 
            // spliContainer14
            // 
            spliContainer14.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer14.Dock = DockStyle.Fill;
            spliContainer14.FixedPanel = SplitFixedPanel.Panel2;
            spliContainer14.Location = new System.Drawing.Point(0, 0);
            spliContainer14.Name = "spliContainer14";
            // 
            // spliContainer14.Panel1
            // 
            spliContainer14.Panel1.Controls.Add(gridContractModificationApprovalFlow);
            spliContainer14.Panel1.Text = "Panel1";
            // 
            // spliContainer14.Panel2
            // 
            spliContainer14.Panel2.Controls.Add(gridContractModificationSeqUser);
            spliContainer14.Panel2.Text = "Panel2";
            spliContainer14.Size = new System.Drawing.Size(996, 149);
            spliContainer14.SplitterPosition = 251;
            spliContainer14.TabIndex = 1;
            // 
            // gridContractModificationApprovalFlow
            // 
            gridContractModificationApprovalFlow.Dock = DockStyle.Fill;
            gridContractModificationApprovalFlow.DontSavePosition = false;
            gridContractModificationApprovalFlow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContractModificationApprovalFlow.Location = new System.Drawing.Point(0, 0);
            gridContractModificationApprovalFlow.MainView = viewContractModificationApprovalFlow;
            gridContractModificationApprovalFlow.Name = "gridContractModificationApprovalFlow";
            gridContractModificationApprovalFlow.Size = new System.Drawing.Size(739, 149);
            gridContractModificationApprovalFlow.TabIndex = 0;
            gridContractModificationApprovalFlow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContractModificationApprovalFlow });
            // 
            // viewContractModificationApprovalFlow
            // 
            viewContractModificationApprovalFlow.DetailHeight = 379;
            viewContractModificationApprovalFlow.GridControl = gridContractModificationApprovalFlow;
            viewContractModificationApprovalFlow.Name = "viewContractModificationApprovalFlow";
            viewContractModificationApprovalFlow.OptionsCustomization.AllowFilter = false;
            viewContractModificationApprovalFlow.OptionsCustomization.AllowGroup = false;
            viewContractModificationApprovalFlow.OptionsCustomization.AllowSort = false;
            viewContractModificationApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
            viewContractModificationApprovalFlow.OptionsDetail.ShowDetailTabs = false;
            viewContractModificationApprovalFlow.OptionsView.ShowDetailButtons = false;
            viewContractModificationApprovalFlow.OptionsView.ShowGroupPanel = false;
            // 
            // gridContractModificationSeqUser
            // 
            gridContractModificationSeqUser.Dock = DockStyle.Fill;
            gridContractModificationSeqUser.DontSavePosition = false;
            gridContractModificationSeqUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContractModificationSeqUser.Location = new System.Drawing.Point(0, 0);
            gridContractModificationSeqUser.MainView = viewContractModificationSeqUser;
            gridContractModificationSeqUser.Name = "gridContractModificationSeqUser";
            gridContractModificationSeqUser.Size = new System.Drawing.Size(251, 149);
            gridContractModificationSeqUser.TabIndex = 1;
            gridContractModificationSeqUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContractModificationSeqUser });
            // 
            // viewContractModificationSeqUser
            // 
            viewContractModificationSeqUser.DetailHeight = 379;
            viewContractModificationSeqUser.GridControl = gridContractModificationSeqUser;
            viewContractModificationSeqUser.Name = "viewContractModificationSeqUser";
            viewContractModificationSeqUser.OptionsCustomization.AllowFilter = false;
            viewContractModificationSeqUser.OptionsCustomization.AllowGroup = false;
            viewContractModificationSeqUser.OptionsCustomization.AllowSort = false;
            viewContractModificationSeqUser.OptionsDetail.EnableMasterViewMode = false;
            viewContractModificationSeqUser.OptionsDetail.ShowDetailTabs = false;
            viewContractModificationSeqUser.OptionsView.ShowDetailButtons = false;
            viewContractModificationSeqUser.OptionsView.ShowGroupPanel = false;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonOK.Location = new System.Drawing.Point(6, 558);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 23);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // ContractManagerForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1182, 586);
            Controls.Add(buttonOK);
            Controls.Add(spliContainer1);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            Name = "ContractManagerForm";
            this.Text = "Gestão de contratos";
        }

        
    }
}
