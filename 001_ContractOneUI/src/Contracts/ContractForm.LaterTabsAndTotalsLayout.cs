/*
 * Sets layout, styling and click handlers for the contract form's later tabs and disabled total
 * fields.
 */
namespace ContractOne.UI.Contracts
{
    public partial class ContractForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        #region Designer Code

        /// <summary>
        /// Header images for the measurement and billing grids come from the form's resources.
        /// </summary>
        private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ContractForm));

            // --- gridViewAllowInstallments appearance ---
            gridViewAllowInstallments.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridViewAllowInstallments.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridViewAllowInstallments.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewAllowInstallments.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            gridViewAllowInstallments.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewAllowInstallments.Appearance.SelectedRow.Options.UseForeColor = true;
            gridViewAllowInstallments.GridControl = dataGridAllowInstallments;
            gridViewAllowInstallments.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            gridViewAllowInstallments.Name = "gridViewAllowInstallments";
            gridViewAllowInstallments.OptionsDetail.EnableMasterViewMode = false;
            gridViewAllowInstallments.OptionsSelection.MultiSelect = true;
            gridViewAllowInstallments.OptionsSelection.MultiSelectMode =
                DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridViewAllowInstallments.OptionsSelection.UseIndicatorForSelection = false;
            gridViewAllowInstallments.OptionsView.ColumnAutoWidth = false;
            gridViewAllowInstallments.OptionsView.ShowGroupPanel = false;
            gridView5.GridControl = dataGridAllowInstallments;
            gridView5.Name = "gridView5";
            gridView10.GridControl = dataGridAllowInstallments;
            gridView10.Name = "gridView10";
            gridView2.GridControl = dataGridAllowInstallments;
            gridView2.Name = "gridView2";

            // --- pageFinMeasurement (tab) ---
            pageFinMeasurement.Controls.Add(dataGridAllowMeasurements);
            pageFinMeasurement.Name = "pageFinMeasurement";
            pageFinMeasurement.Size = new System.Drawing.Size(716, 136);
            pageFinMeasurement.Text = "Previsão (Medições)";

            // --- dataGridAllowMeasurements ---
            dataGridAllowMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridAllowMeasurements.DontSavePosition = false;
            dataGridAllowMeasurements.Location = new System.Drawing.Point(0, 0);
            dataGridAllowMeasurements.MainView = gridViewAllowMeasurements;
            dataGridAllowMeasurements.Name = "dataGridAllowMeasurements";
            dataGridAllowMeasurements.Size = new System.Drawing.Size(716, 136);
            dataGridAllowMeasurements.TabIndex = 11;
            dataGridAllowMeasurements.ViewCollection.AddRange(
                new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridViewAllowMeasurements, gridView4, gridView9 });

            // --- gridViewAllowMeasurements appearance ---
            gridViewAllowMeasurements.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewAllowMeasurements.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridViewAllowMeasurements.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewAllowMeasurements.Appearance.FocusedCell.Options.UseForeColor = true;
            gridViewAllowMeasurements.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewAllowMeasurements.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            gridViewAllowMeasurements.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewAllowMeasurements.Appearance.FocusedRow.Options.UseForeColor = true;
            gridViewAllowMeasurements.Appearance.HeaderPanel.Image = (System.Drawing.Image)resources.GetObject("gridViewAllowMeasurements.Appearance.HeaderPanel.Image");
            gridViewAllowMeasurements.Appearance.HeaderPanel.Options.UseImage = true;
            gridViewAllowMeasurements.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewAllowMeasurements.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            gridViewAllowMeasurements.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridViewAllowMeasurements.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridViewAllowMeasurements.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewAllowMeasurements.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            gridViewAllowMeasurements.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewAllowMeasurements.Appearance.SelectedRow.Options.UseForeColor = true;
            gridViewAllowMeasurements.GridControl = dataGridAllowMeasurements;
            gridViewAllowMeasurements.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            gridViewAllowMeasurements.Name = "gridViewAllowMeasurements";
            gridViewAllowMeasurements.OptionsDetail.EnableMasterViewMode = false;
            gridViewAllowMeasurements.OptionsSelection.MultiSelect = true;
            gridViewAllowMeasurements.OptionsSelection.MultiSelectMode =
                DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridViewAllowMeasurements.OptionsSelection.UseIndicatorForSelection = false;
            gridViewAllowMeasurements.OptionsView.ColumnAutoWidth = false;
            gridViewAllowMeasurements.OptionsView.ShowGroupPanel = false;
            gridView4.GridControl = dataGridAllowMeasurements;
            gridView4.Name = "gridView4";
            gridView9.GridControl = dataGridAllowMeasurements;
            gridView9.Name = "gridView9";

            // --- pageFinMsrApp (tab) ---
            pageFinMsrApp.Controls.Add(dataGridBill);
            pageFinMsrApp.Name = "pageFinMsrApp";
            pageFinMsrApp.Size = new System.Drawing.Size(716, 136);
            pageFinMsrApp.Text = "Pedidos de Venda";

            // --- pageFinBilling (tab) ---
            pageFinBilling.Controls.Add(dataGridBilled);
            pageFinBilling.Name = "pageFinBilling";
            pageFinBilling.Size = new System.Drawing.Size(716, 136);
            pageFinBilling.Text = "Notas Fiscais";

            // --- dataGridBilled ---
            dataGridBilled.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridBilled.DontSavePosition = false;
            dataGridBilled.Location = new System.Drawing.Point(0, 0);
            dataGridBilled.MainView = gridViewBilled;
            dataGridBilled.Name = "dataGridBilled";
            dataGridBilled.Size = new System.Drawing.Size(716, 136);
            dataGridBilled.TabIndex = 10;
            dataGridBilled.ViewCollection.AddRange(
                new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridViewBilled, gridView8, gridView11 });

            // --- gridViewBilled appearance ---
            gridViewBilled.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBilled.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridViewBilled.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewBilled.Appearance.FocusedCell.Options.UseForeColor = true;
            gridViewBilled.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBilled.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            gridViewBilled.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewBilled.Appearance.FocusedRow.Options.UseForeColor = true;
            gridViewBilled.Appearance.HeaderPanel.Image = (System.Drawing.Image)resources.GetObject("gridViewBilled.Appearance.HeaderPanel.Image");
            gridViewBilled.Appearance.HeaderPanel.Options.UseImage = true;
            gridViewBilled.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBilled.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            gridViewBilled.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridViewBilled.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridViewBilled.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBilled.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            gridViewBilled.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewBilled.Appearance.SelectedRow.Options.UseForeColor = true;
            gridViewBilled.GridControl = dataGridBilled;
            gridViewBilled.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            gridViewBilled.Name = "gridViewBilled";
            gridViewBilled.OptionsDetail.EnableMasterViewMode = false;
            gridViewBilled.OptionsSelection.MultiSelect = true;
            gridViewBilled.OptionsSelection.MultiSelectMode =
                DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridViewBilled.OptionsView.ColumnAutoWidth = false;
            gridViewBilled.OptionsView.ShowGroupPanel = false;
            gridView8.GridControl = dataGridBilled;
            gridView8.Name = "gridView8";
            gridView11.GridControl = dataGridBilled;
            gridView11.Name = "gridView11";

            // --- pageProducts (tab) ---
            pageProducts.Controls.Add(chkAvailableProduct);
            pageProducts.Controls.Add(spliContainer1);
            pageProducts.Name = "pageProducts";
            pageProducts.Size = new System.Drawing.Size(913, 176);
            pageProducts.Text = "Produtos";

            // --- chkAvailableProduct ---
            chkAvailableProduct.AutoSize = true;
            chkAvailableProduct.DataSourceInformation = null;
            chkAvailableProduct.Location = new System.Drawing.Point(9, 3);
            chkAvailableProduct.Name = "chkAvailableProduct";
            chkAvailableProduct.Size = new System.Drawing.Size(289, 17);
            chkAvailableProduct.TabIndex = 10;
            chkAvailableProduct.Text = "Habilitar processo de cobrança de produtos disponíveis";
            chkAvailableProduct.UseVisualStyleBackColor = true;

            // --- spliContainer1 ---
            spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right));
            spliContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            spliContainer1.Location = new System.Drawing.Point(4, 26);
            spliContainer1.Name = "spliContainer1";
            spliContainer1.Panel1.Controls.Add(btnContractUndertakings);
            spliContainer1.Panel1.Controls.Add(gridCntUndertaking);
            spliContainer1.Panel1.Text = "Panel1";
            spliContainer1.Panel2.Controls.Add(gridContractProduct);
            spliContainer1.Panel2.Controls.Add(btnContractProducts);
            spliContainer1.Panel2.Text = "Panel2";
            spliContainer1.Size = new System.Drawing.Size(905, 108);
            spliContainer1.SplitterPosition = 410;
            spliContainer1.TabIndex = 6;
            spliContainer1.Text = "spliContainer1";

            // --- btnContractUndertakings ---
            btnContractUndertakings.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            btnContractUndertakings.Location = new System.Drawing.Point(249, 75);
            btnContractUndertakings.Name = "btnContractUndertakings";
            btnContractUndertakings.Size = new System.Drawing.Size(159, 23);
            btnContractUndertakings.TabIndex = 2;
            btnContractUndertakings.Text = "Selecionar Empreendimentos";
            btnContractUndertakings.Click += new System.EventHandler(btnContractUndertakings_Click);

            // --- gridCntUndertaking ---
            gridCntUndertaking.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right));
            gridCntUndertaking.DontSavePosition = false;
            gridCntUndertaking.Location = new System.Drawing.Point(3, 3);
            gridCntUndertaking.MainView = viewCntUndertaking;
            gridCntUndertaking.MenuManager = barManager1;
            gridCntUndertaking.Name = "gridCntUndertaking";
            gridCntUndertaking.Size = new System.Drawing.Size(405, 71);
            gridCntUndertaking.TabIndex = 1;
            gridCntUndertaking.ViewCollection.AddRange(
                new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCntUndertaking });
            viewCntUndertaking.GridControl = gridCntUndertaking;
            viewCntUndertaking.Name = "viewCntUndertaking";
            viewCntUndertaking.OptionsView.ShowDetailButtons = false;
            viewCntUndertaking.OptionsView.ShowGroupPanel = false;

            // --- gridContractProduct ---
            gridContractProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right));
            gridContractProduct.DontSavePosition = false;
            gridContractProduct.Location = new System.Drawing.Point(2, 3);
            gridContractProduct.MainView = viewContractProduct;
            gridContractProduct.MenuManager = barManager1;
            gridContractProduct.Name = "gridContractProduct";
            gridContractProduct.Size = new System.Drawing.Size(464, 71);
            gridContractProduct.TabIndex = 0;
            gridContractProduct.ViewCollection.AddRange(
                new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContractProduct });
            viewContractProduct.GridControl = gridContractProduct;
            viewContractProduct.Name = "viewContractProduct";
            viewContractProduct.OptionsView.ShowDetailButtons = false;
            viewContractProduct.OptionsView.ShowGroupPanel = false;

            // --- btnContractProducts ---
            btnContractProducts.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            btnContractProducts.Location = new System.Drawing.Point(344, 75);
            btnContractProducts.Name = "btnContractProducts";
            btnContractProducts.Size = new System.Drawing.Size(122, 23);
            btnContractProducts.TabIndex = 1;
            btnContractProducts.Text = "Selecionar Produtos";
            btnContractProducts.Click += new System.EventHandler(btnContractProducts_Click);

            // --- pageAddress (tab) ---
            pageAddress.Controls.Add(vGridControlAdressShipToCode);
            pageAddress.Controls.Add(lbAddressShipToCode);
            pageAddress.Controls.Add(cbAddressShipToCode);
            pageAddress.Name = "pageAddress";
            pageAddress.Size = new System.Drawing.Size(913, 176);
            pageAddress.Text = "Endereço";

            // --- vGridControlAdressShipToCode ---
            vGridControlAdressShipToCode.LayoutStyle =
                DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            vGridControlAdressShipToCode.Location = new System.Drawing.Point(290, 5);
            vGridControlAdressShipToCode.Name = "vGridControlAdressShipToCode";
            vGridControlAdressShipToCode.RecordWidth = 96;
            vGridControlAdressShipToCode.RowHeaderWidth = 104;
            vGridControlAdressShipToCode.Size = new System.Drawing.Size(541, 113);
            vGridControlAdressShipToCode.TabIndex = 2;

            // --- lbAddressShipToCode ---
            lbAddressShipToCode.LinkedTo = cbAddressShipToCode;
            lbAddressShipToCode.Location = new System.Drawing.Point(9, 5);
            lbAddressShipToCode.Name = "lbAddressShipToCode";
            lbAddressShipToCode.Size = new System.Drawing.Size(121, 17);
            lbAddressShipToCode.TabIndex = 1;
            lbAddressShipToCode.Text = "Endereços de Entrega";

            // --- cbAddressShipToCode ---
            cbAddressShipToCode.DataSourceInformation = null;
            cbAddressShipToCode.Location = new System.Drawing.Point(130, 5);
            cbAddressShipToCode.MenuManager = barManager1;
            cbAddressShipToCode.Name = "cbAddressShipToCode";
            cbAddressShipToCode.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            cbAddressShipToCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbAddressShipToCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbAddressShipToCode.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            cbAddressShipToCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbAddressShipToCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbAddressShipToCode.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            cbAddressShipToCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbAddressShipToCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbAddressShipToCode.Properties.AutoHeight = false;
            cbAddressShipToCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbAddressShipToCode.Properties.TextEditStyle =
                DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbAddressShipToCode.ShowTextCombo = Obberel.UI.eShowTextCombo.No;
            cbAddressShipToCode.Size = new System.Drawing.Size(157, 17);
            cbAddressShipToCode.TabIndex = 0;
            cbAddressShipToCode.ValueAlign = Obberel.UI.eValueAlign.None;

            // --- pageAddressProvider (tab) ---
            pageAddressProvider.Controls.Add(vGridControlAdressPayToCode);
            pageAddressProvider.Controls.Add(lbAddressPayToCode);
            pageAddressProvider.Controls.Add(cbAddressPayToCode);
            pageAddressProvider.Name = "pageAddressProvider";
            pageAddressProvider.Size = new System.Drawing.Size(913, 176);
            pageAddressProvider.Text = "Endereço";

            // --- vGridControlAdressPayToCode ---
            vGridControlAdressPayToCode.LayoutStyle =
                DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            vGridControlAdressPayToCode.Location = new System.Drawing.Point(290, 5);
            vGridControlAdressPayToCode.Name = "vGridControlAdressPayToCode";
            vGridControlAdressPayToCode.RecordWidth = 96;
            vGridControlAdressPayToCode.RowHeaderWidth = 104;
            vGridControlAdressPayToCode.Size = new System.Drawing.Size(541, 113);
            vGridControlAdressPayToCode.TabIndex = 5;

            // --- lbAddressPayToCode ---
            lbAddressPayToCode.LinkedTo = cbAddressPayToCode;
            lbAddressPayToCode.Location = new System.Drawing.Point(9, 5);
            lbAddressPayToCode.Name = "lbAddressPayToCode";
            lbAddressPayToCode.Size = new System.Drawing.Size(121, 17);
            lbAddressPayToCode.TabIndex = 4;
            lbAddressPayToCode.Text = "Pagar a";

            // --- cbAddressPayToCode ---
            cbAddressPayToCode.DataSourceInformation = null;
            cbAddressPayToCode.Location = new System.Drawing.Point(130, 5);
            cbAddressPayToCode.MenuManager = barManager1;
            cbAddressPayToCode.Name = "cbAddressPayToCode";
            cbAddressPayToCode.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            cbAddressPayToCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cbAddressPayToCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cbAddressPayToCode.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            cbAddressPayToCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            cbAddressPayToCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            cbAddressPayToCode.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            cbAddressPayToCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cbAddressPayToCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cbAddressPayToCode.Properties.AutoHeight = false;
            cbAddressPayToCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbAddressPayToCode.Properties.TextEditStyle =
                DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbAddressPayToCode.ShowTextCombo = Obberel.UI.eShowTextCombo.No;
            cbAddressPayToCode.Size = new System.Drawing.Size(157, 17);
            cbAddressPayToCode.TabIndex = 3;
            cbAddressPayToCode.ValueAlign = Obberel.UI.eValueAlign.None;

            // --- pageOthers (tab) ---
            pageOthers.Controls.Add(groupBoxMeldeVel);
            pageOthers.Name = "pageOthers";
            pageOthers.Size = new System.Drawing.Size(913, 176);
            pageOthers.Text = "Outros";

            // --- groupBoxMeldeVel ---
            groupBoxMeldeVel.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right));
            groupBoxMeldeVel.Controls.Add(txtMeldeVelFine);
            groupBoxMeldeVel.Controls.Add(lbMeldeVelFine);
            groupBoxMeldeVel.Controls.Add(txtMeldeVelInterest);
            groupBoxMeldeVel.Controls.Add(lbMeldeVelInterest);
            groupBoxMeldeVel.Location = new System.Drawing.Point(6, 3);
            groupBoxMeldeVel.Name = "groupBoxMeldeVel";
            groupBoxMeldeVel.Size = new System.Drawing.Size(901, 131);
            groupBoxMeldeVel.TabIndex = 0;
            groupBoxMeldeVel.TabStop = false;
            groupBoxMeldeVel.Text = "Integração Bancária";

            // --- txtMeldeVelFine ---
            txtMeldeVelFine.DataSourceInformation = null;
            txtMeldeVelFine.DataType = Obberel.UI.BoDataType.dtPercent;
            txtMeldeVelFine.Location = new System.Drawing.Point(230, 26);
            txtMeldeVelFine.Name = "txtMeldeVelFine";
            txtMeldeVelFine.Properties.AllowMouseWheel = false;
            txtMeldeVelFine.Properties.Appearance.Options.UseTextOptions = true;
            txtMeldeVelFine.Properties.Appearance.TextOptions.HAlignment =
                DevExpress.Utils.HorzAlignment.Far;
            txtMeldeVelFine.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeldeVelFine.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMeldeVelFine.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMeldeVelFine.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            txtMeldeVelFine.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMeldeVelFine.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMeldeVelFine.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeldeVelFine.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMeldeVelFine.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMeldeVelFine.Properties.AutoHeight = false;
            txtMeldeVelFine.Properties.DisplayFormat.FormatString = "n2";
            txtMeldeVelFine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeldeVelFine.Properties.EditFormat.FormatString = "n2";
            txtMeldeVelFine.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeldeVelFine.Properties.Mask.EditMask = "n2";
            txtMeldeVelFine.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtMeldeVelFine.Size = new System.Drawing.Size(112, 17);
            txtMeldeVelFine.TabIndex = 46;

            // --- lbMeldeVelFine ---
            lbMeldeVelFine.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lbMeldeVelFine.LinkedTo = txtMeldeVelFine;
            lbMeldeVelFine.Location = new System.Drawing.Point(179, 26);
            lbMeldeVelFine.Name = "lbMeldeVelFine";
            lbMeldeVelFine.Size = new System.Drawing.Size(51, 17);
            lbMeldeVelFine.TabIndex = 47;
            lbMeldeVelFine.Text = "Multa";

            // --- txtMeldeVelInterest ---
            txtMeldeVelInterest.DataSourceInformation = null;
            txtMeldeVelInterest.DataType = Obberel.UI.BoDataType.dtPercent;
            txtMeldeVelInterest.Location = new System.Drawing.Point(60, 26);
            txtMeldeVelInterest.Name = "txtMeldeVelInterest";
            txtMeldeVelInterest.Properties.AllowMouseWheel = false;
            txtMeldeVelInterest.Properties.Appearance.Options.UseTextOptions = true;
            txtMeldeVelInterest.Properties.Appearance.TextOptions.HAlignment =
                DevExpress.Utils.HorzAlignment.Far;
            txtMeldeVelInterest.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeldeVelInterest.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtMeldeVelInterest.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtMeldeVelInterest.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            txtMeldeVelInterest.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtMeldeVelInterest.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtMeldeVelInterest.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            txtMeldeVelInterest.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtMeldeVelInterest.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtMeldeVelInterest.Properties.AutoHeight = false;
            txtMeldeVelInterest.Properties.DisplayFormat.FormatString = "n2";
            txtMeldeVelInterest.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeldeVelInterest.Properties.EditFormat.FormatString = "n2";
            txtMeldeVelInterest.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtMeldeVelInterest.Properties.Mask.EditMask = "n2";
            txtMeldeVelInterest.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtMeldeVelInterest.Size = new System.Drawing.Size(112, 17);
            txtMeldeVelInterest.TabIndex = 44;

            // --- lbMeldeVelInterest ---
            lbMeldeVelInterest.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lbMeldeVelInterest.LinkedTo = txtMeldeVelInterest;
            lbMeldeVelInterest.Location = new System.Drawing.Point(9, 26);
            lbMeldeVelInterest.Name = "lbMeldeVelInterest";
            lbMeldeVelInterest.Size = new System.Drawing.Size(51, 17);
            lbMeldeVelInterest.TabIndex = 45;
            lbMeldeVelInterest.Text = "Juros";

            // --- cboProductSaleReportType ---
            cboProductSaleReportType.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left));
            cboProductSaleReportType.DataSourceInformation = null;
            cboProductSaleReportType.Location = new System.Drawing.Point(153, 9);
            cboProductSaleReportType.Name = "cboProductSaleReportType";
            cboProductSaleReportType.Properties.AutoHeight = false;
            cboProductSaleReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cboProductSaleReportType.Properties.TextEditStyle =
                DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboProductSaleReportType.ShowTextCombo = Obberel.UI.eShowTextCombo.No;
            cboProductSaleReportType.Size = new System.Drawing.Size(313, 17);
            cboProductSaleReportType.TabIndex = 80;
            cboProductSaleReportType.ValueAlign = Obberel.UI.eValueAlign.None;

            // --- lbProductSaleReportType ---
            lbProductSaleReportType.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left));
            lbProductSaleReportType.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lbProductSaleReportType.LinkedTo = cboProductSaleReportType;
            lbProductSaleReportType.Location = new System.Drawing.Point(5, 9);
            lbProductSaleReportType.Name = "lbProductSaleReportType";
            lbProductSaleReportType.Size = new System.Drawing.Size(148, 17);
            lbProductSaleReportType.TabIndex = 79;
            lbProductSaleReportType.Text = "Informativo de Venda Padrão";

            // --- editTextActual ---
            editTextActual.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            editTextActual.DataSourceInformation = null;
            editTextActual.DataType = Obberel.UI.BoDataType.dtSum;
            editTextActual.Enabled = false;
            editTextActual.Location = new System.Drawing.Point(772, 39);
            editTextActual.Name = "editTextActual";
            editTextActual.Properties.AllowMouseWheel = false;
            editTextActual.Properties.Appearance.Options.UseTextOptions = true;
            editTextActual.Properties.Appearance.TextOptions.HAlignment =
                DevExpress.Utils.HorzAlignment.Far;
            editTextActual.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            editTextActual.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextActual.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextActual.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            editTextActual.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextActual.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextActual.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            editTextActual.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextActual.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextActual.Properties.AutoHeight = false;
            editTextActual.Properties.DisplayFormat.FormatString = "n2";
            editTextActual.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextActual.Properties.EditFormat.FormatString = "n2";
            editTextActual.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextActual.Properties.Mask.EditMask = "n2";
            editTextActual.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextActual.Size = new System.Drawing.Size(148, 17);
            editTextActual.TabIndex = 39;

            // --- currContractedVal ---
            currContractedVal.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            currContractedVal.ForeColor = System.Drawing.Color.Blue;
            currContractedVal.LinkedTo = null;
            currContractedVal.Location = new System.Drawing.Point(719, 38);
            currContractedVal.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            currContractedVal.Name = "currContractedVal";
            currContractedVal.Size = new System.Drawing.Size(46, 13);
            currContractedVal.TabIndex = 38;
            currContractedVal.Text = "$";

            // --- staticText11 ---
            staticText11.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            staticText11.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText11.LinkedTo = editTextActual;
            staticText11.Location = new System.Drawing.Point(599, 39);
            staticText11.Name = "staticText11";
            staticText11.Size = new System.Drawing.Size(173, 17);
            staticText11.TabIndex = 37;
            staticText11.Text = "Valor contratado";

            // --- currDisagr ---
            currDisagr.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            currDisagr.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            currDisagr.LinkedTo = null;
            currDisagr.Location = new System.Drawing.Point(722, 93);
            currDisagr.Name = "currDisagr";
            currDisagr.Size = new System.Drawing.Size(46, 13);
            currDisagr.TabIndex = 36;
            currDisagr.Text = "-  $";

            // --- editTextDisagreement ---
            editTextDisagreement.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            editTextDisagreement.DataSourceInformation = null;
            editTextDisagreement.DataType = Obberel.UI.BoDataType.dtSum;
            editTextDisagreement.Enabled = false;
            editTextDisagreement.Location = new System.Drawing.Point(772, 93);
            editTextDisagreement.Name = "editTextDisagreement";
            editTextDisagreement.Properties.AllowMouseWheel = false;
            editTextDisagreement.Properties.Appearance.Options.UseTextOptions = true;
            editTextDisagreement.Properties.Appearance.TextOptions.HAlignment =
                DevExpress.Utils.HorzAlignment.Far;
            editTextDisagreement.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            editTextDisagreement.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextDisagreement.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextDisagreement.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            editTextDisagreement.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextDisagreement.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextDisagreement.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            editTextDisagreement.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextDisagreement.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextDisagreement.Properties.AutoHeight = false;
            editTextDisagreement.Properties.DisplayFormat.FormatString = "n2";
            editTextDisagreement.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextDisagreement.Properties.EditFormat.FormatString = "n2";
            editTextDisagreement.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextDisagreement.Properties.Mask.EditMask = "n2";
            editTextDisagreement.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextDisagreement.Size = new System.Drawing.Size(148, 17);
            editTextDisagreement.TabIndex = 35;

            // --- labelDisagr ---
            labelDisagr.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            labelDisagr.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            labelDisagr.LinkedTo = editTextDisagreement;
            labelDisagr.Location = new System.Drawing.Point(599, 93);
            labelDisagr.Name = "labelDisagr";
            labelDisagr.Size = new System.Drawing.Size(173, 17);
            labelDisagr.TabIndex = 34;
            labelDisagr.Text = "Distrato";

            // --- currIniMsr ---
            currIniMsr.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            currIniMsr.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            currIniMsr.LinkedTo = null;
            currIniMsr.Location = new System.Drawing.Point(722, 57);
            currIniMsr.Name = "currIniMsr";
            currIniMsr.Size = new System.Drawing.Size(46, 13);
            currIniMsr.TabIndex = 33;
            currIniMsr.Text = "-  $";

            // --- editTextInitialMsr ---
            editTextInitialMsr.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            editTextInitialMsr.DataSourceInformation = null;
            editTextInitialMsr.DataType = Obberel.UI.BoDataType.dtSum;
            editTextInitialMsr.Enabled = false;
            editTextInitialMsr.Location = new System.Drawing.Point(772, 57);
            editTextInitialMsr.Name = "editTextInitialMsr";
            editTextInitialMsr.Properties.AllowMouseWheel = false;
            editTextInitialMsr.Properties.Appearance.Options.UseTextOptions = true;
            editTextInitialMsr.Properties.Appearance.TextOptions.HAlignment =
                DevExpress.Utils.HorzAlignment.Far;
            editTextInitialMsr.Properties.AppearanceDisabled.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            editTextInitialMsr.Properties.AppearanceDisabled.Options.UseBackColor = true;
            editTextInitialMsr.Properties.AppearanceDisabled.Options.UseForeColor = true;
            editTextInitialMsr.Properties.AppearanceFocused.BackColor =
                System.Drawing.Color.FromArgb(255, 243, 156);
            editTextInitialMsr.Properties.AppearanceFocused.Options.UseBackColor = true;
            editTextInitialMsr.Properties.AppearanceFocused.Options.UseForeColor = true;
            editTextInitialMsr.Properties.AppearanceReadOnly.BackColor =
                System.Drawing.Color.FromArgb(217, 229, 242);
            editTextInitialMsr.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            editTextInitialMsr.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            editTextInitialMsr.Properties.AutoHeight = false;
            editTextInitialMsr.Properties.DisplayFormat.FormatString = "n2";
            editTextInitialMsr.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextInitialMsr.Properties.EditFormat.FormatString = "n2";
            editTextInitialMsr.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            editTextInitialMsr.Properties.Mask.EditMask = "n2";
            editTextInitialMsr.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editTextInitialMsr.Size = new System.Drawing.Size(148, 17);
            editTextInitialMsr.TabIndex = 32;

            // --- staticText7 ---
            staticText7.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            staticText7.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            staticText7.LinkedTo = editTextInitialMsr;
            staticText7.Location = new System.Drawing.Point(599, 57);
            staticText7.Name = "staticText7";
            staticText7.Size = new System.Drawing.Size(173, 17);
            staticText7.TabIndex = 31;
            staticText7.Text = "Medição Inicial";

            // --- contractAdditiveLinkedButton ---
            contractAdditiveLinkedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            contractAdditiveLinkedButton.LinkedTo = txtAdditiveTotal;
            contractAdditiveLinkedButton.Location = new System.Drawing.Point(700, 21);
            contractAdditiveLinkedButton.Name = "contractAdditiveLinkedButton";
            contractAdditiveLinkedButton.Size = new System.Drawing.Size(20, 14);
            contractAdditiveLinkedButton.TabIndex = 30;
            contractAdditiveLinkedButton.Text = "additiveLinkedButton";
            contractAdditiveLinkedButton.Click += new System.EventHandler(contractAdditiveLinkedButton_Click);

            // --- txtAdditiveTotal ---
            txtAdditiveTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(
                System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right));
            txtAdditiveTotal.DataSourceInformation = null;
            txtAdditiveTotal.DataType = Obberel.UI.BoDataType.dtSum;
            txtAdditiveTotal.Enabled = false;
            txtAdditiveTotal.Location = new System.Drawing.Point(772, 21);
            txtAdditiveTotal.Name = "txtAdditiveTotal";
            txtAdditiveTotal.Properties.AllowMouseWheel = false;
            txtAdditiveTotal.Properties.Appearance.Options.UseTextOptions = true;
        }
        #endregion
    }
}
