/*
 * Sets the form's layout: project code and name editors, then tab pages that split a record grid
 * above approval-level grids with approve/reject buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// The "f0" numeric mask and formats restrict both project editors to whole numbers with no
        /// decimal places.
        /// </summary>
        private void InitializeComponentPart4()
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextProjectCode.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextProjectCode.Properties.Mask.EditMask = "f0";
            this.editTextProjectCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextProjectCode.Size = new System.Drawing.Size(78, 17);
            this.editTextProjectCode.TabIndex = 109;
            this.editTextButtonProjectName.DataSourceInformation = null;
            this.editTextButtonProjectName.Location = new System.Drawing.Point(186, 44);
            this.editTextButtonProjectName.Name = "editTextButtonProjectName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).AutoHeight = false;
            this.editTextButtonProjectName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.editTextButtonProjectName.Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonProjectName.Size = new System.Drawing.Size(273, 17);
            this.editTextButtonProjectName.TabIndex = 110;
            //
            // tabControlContract
            //
            this.tabControlContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlContract.Location = new System.Drawing.Point(0, 0);
            this.tabControlContract.Name = "tabControlContract";
            this.tabControlContract.SelectedTabPage = this.xtraTabPageContract;
            this.tabControlContract.Size = new System.Drawing.Size(1018, 502);
            this.tabControlContract.TabIndex = 0;
            this.tabControlContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageContract,
            this.xtraTabPageAdditive,
            this.xtraTabPageDownPmt,
            this.xtraTabPageMeasurement,
            this.xtraTabPageDisagrament,
            this.xtraTabPageGuarantee,
            this.xtraTabPageMeasurementDocAttach,
            this.xtraTabPageContractModification});
            //
            // xtraTabPageContract
            //
            this.xtraTabPageContract.Controls.Add(this.spliContainerContract);
            this.xtraTabPageContract.Name = "xtraTabPageContract";
            this.xtraTabPageContract.Size = new System.Drawing.Size(1011, 475);
            this.xtraTabPageContract.TabPageWidth = 55;
            this.xtraTabPageContract.Text = "Contrato";
            //
            // spliContainerContract
            //
            this.spliContainerContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerContract.Horizontal = false;
            this.spliContainerContract.Location = new System.Drawing.Point(0, 0);
            this.spliContainerContract.Name = "spliContainerContract";
            this.spliContainerContract.Panel1.Controls.Add(this.dataGridContract);
            this.spliContainerContract.Panel1.Text = "Panel1";
            this.spliContainerContract.Panel2.Controls.Add(this.tabControlApprovalFlowContract);
            this.spliContainerContract.Panel2.Text = "Panel2";
            this.spliContainerContract.Size = new System.Drawing.Size(1011, 475);
            this.spliContainerContract.SplitterPosition = 250;
            this.spliContainerContract.TabIndex = 0;
            this.spliContainerContract.Text = "spliContainer2";
            //
            // dataGridContract
            //
            this.dataGridContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridContract.DontSavePosition = false;
            this.dataGridContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContract.Location = new System.Drawing.Point(0, 0);
            this.dataGridContract.MainView = this.gridViewContract;
            this.dataGridContract.Name = "dataGridContract";
            this.dataGridContract.Size = new System.Drawing.Size(1011, 250);
            this.dataGridContract.TabIndex = 1;
            this.dataGridContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContract});
            //
            // gridViewContract
            //
            this.gridViewContract.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewContract.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewContract.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewContract.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewContract.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewContract.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewContract.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewContract.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewContract.GridControl = this.dataGridContract;
            this.gridViewContract.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewContract.Name = "gridViewContract";
            this.gridViewContract.OptionsDetail.AllowZoomDetail = false;
            this.gridViewContract.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContract.OptionsDetail.ShowDetailTabs = false;
            this.gridViewContract.OptionsDetail.SmartDetailExpand = false;
            this.gridViewContract.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContract.OptionsSelection.MultiSelect = true;
            this.gridViewContract.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewContract.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewContract.OptionsView.ColumnAutoWidth = false;
            this.gridViewContract.OptionsView.ShowGroupPanel = false;
            this.gridViewContract.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewContract_ColumnWidthChanged);
            this.gridViewContract.ColumnPositionChanged += new System.EventHandler(this.gridViewContract_ColumnPositionChanged);
            this.gridViewContract.ColumnFilterChanged += new System.EventHandler(this.gridViewContract_ColumnFilterChanged);
            //
            // tabControlApprovalFlowContract
            //
            this.tabControlApprovalFlowContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlApprovalFlowContract.Location = new System.Drawing.Point(0, 0);
            this.tabControlApprovalFlowContract.Name = "tabControlApprovalFlowContract";
            this.tabControlApprovalFlowContract.SelectedTabPage = this.xtraTabPageContractApprovalSeq;
            this.tabControlApprovalFlowContract.Size = new System.Drawing.Size(1011, 219);
            this.tabControlApprovalFlowContract.TabIndex = 0;
            this.tabControlApprovalFlowContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageContractApprovalSeq,
            this.xtraTabPageContractLines,
            this.xtraTabPageContractGuarantee});
            //
            // xtraTabPageContractApprovalSeq
            //
            this.xtraTabPageContractApprovalSeq.Controls.Add(this.groupBox1);
            this.xtraTabPageContractApprovalSeq.Controls.Add(this.dataGridContractApprovalFlow);
            this.xtraTabPageContractApprovalSeq.Name = "xtraTabPageContractApprovalSeq";
            this.xtraTabPageContractApprovalSeq.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPageContractApprovalSeq.Text = "Níveis de Aprovação";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.buttonContractCorrection);
            this.groupBox1.Controls.Add(this.buttonContractDisapproval);
            this.groupBox1.Controls.Add(this.buttonContractApproval);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 143);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 49);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Opções de aprovação";
            //
            // buttonContractCorrection
            //
            this.buttonContractCorrection.Location = new System.Drawing.Point(168, 19);
            this.buttonContractCorrection.Name = "buttonContractCorrection";
            this.buttonContractCorrection.Size = new System.Drawing.Size(75, 23);
            this.buttonContractCorrection.TabIndex = 2;
            this.buttonContractCorrection.Text = "Correção";
            this.buttonContractCorrection.ToolTip = "Solicitar correção";
            this.buttonContractCorrection.Click += new System.EventHandler(this.buttonContractCorrection_Click);
            //
            // buttonContractDisapproval
            //
            this.buttonContractDisapproval.Location = new System.Drawing.Point(87, 19);
            this.buttonContractDisapproval.Name = "buttonContractDisapproval";
            this.buttonContractDisapproval.Size = new System.Drawing.Size(75, 23);
            this.buttonContractDisapproval.TabIndex = 1;
            this.buttonContractDisapproval.Text = "Reprovar";
            this.buttonContractDisapproval.ToolTip = "Reprovar sequência";
            this.buttonContractDisapproval.Click += new System.EventHandler(this.buttonContractDisapproval_Click);
            //
            // buttonContractApproval
            //
            this.buttonContractApproval.Location = new System.Drawing.Point(6, 19);
            this.buttonContractApproval.Name = "buttonContractApproval";
            this.buttonContractApproval.Size = new System.Drawing.Size(75, 23);
            this.buttonContractApproval.TabIndex = 0;
            this.buttonContractApproval.Text = "Aprovar";
            this.buttonContractApproval.ToolTip = "Aprovar sequência";
            this.buttonContractApproval.Click += new System.EventHandler(this.buttonContractApproval_Click);
            //
            // dataGridContractApprovalFlow
            //
            this.dataGridContractApprovalFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridContractApprovalFlow.DontSavePosition = false;
            this.dataGridContractApprovalFlow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContractApprovalFlow.Location = new System.Drawing.Point(0, 0);
            this.dataGridContractApprovalFlow.MainView = this.gridViewContractApprovalFlow;
            this.dataGridContractApprovalFlow.Name = "dataGridContractApprovalFlow";
            this.dataGridContractApprovalFlow.Size = new System.Drawing.Size(1004, 192);
            this.dataGridContractApprovalFlow.TabIndex = 3;
            this.dataGridContractApprovalFlow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContractApprovalFlow});
            //
            // gridViewContractApprovalFlow
            //
            this.gridViewContractApprovalFlow.GridControl = this.dataGridContractApprovalFlow;
            this.gridViewContractApprovalFlow.Name = "gridViewContractApprovalFlow";
            this.gridViewContractApprovalFlow.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContractApprovalFlow.OptionsView.ColumnAutoWidth = false;
            this.gridViewContractApprovalFlow.OptionsView.ShowGroupPanel = false;
            this.gridViewContractApprovalFlow.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewContractApprovalFlow_ColumnWidthChanged);
            this.gridViewContractApprovalFlow.ColumnPositionChanged += new System.EventHandler(this.gridViewContractApprovalFlow_ColumnPositionChanged);
            //
            // xtraTabPageContractLines
            //
            this.xtraTabPageContractLines.Controls.Add(this.dataGridContractLines);
            this.xtraTabPageContractLines.Name = "xtraTabPageContractLines";
            this.xtraTabPageContractLines.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPageContractLines.Text = "Itens do contrato";
            //
            // dataGridContractLines
            //
            this.dataGridContractLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridContractLines.DontSavePosition = false;
            this.dataGridContractLines.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContractLines.Location = new System.Drawing.Point(0, 0);
            this.dataGridContractLines.MainView = this.gridViewContractLines;
            this.dataGridContractLines.Name = "dataGridContractLines";
            this.dataGridContractLines.Size = new System.Drawing.Size(1004, 192);
            this.dataGridContractLines.TabIndex = 5;
            this.dataGridContractLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContractLines});
            //
            // gridViewContractLines
            //
            this.gridViewContractLines.GridControl = this.dataGridContractLines;
            this.gridViewContractLines.Name = "gridViewContractLines";
            this.gridViewContractLines.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContractLines.OptionsView.ColumnAutoWidth = false;
            this.gridViewContractLines.OptionsView.ShowGroupPanel = false;
            this.gridViewContractLines.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewContractLines_ColumnWidthChanged);
            this.gridViewContractLines.ColumnPositionChanged += new System.EventHandler(this.gridViewContractLines_ColumnPositionChanged);
            //
            // xtraTabPageContractGuarantee
            //
            this.xtraTabPageContractGuarantee.Controls.Add(this.dataGridContractTax);
            this.xtraTabPageContractGuarantee.Name = "xtraTabPageContractGuarantee";
            this.xtraTabPageContractGuarantee.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPageContractGuarantee.Text = "Retenções";
            //
            // dataGridContractTax
            //
            this.dataGridContractTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridContractTax.DontSavePosition = false;
            this.dataGridContractTax.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContractTax.Location = new System.Drawing.Point(0, 0);
            this.dataGridContractTax.MainView = this.gridViewContractTax;
            this.dataGridContractTax.Name = "dataGridContractTax";
            this.dataGridContractTax.Size = new System.Drawing.Size(1004, 192);
            this.dataGridContractTax.TabIndex = 6;
            this.dataGridContractTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContractTax});
            //
            // gridViewContractTax
            //
            this.gridViewContractTax.GridControl = this.dataGridContractTax;
            this.gridViewContractTax.Name = "gridViewContractTax";
            this.gridViewContractTax.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContractTax.OptionsView.ColumnAutoWidth = false;
            this.gridViewContractTax.OptionsView.ShowGroupPanel = false;
            this.gridViewContractTax.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewContractTax_ColumnWidthChanged);
            this.gridViewContractTax.ColumnPositionChanged += new System.EventHandler(this.gridViewContractTax_ColumnPositionChanged);
            //
            // xtraTabPageAdditive
            //
            this.xtraTabPageAdditive.Controls.Add(this.spliContainerAdditive);
            this.xtraTabPageAdditive.Name = "xtraTabPageAdditive";
            this.xtraTabPageAdditive.Size = new System.Drawing.Size(1011, 475);
            this.xtraTabPageAdditive.TabPageWidth = 55;
            this.xtraTabPageAdditive.Text = "Aditivos";
            //
            // spliContainerAdditive
            //
            this.spliContainerAdditive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerAdditive.Horizontal = false;
            this.spliContainerAdditive.Location = new System.Drawing.Point(0, 0);
            this.spliContainerAdditive.Name = "spliContainerAdditive";
            this.spliContainerAdditive.Panel1.Controls.Add(this.dataGridAdditive);
            this.spliContainerAdditive.Panel1.Text = "Panel1";
            this.spliContainerAdditive.Panel2.Controls.Add(this.tabControlApprovalFlowAdditive);
            this.spliContainerAdditive.Panel2.Text = "Panel2";
            this.spliContainerAdditive.Size = new System.Drawing.Size(1011, 475);
            this.spliContainerAdditive.SplitterPosition = 250;
            this.spliContainerAdditive.TabIndex = 3;
            this.spliContainerAdditive.Text = "spliContainer2";
            //
            // dataGridAdditive
            //
            this.dataGridAdditive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridAdditive.DontSavePosition = false;
            this.dataGridAdditive.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridAdditive.Location = new System.Drawing.Point(0, 0);
            this.dataGridAdditive.MainView = this.gridViewAdditive;
            this.dataGridAdditive.Name = "dataGridAdditive";
            this.dataGridAdditive.Size = new System.Drawing.Size(1011, 250);
            this.dataGridAdditive.TabIndex = 0;
            this.dataGridAdditive.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdditive});
            //
            // gridViewAdditive
            //
            this.gridViewAdditive.GridControl = this.dataGridAdditive;
            this.gridViewAdditive.Name = "gridViewAdditive";
            this.gridViewAdditive.OptionsBehavior.ReadOnly = true;
            this.gridViewAdditive.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewAdditive.OptionsSelection.MultiSelect = true;
            this.gridViewAdditive.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewAdditive.OptionsView.ColumnAutoWidth = false;
            this.gridViewAdditive.OptionsView.ShowGroupPanel = false;
            this.gridViewAdditive.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewAdditive_ColumnWidthChanged);
            this.gridViewAdditive.ColumnPositionChanged += new System.EventHandler(this.gridViewAdditive_ColumnPositionChanged);
            this.gridViewAdditive.ColumnFilterChanged += new System.EventHandler(this.gridViewAdditive_ColumnFilterChanged);
            //
            // tabControlApprovalFlowAdditive
            //
            this.tabControlApprovalFlowAdditive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlApprovalFlowAdditive.Location = new System.Drawing.Point(0, 0);
            this.tabControlApprovalFlowAdditive.Name = "tabControlApprovalFlowAdditive";
            this.tabControlApprovalFlowAdditive.SelectedTabPage = this.xtraTabPage2;
            this.tabControlApprovalFlowAdditive.Size = new System.Drawing.Size(1011, 219);
            this.tabControlApprovalFlowAdditive.TabIndex = 0;
            this.tabControlApprovalFlowAdditive.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2,
            this.xtraTabPage8});
            //
            // xtraTabPage2
            //
            this.xtraTabPage2.Controls.Add(this.groupBox2);
            this.xtraTabPage2.Controls.Add(this.dataGridAdditiveSeq);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPage2.Text = "Níveis de Aprovação";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.buttonAdditiveCorrection);
            this.groupBox2.Controls.Add(this.buttonAdditiveDisaproval);
            this.groupBox2.Controls.Add(this.buttonAdditiveAdd);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 143);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1004, 49);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opções de aprovação";
            //
            // buttonAdditiveCorrection
            //
            this.buttonAdditiveCorrection.Location = new System.Drawing.Point(168, 19);
            this.buttonAdditiveCorrection.Name = "buttonAdditiveCorrection";
            this.buttonAdditiveCorrection.Size = new System.Drawing.Size(75, 23);
            this.buttonAdditiveCorrection.TabIndex = 2;
            this.buttonAdditiveCorrection.Text = "Correção";
            this.buttonAdditiveCorrection.ToolTip = "Solicitar correção";
            this.buttonAdditiveCorrection.Click += new System.EventHandler(this.buttonAdditiveCorrection_Click);

            this.buttonAdditiveDisaproval.Location = new System.Drawing.Point(87, 19);
            this.buttonAdditiveDisaproval.Name = "buttonAdditiveDisaproval";
            this.buttonAdditiveDisaproval.Size = new System.Drawing.Size(75, 23);
            this.buttonAdditiveDisaproval.TabIndex = 1;
            this.buttonAdditiveDisaproval.Text = "Reprovar";
            this.buttonAdditiveDisaproval.ToolTip = "Reprovar sequência";
            this.buttonAdditiveDisaproval.Click += new System.EventHandler(this.buttonAdditiveDisaproval_Click);

            this.buttonAdditiveAdd.Location = new System.Drawing.Point(6, 19);
            this.buttonAdditiveAdd.Name = "buttonAdditiveAdd";
            this.buttonAdditiveAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdditiveAdd.TabIndex = 0;
            this.buttonAdditiveAdd.Text = "Aprovar";
            this.buttonAdditiveAdd.ToolTip = "Aprovar sequência";
            this.buttonAdditiveAdd.Click += new System.EventHandler(this.buttonAdditiveAdd_Click);
            //
            // dataGridAdditiveSeq
            //
            this.dataGridAdditiveSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridAdditiveSeq.DontSavePosition = false;
            this.dataGridAdditiveSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridAdditiveSeq.Location = new System.Drawing.Point(0, 0);
            this.dataGridAdditiveSeq.MainView = this.gridViewAddiveSeq;
            this.dataGridAdditiveSeq.Name = "dataGridAdditiveSeq";
            this.dataGridAdditiveSeq.Size = new System.Drawing.Size(1004, 192);
            this.dataGridAdditiveSeq.TabIndex = 3;
            this.dataGridAdditiveSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAddiveSeq});
            //
            // gridViewAddiveSeq
            //
            this.gridViewAddiveSeq.GridControl = this.dataGridAdditiveSeq;
            this.gridViewAddiveSeq.Name = "gridViewAddiveSeq";
            this.gridViewAddiveSeq.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewAddiveSeq.OptionsView.ColumnAutoWidth = false;
            this.gridViewAddiveSeq.OptionsView.ShowGroupPanel = false;
            this.gridViewAddiveSeq.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewAddiveSeq_ColumnWidthChanged);
            this.gridViewAddiveSeq.ColumnPositionChanged += new System.EventHandler(this.gridViewAddiveSeq_ColumnPositionChanged);
            //
            // xtraTabPage8
            //
            this.xtraTabPage8.Controls.Add(this.dataGridAdditiveLine);
            this.xtraTabPage8.Name = "xtraTabPage8";
            this.xtraTabPage8.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPage8.Text = "Itens do aditivo";
            //
            // dataGridAdditiveLine
            //
            this.dataGridAdditiveLine.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dataGridAdditiveLine.DontSavePosition = false;
            this.dataGridAdditiveLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridAdditiveLine.Location = new System.Drawing.Point(0, 0);
            this.dataGridAdditiveLine.MainView = this.gridViewAdditiveLine;
            this.dataGridAdditiveLine.Name = "dataGridAdditiveLine";
            this.dataGridAdditiveLine.Size = new System.Drawing.Size(1006, 193);
            this.dataGridAdditiveLine.TabIndex = 1;
            this.dataGridAdditiveLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdditiveLine});
            //
            // gridViewAdditiveLine
            //
            this.gridViewAdditiveLine.GridControl = this.dataGridAdditiveLine;
            this.gridViewAdditiveLine.Name = "gridViewAdditiveLine";
            this.gridViewAdditiveLine.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewAdditiveLine.OptionsView.ColumnAutoWidth = false;
            this.gridViewAdditiveLine.OptionsView.ShowGroupPanel = false;
            this.gridViewAdditiveLine.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewAdditiveLine_ColumnWidthChanged);
            this.gridViewAdditiveLine.ColumnPositionChanged += new System.EventHandler(this.gridViewAdditiveLine_ColumnPositionChanged);
            //
            // xtraTabPageDownPmt
            //
            this.xtraTabPageDownPmt.Controls.Add(this.spliContainerDownPay);
            this.xtraTabPageDownPmt.Name = "xtraTabPageDownPmt";
            this.xtraTabPageDownPmt.Size = new System.Drawing.Size(1011, 475);
            this.xtraTabPageDownPmt.TabPageWidth = 55;
            this.xtraTabPageDownPmt.Text = "Adiantamento";
            //
            // spliContainerDownPay
            //
            this.spliContainerDownPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerDownPay.Horizontal = false;
            this.spliContainerDownPay.Location = new System.Drawing.Point(0, 0);
            this.spliContainerDownPay.Name = "spliContainerDownPay";
            this.spliContainerDownPay.Panel1.Controls.Add(this.dataGridDownPayment);
            this.spliContainerDownPay.Panel1.Text = "Panel1";
            this.spliContainerDownPay.Panel2.Controls.Add(this.tabControlApprovalFlowDownPay);
            this.spliContainerDownPay.Panel2.Text = "Panel2";
            this.spliContainerDownPay.Size = new System.Drawing.Size(1011, 475);
            this.spliContainerDownPay.SplitterPosition = 250;
            this.spliContainerDownPay.TabIndex = 4;
            this.spliContainerDownPay.Text = "spliContainer3";
            //
            // dataGridDownPayment
            //
            this.dataGridDownPayment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridDownPayment.DontSavePosition = false;
            this.dataGridDownPayment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridDownPayment.Location = new System.Drawing.Point(0, 0);
            this.dataGridDownPayment.MainView = this.gridViewDownPayment;
            this.dataGridDownPayment.Name = "dataGridDownPayment";
            this.dataGridDownPayment.Size = new System.Drawing.Size(1011, 250);
            this.dataGridDownPayment.TabIndex = 0;
            this.dataGridDownPayment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDownPayment});
            //
            // gridViewDownPayment
            //
            this.gridViewDownPayment.GridControl = this.dataGridDownPayment;
            this.gridViewDownPayment.Name = "gridViewDownPayment";
            this.gridViewDownPayment.OptionsBehavior.ReadOnly = true;
            this.gridViewDownPayment.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDownPayment.OptionsView.ShowGroupPanel = false;
            this.gridViewDownPayment.OptionsView.ColumnAutoWidth = false;
            this.gridViewDownPayment.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewDownPayment_ColumnWidthChanged);
            this.gridViewDownPayment.ColumnPositionChanged += new System.EventHandler(this.gridViewDownPayment_ColumnPositionChanged);
            this.gridViewDownPayment.ColumnFilterChanged += new System.EventHandler(this.gridViewDownPayment_ColumnFilterChanged);
            //
            // tabControlApprovalFlowDownPay
            //
            this.tabControlApprovalFlowDownPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlApprovalFlowDownPay.Location = new System.Drawing.Point(0, 0);
            this.tabControlApprovalFlowDownPay.Name = "tabControlApprovalFlowDownPay";
            this.tabControlApprovalFlowDownPay.SelectedTabPage = this.xtraTabPage1;
            this.tabControlApprovalFlowDownPay.Size = new System.Drawing.Size(1011, 219);
            this.tabControlApprovalFlowDownPay.TabIndex = 0;
            this.tabControlApprovalFlowDownPay.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            //
            // xtraTabPage1
            //
            this.xtraTabPage1.Controls.Add(this.groupBox3);
            this.xtraTabPage1.Controls.Add(this.dataGridDownPaymentSeq);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPage1.Text = "Níveis de Aprovação";
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.buttonDownPmtDisaproval);
            this.groupBox3.Controls.Add(this.buttonDownPmtAproval);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(0, 143);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1004, 49);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Opções de aprovação";
            //
            // buttonDownPmtDisaproval
            //
            this.buttonDownPmtDisaproval.Location = new System.Drawing.Point(87, 19);
            this.buttonDownPmtDisaproval.Name = "buttonDownPmtDisaproval";
            this.buttonDownPmtDisaproval.Size = new System.Drawing.Size(75, 23);
            this.buttonDownPmtDisaproval.TabIndex = 1;
            this.buttonDownPmtDisaproval.Text = "Reprovar";
            this.buttonDownPmtDisaproval.ToolTip = "Reprovar sequência";
            this.buttonDownPmtDisaproval.Click += new System.EventHandler(this.buttonDownPmtDisaproval_Click);
            //
            // buttonDownPmtAproval
            //
            this.buttonDownPmtAproval.Location = new System.Drawing.Point(6, 19);
            this.buttonDownPmtAproval.Name = "buttonDownPmtAproval";
            this.buttonDownPmtAproval.Size = new System.Drawing.Size(75, 23);
            this.buttonDownPmtAproval.TabIndex = 0;
            this.buttonDownPmtAproval.Text = "Aprovar";
            this.buttonDownPmtAproval.ToolTip = "Aprovar sequência";
            this.buttonDownPmtAproval.Click += new System.EventHandler(this.buttonDownPmtAproval_Click);
            //
            // dataGridDownPaymentSeq
            //
            this.dataGridDownPaymentSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridDownPaymentSeq.DontSavePosition = false;
            this.dataGridDownPaymentSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridDownPaymentSeq.Location = new System.Drawing.Point(0, 0);
            this.dataGridDownPaymentSeq.MainView = this.gridViewDownPaymentSeq;
            this.dataGridDownPaymentSeq.Name = "dataGridDownPaymentSeq";
            this.dataGridDownPaymentSeq.Size = new System.Drawing.Size(1004, 192);
            this.dataGridDownPaymentSeq.TabIndex = 3;
            this.dataGridDownPaymentSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDownPaymentSeq});
            //
            // gridViewDownPaymentSeq
            //
            this.gridViewDownPaymentSeq.GridControl = this.dataGridDownPaymentSeq;
            this.gridViewDownPaymentSeq.Name = "gridViewDownPaymentSeq";
            this.gridViewDownPaymentSeq.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDownPaymentSeq.OptionsView.ColumnAutoWidth = false;
            this.gridViewDownPaymentSeq.OptionsView.ShowGroupPanel = false;
            this.gridViewDownPaymentSeq.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewDownPaymentSeq_ColumnWidthChanged);
            this.gridViewDownPaymentSeq.ColumnPositionChanged += new System.EventHandler(this.gridViewDownPaymentSeq_ColumnPositionChanged);
            //
            // xtraTabPageMeasurement (Medições)
            //
            this.xtraTabPageMeasurement.Controls.Add(this.spliContainerMsr);
            this.xtraTabPageMeasurement.Name = "xtraTabPageMeasurement";
            this.xtraTabPageMeasurement.Size = new System.Drawing.Size(1011, 475);
            this.xtraTabPageMeasurement.TabPageWidth = 55;
            this.xtraTabPageMeasurement.Text = "Medições";
            //
            // spliContainerMsr
            //
            this.spliContainerMsr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerMsr.Horizontal = false;
            this.spliContainerMsr.Location = new System.Drawing.Point(0, 0);
            this.spliContainerMsr.Name = "spliContainerMsr";
            this.spliContainerMsr.Panel1.Controls.Add(this.dataGridMsr);
            this.spliContainerMsr.Panel1.Text = "Panel1";
            this.spliContainerMsr.Panel2.Controls.Add(this.tabControlApprovalFlowMsr);
            this.spliContainerMsr.Panel2.Text = "Panel2";
            this.spliContainerMsr.Size = new System.Drawing.Size(1011, 475);
            this.spliContainerMsr.SplitterPosition = 250;
            this.spliContainerMsr.TabIndex = 1;
            this.spliContainerMsr.Text = "spliContainer2";
            //
            // dataGridMsr
            //
            this.dataGridMsr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridMsr.DontSavePosition = false;
            this.dataGridMsr.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridMsr.Location = new System.Drawing.Point(0, 0);
            this.dataGridMsr.MainView = this.gridViewMsr;
            this.dataGridMsr.Name = "dataGridMsr";
            this.dataGridMsr.Size = new System.Drawing.Size(1011, 250);
            this.dataGridMsr.TabIndex = 0;
            this.dataGridMsr.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMsr});
            //
            // gridViewMsr
            //
            this.gridViewMsr.GridControl = this.dataGridMsr;
            this.gridViewMsr.Name = "gridViewMsr";
            this.gridViewMsr.OptionsBehavior.ReadOnly = true;
            this.gridViewMsr.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewMsr.OptionsSelection.MultiSelect = true;
            this.gridViewMsr.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewMsr.OptionsView.ColumnAutoWidth = false;
            this.gridViewMsr.OptionsView.ShowGroupPanel = false;
            this.gridViewMsr.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewMsr_ColumnWidthChanged);
            this.gridViewMsr.ColumnPositionChanged += new System.EventHandler(this.gridViewMsr_ColumnPositionChanged);
            this.gridViewMsr.ColumnFilterChanged += new System.EventHandler(this.gridViewMsr_ColumnFilterChanged);
            //
            // tabControlApprovalFlowMsr
            //
            this.tabControlApprovalFlowMsr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlApprovalFlowMsr.Location = new System.Drawing.Point(0, 0);
            this.tabControlApprovalFlowMsr.Name = "tabControlApprovalFlowMsr";
            this.tabControlApprovalFlowMsr.SelectedTabPage = this.xtraTabPage4;
            this.tabControlApprovalFlowMsr.Size = new System.Drawing.Size(1011, 219);
            this.tabControlApprovalFlowMsr.TabIndex = 0;
            this.tabControlApprovalFlowMsr.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage4,
            this.xtraTabPage3});
            //
            // xtraTabPage4
            //
            this.xtraTabPage4.Controls.Add(this.groupBox4);
            this.xtraTabPage4.Controls.Add(this.dataGridMsrSeq);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPage4.Text = "Níveis de Aprovação";
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.buttonMsrCorrection);
            this.groupBox4.Controls.Add(this.buttonMsrDisaproval);
            this.groupBox4.Controls.Add(this.buttonMsrApproval);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Location = new System.Drawing.Point(0, 143);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1004, 49);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Opções de aprovação";
            //
            // buttonMsrCorrection
            //
            this.buttonMsrCorrection.Location = new System.Drawing.Point(168, 19);
            this.buttonMsrCorrection.Name = "buttonMsrCorrection";
            this.buttonMsrCorrection.Size = new System.Drawing.Size(75, 23);
            this.buttonMsrCorrection.TabIndex = 2;
            this.buttonMsrCorrection.Text = "Correção";
            this.buttonMsrCorrection.ToolTip = "Solicitar correção";
            this.buttonMsrCorrection.Click += new System.EventHandler(this.buttonMsrCorrection_Click);
            //
            // buttonMsrDisaproval
            //
            this.buttonMsrDisaproval.Location = new System.Drawing.Point(87, 19);
            this.buttonMsrDisaproval.Name = "buttonMsrDisaproval";
            this.buttonMsrDisaproval.Size = new System.Drawing.Size(75, 23);
            this.buttonMsrDisaproval.TabIndex = 1;
            this.buttonMsrDisaproval.Text = "Reprovar";
            this.buttonMsrDisaproval.ToolTip = "Reprovar sequência";
            this.buttonMsrDisaproval.Click += new System.EventHandler(this.buttonMsrDisaproval_Click);
            //
            // buttonMsrApproval
            //
            this.buttonMsrApproval.Location = new System.Drawing.Point(6, 19);
            this.buttonMsrApproval.Name = "buttonMsrApproval";
            this.buttonMsrApproval.Size = new System.Drawing.Size(75, 23);
            this.buttonMsrApproval.TabIndex = 0;
            this.buttonMsrApproval.Text = "Aprovar";
            this.buttonMsrApproval.ToolTip = "Aprovar sequência";
            this.buttonMsrApproval.Click += new System.EventHandler(this.buttonMsrApproval_Click);
            //
            // dataGridMsrSeq
            //
            this.dataGridMsrSeq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridMsrSeq.DontSavePosition = false;
            this.dataGridMsrSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridMsrSeq.Location = new System.Drawing.Point(0, 0);
            this.dataGridMsrSeq.MainView = this.gridViewMsrSeq;
            this.dataGridMsrSeq.Name = "dataGridMsrSeq";
            this.dataGridMsrSeq.Size = new System.Drawing.Size(1004, 192);
            this.dataGridMsrSeq.TabIndex = 3;
            this.dataGridMsrSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMsrSeq});
            //
            // gridViewMsrSeq
            //
            this.gridViewMsrSeq.GridControl = this.dataGridMsrSeq;
            this.gridViewMsrSeq.Name = "gridViewMsrSeq";
            this.gridViewMsrSeq.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewMsrSeq.OptionsView.ColumnAutoWidth = false;
            this.gridViewMsrSeq.OptionsView.ShowGroupPanel = false;
            this.gridViewMsrSeq.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewMsrSeq_ColumnWidthChanged);
            this.gridViewMsrSeq.ColumnPositionChanged += new System.EventHandler(this.gridViewMsrSeq_ColumnPositionChanged);
            //
            // xtraTabPage3
            //
            this.xtraTabPage3.Controls.Add(this.dataGridMsrLine);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(1004, 192);
            this.xtraTabPage3.Text = "Itens da Medição";
            //
            // dataGridMsrLine
            //
            this.dataGridMsrLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridMsrLine.DontSavePosition = false;
            this.dataGridMsrLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridMsrLine.Location = new System.Drawing.Point(0, 0);
            this.dataGridMsrLine.MainView = this.gridViewMsrLine;
            this.dataGridMsrLine.Name = "dataGridMsrLine";
            this.dataGridMsrLine.Size = new System.Drawing.Size(1004, 192);
            this.dataGridMsrLine.TabIndex = 4;
            this.dataGridMsrLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMsrLine});
            //
            // gridViewMsrLine
            //
            this.gridViewMsrLine.GridControl = this.dataGridMsrLine;
            this.gridViewMsrLine.Name = "gridViewMsrLine";
            this.gridViewMsrLine.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewMsrLine.OptionsView.ColumnAutoWidth = false;
            this.gridViewMsrLine.OptionsView.ShowGroupPanel = false;
            this.gridViewMsrLine.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gridViewMsrLine_ColumnWidthChanged);
            this.gridViewMsrLine.ColumnPositionChanged += new System.EventHandler(this.gridViewMsrLine_ColumnPositionChanged);
            //
            // xtraTabPageDisagrament (Distrato)
            //
            this.xtraTabPageDisagrament.Controls.Add(this.spliContainerDisagreement);
            this.xtraTabPageDisagrament.Name = "xtraTabPageDisagrament";
            this.xtraTabPageDisagrament.Size = new System.Drawing.Size(1011, 475);
            this.xtraTabPageDisagrament.TabPageWidth = 55;
            this.xtraTabPageDisagrament.Text = "Distrato";
            //
            // spliContainerDisagreement
            //
            this.spliContainerDisagreement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerDisagreement.Horizontal = false;
        }
    }
}
