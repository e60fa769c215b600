namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveForm
    {
        private void InitializeComponentPart4()
        {
            var toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            var superTip1 = new DevExpress.Utils.SuperToolTip();

            // 
            // lblDocs
            // 
            this.lblDocs.Text = "Documentos que devem ser entregues na medição";

            // 
            // buttonRemoveAttachFile
            // 
            this.buttonRemoveAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveAttachFile.Location = new System.Drawing.Point(332, 203);
            this.buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            this.buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveAttachFile.TabIndex = 9;
            this.buttonRemoveAttachFile.Text = "Remover";
            this.buttonRemoveAttachFile.Click += new System.EventHandler(this.buttonRemoveAttachFile_Click);

            // 
            // buttonNewAttachFile
            // 
            this.buttonNewAttachFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewAttachFile.Location = new System.Drawing.Point(251, 203);
            this.buttonNewAttachFile.Name = "buttonNewAttachFile";
            this.buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonNewAttachFile.TabIndex = 8;
            this.buttonNewAttachFile.Text = "Novo";
            this.buttonNewAttachFile.Click += new System.EventHandler(this.buttonNewAttachFile_Click);
            // 
            // grdAtach
            // 
            this.grdAtach.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdAtach.ContextMenuStrip = this.contextMenuStripAttach;
            this.grdAtach.DontSavePosition = false;
            this.grdAtach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdAtach.Location = new System.Drawing.Point(0, 17);
            this.grdAtach.MainView = this.viewAtach;
            this.grdAtach.Name = "grdAtach";
            this.grdAtach.Size = new System.Drawing.Size(410, 182);
            this.grdAtach.TabIndex = 7;
            this.grdAtach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAtach});
            this.defaultToolTipController1.SetAllowHtmlText(this.contextMenuStripAttach, DevExpress.Utils.DefaultBoolean.Default);
            this.contextMenuStripAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewArchiveToolStripMenuItem});
            this.contextMenuStripAttach.Name = "contextMenuStrip1";
            this.contextMenuStripAttach.Size = new System.Drawing.Size(167, 26);
            // 
            // viewArchiveToolStripMenuItem
            // 
            this.viewArchiveToolStripMenuItem.Name = "viewArchiveToolStripMenuItem";
            this.viewArchiveToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.viewArchiveToolStripMenuItem.Text = "Visualizar arquivo";
            this.viewArchiveToolStripMenuItem.Click += new System.EventHandler(this.viewArchiveToolStripMenuItem_Click);
            // 
            // viewAtach
            // 
            this.viewAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.GridControl = this.grdAtach;
            this.viewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewAtach.Name = "viewAtach";
            this.viewAtach.OptionsCustomization.AllowFilter = false;
            this.viewAtach.OptionsCustomization.AllowGroup = false;
            this.viewAtach.OptionsCustomization.AllowRowSizing = true;
            this.viewAtach.OptionsCustomization.AllowSort = false;
            this.viewAtach.OptionsDetail.EnableMasterViewMode = false;
            this.viewAtach.OptionsDetail.ShowDetailTabs = false;
            this.viewAtach.OptionsView.ColumnAutoWidth = false;
            this.viewAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAttach
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblAttach, DevExpress.Utils.DefaultBoolean.Default);
            this.lblAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAttach.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAttach.LinkedTo = null;
            this.lblAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(436, 17);
            this.lblAttach.TabIndex = 6;
            this.lblAttach.Text = "Anexos do Aditivo";

            // toolTipItem4
            toolTipItem4.Text = "Será criado um rateio padrão";

            // 
            // chkChangeApportionment
            // 
            this.defaultToolTipController1.DefaultController.KeepWhileHovered = true;
            this.defaultToolTipController1.SetAllowHtmlText(this.chkChangeApportionment, DevExpress.Utils.DefaultBoolean.Default);
            this.chkChangeApportionment.AutoSize = true;
            this.chkChangeApportionment.DataSourceInformation = null;
            this.chkChangeApportionment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.chkChangeApportionment.Location = new System.Drawing.Point(18, 71);
            this.chkChangeApportionment.Name = "chkChangeApportionment";
            this.chkChangeApportionment.Size = new System.Drawing.Size(518, 17);
            superTip1.Items.Add(toolTipItem4);
            this.defaultToolTipController1.SetSuperTip(this.chkChangeApportionment, superTip1);
            this.chkChangeApportionment.TabIndex = 154;
            this.chkChangeApportionment.Text = "Alterar configurações do rateio para o novo parceiro de negócio (contratos de cli" +
    "entes)";
            this.chkChangeApportionment.UseVisualStyleBackColor = true;
            // 
            // staticText6
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText6, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.LinkedTo = this.txtCountyAndState;
            this.staticText6.Location = new System.Drawing.Point(18, 50);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(131, 17);
            this.staticText6.TabIndex = 152;
            this.staticText6.Text = "Município/UF";
            // 
            // txtCountyAndState
            // 
            this.txtCountyAndState.DataSourceInformation = null;
            this.txtCountyAndState.Enabled = false;
            this.txtCountyAndState.Location = new System.Drawing.Point(149, 50);
            this.txtCountyAndState.MenuManager = this.barManager1;
            this.txtCountyAndState.Name = "txtCountyAndState";
            this.txtCountyAndState.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCountyAndState.Properties.Appearance.Options.UseFont = true;
            this.txtCountyAndState.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCountyAndState.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyAndState.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountyAndState.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCountyAndState.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCountyAndState.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCountyAndState.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCountyAndState.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCountyAndState.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountyAndState.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCountyAndState.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCountyAndState.Properties.AutoHeight = false;
            this.txtCountyAndState.Properties.DisplayFormat.FormatString = "f0";
            this.txtCountyAndState.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountyAndState.Properties.EditFormat.FormatString = "f0";
            this.txtCountyAndState.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountyAndState.Size = new System.Drawing.Size(353, 17);
            this.txtCountyAndState.TabIndex = 153;
            // 
            // linkedButton1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.linkedButton1, DevExpress.Utils.DefaultBoolean.Default);
            this.linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.linkedButton1.LinkedTo = this.txtNewBusPartnerCode;
            this.linkedButton1.Location = new System.Drawing.Point(128, 32);
            this.linkedButton1.Name = "linkedButton1";
            this.linkedButton1.Size = new System.Drawing.Size(20, 14);
            this.linkedButton1.TabIndex = 151;
            this.linkedButton1.Text = "linkedButton1";
            // 
            // txtNewBusPartnerCode
            // 
            this.txtNewBusPartnerCode.DataSourceInformation = null;
            this.txtNewBusPartnerCode.Location = new System.Drawing.Point(149, 32);
            this.txtNewBusPartnerCode.Name = "txtNewBusPartnerCode";
            this.txtNewBusPartnerCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewBusPartnerCode.Properties.Appearance.Options.UseFont = true;
            this.txtNewBusPartnerCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewBusPartnerCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBusPartnerCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtNewBusPartnerCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewBusPartnerCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewBusPartnerCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtNewBusPartnerCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewBusPartnerCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewBusPartnerCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtNewBusPartnerCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewBusPartnerCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewBusPartnerCode.Properties.AutoHeight = false;
            this.txtNewBusPartnerCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewBusPartnerCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewBusPartnerCode.Properties.EditFormat.FormatString = "f0";
            this.txtNewBusPartnerCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewBusPartnerCode.Size = new System.Drawing.Size(78, 17);
            this.txtNewBusPartnerCode.TabIndex = 148;
            // 
            // staticText3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText3, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.LinkedTo = this.txtNewBusPartnerCode;
            this.staticText3.Location = new System.Drawing.Point(18, 32);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(131, 17);
            this.staticText3.TabIndex = 150;
            this.staticText3.Text = "Parceiro de Negócio";
            // 
            // currTot
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.currTot, DevExpress.Utils.DefaultBoolean.Default);
            this.currTot.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.currTot.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.currTot.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.currTot.LinkedTo = null;
            this.currTot.Location = new System.Drawing.Point(697, 9);
            this.currTot.Name = "currTot";
            this.currTot.Size = new System.Drawing.Size(34, 13);
            this.currTot.TabIndex = 35;
            this.currTot.Text = "$";
            // 
            // staticText1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText1, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText1.LinkedTo = this.editTextDocTotal;
            this.staticText1.Location = new System.Drawing.Point(612, 8);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(122, 17);
            this.staticText1.TabIndex = 34;
            this.staticText1.Text = "Total";
            // 
            // editTextDocTotal
            // 
            this.editTextDocTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.editTextDocTotal.DataSourceInformation = null;
            this.editTextDocTotal.DataType = Obberel.UI.BoDataType.Price;
            this.editTextDocTotal.Enabled = false;
            this.editTextDocTotal.Location = new System.Drawing.Point(734, 8);
            this.editTextDocTotal.Name = "editTextDocTotal";
            this.editTextDocTotal.Properties.AllowMouseWheel = false;
            this.editTextDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDocTotal.Properties.Appearance.Options.UseFont = true;
            this.editTextDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDocTotal.Properties.AutoHeight = false;
            this.editTextDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.EditFormat.FormatString = "n2";
            this.editTextDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDocTotal.Properties.Mask.EditMask = "n2";
            this.editTextDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextDocTotal.Size = new System.Drawing.Size(142, 17);
            this.editTextDocTotal.TabIndex = 33;
            // 
            // lblComments
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.lblComments, DevExpress.Utils.DefaultBoolean.Default);
            this.lblComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblComments.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblComments.LinkedTo = this.txtComments;
            this.lblComments.Location = new System.Drawing.Point(5, 7);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(133, 100);
            this.lblComments.TabIndex = 0;
            this.lblComments.Text = "Observação:";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(138, 7);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(328, 100);
            this.txtComments.TabIndex = 1;
            // 
            // pageBusPartnerChange
            // 
            this.pageBusPartnerChange.Controls.Add(this.chkChangeApportionment);
            this.pageBusPartnerChange.Controls.Add(this.txtCountyAndState);
            this.pageBusPartnerChange.Controls.Add(this.staticText6);
            this.pageBusPartnerChange.Controls.Add(this.linkedButton1);
            this.pageBusPartnerChange.Controls.Add(this.staticText3);
            this.pageBusPartnerChange.Controls.Add(this.txtNewBusPartnerDesc);
            this.pageBusPartnerChange.Controls.Add(this.txtNewBusPartnerCode);
            this.pageBusPartnerChange.Name = "pageBusPartnerChange";
            this.pageBusPartnerChange.Size = new System.Drawing.Size(874, 229);
            this.pageBusPartnerChange.Text = "Alteração de PN";
            // 
            // txtNewBusPartnerDesc
            // 
            this.txtNewBusPartnerDesc.DataSourceInformation = null;
            this.txtNewBusPartnerDesc.Location = new System.Drawing.Point(228, 32);
            this.txtNewBusPartnerDesc.Name = "txtNewBusPartnerDesc";
            this.txtNewBusPartnerDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewBusPartnerDesc.Properties.Appearance.Options.UseFont = true;
            this.txtNewBusPartnerDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewBusPartnerDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBusPartnerDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtNewBusPartnerDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBusPartnerDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtNewBusPartnerDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBusPartnerDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtNewBusPartnerDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewBusPartnerDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBusPartnerDesc.Properties.AutoHeight = false;
            this.txtNewBusPartnerDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtNewBusPartnerDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewBusPartnerDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewBusPartnerDesc.Properties.EditFormat.FormatString = "f0";
            this.txtNewBusPartnerDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewBusPartnerDesc.Size = new System.Drawing.Size(274, 17);
            this.txtNewBusPartnerDesc.TabIndex = 149;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(81, 507);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 59;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(1, 507);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 58;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // buttonCopyFrom
            // 
            this.buttonCopyFrom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCopyFrom.DropDownControl = this.popupMenu1;
            this.buttonCopyFrom.Enabled = false;
            this.buttonCopyFrom.Location = new System.Drawing.Point(783, 507);
            this.buttonCopyFrom.Name = "buttonCopyFrom";
            this.buttonCopyFrom.Size = new System.Drawing.Size(108, 23);
            this.buttonCopyFrom.TabIndex = 65;
            this.buttonCopyFrom.Text = "Copiar de:";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPurchaseQuotation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPurchaseOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPurchaseRequest)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // ContractAdditiveForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 542);
            this.Controls.Add(this.buttonCopyFrom);
            this.Controls.Add(this.splitClient);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractAdditiveForm";
            this.Text = "Aditivo do Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.additivePageControl)).EndInit();
            this.additivePageControl.ResumeLayout(false);
            this.servicePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serviceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceView)).EndInit();
            this.dateConclusionPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newDateTimeDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateTimeDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDateTimeDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDateTimeDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateEditDateTime.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateEditDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDateEditDateTime.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDateEditDateTime.Properties)).EndInit();
            this.multipleAdjustmentsPage.ResumeLayout(false);
            this.multipleAdjustmentsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPaymentMethodDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPaymentMethodCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewWhsName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewWhsCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPaymentTermsName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPaymentTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPaymentTerms.Properties)).EndInit();
            this.pageDoc.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).EndInit();
            this.splitDocs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).EndInit();
            this.splitDocs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).EndInit();
            this.splitDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAtach)).EndInit();
            this.contextMenuStripAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewAtach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountyAndState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBusPartnerCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDocTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            this.pageBusPartnerChange.ResumeLayout(false);
            this.pageBusPartnerChange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBusPartnerDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
