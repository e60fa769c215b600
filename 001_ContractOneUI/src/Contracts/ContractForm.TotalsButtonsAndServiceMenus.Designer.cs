#nullable disable
namespace ContractOne.UI.Contracts
{
    public partial class ContractForm
    {
        private void InitializeComponentPart9()
        {
            txtAdditiveTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtAdditiveTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtAdditiveTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtAdditiveTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtAdditiveTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtAdditiveTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtAdditiveTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtAdditiveTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtAdditiveTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtAdditiveTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtAdditiveTotal.Properties.AutoHeight = false;
            txtAdditiveTotal.Properties.DisplayFormat.FormatString = "n2";
            txtAdditiveTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtAdditiveTotal.Properties.EditFormat.FormatString = "n2";
            txtAdditiveTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtAdditiveTotal.Properties.Mask.EditMask = "n2";
            txtAdditiveTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtAdditiveTotal.Size = new System.Drawing.Size(148, 17);
            txtAdditiveTotal.TabIndex = 29;
            // 
            // contractBalanceLinkedButton
            // 
            contractBalanceLinkedButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            contractBalanceLinkedButton.LinkedTo = txtBalanceTotal;
            contractBalanceLinkedButton.Location = new System.Drawing.Point(702, 113);
            contractBalanceLinkedButton.Name = "contractBalanceLinkedButton";
            contractBalanceLinkedButton.Size = new System.Drawing.Size(20, 14);
            contractBalanceLinkedButton.TabIndex = 28;
            contractBalanceLinkedButton.Text = "amountContractLinkedButton";
            contractBalanceLinkedButton.Click += contractBalanceLinkedButton_Click;
            // 
            // txtBalanceTotal
            // 
            txtBalanceTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtBalanceTotal.DataSourceInformation = null;
            txtBalanceTotal.DataType = Obberel.UI.BoDataType.bo_Float;
            txtBalanceTotal.Enabled = false;                    
            txtBalanceTotal.Location = new System.Drawing.Point(772, 111);
            txtBalanceTotal.Name = "txtBalanceTotal";
            txtBalanceTotal.Properties.AllowMouseWheel = false;
            txtBalanceTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtBalanceTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBalanceTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBalanceTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBalanceTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBalanceTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBalanceTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBalanceTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBalanceTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBalanceTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBalanceTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBalanceTotal.Properties.AutoHeight = false;
            txtBalanceTotal.Properties.DisplayFormat.FormatString = "n2";
            txtBalanceTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBalanceTotal.Properties.EditFormat.FormatString = "n2";
            txtBalanceTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBalanceTotal.Properties.Mask.EditMask = "n2";
            txtBalanceTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtBalanceTotal.Size = new System.Drawing.Size(148, 17);
            txtBalanceTotal.TabIndex = 7;
            // 
            // currBalance
            // 
            currBalance.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            currBalance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            currBalance.LinkedTo = null;
            currBalance.Location = new System.Drawing.Point(726, 113);
            currBalance.Name = "currBalance";
            currBalance.Size = new System.Drawing.Size(46, 13);
            currBalance.TabIndex = 14;
            currBalance.Text = "   $";
            // 
            // currMsr
            // 
            currMsr.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            currMsr.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            currMsr.LinkedTo = null;
            currMsr.Location = new System.Drawing.Point(722, 75);
            currMsr.Name = "currMsr";
            currMsr.Size = new System.Drawing.Size(46, 13);
            currMsr.TabIndex = 15;
            currMsr.Text = "-  $";
            // 
            // currAdittives
            // 
            currAdittives.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            currAdittives.ForeColor = System.Drawing.Color.Blue;
            currAdittives.LinkedTo = null;
            currAdittives.Location = new System.Drawing.Point(718, 21);
            currAdittives.Name = "currAdittives";
            currAdittives.Size = new System.Drawing.Size(46, 13);
            currAdittives.TabIndex = 13;
            currAdittives.Text = "+ $";
            // 
            // currIniVal
            // 
            currIniVal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            currIniVal.ForeColor = System.Drawing.Color.Blue;
            currIniVal.LinkedTo = null;
            currIniVal.Location = new System.Drawing.Point(718, 3);
            currIniVal.Name = "currIniVal";
            currIniVal.Size = new System.Drawing.Size(46, 13);
            currIniVal.TabIndex = 11;
            currIniVal.Text = "+ $";
            // 
            // txtMeasurementTotal
            // 
            txtMeasurementTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtMeasurementTotal.DataSourceInformation = null;
            txtMeasurementTotal.DataType = Obberel.UI.BoDataType.bo_Float;
            txtMeasurementTotal.Enabled = false;          
            txtMeasurementTotal.Location = new System.Drawing.Point(772, 75);
            txtMeasurementTotal.Name = "txtMeasurementTotal";
            txtMeasurementTotal.Properties.AllowMouseWheel = false;
            txtMeasurementTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtMeasurementTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtMeasurementTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeasurementTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMeasurementTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMeasurementTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtMeasurementTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMeasurementTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMeasurementTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeasurementTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMeasurementTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMeasurementTotal.Properties.AutoHeight = false;
            txtMeasurementTotal.Properties.DisplayFormat.FormatString = "n2";
            txtMeasurementTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasurementTotal.Properties.EditFormat.FormatString = "n2";
            txtMeasurementTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeasurementTotal.Properties.Mask.EditMask = "n2";
            txtMeasurementTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtMeasurementTotal.Size = new System.Drawing.Size(148, 17);
            txtMeasurementTotal.TabIndex = 6;
            // 
            // txtDocTotal
            // 
            txtDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtDocTotal.DataSourceInformation = null;
            txtDocTotal.DataType = Obberel.UI.BoDataType.bo_Float;
            txtDocTotal.Enabled = false;                    
            txtDocTotal.Location = new System.Drawing.Point(772, 3);
            txtDocTotal.Name = "txtDocTotal";
            txtDocTotal.Properties.AllowMouseWheel = false;
            txtDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDocTotal.Properties.AutoHeight = false;
            txtDocTotal.Properties.DisplayFormat.FormatString = "n2";
            txtDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDocTotal.Properties.EditFormat.FormatString = "n2";
            txtDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDocTotal.Properties.Mask.EditMask = "n2";
            txtDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtDocTotal.Size = new System.Drawing.Size(148, 17);
            txtDocTotal.TabIndex = 5;
            // 
            // lblMeasurementTotal
            // 
            lblMeasurementTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblMeasurementTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblMeasurementTotal.LinkedTo = txtMeasurementTotal;
            lblMeasurementTotal.Location = new System.Drawing.Point(599, 75);
            lblMeasurementTotal.Name = "lblMeasurementTotal";
            lblMeasurementTotal.Size = new System.Drawing.Size(173, 17);
            lblMeasurementTotal.TabIndex = 3;
            lblMeasurementTotal.Text = "Medições";
            // 
            // lblBalanceTotal
            // 
            lblBalanceTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblBalanceTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblBalanceTotal.LinkedTo = txtBalanceTotal;
            lblBalanceTotal.Location = new System.Drawing.Point(599, 111);
            lblBalanceTotal.Name = "lblBalanceTotal";
            lblBalanceTotal.Size = new System.Drawing.Size(173, 17);
            lblBalanceTotal.TabIndex = 4;
            lblBalanceTotal.Text = "Saldo";
            // 
            // lblTaxTotal
            // 
            lblTaxTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblTaxTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblTaxTotal.LinkedTo = txtAdditiveTotal;
            lblTaxTotal.Location = new System.Drawing.Point(599, 21);
            lblTaxTotal.Name = "lblTaxTotal";
            lblTaxTotal.Size = new System.Drawing.Size(173, 17);
            lblTaxTotal.TabIndex = 3;
            lblTaxTotal.Text = "Aditivos";
            // 
            // lblDocTotal
            // 
            lblDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblDocTotal.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblDocTotal.LinkedTo = txtDocTotal;
            lblDocTotal.Location = new System.Drawing.Point(599, 3);
            lblDocTotal.Name = "lblDocTotal";
            lblDocTotal.Size = new System.Drawing.Size(173, 17);
            lblDocTotal.TabIndex = 2;
            lblDocTotal.Text = "Valor inicial contrato";
            // 
            // txtComments
            // 
            txtComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            txtComments.DataSourceInformation = null;
            txtComments.Location = new System.Drawing.Point(153, 28);
            txtComments.Name = "txtComments";
            txtComments.Size = new System.Drawing.Size(313, 100);
            txtComments.TabIndex = 0;
            // 
            // lblComments
            // 
            lblComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblComments.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblComments.LinkedTo = txtComments;
            lblComments.Location = new System.Drawing.Point(5, 28);
            lblComments.Name = "lblComments";
            lblComments.Size = new System.Drawing.Size(148, 100);
            lblComments.TabIndex = 0;
            lblComments.Text = "Observação:";
            // 
            // popupMenu1
            // 
            popupMenu1.DrawMenuSideStrip = DevExpress.Utils.DefaultBoolean.False;
            popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonSalesQuotation), new DevExpress.XtraBars.LinkPersistInfo(barButtonPurchaseQuotation), new DevExpress.XtraBars.LinkPersistInfo(barButtonPurchaesRequest), new DevExpress.XtraBars.LinkPersistInfo(barButtonPurchaseOrder), new DevExpress.XtraBars.LinkPersistInfo(barButtonSalesOrder), new DevExpress.XtraBars.LinkPersistInfo(barButtonContractCopy) });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // pageAdditive
            // 
            pageAdditive.Name = "pageAdditive";
            pageAdditive.Size = new System.Drawing.Size(874, 187);
            // 
            // buttonOpenSalesRequest
            // 
            buttonOpenSalesRequest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOpenSalesRequest.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonOpenSalesRequest.Enabled = false;
            buttonOpenSalesRequest.Location = new System.Drawing.Point(704, 549);
            buttonOpenSalesRequest.Name = "buttonOpenSalesRequest";
            buttonOpenSalesRequest.Size = new System.Drawing.Size(108, 23);
            buttonOpenSalesRequest.TabIndex = 0;
            buttonOpenSalesRequest.Text = "Liberar Entrega";
            buttonOpenSalesRequest.ToolTipTitle = "Abrir pedido de venda no SAP.";
            buttonOpenSalesRequest.Click += buttonOpenSalesRequest_Click;
            // 
            // buttonCopyFrom
            // 
            buttonCopyFrom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCopyFrom.DropDownControl = popupMenu1;
            buttonCopyFrom.Enabled = false;
            buttonCopyFrom.Location = new System.Drawing.Point(818, 549);
            buttonCopyFrom.Name = "buttonCopyFrom";
            buttonCopyFrom.Size = new System.Drawing.Size(108, 23);
            buttonCopyFrom.TabIndex = 64;
            buttonCopyFrom.Text = "Copiar de:";
            // 
            // contextMenuStripEditHeadInformations
            // 
            contextMenuStripEditHeadInformations.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuStripEditHeadInformations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { editarToolStripMenuItem });
            contextMenuStripEditHeadInformations.Name = "contextMenuStripEditHeadInformations";
            contextMenuStripEditHeadInformations.Size = new System.Drawing.Size(252, 26);
            // 
            // editarToolStripMenuItem
            // 
            editarToolStripMenuItem.Name = "editarToolStripMenuItem";
            editarToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            editarToolStripMenuItem.Text = "Editar observações iniciais e finais";
            editarToolStripMenuItem.Click += editarToolStripMenuItem_Click;
            // 
            // dropDownButtonService
            // 
            dropDownButtonService.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            dropDownButtonService.DropDownControl = popupMenuService;
            dropDownButtonService.Location = new System.Drawing.Point(571, 549);
            dropDownButtonService.Name = "dropDownButtonService";
            dropDownButtonService.Size = new System.Drawing.Size(127, 23);
            dropDownButtonService.TabIndex = 69;
            dropDownButtonService.Text = "Você também pode:";
            // 
            // popupMenuService
            // 
            popupMenuService.DrawMenuSideStrip = DevExpress.Utils.DefaultBoolean.False;
            popupMenuService.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(itemCreateService), new DevExpress.XtraBars.LinkPersistInfo(itemCreateActivity), new DevExpress.XtraBars.LinkPersistInfo(itemViewServices), new DevExpress.XtraBars.LinkPersistInfo(itemViewActivities) });
            popupMenuService.Manager = barManagerService;
            popupMenuService.Name = "popupMenuService";
            // 
            // itemCreateService
            // 
            itemCreateService.Caption = " Criar serviço";
            itemCreateService.Id = 3;
            itemCreateService.Name = "itemCreateService";
            itemCreateService.ItemClick += itemCreateService_ItemClick;
            // 
            // itemCreateActivity
            // 
            itemCreateActivity.Caption = " Criar atividade";
            itemCreateActivity.Id = 5;
            itemCreateActivity.Name = "itemCreateActivity";
            itemCreateActivity.ItemClick += itemCreateActivity_ItemClick;
            // 
            // itemViewServices
            // 
            itemViewServices.Caption = " Ver chamados de serviços relacionados";
            itemViewServices.Id = 7;
            itemViewServices.Name = "itemViewServices";
            itemViewServices.ItemClick += itemViewServices_ItemClick;
            // 
            // itemViewActivities
            // 
            itemViewActivities.Caption = " Ver atividades relacionadas";
            itemViewActivities.Id = 8;
            itemViewActivities.Name = "itemViewActivities";
            itemViewActivities.ItemClick += itemViewActivities_ItemClick;
            // 
            // barManagerService
            // 
            barManagerService.DockControls.Add(barDockControl1);
            barManagerService.DockControls.Add(barDockControl2);
            barManagerService.DockControls.Add(barDockControl3);
            barManagerService.DockControls.Add(barDockControl4);
            barManagerService.Form = this;
            barManagerService.Items.AddRange(new DevExpress.XtraBars.BarItem[] { itemCreateService, itemCreateActivity, itemViewServices, itemViewActivities });
            barManagerService.MaxItemId = 9;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl1.Location = new System.Drawing.Point(0, 49);
            barDockControl1.Manager = barManagerService;
            barDockControl1.Size = new System.Drawing.Size(938, 0);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl2.Location = new System.Drawing.Point(0, 560);
            barDockControl2.Manager = barManagerService;
            barDockControl2.Size = new System.Drawing.Size(938, 0);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl3.Location = new System.Drawing.Point(0, 49);
            barDockControl3.Manager = barManagerService;
            barDockControl3.Size = new System.Drawing.Size(0, 511);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl4.Location = new System.Drawing.Point(938, 49);
            barDockControl4.Manager = barManagerService;
            barDockControl4.Size = new System.Drawing.Size(0, 511);
            // 
            // btnCntCompSource
            // 
            btnCntCompSource.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCntCompSource.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCntCompSource.Location = new System.Drawing.Point(418, 549);
            btnCntCompSource.Name = "btnCntCompSource";
            btnCntCompSource.Size = new System.Drawing.Size(147, 23);
            btnCntCompSource.TabIndex = 78;
            btnCntCompSource.Text = "Empresas para medição";
            btnCntCompSource.ToolTipTitle = "Abrir pedido de venda no SAP.";
            btnCntCompSource.Click += btnCntCompSource_Click;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOK.DropDownControl = popupMenuServiceInsert;
            cmdOK.Location = new System.Drawing.Point(6, 549);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 95;
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // popupMenuServiceInsert
            // 
            popupMenuServiceInsert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(InsertDraft), new DevExpress.XtraBars.LinkPersistInfo(InsertContract), new DevExpress.XtraBars.LinkPersistInfo(UpdateContract), new DevExpress.XtraBars.LinkPersistInfo(UpdateDraft) });
            popupMenuServiceInsert.Manager = barManagerServiceInsert;
            popupMenuServiceInsert.Name = "popupMenuServiceInsert";
            // 
            // InsertDraft
            // 
            InsertDraft.Caption = "Inserir Esboço";
            InsertDraft.Id = 0;
            InsertDraft.Name = "InsertDraft";
            InsertDraft.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            InsertDraft.ItemClick += InsertDraft_ItemClick;
            // 
            // InsertContract
            // 
            InsertContract.Caption = "Inserir Contrato";
            InsertContract.Id = 1;
            InsertContract.Name = "InsertContract";
            InsertContract.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            InsertContract.ItemClick += InsertContract_ItemClick;
            // 
            // UpdateContract
            // 
            UpdateContract.Caption = "Atualizar Contrato";
            UpdateContract.Id = 2;
            UpdateContract.Name = "UpdateContract";
            UpdateContract.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            UpdateContract.ItemClick += UpdateContract_ItemClick;
            // 
            // UpdateDraft
            // 
            UpdateDraft.Caption = "Atualizar Esboço";
            UpdateDraft.Id = 3;
            UpdateDraft.Name = "UpdateDraft";
            UpdateDraft.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            UpdateDraft.ItemClick += UpdateDraft_ItemClick;
            // 
            // barManagerServiceInsert
            // 
            barManagerServiceInsert.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1, bar2, bar3 });
            barManagerServiceInsert.DockControls.Add(barDockControl9);
            barManagerServiceInsert.DockControls.Add(barDockControl10);
            barManagerServiceInsert.DockControls.Add(barDockControl11);
            barManagerServiceInsert.DockControls.Add(barDockControl12);
            barManagerServiceInsert.Form = this;
            barManagerServiceInsert.Items.AddRange(new DevExpress.XtraBars.BarItem[] { InsertDraft, InsertContract, UpdateContract, UpdateDraft });
            barManagerServiceInsert.MaxItemId = 4;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 1;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.Text = "Tools";
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Main menu";
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Status bar";
            // 
            // barDockControl9
            // 
            barDockControl9.CausesValidation = false;
            barDockControl9.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl9.Location = new System.Drawing.Point(0, 0);
            barDockControl9.Manager = barManagerServiceInsert;
            barDockControl9.Size = new System.Drawing.Size(938, 49);
            // 
            // barDockControl10
            // 
            barDockControl10.CausesValidation = false;
            barDockControl10.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl10.Location = new System.Drawing.Point(0, 560);
            barDockControl10.Manager = barManagerServiceInsert;
            barDockControl10.Size = new System.Drawing.Size(938, 24);
            // 
            // barDockControl11
            // 
            barDockControl11.CausesValidation = false;
            barDockControl11.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl11.Location = new System.Drawing.Point(0, 49);
            barDockControl11.Manager = barManagerServiceInsert;
            barDockControl11.Size = new System.Drawing.Size(0, 511);
            // 
            // barDockControl12
            // 
            barDockControl12.CausesValidation = false;
            barDockControl12.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl12.Location = new System.Drawing.Point(938, 49);
            barDockControl12.Manager = barManagerServiceInsert;
            barDockControl12.Size = new System.Drawing.Size(0, 511);
            //
            //ContractForm
            //
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(938, 584);
            ContextMenuStrip = contextMenuStripEditHeadInformations;
            Controls.Add(cmdOK);
            Controls.Add(btnCntCompSource);
            Controls.Add(dropDownButtonService);
            Controls.Add(buttonCopyFrom);
            Controls.Add(splitClient);
            Controls.Add(cmdCancel);
            Controls.Add(buttonOpenSalesRequest);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Controls.Add(barDockControl11);
            Controls.Add(barDockControl12);
            Controls.Add(barDockControl10);
            Controls.Add(barDockControl9);
            IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "ContractForm";
            Text = "Contrato";
            ((System.ComponentModel.ISupportInitialize)gridViewLineTree).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewMsrAppLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridBill).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewBill).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView6).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView7).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitClient.Panel1).EndInit();
            splitClient.Panel1.ResumeLayout(false);
            splitClient.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitClient.Panel2).EndInit();
            splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitClient).EndInit();
            splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtClassificationDesc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextPaymentMethodDesc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextPaymentMethodCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTermInMonths.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCountyAndState.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDocEntry.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboCurrency.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonSlpName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextSlpCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonGroupName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextGroupNum.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextButtonProjectName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTextPrjectId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtGuarantee.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEngineerName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEnginerId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDateConclusion.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDateConclusion.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtAlternateNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboContractType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompanyId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContent.Panel1).EndInit();
            splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContent.Panel2).EndInit();
            splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContent).EndInit();
            splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tblContract).EndInit();
            tblContract.ResumeLayout(false);
            pageContent.ResumeLayout(false);
            pageEquipment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridEquipment).EndInit();
            contextMenuStripAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridViewEquipment).EndInit();
            pagePurpose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerItensSeries.Panel1).EndInit();
            spliContainerItensSeries.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerItensSeries.Panel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerItensSeries).EndInit();
            spliContainerItensSeries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerOrderItens.Panel1).EndInit();
            spliContainerOrderItens.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerOrderItens.Panel2).EndInit();
            spliContainerOrderItens.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerOrderItens).EndInit();
            spliContainerOrderItens.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GridDelivery).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewDelivery).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridDeliveryItens).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewDeliveryItens).EndInit();
        }
    }
}
