using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraWizard;
using Obberel.UI;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm : global::Obberel.UI.Form
    {
        private void InitializeComponentPart4()
        {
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
            this.staticText9.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.staticText9.LinkedTo = this.txtLineTotal;
            this.staticText9.Location = new System.Drawing.Point(354, 134);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(43, 17);
            this.staticText9.TabIndex = 71;
            this.staticText9.Text = "Total";
            //
            // txtLineSelectedTotal
            //
            this.txtLineSelectedTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtLineSelectedTotal.DataSourceInformation = null;
            this.txtLineSelectedTotal.DataType = BoDataType.Decimal;
            this.txtLineSelectedTotal.Enabled = false;
            this.txtLineSelectedTotal.Location = new System.Drawing.Point(243, 134);
            this.txtLineSelectedTotal.Name = "txtLineSelectedTotal";
            this.txtLineSelectedTotal.Properties.AllowMouseWheel = false;
            this.txtLineSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtLineSelectedTotal.Properties.Appearance.Options.UseFont = true;
            this.txtLineSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLineSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtLineSelectedTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtLineSelectedTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLineSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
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
            this.staticText11.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.staticText11.LinkedTo = this.txtLineSelectedTotal;
            this.staticText11.Location = new System.Drawing.Point(129, 134);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(114, 17);
            this.staticText11.TabIndex = 69;
            this.staticText11.Text = "Total Selecionado";
            //
            // gridLine
            //
            this.gridLine.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.gridLine.DontSavePosition = false;
            this.gridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridLine.Location = new System.Drawing.Point(3, 17);
            this.gridLine.MainView = this.viewLine;
            this.gridLine.Name = "gridLine";
            this.gridLine.Size = new System.Drawing.Size(494, 114);
            this.gridLine.TabIndex = 0;
            this.gridLine.ViewCollection.AddRange(new BaseView[] { this.viewLine, this.gridView1 });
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
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.editMemoAllowInfo);
            this.groupBox6.Dock = DockStyle.Fill;
            this.groupBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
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
            this.editMemoAllowInfo.Dock = DockStyle.Fill;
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
            this.spliContainer1.Dock = DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            //
            // spliContainer1.Panel1
            //
            this.spliContainer1.Panel1.Controls.Add(this.gridRentMsrPartialAllow);
            this.spliContainer1.Panel1.Text = "Panel1";
            //
            // spliContainer1.Panel2
            //
            this.spliContainer1.Panel2.Controls.Add(this.gridRentDistPartial);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(843, 340);
            this.spliContainer1.SplitterPosition = 136;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            //
            // gridRentMsrPartialAllow
            //
            this.gridRentMsrPartialAllow.Dock = DockStyle.Fill;
            this.gridRentMsrPartialAllow.DontSavePosition = false;
            this.gridRentMsrPartialAllow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRentMsrPartialAllow.Location = new System.Drawing.Point(0, 0);
            this.gridRentMsrPartialAllow.MainView = this.viewRentMsrPartialAllow;
            this.gridRentMsrPartialAllow.Name = "gridRentMsrPartialAllow";
            this.gridRentMsrPartialAllow.Size = new System.Drawing.Size(843, 198);
            this.gridRentMsrPartialAllow.TabIndex = 1;
            this.gridRentMsrPartialAllow.ViewCollection.AddRange(new BaseView[] { this.viewRentMsrPartialAllow });
            //
            // viewRentMsrPartialAllow
            //
            this.viewRentMsrPartialAllow.GridControl = this.gridRentMsrPartialAllow;
            this.viewRentMsrPartialAllow.Name = "viewRentMsrPartialAllow";
            this.viewRentMsrPartialAllow.OptionsSelection.MultiSelect = true;
            this.viewRentMsrPartialAllow.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewRentMsrPartialAllow.OptionsView.ColumnAutoWidth = false;
            this.viewRentMsrPartialAllow.OptionsView.ShowDetailButtons = false;
            this.viewRentMsrPartialAllow.OptionsView.ShowGroupPanel = false;
            //
            // gridRentDistPartial
            //
            this.gridRentDistPartial.Dock = DockStyle.Fill;
            this.gridRentDistPartial.DontSavePosition = false;
            this.gridRentDistPartial.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRentDistPartial.Location = new System.Drawing.Point(0, 0);
            this.gridRentDistPartial.MainView = this.viewRentDistPartial;
            this.gridRentDistPartial.Name = "gridRentDistPartial";
            this.gridRentDistPartial.Size = new System.Drawing.Size(843, 136);
            this.gridRentDistPartial.TabIndex = 1;
            this.gridRentDistPartial.ViewCollection.AddRange(new BaseView[] { this.viewRentDistPartial });
            //
            // viewRentDistPartial
            //
            this.viewRentDistPartial.GridControl = this.gridRentDistPartial;
            this.viewRentDistPartial.Name = "viewRentDistPartial";
            this.viewRentDistPartial.OptionsView.ColumnAutoWidth = false;
            this.viewRentDistPartial.OptionsView.ShowDetailButtons = false;
            this.viewRentDistPartial.OptionsView.ShowFooter = true;
            this.viewRentDistPartial.OptionsView.ShowGroupPanel = false;
            //
            // tabPageRentMsrOrder
            //
            this.tabPageRentMsrOrder.Controls.Add(this.gridRentMsrOrder);
            this.tabPageRentMsrOrder.Name = "tabPageRentMsrOrder";
            this.tabPageRentMsrOrder.Size = new System.Drawing.Size(843, 340);
            this.tabPageRentMsrOrder.Text = "Provisionar";
            //
            // gridRentMsrOrder
            //
            this.gridRentMsrOrder.Dock = DockStyle.Fill;
            this.gridRentMsrOrder.DontSavePosition = false;
            this.gridRentMsrOrder.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRentMsrOrder.Location = new System.Drawing.Point(0, 0);
            this.gridRentMsrOrder.MainView = this.viewRentMsrOrder;
            this.gridRentMsrOrder.Name = "gridRentMsrOrder";
            this.gridRentMsrOrder.Size = new System.Drawing.Size(843, 340);
            this.gridRentMsrOrder.TabIndex = 0;
            this.gridRentMsrOrder.ViewCollection.AddRange(new BaseView[] { this.viewRentMsrOrder });
            //
            // viewRentMsrOrder
            //
            this.viewRentMsrOrder.GridControl = this.gridRentMsrOrder;
            this.viewRentMsrOrder.Name = "viewRentMsrOrder";
            this.viewRentMsrOrder.OptionsSelection.MultiSelect = true;
            this.viewRentMsrOrder.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewRentMsrOrder.OptionsView.ColumnAutoWidth = false;
            this.viewRentMsrOrder.OptionsView.ShowDetailButtons = false;
            //
            // tabPageRentMsrInvoice
            //
            this.tabPageRentMsrInvoice.Controls.Add(this.gridRentMsrInvoice);
            this.tabPageRentMsrInvoice.Name = "tabPageRentMsrInvoice";
            this.tabPageRentMsrInvoice.Size = new System.Drawing.Size(843, 340);
            this.tabPageRentMsrInvoice.Text = "Provisionados";
            //
            // gridRentMsrInvoice
            //
            this.gridRentMsrInvoice.Dock = DockStyle.Fill;
            this.gridRentMsrInvoice.DontSavePosition = false;
            this.gridRentMsrInvoice.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridRentMsrInvoice.Location = new System.Drawing.Point(0, 0);
            this.gridRentMsrInvoice.MainView = this.viewRentMsrInvoice;
            this.gridRentMsrInvoice.Name = "gridRentMsrInvoice";
            this.gridRentMsrInvoice.Size = new System.Drawing.Size(843, 340);
            this.gridRentMsrInvoice.TabIndex = 0;
            this.gridRentMsrInvoice.ViewCollection.AddRange(new BaseView[] { this.viewRentMsrInvoice });
            //
            // viewRentMsrInvoice
            //
            this.viewRentMsrInvoice.GridControl = this.gridRentMsrInvoice;
            this.viewRentMsrInvoice.Name = "viewRentMsrInvoice";
            this.viewRentMsrInvoice.OptionsSelection.MultiSelect = true;
            this.viewRentMsrInvoice.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewRentMsrInvoice.OptionsView.ColumnAutoWidth = false;
            this.viewRentMsrInvoice.OptionsView.ShowDetailButtons = false;
            //
            // btnCalcDist
            //
            this.btnCalcDist.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCalcDist.Location = new System.Drawing.Point(486, 6);
            this.btnCalcDist.Name = "btnCalcDist";
            this.btnCalcDist.Size = new System.Drawing.Size(131, 23);
            this.btnCalcDist.TabIndex = 69;
            this.btnCalcDist.Text = "Calcular Imposto";
            this.btnCalcDist.Click += new System.EventHandler(this.btnCalcDist_Click);
            //
            // txtTotal
            //
            this.txtTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtTotal.DataSourceInformation = null;
            this.txtTotal.DataType = BoDataType.Decimal;
            this.txtTotal.Enabled = false;
            this.txtTotal.Location = new System.Drawing.Point(896, 9);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Properties.AllowMouseWheel = false;
            this.txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotal.Properties.Appearance.Options.UseFont = true;
            this.txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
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
            this.staticText10.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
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
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(0, 6);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 18;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            //
            // txtSelectedTotal
            //
            this.txtSelectedTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtSelectedTotal.DataSourceInformation = null;
            this.txtSelectedTotal.DataType = BoDataType.Decimal;
            this.txtSelectedTotal.Enabled = false;
            this.txtSelectedTotal.Location = new System.Drawing.Point(742, 9);
            this.txtSelectedTotal.Name = "txtSelectedTotal";
            this.txtSelectedTotal.Properties.AllowMouseWheel = false;
            this.txtSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSelectedTotal.Properties.Appearance.Options.UseFont = true;
            this.txtSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSelectedTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSelectedTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtSelectedTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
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
            this.lbDocSelectedTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lbDocSelectedTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDocSelectedTotal.ForeColor = System.Drawing.Color.DimGray;
            this.lbDocSelectedTotal.LinkedTo = this.txtSelectedTotal;
            this.lbDocSelectedTotal.Location = new System.Drawing.Point(628, 9);
            this.lbDocSelectedTotal.Name = "lbDocSelectedTotal";
            this.lbDocSelectedTotal.Size = new System.Drawing.Size(114, 17);
            this.lbDocSelectedTotal.TabIndex = 65;
            this.lbDocSelectedTotal.Text = "Total Selecionado";
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1014, 0);
            this.barDockControlRight.Manager = null;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 572);
            //
            // popupMenuBillOpt
            //
            this.popupMenuBillOpt.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
                                                            {
                                                                new DevExpress.XtraBars.LinkPersistInfo(
                                                                    DevExpress.XtraBars.BarLinkUserDefines.PaintStyle,
                                                                    this.barButtonItemAllowBill, "", true, true, true,
                                                                    0, null,
                                                                    DevExpress.XtraBars.BarItemPaintStyle.
                                                                        Standard),
                                                                new DevExpress.XtraBars.LinkPersistInfo(
                                                                    this
                                                                        .barButtonItemAllowPartial),
                                                                new DevExpress.XtraBars.LinkPersistInfo(
                                                                    this.barButtonItemBill),
                                                                new DevExpress.XtraBars.LinkPersistInfo(
                                                                    this
                                                                        .barButtonItemCancelMsrApp),
                                                                new DevExpress.XtraBars.LinkPersistInfo(
                                                                    this
                                                                        .barButtonItemCancelBill)
                                                            });
            this.popupMenuBillOpt.Manager = this.barManagerBillOpt;
            this.popupMenuBillOpt.Name = "popupMenuBillOpt";
            //
            // gridView6
            //
            this.gridView6.Name = "gridView6";
            //
            // gridView7
            //
            this.gridView7.Name = "gridView7";
            //
            // gridView8
            //
            this.gridView8.Name = "gridView8";
            //
            // gridView9
            //
            this.gridView9.Name = "gridView9";
            //
            // gridView10
            //
            this.gridView10.Name = "gridView10";
            //
            // RentDistributionForm
            //
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 572);
            this.Controls.Add(this.spliContainerFilterAllow);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "RentDistributionForm";
            this.Text = "Distribuição de valores para investidores";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel1)).EndInit();
            this.spliContainerFilterAllow.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel2)).EndInit();
            this.spliContainerFilterAllow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow)).EndInit();
            this.spliContainerFilterAllow.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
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
            //
            // spliContainer4
            //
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
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDistributionAndSummary)).EndInit();
            this.tabControlDistributionAndSummary.ResumeLayout(false);
            this.tabPageDistribution.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRentDist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentDist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBillOpt)).EndInit();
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
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLineTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineSelectedTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editMemoAllowInfo.Properties)).EndInit();
            this.tabPagePartialAllowed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRentMsrPartialAllow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentMsrPartialAllow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRentDistPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentDistPartial)).EndInit();
            this.tabPageRentMsrOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRentMsrOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentMsrOrder)).EndInit();
            this.tabPageRentMsrInvoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRentMsrInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentMsrInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectedTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBillOpt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
