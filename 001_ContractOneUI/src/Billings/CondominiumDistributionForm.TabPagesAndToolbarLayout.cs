/*
 * Finishes the form's designer setup by configuring the remaining tab grids, the total fields and
 * the billing-options popup menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Obberel.UI;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Obberel.UI.Form
    {
        /// <summary>
        /// Also calls EndInit and ResumeLayout for controls of the whole form, not only the ones
        /// configured here.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondominiumDistributionForm));
            this.gridMeasurement.Name = "gridMeasurement";
            this.gridMeasurement.Size = new System.Drawing.Size(347, 103);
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
            this.tabPageExpense.Size = new System.Drawing.Size(347, 103);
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
            this.gridExpense.Size = new System.Drawing.Size(347, 103);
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
            this.tabPageExpression.Size = new System.Drawing.Size(347, 103);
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
            this.gridExpression.Size = new System.Drawing.Size(347, 103);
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
            this.tabPageCalcSaleReport.Size = new System.Drawing.Size(347, 103);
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
            this.gridCalcSaleReport.Size = new System.Drawing.Size(347, 103);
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
            this.tabPageExpApp.Size = new System.Drawing.Size(347, 103);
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
            this.gridExpApp.Size = new System.Drawing.Size(347, 103);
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
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.editMemoAllowInfo);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(0, 0);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Cálculo do valor para faturamento";
            // 
            // editMemoAllowInfo
            // 
            this.editMemoAllowInfo.DataSourceInformation = null;
            this.editMemoAllowInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editMemoAllowInfo.Enabled = false;
            this.editMemoAllowInfo.Location = new System.Drawing.Point(3, 17);
            this.editMemoAllowInfo.Name = "editMemoAllowInfo";
            this.editMemoAllowInfo.Size = new System.Drawing.Size(0, 0);
            this.editMemoAllowInfo.TabIndex = 0;
            // 
            // tabPagePartialAllowed
            // 
            this.tabPagePartialAllowed.Controls.Add(this.spliContainer1);
            this.tabPagePartialAllowed.Name = "tabPagePartialAllowed";
            this.tabPagePartialAllowed.Size = new System.Drawing.Size(843, 340);
            this.tabPagePartialAllowed.Text = "Liberação Parcial";
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridMsrPartialAllow);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.gridDistPartial);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(843, 340);
            this.spliContainer1.SplitterPosition = 136;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // gridMsrPartialAllow
            // 
            this.gridMsrPartialAllow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMsrPartialAllow.DontSavePosition = false;
            this.gridMsrPartialAllow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMsrPartialAllow.Location = new System.Drawing.Point(0, 0);
            this.gridMsrPartialAllow.MainView = this.viewMsrPartialAllow;
            this.gridMsrPartialAllow.Name = "gridMsrPartialAllow";
            this.gridMsrPartialAllow.Size = new System.Drawing.Size(843, 198);
            this.gridMsrPartialAllow.TabIndex = 1;
            this.gridMsrPartialAllow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrPartialAllow});
            // 
            // viewMsrPartialAllow
            // 
            this.viewMsrPartialAllow.GridControl = this.gridMsrPartialAllow;
            this.viewMsrPartialAllow.Name = "viewMsrPartialAllow";
            this.viewMsrPartialAllow.OptionsSelection.MultiSelect = true;
            this.viewMsrPartialAllow.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewMsrPartialAllow.OptionsView.ColumnAutoWidth = false;
            this.viewMsrPartialAllow.OptionsView.ShowDetailButtons = false;
            this.viewMsrPartialAllow.OptionsView.ShowGroupPanel = false;
            // 
            // gridDistPartial
            // 
            this.gridDistPartial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDistPartial.DontSavePosition = false;
            this.gridDistPartial.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDistPartial.Location = new System.Drawing.Point(0, 0);
            this.gridDistPartial.MainView = this.viewDistPartial;
            this.gridDistPartial.Name = "gridDistPartial";
            this.gridDistPartial.Size = new System.Drawing.Size(843, 136);
            this.gridDistPartial.TabIndex = 1;
            this.gridDistPartial.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDistPartial});
            // 
            // viewDistPartial
            // 
            this.viewDistPartial.GridControl = this.gridDistPartial;
            this.viewDistPartial.Name = "viewDistPartial";
            this.viewDistPartial.OptionsView.ColumnAutoWidth = false;
            this.viewDistPartial.OptionsView.ShowDetailButtons = false;
            this.viewDistPartial.OptionsView.ShowFooter = true;
            this.viewDistPartial.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageMsrOrder
            // 
            this.tabPageMsrOrder.Controls.Add(this.gridMsrOrder);
            this.tabPageMsrOrder.Name = "tabPageMsrOrder";
            this.tabPageMsrOrder.Size = new System.Drawing.Size(843, 340);
            this.tabPageMsrOrder.Text = "Faturar";
            // 
            // gridMsrOrder
            // 
            this.gridMsrOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMsrOrder.DontSavePosition = false;
            this.gridMsrOrder.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMsrOrder.Location = new System.Drawing.Point(0, 0);
            this.gridMsrOrder.MainView = this.viewMsrOrder;
            this.gridMsrOrder.Name = "gridMsrOrder";
            this.gridMsrOrder.Size = new System.Drawing.Size(843, 340);
            this.gridMsrOrder.TabIndex = 0;
            this.gridMsrOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrOrder});
            // 
            // viewMsrOrder
            // 
            this.viewMsrOrder.GridControl = this.gridMsrOrder;
            this.viewMsrOrder.Name = "viewMsrOrder";
            this.viewMsrOrder.OptionsSelection.MultiSelect = true;
            this.viewMsrOrder.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewMsrOrder.OptionsView.ColumnAutoWidth = false;
            this.viewMsrOrder.OptionsView.ShowDetailButtons = false;
            // 
            // tabPageMsrInvoice
            // 
            this.tabPageMsrInvoice.Controls.Add(this.gridMsrInvoice);
            this.tabPageMsrInvoice.Name = "tabPageMsrInvoice";
            this.tabPageMsrInvoice.Size = new System.Drawing.Size(843, 340);
            this.tabPageMsrInvoice.Text = "Faturados";
            // 
            // gridMsrInvoice
            // 
            this.gridMsrInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMsrInvoice.DontSavePosition = false;
            this.gridMsrInvoice.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMsrInvoice.Location = new System.Drawing.Point(0, 0);
            this.gridMsrInvoice.MainView = this.viewMsrInvoice;
            this.gridMsrInvoice.Name = "gridMsrInvoice";
            this.gridMsrInvoice.Size = new System.Drawing.Size(843, 340);
            this.gridMsrInvoice.TabIndex = 0;
            this.gridMsrInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrInvoice});
            // 
            // viewMsrInvoice
            // 
            this.viewMsrInvoice.GridControl = this.gridMsrInvoice;
            this.viewMsrInvoice.Name = "viewMsrInvoice";
            this.viewMsrInvoice.OptionsSelection.MultiSelect = true;
            this.viewMsrInvoice.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewMsrInvoice.OptionsView.ColumnAutoWidth = false;
            this.viewMsrInvoice.OptionsView.ShowDetailButtons = false;
            // 
            // txtTotal
            // 
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.DataSourceInformation = null;
            this.txtTotal.DataType = Obberel.UI.BoDataType.bodt_double;
            this.txtTotal.Enabled = false;
            this.txtTotal.Location = new System.Drawing.Point(896, 9);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Properties.AllowMouseWheel = false;
            this.txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotal.Properties.Appearance.Options.UseFont = true;
            this.txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AutoHeight = false;
            this.txtTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotal.Properties.EditFormat.FormatString = "n2";
            this.txtTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotal.Properties.Mask.EditMask = "n2";
            this.txtTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotal.Size = new System.Drawing.Size(100, 17);
            this.txtTotal.TabIndex = 68;
            // 
            // staticText10
            // 
            this.staticText10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText10.ForeColor = System.Drawing.Color.DimGray;
            this.staticText10.LinkedTo = this.txtTotal;
            this.staticText10.Location = new System.Drawing.Point(852, 9);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(44, 17);
            this.staticText10.TabIndex = 67;
            this.staticText10.Text = "Total";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(0, 6);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 18;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // txtSelectedTotal
            // 
            this.txtSelectedTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelectedTotal.DataSourceInformation = null;
            this.txtSelectedTotal.DataType = Obberel.UI.BoDataType.bodt_double;
            this.txtSelectedTotal.Enabled = false;
            this.txtSelectedTotal.Location = new System.Drawing.Point(742, 9);
            this.txtSelectedTotal.Name = "txtSelectedTotal";
            this.txtSelectedTotal.Properties.AllowMouseWheel = false;
            this.txtSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSelectedTotal.Properties.Appearance.Options.UseFont = true;
            this.txtSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSelectedTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSelectedTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AutoHeight = false;
            this.txtSelectedTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtSelectedTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSelectedTotal.Properties.EditFormat.FormatString = "n2";
            this.txtSelectedTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSelectedTotal.Properties.Mask.EditMask = "n2";
            this.txtSelectedTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSelectedTotal.Size = new System.Drawing.Size(100, 17);
            this.txtSelectedTotal.TabIndex = 66;
            // 
            // lbDocSelectedTotal
            // 
            this.lbDocSelectedTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDocSelectedTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDocSelectedTotal.ForeColor = System.Drawing.Color.DimGray;
            this.lbDocSelectedTotal.LinkedTo = this.txtSelectedTotal;
            this.lbDocSelectedTotal.Location = new System.Drawing.Point(613, 9);
            this.lbDocSelectedTotal.Name = "lbDocSelectedTotal";
            this.lbDocSelectedTotal.Size = new System.Drawing.Size(129, 17);
            this.lbDocSelectedTotal.TabIndex = 65;
            this.lbDocSelectedTotal.Text = "Total Selecionado";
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
            this.barManagerBillOpt.MaxItemId = 7;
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
            this.barButtonItemAllowBill.Caption = "Liberar";
            this.barButtonItemAllowBill.Id = 0;
            this.barButtonItemAllowBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBill.ImageOptions.Image")));
            this.barButtonItemAllowBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBill.ImageOptions.LargeImage")));
            this.barButtonItemAllowBill.Name = "barButtonItemAllowBill";
            // 
            // barButtonItemBill
            // 
            this.barButtonItemBill.Caption = "Faturar";
            this.barButtonItemBill.Id = 2;
            this.barButtonItemBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemBill.ImageOptions.Image")));
            this.barButtonItemBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemBill.ImageOptions.LargeImage")));
            this.barButtonItemBill.Name = "barButtonItemBill";
            // 
            // barButtonItemCancelMsrApp
            // 
            this.barButtonItemCancelMsrApp.Caption = "Cancelar";
            this.barButtonItemCancelMsrApp.Id = 3;
            this.barButtonItemCancelMsrApp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.Image")));
            this.barButtonItemCancelMsrApp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.LargeImage")));
            this.barButtonItemCancelMsrApp.Name = "barButtonItemCancelMsrApp";
            // 
            // barButtonItemCancelBill
            // 
            this.barButtonItemCancelBill.Caption = "Cancelar";
            this.barButtonItemCancelBill.Id = 4;
            this.barButtonItemCancelBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelBill.ImageOptions.Image")));
            this.barButtonItemCancelBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelBill.ImageOptions.LargeImage")));
            this.barButtonItemCancelBill.Name = "barButtonItemCancelBill";
            // 
            // barButtonItemAllowPartial
            // 
            this.barButtonItemAllowPartial.Caption = "Liberar";
            this.barButtonItemAllowPartial.Id = 5;
            this.barButtonItemAllowPartial.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowPartial.ImageOptions.Image")));
            this.barButtonItemAllowPartial.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowPartial.ImageOptions.LargeImage")));
            this.barButtonItemAllowPartial.Name = "barButtonItemAllowPartial";
            // 
            // popupMenuBillOpt
            // 
            this.popupMenuBillOpt.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemAllowBill, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),

            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAllowPartial),

            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBill),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCancelMsrApp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCancelBill)});
            this.popupMenuBillOpt.Manager = this.barManagerBillOpt;
            this.popupMenuBillOpt.Name = "popupMenuBillOpt";
            // 
            // CondominiumDistributionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 572);
            this.Controls.Add(this.spliContainerFilterAllow);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "CondominiumDistributionForm";
            this.Text = "Cobrança de Condomínio";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel1)).EndInit();
            this.spliContainerFilterAllow.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel2)).EndInit();
            this.spliContainerFilterAllow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow)).EndInit();
            this.spliContainerFilterAllow.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationTaxDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationTaxDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnBplName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentMethodCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnProjectId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCardCode.Properties)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).EndInit();
            this.spliContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).EndInit();
            this.spliContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).EndInit();
            this.spliContainer4.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel1)).EndInit();
            this.spliContainer5.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel2)).EndInit();
            this.spliContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5)).EndInit();
            this.spliContainer5.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.navBarControlBillCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlBillingCalc)).EndInit();
            this.tabControlBillingCalc.ResumeLayout(false);
            this.tabPgeAllowDocs.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).EndInit();
            this.spliContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).EndInit();
            this.spliContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).EndInit();
            this.spliContainer3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAllowInfo.Panel1)).EndInit();
            this.spliContainerAllowInfo.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAllowInfo.Panel2)).EndInit();
            this.spliContainerAllowInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAllowInfo)).EndInit();
            this.spliContainerAllowInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLineTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineSelectedTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDistributionAndSummary)).EndInit();
            this.tabControlDistributionAndSummary.ResumeLayout(false);
            this.tabPageDistribution.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDist)).EndInit();
            this.tabPageSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlSummary)).EndInit();
            this.tabControlSummary.ResumeLayout(false);
            this.tabPageLineCalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCntLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCntLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.tabPageInstallment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInstallment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewInstallment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.tabPageMeasurement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.tabPageExpense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpense)).EndInit();
            this.tabPageExpression.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpression)).EndInit();
            this.tabPageCalcSaleReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCalcSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCalcSaleReport)).EndInit();
            this.tabPageExpApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpApp)).EndInit();

            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editMemoAllowInfo.Properties)).EndInit();


            this.tabPagePartialAllowed.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrPartialAllow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrPartialAllow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistPartial)).EndInit();

            this.tabPageMsrOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrOrder)).EndInit();

            this.tabPageMsrInvoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrInvoice)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectedTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBillOpt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBillOpt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
