/*
 * Lays out the release, participation, billing and reprocessing tabs and wires their click
 * handlers.
 */
namespace ContractOne.UI.Billings
{
    partial class BillingForm
    {
        /// <summary>
        /// The header images for both grids are read from this form's resources.
        /// </summary>
        private void InitializeComponentPart4()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingForm));
            menuItemShowAllowPartialLog.Image = global::ContractOne.UI.Properties.Resources.logicon;
            menuItemShowAllowPartialLog.Name = "menuItemShowAllowPartialLog";
            menuItemShowAllowPartialLog.Size = new System.Drawing.Size(150, 26);
            menuItemShowAllowPartialLog.Text = "Visualizar Log";
            menuItemShowAllowPartialLog.Click += new System.EventHandler(this.menuItemShowAllowPartialLog_Click);

            //
            // viewAllowPartial
            //
            viewAllowPartial.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAllowPartial.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewAllowPartial.Appearance.FocusedCell.Options.UseBackColor = true;
            viewAllowPartial.Appearance.FocusedCell.Options.UseForeColor = true;
            viewAllowPartial.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAllowPartial.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewAllowPartial.Appearance.FocusedRow.Options.UseBackColor = true;
            viewAllowPartial.Appearance.FocusedRow.Options.UseForeColor = true;
            viewAllowPartial.Appearance.HeaderPanel.Image = (System.Drawing.Image)(resources.GetObject("viewAllowPartial.Appearance.HeaderPanel.Image"));
            viewAllowPartial.Appearance.HeaderPanel.Options.UseImage = true;
            viewAllowPartial.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAllowPartial.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewAllowPartial.Appearance.HideSelectionRow.Options.UseBackColor = true;
            viewAllowPartial.Appearance.HideSelectionRow.Options.UseForeColor = true;
            viewAllowPartial.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewAllowPartial.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewAllowPartial.Appearance.SelectedRow.Options.UseBackColor = true;
            viewAllowPartial.Appearance.SelectedRow.Options.UseForeColor = true;
            viewAllowPartial.GridControl = gridAllowPartial;
            viewAllowPartial.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewAllowPartial.Name = "viewAllowPartial";
            viewAllowPartial.OptionsDetail.EnableMasterViewMode = false;
            viewAllowPartial.OptionsSelection.MultiSelect = true;
            viewAllowPartial.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewAllowPartial.OptionsSelection.UseIndicatorForSelection = false;
            viewAllowPartial.OptionsView.ColumnAutoWidth = false;
            viewAllowPartial.OptionsView.ShowGroupPanel = false;
            //
            // gridView14
            //
            gridView14.GridControl = gridAllowPartial;
            gridView14.Name = "gridView14";
            //
            // gridView15
            //
            gridView15.GridControl = gridAllowPartial;
            gridView15.Name = "gridView15";
            groupBox5.Controls.Add(btnCancelPartial);
            groupBox5.Controls.Add(btnAllowPartial);
            groupBox5.Controls.Add(txtSelectedTotalAllowPartial);
            groupBox5.Controls.Add(staticText11);
            groupBox5.Controls.Add(txtTotalAllowPartial);
            groupBox5.Controls.Add(staticText17);
            groupBox5.Controls.Add(dropDownButton1);
            groupBox5.Controls.Add(editText1);
            groupBox5.Controls.Add(dropDownButton2);
            groupBox5.Controls.Add(staticText4);
            groupBox5.Controls.Add(editText2);
            groupBox5.Controls.Add(staticText7);
            groupBox5.Controls.Add(staticText8);
            groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox5.Location = new System.Drawing.Point(0, 258);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(917, 49);
            groupBox5.TabIndex = 10;
            groupBox5.TabStop = false;
            groupBox5.Text = "Opções de liberação";
            //
            // btnCancelPartial
            //
            btnCancelPartial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancelPartial.Location = new System.Drawing.Point(615, 17);
            btnCancelPartial.Name = "btnCancelPartial";
            btnCancelPartial.Size = new System.Drawing.Size(75, 23);
            btnCancelPartial.TabIndex = 147;
            btnCancelPartial.Text = "Cancelar";
            btnCancelPartial.ToolTip = "Cancelar os itens liberados parcialmente.";
            btnCancelPartial.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Question;
            btnCancelPartial.Click += new System.EventHandler(this.btnCancelPartial_Click);
            //
            // btnAllowPartial
            //
            btnAllowPartial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAllowPartial.Location = new System.Drawing.Point(534, 17);
            btnAllowPartial.Name = "btnAllowPartial";
            btnAllowPartial.Size = new System.Drawing.Size(75, 23);
            btnAllowPartial.TabIndex = 146;
            btnAllowPartial.Text = "Liberar";
            btnAllowPartial.ToolTip = "Liberar itens selecionados";
            btnAllowPartial.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            btnAllowPartial.Click += new System.EventHandler(this.btnAllowPartial_Click);
            //
            // txtSelectedTotalAllowPartial
            //
            txtSelectedTotalAllowPartial.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtSelectedTotalAllowPartial.DataSourceInformation = null;
            this.txtSelectedTotalAllowPartial.DataType = Obberel.UI.BoDataType.SUM;
            txtSelectedTotalAllowPartial.Enabled = false;
            txtSelectedTotalAllowPartial.Location = new System.Drawing.Point(836, 11);
            txtSelectedTotalAllowPartial.Name = "txtSelectedTotalAllowPartial";
            txtSelectedTotalAllowPartial.Properties.AllowMouseWheel = false;
            txtSelectedTotalAllowPartial.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSelectedTotalAllowPartial.Properties.Appearance.Options.UseFont = true;
            txtSelectedTotalAllowPartial.Properties.Appearance.Options.UseTextOptions = true;
            txtSelectedTotalAllowPartial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSelectedTotalAllowPartial.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSelectedTotalAllowPartial.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSelectedTotalAllowPartial.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSelectedTotalAllowPartial.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtSelectedTotalAllowPartial.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSelectedTotalAllowPartial.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSelectedTotalAllowPartial.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSelectedTotalAllowPartial.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSelectedTotalAllowPartial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSelectedTotalAllowPartial.Properties.AutoHeight = false;
            txtSelectedTotalAllowPartial.Properties.DisplayFormat.FormatString = "n2";
            txtSelectedTotalAllowPartial.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSelectedTotalAllowPartial.Properties.EditFormat.FormatString = "n2";
            txtSelectedTotalAllowPartial.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSelectedTotalAllowPartial.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtSelectedTotalAllowPartial.Properties.MaskSettings.Set("mask", "n2");
            txtSelectedTotalAllowPartial.Size = new System.Drawing.Size(78, 17);
            txtSelectedTotalAllowPartial.TabIndex = 142;
            //
            // staticText11
            //
            staticText11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText11.LinkedTo = txtTotalAllowPartial;
            staticText11.Location = new System.Drawing.Point(710, 29);
            staticText11.Name = "staticText11";
            staticText11.Size = new System.Drawing.Size(126, 17);
            staticText11.TabIndex = 145;
            staticText11.Text = "Total";
            //
            // txtTotalAllowPartial
            //
            txtTotalAllowPartial.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtTotalAllowPartial.DataSourceInformation = null;
            this.txtTotalAllowPartial.DataType = Obberel.UI.BoDataType.SUM;
            txtTotalAllowPartial.Enabled = false;
            txtTotalAllowPartial.Location = new System.Drawing.Point(836, 29);
            txtTotalAllowPartial.Name = "txtTotalAllowPartial";
            txtTotalAllowPartial.Properties.AllowMouseWheel = false;
            txtTotalAllowPartial.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtTotalAllowPartial.Properties.Appearance.Options.UseFont = true;
            txtTotalAllowPartial.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalAllowPartial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalAllowPartial.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotalAllowPartial.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTotalAllowPartial.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTotalAllowPartial.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtTotalAllowPartial.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtTotalAllowPartial.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtTotalAllowPartial.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotalAllowPartial.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTotalAllowPartial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTotalAllowPartial.Properties.AutoHeight = false;
            txtTotalAllowPartial.Properties.DisplayFormat.FormatString = "n2";
            txtTotalAllowPartial.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotalAllowPartial.Properties.EditFormat.FormatString = "n2";
            txtTotalAllowPartial.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotalAllowPartial.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtTotalAllowPartial.Properties.MaskSettings.Set("mask", "n2");
            txtTotalAllowPartial.Size = new System.Drawing.Size(78, 17);
            txtTotalAllowPartial.TabIndex = 143;
            //
            // staticText17
            //
            staticText17.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText17.LinkedTo = txtSelectedTotalAllowPartial;
            staticText17.Location = new System.Drawing.Point(710, 11);
            staticText17.Name = "staticText17";
            staticText17.Size = new System.Drawing.Size(126, 17);
            staticText17.TabIndex = 144;
            staticText17.Text = "Total Selecionado";
            //
            // dropDownButton1
            //
            dropDownButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            dropDownButton1.DropDownControl = popupMenuChangeDate;
            dropDownButton1.Location = new System.Drawing.Point(1310, -32);
            dropDownButton1.Name = "dropDownButton1";
            dropDownButton1.Size = new System.Drawing.Size(98, 23);
            dropDownButton1.TabIndex = 141;
            dropDownButton1.Text = "Alterar data";
            //
            // editText1
            //
            editText1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.editText1.DataSourceInformation = null;
            this.editText1.DataType = Obberel.UI.BoDataType.SUM;
            editText1.Enabled = false;
            editText1.Location = new System.Drawing.Point(1553, -40);
            editText1.Name = "editText1";
            editText1.Properties.AllowMouseWheel = false;
            editText1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editText1.Properties.Appearance.Options.UseFont = true;
            editText1.Properties.Appearance.Options.UseTextOptions = true;
            editText1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editText1.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editText1.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editText1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editText1.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editText1.Properties.AppearanceFocused.Options.UseBackColor = true;
            editText1.Properties.AppearanceFocused.Options.UseForeColor = true;
            editText1.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editText1.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editText1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editText1.Properties.AutoHeight = false;
            editText1.Properties.DisplayFormat.FormatString = "n2";
            editText1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editText1.Properties.EditFormat.FormatString = "n2";
            editText1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editText1.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editText1.Properties.MaskSettings.Set("mask", "n2");
            editText1.Size = new System.Drawing.Size(78, 17);
            editText1.TabIndex = 134;
            //
            // dropDownButton2
            //
            dropDownButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            dropDownButton2.DropDownControl = popupMenuAllow;
            dropDownButton2.Location = new System.Drawing.Point(1219, -32);
            dropDownButton2.Name = "dropDownButton2";
            dropDownButton2.Size = new System.Drawing.Size(75, 23);
            dropDownButton2.TabIndex = 140;
            dropDownButton2.Text = "Liberar";
            //
            // staticText4
            //
            staticText4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText4.LinkedTo = editText2;
            staticText4.Location = new System.Drawing.Point(1427, -22);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(126, 17);
            staticText4.TabIndex = 139;
            staticText4.Text = "Total";
            //
            // editText2
            //
            editText2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.editText2.DataSourceInformation = null;
            this.editText2.DataType = Obberel.UI.BoDataType.SUM;
            editText2.Enabled = false;
            editText2.Location = new System.Drawing.Point(1553, -22);
            editText2.Name = "editText2";
            editText2.Properties.AllowMouseWheel = false;
            editText2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editText2.Properties.Appearance.Options.UseFont = true;
            editText2.Properties.Appearance.Options.UseTextOptions = true;
            editText2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editText2.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editText2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editText2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editText2.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editText2.Properties.AppearanceFocused.Options.UseBackColor = true;
            editText2.Properties.AppearanceFocused.Options.UseForeColor = true;
            editText2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editText2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editText2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editText2.Properties.AutoHeight = false;
            editText2.Properties.DisplayFormat.FormatString = "n2";
            editText2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editText2.Properties.EditFormat.FormatString = "n2";
            editText2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editText2.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            editText2.Properties.MaskSettings.Set("mask", "n2");
            editText2.Size = new System.Drawing.Size(78, 17);
            editText2.TabIndex = 135;
            //
            // staticText7
            //
            staticText7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText7.Font = new System.Drawing.Font("Tahoma", 3.19488F);
            staticText7.ForeColor = System.Drawing.Color.Blue;
            staticText7.LinkedTo = editText2;
            staticText7.Location = new System.Drawing.Point(1519, -22);
            staticText7.Name = "staticText7";
            staticText7.Size = new System.Drawing.Size(33, 13);
            staticText7.TabIndex = 137;
            staticText7.Text = "$";
            //
            // staticText8
            //
            staticText8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            staticText8.LinkedTo = editText1;
            staticText8.Location = new System.Drawing.Point(1427, -40);
            staticText8.Name = "staticText8";
            staticText8.Size = new System.Drawing.Size(126, 17);
            staticText8.TabIndex = 136;
            staticText8.Text = "Total Selecionado";
            pageParticipationControl.Controls.Add(this.btnParticipationData);
            pageParticipationControl.Controls.Add(this.dataGridLine);
            pageParticipationControl.Name = "pageParticipationControl";
            pageParticipationControl.Size = new System.Drawing.Size(917, 307);
            pageParticipationControl.Text = "Controle de Part.";
            //
            // btnParticipationData
            //
            btnParticipationData.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnParticipationData.Location = new System.Drawing.Point(799, 269);
            btnParticipationData.Name = "btnParticipationData";
            btnParticipationData.Size = new System.Drawing.Size(121, 23);
            btnParticipationData.TabIndex = 1;
            btnParticipationData.Text = "Dados da Participação";
            btnParticipationData.Click += new System.EventHandler(this.btnParticipationData_Click);
            //
            // dataGridLine
            //
            dataGridLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            dataGridLine.DontSavePosition = false;
            dataGridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            dataGridLine.Location = new System.Drawing.Point(0, 0);
            dataGridLine.MainView = this.viewLine;
            dataGridLine.MenuManager = this.barManager1;
            dataGridLine.Name = "dataGridLine";
            dataGridLine.Size = new System.Drawing.Size(922, 263);
            dataGridLine.TabIndex = 0;
            dataGridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            viewLine,
            gridView3,
            gridView8});
            //
            // viewLine
            //
            viewLine.GridControl = dataGridLine;
            viewLine.Name = "viewLine";
            viewLine.OptionsView.ColumnAutoWidth = false;
            viewLine.OptionsView.ShowDetailButtons = false;
            viewLine.OptionsView.ShowGroupPanel = false;
            //
            // gridView3
            //
            gridView3.GridControl = dataGridLine;
            gridView3.Name = "gridView3";
            //
            // gridView8
            //
            gridView8.GridControl = dataGridLine;
            gridView8.Name = "gridView8";
            pageBill.Controls.Add(dataGridBill);
            pageBill.Controls.Add(groupBox1);
            pageBill.Controls.Add(txtPurposeContract);
            pageBill.Name = "pageBill";
            pageBill.Size = new System.Drawing.Size(917, 307);
            pageBill.Text = "Faturar";
            groupBox1.Controls.Add(buttonCancelMsrToBill);
            groupBox1.Controls.Add(editTextSelectedTotalBilling);
            groupBox1.Controls.Add(editTextTotalBilling);
            groupBox1.Controls.Add(staticText5);
            groupBox1.Controls.Add(staticText6);
            groupBox1.Controls.Add(buttonBill);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBox1.Font = new System.Drawing.Font("Tahoma", 8F);
            groupBox1.Location = new System.Drawing.Point(0, 258);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(917, 49);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Opções de faturamento";
            //
            // buttonCancelMsrToBill
            //
            buttonCancelMsrToBill.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonCancelMsrToBill.Location = new System.Drawing.Point(605, 19);
            buttonCancelMsrToBill.Name = "buttonCancelMsrToBill";
            buttonCancelMsrToBill.Size = new System.Drawing.Size(75, 23);
            buttonCancelMsrToBill.TabIndex = 141;
            buttonCancelMsrToBill.Text = "Cancelar";
            buttonCancelMsrToBill.ToolTip = "Cancelar os itens liberados para faturamento.";
            buttonCancelMsrToBill.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Question;
            buttonCancelMsrToBill.Click += new System.EventHandler(this.buttonCancelMsrToBill_Click);
            //
            // editTextSelectedTotalBilling
            //
            editTextSelectedTotalBilling.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.editTextSelectedTotalBilling.DataSourceInformation = null;
            this.editTextSelectedTotalBilling.DataType = Obberel.UI.BoDataType.SUM;
            editTextSelectedTotalBilling.Enabled = false;
            editTextSelectedTotalBilling.Location = new System.Drawing.Point(834, 10);
            editTextSelectedTotalBilling.Name = "editTextSelectedTotalBilling";
            editTextSelectedTotalBilling.Properties.AllowMouseWheel = false;
            editTextSelectedTotalBilling.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextSelectedTotalBilling.Properties.Appearance.Options.UseFont = true;
            editTextSelectedTotalBilling.Properties.Appearance.Options.UseTextOptions = true;
            editTextSelectedTotalBilling.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextSelectedTotalBilling.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextSelectedTotalBilling.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextSelectedTotalBilling.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextSelectedTotalBilling.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextSelectedTotalBilling.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextSelectedTotalBilling.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextSelectedTotalBilling.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextSelectedTotalBilling.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextSelectedTotalBilling.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextSelectedTotalBilling.Properties.AutoHeight = false;
            editTextSelectedTotalBilling.Properties.DisplayFormat.FormatString = "n2";
            editTextSelectedTotalBilling.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextSelectedTotalBilling.Properties.EditFormat.FormatString = "n2";
            editTextSelectedTotalBilling.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextSelectedTotalBilling.Properties.Mask.EditMask = "n2";
            editTextSelectedTotalBilling.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextSelectedTotalBilling.Size = new System.Drawing.Size(78, 17);
            editTextSelectedTotalBilling.TabIndex = 134;
            //
            // editTextTotalBilling
            //
            editTextTotalBilling.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.editTextTotalBilling.DataSourceInformation = null;
            this.editTextTotalBilling.DataType = Obberel.UI.BoDataType.SUM;
            editTextTotalBilling.Enabled = false;
            editTextTotalBilling.Location = new System.Drawing.Point(834, 28);
            editTextTotalBilling.Name = "editTextTotalBilling";
            editTextTotalBilling.Properties.AllowMouseWheel = false;
            editTextTotalBilling.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            editTextTotalBilling.Properties.Appearance.Options.UseFont = true;
            editTextTotalBilling.Properties.Appearance.Options.UseTextOptions = true;
            editTextTotalBilling.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            editTextTotalBilling.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextTotalBilling.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextTotalBilling.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextTotalBilling.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            editTextTotalBilling.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextTotalBilling.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextTotalBilling.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            editTextTotalBilling.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextTotalBilling.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextTotalBilling.Properties.AutoHeight = false;
            editTextTotalBilling.Properties.DisplayFormat.FormatString = "n2";
            editTextTotalBilling.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextTotalBilling.Properties.EditFormat.FormatString = "n2";
            editTextTotalBilling.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextTotalBilling.Properties.Mask.EditMask = "n2";
            editTextTotalBilling.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextTotalBilling.Size = new System.Drawing.Size(78, 17);
            editTextTotalBilling.TabIndex = 135;
            //
            // staticText5
            //
            staticText5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            staticText5.Font = new System.Drawing.Font("Tahoma", 8F);
            staticText5.LinkedTo = editTextSelectedTotalBilling;
            staticText5.Location = new System.Drawing.Point(708, 10);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(126, 17);
            staticText5.TabIndex = 136;
            staticText5.Text = "Total a Provisionar";
            //
            // staticText6
            //
            staticText6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            staticText6.Font = new System.Drawing.Font("Tahoma", 8F);
            staticText6.LinkedTo = editTextTotalBilling;
            staticText6.Location = new System.Drawing.Point(708, 28);
            staticText6.Name = "staticText6";
            staticText6.Size = new System.Drawing.Size(126, 17);
            staticText6.TabIndex = 139;
            staticText6.Text = "Total";
            //
            // buttonBill
            //
            buttonBill.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonBill.Location = new System.Drawing.Point(524, 19);
            buttonBill.Name = "buttonBill";
            buttonBill.Size = new System.Drawing.Size(75, 23);
            buttonBill.TabIndex = 0;
            buttonBill.Text = "Faturar";
            buttonBill.ToolTip = "Faturar itens selecionados";
            buttonBill.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            buttonBill.Click += new System.EventHandler(this.buttonBill_Click);
            //
            // txtPurposeContract
            //
            this.txtPurposeContract.DataSourceInformation = null;
            txtPurposeContract.Dock = System.Windows.Forms.DockStyle.Fill;
            txtPurposeContract.Location = new System.Drawing.Point(0, 0);
            txtPurposeContract.Name = "txtPurposeContract";
            txtPurposeContract.Size = new System.Drawing.Size(917, 307);
            txtPurposeContract.TabIndex = 0;
            pageReprocessFat.Controls.Add(gridReprocessFat);
            pageReprocessFat.Controls.Add(groupBoxReprocessFat);
            pageReprocessFat.Name = "pageReprocessFat";
            pageReprocessFat.Size = new System.Drawing.Size(917, 307);
            pageReprocessFat.Text = "Reprocessar Fat";
            //
            // gridReprocessFat
            //
            gridReprocessFat.ContextMenuStrip = contextMenuReprocessFat;
            gridReprocessFat.Dock = System.Windows.Forms.DockStyle.Fill;
            gridReprocessFat.DontSavePosition = false;
            gridReprocessFat.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridReprocessFat.Location = new System.Drawing.Point(0, 0);
            gridReprocessFat.MainView = this.viewReprocessFat;
            gridReprocessFat.Name = "gridReprocessFat";
            gridReprocessFat.Size = new System.Drawing.Size(917, 258);
            gridReprocessFat.TabIndex = 12;
            gridReprocessFat.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            viewReprocessFat,
            gridViewReprocessFat1,
            gridViewReprocessFat2});
            //
            // contextMenuReprocessFat
            //
            contextMenuReprocessFat.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuReprocessFat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemShowReprocessFatLog });
            contextMenuReprocessFat.Name = "contextMenuReprocessFat";
            contextMenuReprocessFat.Size = new System.Drawing.Size(151, 30);
            //
            // menuItemShowReprocessFatLog
            //
            menuItemShowReprocessFatLog.Image = global::ContractOne.UI.Properties.Resources.logicon;
            menuItemShowReprocessFatLog.Name = "menuItemShowReprocessFatLog";
            menuItemShowReprocessFatLog.Size = new System.Drawing.Size(150, 26);
            menuItemShowReprocessFatLog.Text = "Visualizar Log";
            menuItemShowReprocessFatLog.Click += new System.EventHandler(this.menuItemShowReprocessFatLog_Click);
            //
            // viewReprocessFat
            //
            viewReprocessFat.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewReprocessFat.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewReprocessFat.Appearance.FocusedCell.Options.UseBackColor = true;
            viewReprocessFat.Appearance.FocusedCell.Options.UseForeColor = true;
            viewReprocessFat.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewReprocessFat.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewReprocessFat.Appearance.FocusedRow.Options.UseBackColor = true;
            viewReprocessFat.Appearance.FocusedRow.Options.UseForeColor = true;
            viewReprocessFat.Appearance.HeaderPanel.Image = (System.Drawing.Image)(resources.GetObject("viewReprocessFat.Appearance.HeaderPanel.Image"));
            viewReprocessFat.Appearance.HeaderPanel.Options.UseImage = true;
            viewReprocessFat.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewReprocessFat.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewReprocessFat.Appearance.HideSelectionRow.Options.UseBackColor = true;
            viewReprocessFat.Appearance.HideSelectionRow.Options.UseForeColor = true;
            viewReprocessFat.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewReprocessFat.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewReprocessFat.Appearance.SelectedRow.Options.UseBackColor = true;
            viewReprocessFat.Appearance.SelectedRow.Options.UseForeColor = true;
            viewReprocessFat.GridControl = gridReprocessFat;
            viewReprocessFat.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewReprocessFat.Name = "viewReprocessFat";
            viewReprocessFat.OptionsDetail.EnableMasterViewMode = false;
            viewReprocessFat.OptionsSelection.MultiSelect = true;
            viewReprocessFat.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewReprocessFat.OptionsSelection.UseIndicatorForSelection = false;
            viewReprocessFat.OptionsView.ColumnAutoWidth = false;
            viewReprocessFat.OptionsView.ShowGroupPanel = false;
            //
            // gridViewReprocessFat1
            //
            gridViewReprocessFat1.GridControl = gridReprocessFat;
            gridViewReprocessFat1.Name = "gridViewReprocessFat1";
            //
            // gridViewReprocessFat2
            //
            gridViewReprocessFat2.GridControl = gridReprocessFat;
            gridViewReprocessFat2.Name = "gridViewReprocessFat2";
            groupBoxReprocessFat.Controls.Add(btnCancelReprocessFat);
            groupBoxReprocessFat.Controls.Add(btnReprocessFat);
            groupBoxReprocessFat.Controls.Add(txtSelectedTotalReprocessFat);
            groupBoxReprocessFat.Controls.Add(staticTextReprocessTotal);
            groupBoxReprocessFat.Controls.Add(txtTotalReprocessFat);
            groupBoxReprocessFat.Controls.Add(staticTextReprocessSelected);
            groupBoxReprocessFat.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBoxReprocessFat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBoxReprocessFat.Location = new System.Drawing.Point(0, 258);
            groupBoxReprocessFat.Name = "groupBoxReprocessFat";
            groupBoxReprocessFat.Size = new System.Drawing.Size(917, 49);
            groupBoxReprocessFat.TabIndex = 11;
            groupBoxReprocessFat.TabStop = false;
            groupBoxReprocessFat.Text = "Opções de reprocessamento";
            //
            // btnCancelReprocessFat
            //
            btnCancelReprocessFat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancelReprocessFat.Location = new System.Drawing.Point(615, 17);
            btnCancelReprocessFat.Name = "btnCancelReprocessFat";
            btnCancelReprocessFat.Size = new System.Drawing.Size(75, 23);
            btnCancelReprocessFat.TabIndex = 147;
            btnCancelReprocessFat.Text = "Cancelar";
            btnCancelReprocessFat.ToolTip = "Cancelar os itens selecionados.";
            btnCancelReprocessFat.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Question;
            btnCancelReprocessFat.Click += new System.EventHandler(this.btnCancelReprocessFat_Click);
            //
            // btnReprocessFat
            //
            btnReprocessFat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnReprocessFat.Location = new System.Drawing.Point(504, 17);
            btnReprocessFat.Name = "btnReprocessFat";
            btnReprocessFat.Size = new System.Drawing.Size(105, 23);
            btnReprocessFat.TabIndex = 146;
            btnReprocessFat.Text = "Reprocessar Fat";
            btnReprocessFat.ToolTip = "Reprocessar faturamento dos itens selecionados";
            btnReprocessFat.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            btnReprocessFat.Click += new System.EventHandler(this.btnReprocessFat_Click);
            //
            // txtSelectedTotalReprocessFat
            //
            txtSelectedTotalReprocessFat.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtSelectedTotalReprocessFat.DataSourceInformation = null;
            this.txtSelectedTotalReprocessFat.DataType = Obberel.UI.BoDataType.SUM;
            txtSelectedTotalReprocessFat.Enabled = false;
            txtSelectedTotalReprocessFat.Location = new System.Drawing.Point(836, 11);
            txtSelectedTotalReprocessFat.Name = "txtSelectedTotalReprocessFat";
            txtSelectedTotalReprocessFat.Properties.AllowMouseWheel = false;
            txtSelectedTotalReprocessFat.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSelectedTotalReprocessFat.Properties.Appearance.Options.UseFont = true;
            txtSelectedTotalReprocessFat.Properties.Appearance.Options.UseTextOptions = true;
        }
    }
}
