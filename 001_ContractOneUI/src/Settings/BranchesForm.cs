/*
 * Lets the user tick active business places in a grid and turns each ticked row into a
 * CompanySource in a public list that the caller reads once the dialog returns OK. The constructor
 * builds the controls, then resolves the business-place service, then binds the grid. The select
 * button works in two steps: the first press collects the rows and puts the form in OK mode, and a
 * later press sets DialogResult to OK and closes.
 */
#nullable enable
using ContractOne.DI.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.UI;
using ContractOne.Common.Localizations;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DependencyInjection;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.UI.Helpers;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Settings
{
    public class BranchesForm : Obberel.UI.Form, IFormLanguage
    {
        private IBusinessPlaceService _businessPlaceService = null!;
        /// <summary>
        /// Replaced with an empty list each time FormatGridBranch runs. Each ticked row adds one
        /// entry, so an empty selection leaves it empty while the form still moves to OK mode.
        /// </summary>
        public List<CompanySource> _listCompanySource = null!;

        private System.Windows.Forms.Panel panelBranch;
        private LinkedButton linkedButtonContractDisagrement;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.Button btnNewCompany;
        internal Obberel.UI.DataGrid gridBranch;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewBranch;

        private IContainer components = null;

        public BranchesForm()
        {
            InitializeComponent();
            InitializeForm();
            // Starts out of OK mode, so the first press builds the list and only the second closes.
            FormMode = BoFormMode.fm_ADD_MODE;
        }

        private void InitializeForm()
        {
            // Must run before FormatGridBranch, which reads the active places through this
            // service.
            _businessPlaceService = AppContractOneKernel.Resolve<IBusinessPlaceService>(this);

            FormatGridBranch();
        }

        private void FormatGridBranch()
        {
            gridViewBranch.FormatGrid<BusinessPlace>(Program.GetCompanyDb());
            gridBranch.DataSource = _businessPlaceService.GetBusinessPlaceActives();

            _listCompanySource = new List<CompanySource>();

            // Leaves only the two name columns visible beside the selection check box.
            gridViewBranch.SetVisbleOnly(new List<string>() { BusinessPlace.FieldsName.BPLName, BusinessPlace.FieldsName.BPLFrName });
        }

        private void btnNewCompany_Click(object sender, EventArgs e)
        {
            if (FormMode == BoFormMode.BoFormMode_OK_MODE)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Reads the rows ticked in the check-box selection column set up in
            // InitializeComponent.
            List<BusinessPlace> selectedBusinessPlaces = GetSelectedsHelper.GetSelectedList<BusinessPlace>(gridViewBranch);

            foreach (var businessPlace in selectedBusinessPlaces)
            {
                CompanySource companySource = new CompanySource();
                companySource.Id = businessPlace.BPLId;
                companySource.BusinessPlaceId = businessPlace.BPLId;
                companySource.BusinessPlaceName = businessPlace.BPLName;

                _listCompanySource.Add(companySource);
            }

            // After this, the next press of the same button takes the OK branch above.
            UpdateFormMode(btnNewCompany, BoFormMode.BoFormMode_OK_MODE);

            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult to OK.
            try { Close(); } catch (Exception ex) { ShowMessageError(ex, false); }
        }

        public void SetAllText()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelBranch = new System.Windows.Forms.Panel();
            linkedButtonContractDisagrement = new LinkedButton();
            btnCancel = new Obberel.UI.Button();
            btnNewCompany = new Obberel.UI.Button();
            gridBranch = new Obberel.UI.DataGrid();
            gridViewBranch = new DevExpress.XtraGrid.Views.Grid.GridView();
            panelBranch.SuspendLayout();
            ((ISupportInitialize)gridBranch).BeginInit();
            ((ISupportInitialize)gridViewBranch).BeginInit();
            SuspendLayout();
            // 
            // panelBranch
            // 
            panelBranch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelBranch.Controls.Add(gridBranch);
            panelBranch.Controls.Add(linkedButtonContractDisagrement);
            panelBranch.Location = new System.Drawing.Point(1, 2);
            panelBranch.Name = "panelBranch";
            panelBranch.Size = new System.Drawing.Size(419, 251);
            panelBranch.TabIndex = 125;
            // 
            // linkedButtonContractDisagrement
            // 
            linkedButtonContractDisagrement.LinkedTo = null;
            linkedButtonContractDisagrement.Location = new System.Drawing.Point(0, 0);
            linkedButtonContractDisagrement.Name = "linkedButtonContractDisagrement";
            linkedButtonContractDisagrement.Size = new System.Drawing.Size(0, 0);
            linkedButtonContractDisagrement.TabIndex = 110;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.Location = new System.Drawing.Point(83, 257);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 127;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnNewCompany
            // 
            btnNewCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnNewCompany.Location = new System.Drawing.Point(3, 257);
            btnNewCompany.Name = "btnNewCompany";
            btnNewCompany.Size = new System.Drawing.Size(75, 23);
            btnNewCompany.TabIndex = 126;
            btnNewCompany.Text = "Selecionar";
            btnNewCompany.Click += btnNewCompany_Click;
            // 
            // gridBranch
            // 
            gridBranch.Dock = DockStyle.Fill;
            gridBranch.DontSavePosition = false;
            gridBranch.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridBranch.Location = new System.Drawing.Point(0, 0);
            gridBranch.MainView = gridViewBranch;
            gridBranch.Name = "gridBranch";
            gridBranch.Size = new System.Drawing.Size(419, 251);
            gridBranch.TabIndex = 111;
            gridBranch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewBranch });
            // 
            // gridViewBranch
            // 
            gridViewBranch.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBranch.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            gridViewBranch.Appearance.FocusedCell.Options.UseBackColor = true;
            gridViewBranch.Appearance.FocusedCell.Options.UseForeColor = true;
            gridViewBranch.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBranch.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            gridViewBranch.Appearance.FocusedRow.Options.UseBackColor = true;
            gridViewBranch.Appearance.FocusedRow.Options.UseForeColor = true;
            gridViewBranch.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBranch.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            gridViewBranch.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridViewBranch.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridViewBranch.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            gridViewBranch.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            gridViewBranch.Appearance.SelectedRow.Options.UseBackColor = true;
            gridViewBranch.Appearance.SelectedRow.Options.UseForeColor = true;
            gridViewBranch.GridControl = gridBranch;
            gridViewBranch.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            gridViewBranch.Name = "gridViewBranch";
            gridViewBranch.OptionsDetail.AllowZoomDetail = false;
            gridViewBranch.OptionsDetail.EnableMasterViewMode = false;
            gridViewBranch.OptionsDetail.ShowDetailTabs = false;
            gridViewBranch.OptionsDetail.SmartDetailExpand = false;
            gridViewBranch.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewBranch.OptionsSelection.MultiSelect = true;
            gridViewBranch.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridViewBranch.OptionsSelection.UseIndicatorForSelection = false;
            gridViewBranch.OptionsView.ColumnAutoWidth = false;
            gridViewBranch.OptionsView.ShowGroupPanel = false;
            // 
            // BranchesForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(419, 285);
            Controls.Add(btnCancel);
            Controls.Add(btnNewCompany);
            Controls.Add(panelBranch);
            IconOptions.ShowIcon = false;
            Name = "BranchesForm";
            Text = "Filiais em Lote";
            panelBranch.ResumeLayout(false);
            ((ISupportInitialize)gridBranch).EndInit();
            ((ISupportInitialize)gridViewBranch).EndInit();
            ResumeLayout(false);
        }
    }
}
