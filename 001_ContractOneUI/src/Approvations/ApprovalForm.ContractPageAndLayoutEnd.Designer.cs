using System.Windows.Forms;

namespace ContractOne.UI.Approvations
{
    public partial class ApprovalForm 
    {
                private void InitializeComponentPart4()
        {
            // editTextCompanyIdContract
            this.editTextCompanyIdContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCompanyIdContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyIdContract.Properties.EditFormat.FormatString = "f0";
            this.editTextCompanyIdContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyIdContract.Size = new System.Drawing.Size(78, 17);
            this.editTextCompanyIdContract.TabIndex = 85;
            // 
            // buttonClearContractFilters
            // 
            this.buttonClearContractFilters.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonClearContractFilters.Location = new System.Drawing.Point(709, 53);
            this.buttonClearContractFilters.Name = "buttonClearContractFilters";
            this.buttonClearContractFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonClearContractFilters.TabIndex = 81;
            this.buttonClearContractFilters.Text = "Limpar";
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText2.LinkedTo = this.editTextContractSerchValue;
            this.staticText2.Location = new System.Drawing.Point(3, 0);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(100, 17);
            this.staticText2.TabIndex = 101;
            this.staticText2.Text = "Pesquisar por:";
            // 
            // buttonListContracts
            // 
            this.buttonListContracts.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonListContracts.Location = new System.Drawing.Point(709, 24);
            this.buttonListContracts.Name = "buttonListContracts";
            this.buttonListContracts.Size = new System.Drawing.Size(75, 23);
            this.buttonListContracts.TabIndex = 82;
            this.buttonListContracts.Text = "Listar";
            // 
            // editTextButtonCompanyContract
            // 
            this.editTextButtonCompanyContract.DataSourceInformation = null;
            this.editTextButtonCompanyContract.Location = new System.Drawing.Point(184, 18);
            this.editTextButtonCompanyContract.Name = "editTextButtonCompanyContract";
            this.editTextButtonCompanyContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AutoHeight = false;
            this.editTextButtonCompanyContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Size = new System.Drawing.Size(273, 17);
            this.editTextButtonCompanyContract.TabIndex = 86;
            // 
            // linkedButton4
            // 
            this.linkedButton4.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_ProjectCodes;
            this.linkedButton4.LinkedTo = null;
            this.linkedButton4.Location = new System.Drawing.Point(82, 36);
            this.linkedButton4.Name = "linkedButton4";
            this.linkedButton4.Size = new System.Drawing.Size(21, 15);
            this.linkedButton4.TabIndex = 99;
            this.linkedButton4.Text = "linkedButton1";
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText5.LinkedTo = this.editTextPrjCodeContract;
            this.staticText5.Location = new System.Drawing.Point(3, 36);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(100, 17);
            this.staticText5.TabIndex = 96;
            this.staticText5.Text = "Projeto";
            // 
            // editTextPrjCodeContract
            // 
            this.editTextPrjCodeContract.DataSourceInformation = null;
            this.editTextPrjCodeContract.DataType = Obberel.UI.BoDataType.du_String;
            this.editTextPrjCodeContract.Location = new System.Drawing.Point(103, 36);
            this.editTextPrjCodeContract.Name = "editTextPrjCodeContract";
            this.editTextPrjCodeContract.Properties.AllowMouseWheel = false;
            this.editTextPrjCodeContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextPrjCodeContract.Properties.Appearance.Options.UseFont = true;
            this.editTextPrjCodeContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPrjCodeContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextPrjCodeContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPrjCodeContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPrjCodeContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPrjCodeContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextPrjCodeContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextPrjCodeContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextPrjCodeContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPrjCodeContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextPrjCodeContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextPrjCodeContract.Properties.AutoHeight = false;
            this.editTextPrjCodeContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextPrjCodeContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPrjCodeContract.Properties.EditFormat.FormatString = "f0";
            this.editTextPrjCodeContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPrjCodeContract.Properties.Mask.EditMask = "f0";
            this.editTextPrjCodeContract.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextPrjCodeContract.Size = new System.Drawing.Size(78, 17);
            this.editTextPrjCodeContract.TabIndex = 87;
            // 
            // editTextButtonPrjNameContract
            // 
            this.editTextButtonPrjNameContract.DataSourceInformation = null;
            this.editTextButtonPrjNameContract.Location = new System.Drawing.Point(184, 36);
            this.editTextButtonPrjNameContract.Name = "editTextButtonPrjNameContract";
            this.editTextButtonPrjNameContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonPrjNameContract.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonPrjNameContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonPrjNameContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonPrjNameContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonPrjNameContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonPrjNameContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonPrjNameContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonPrjNameContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonPrjNameContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonPrjNameContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonPrjNameContract.Properties.AutoHeight = false;
            this.editTextButtonPrjNameContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonPrjNameContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonPrjNameContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonPrjNameContract.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonPrjNameContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonPrjNameContract.Size = new System.Drawing.Size(273, 17);
            this.editTextButtonPrjNameContract.TabIndex = 88;
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            this.spliContainer2.Panel1.Controls.Add(this.dataGridContract);
            this.spliContainer2.Panel1.Controls.Add(this.panel3);
            this.spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            this.spliContainer2.Panel2.Controls.Add(this.dataGridContFlowStatus);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(787, 430);
            this.spliContainer2.SplitterPosition = 140;
            this.spliContainer2.TabIndex = 80;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // dataGridContract
            // 
            this.dataGridContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridContract.DontSavePosition = false;
            this.dataGridContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContract.Location = new System.Drawing.Point(0, 0);
            this.dataGridContract.MainView = this.gridViewContract;
            this.dataGridContract.Name = "dataGridContract";
            this.dataGridContract.Size = new System.Drawing.Size(787, 249);
            this.dataGridContract.TabIndex = 0;
            this.dataGridContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContract});
            // gridViewContract
            // 
            this.gridViewContract.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.GridControl = this.dataGridContract;
            this.gridViewContract.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewContract.Name = "gridViewContract";
            this.gridViewContract.OptionsDetail.AllowZoomDetail = false;
            this.gridViewContract.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContract.OptionsDetail.ShowDetailTabs = false;
            this.gridViewContract.OptionsDetail.SmartDetailExpand = false;
            this.gridViewContract.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContract.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewContract.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewContract.OptionsView.ColumnAutoWidth = false;
            this.gridViewContract.OptionsView.ShowGroupPanel = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonContractCorrect);
            this.panel3.Controls.Add(this.buttonContractReprove);
            this.panel3.Controls.Add(this.buttonContractApprove);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 249);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(787, 31);
            this.panel3.TabIndex = 5;
            // 
            // buttonContractCorrect
            // 
            this.buttonContractCorrect.Location = new System.Drawing.Point(167, 5);
            this.buttonContractCorrect.Name = "buttonContractCorrect";
            this.buttonContractCorrect.Size = new System.Drawing.Size(115, 23);
            this.buttonContractCorrect.TabIndex = 9;
            this.buttonContractCorrect.Text = "Pedido de Correção";
            // 
            // buttonContractReprove
            // 
            this.buttonContractReprove.Location = new System.Drawing.Point(86, 5);
            this.buttonContractReprove.Name = "buttonContractReprove";
            this.buttonContractReprove.Size = new System.Drawing.Size(75, 23);
            this.buttonContractReprove.TabIndex = 10;
            this.buttonContractReprove.Text = "Reprovar";
            // 
            // buttonContractApprove
            // 
            this.buttonContractApprove.Location = new System.Drawing.Point(5, 5);
            this.buttonContractApprove.Name = "buttonContractApprove";
            this.buttonContractApprove.Size = new System.Drawing.Size(75, 23);
            this.buttonContractApprove.TabIndex = 11;
            this.buttonContractApprove.Text = "Aprovar";
            // 
            // dataGridContFlowStatus
            // 
            this.dataGridContFlowStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridContFlowStatus.DontSavePosition = false;
            this.dataGridContFlowStatus.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContFlowStatus.Location = new System.Drawing.Point(0, 0);
            this.dataGridContFlowStatus.MainView = this.gridViewContFlowStatus;
            this.dataGridContFlowStatus.Name = "dataGridContFlowStatus";
            this.dataGridContFlowStatus.Size = new System.Drawing.Size(787, 140);
            this.dataGridContFlowStatus.TabIndex = 1;
            this.dataGridContFlowStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContFlowStatus});
            // gridViewContFlowStatus
            // 
            this.gridViewContFlowStatus.GridControl = this.dataGridContFlowStatus;
            this.gridViewContFlowStatus.Name = "gridViewContFlowStatus";
            this.gridViewContFlowStatus.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContFlowStatus.OptionsView.ColumnAutoWidth = false;
            this.gridViewContFlowStatus.OptionsView.ShowDetailButtons = false;
            this.gridViewContFlowStatus.OptionsView.ShowGroupPanel = false;
            this.gridViewContFlowStatus.OptionsView.ShowIndicator = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.DataSourceInformation = null;
            this.checkBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.checkBox1.Location = new System.Drawing.Point(8, 83);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(100, 17);
            this.checkBox1.TabIndex = 98;
            this.checkBox1.Text = "Selecionar tudo";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.cmdOk.Location = new System.Drawing.Point(8, 533);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "Fechar";
            this.cmdOk.Click += cmdOk_Click;
            // 
            // ApprovalForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 568);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.contractSplitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "ApprovalForm";
            this.Text = "Aprovações";
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer.Panel1)).EndInit();
            this.contractSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer.Panel2)).EndInit();
            this.contractSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contractSplitContainer)).EndInit();
            this.contractSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.approvalNaBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).EndInit();
            this.tblContract.ResumeLayout(false);
            this.requestPage.ResumeLayout(false);
            this.requestPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerRequest.Panel1)).EndInit();
            this.spliContainerRequest.Panel1.ResumeLayout(false);
            this.spliContainerRequest.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerRequest.Panel2)).EndInit();
            this.spliContainerRequest.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerRequest)).EndInit();
            this.spliContainerRequest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeEndDateReq.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeEndDateReq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeStarDateReq.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeStarDateReq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requesterNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractCardNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prjCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prjNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requesterIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerRequestLines.Panel1)).EndInit();
            this.spliContainerRequestLines.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerRequestLines.Panel2)).EndInit();
            this.spliContainerRequestLines.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerRequestLines)).EndInit();
            this.spliContainerRequestLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.requestGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestView)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReqFlowStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReqFlowStatus)).EndInit();
            this.quotationPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerQuotation.Panel1)).EndInit();
            this.spliContainerQuotation.Panel1.ResumeLayout(false);
            this.spliContainerQuotation.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerQuotation.Panel2)).EndInit();
            this.spliContainerQuotation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerQuotation)).EndInit();
            this.spliContainerQuotation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyIdQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requesterNameQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyNameQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractNameQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prjCodeQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractIdQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prjNameQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requesterIdQuotEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerQuotationLine.Panel1)).EndInit();
            this.spliContainerQuotationLine.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerQuotationLine.Panel2)).EndInit();
            this.spliContainerQuotationLine.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerQuotationLine)).EndInit();
            this.spliContainerQuotationLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.quotGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotView)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalApp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridQuotaFlowStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewQuotaFlowStatus)).EndInit();
            this.contractPage.ResumeLayout(false);
            this.contractPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel1)).EndInit();
            this.spliContainer5.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel2)).EndInit();
            this.spliContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5)).EndInit();
            this.spliContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractSerchValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCompanyIdContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCompanyContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPrjCodeContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonPrjNameContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContract)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContFlowStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContFlowStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
