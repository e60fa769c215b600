/*
 * Keeps, for each project, the set of warehouses linked to it and which of them is the default,
 * using two grids on one form. The upper grid lists projects. Moving focus there hands that
 * project's link list to a check-box helper on the lower warehouse grid, and the helper ticks the
 * linked warehouses. All link lists are loaded up front into a dictionary keyed by project code
 * and edited in memory. Any warehouse cell edit switches the form to update mode, and OK then
 * saves every list in one call and reloads everything from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.Framework;
using Obberel.UI;
using DataGrid = Obberel.UI.DataGrid;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI.B1.Warehouses;
using Obberel.UI.Helpers;
using Obberel.UI.Permissions;
using Button = Obberel.UI.Button;
using Form = Obberel.UI.Form;
using ContextMenu = Obberel.UI.ContextMenu;
using ContractOne.UI.Properties;
using ContractOne.Common.Localizations;
using ContractOne.UI.Helpers;
using Obberel.DI;

namespace ContractOne.UI.Settings
{
    /// <summary>
    /// Form that links projects to warehouses; it implements IFormLanguage so its captions can be
    /// re-applied through SetAllText.
    /// </summary>
    public class UndertakingWarehouseForm : Form, IFormLanguage
    {
        /// <summary>
        /// Lista de Depósitos já Marcados
        /// </summary>
        private Dictionary<string, List<UndertakingWarehouse>> _warehouses;
        /// <summary>
        /// Fonts are created lazily from the first styled row's font and shared by both grids'
        /// RowStyle handlers. Whichever grid paints first fixes the base face, and Dispose releases
        /// both fonts.
        /// </summary>
        private Font _regularRowFont;
        private Font _boldRowFont;
        /// <summary>
        /// Binds the Sel check column of warehouseView to a list of UndertakingWarehouse rows
        /// matched to Warehouse rows by WhsCode. Its RecordSels is swapped for each focused
        /// project.
        /// </summary>
        private GridViewCheckBox<UndertakingWarehouse, Warehouse> _companyCheckBox; 

        private Button cmdCancel;
        private Button cmdOk;
        private SpliContainer spliClient;
        private DataGrid undertakingGrid;
        private GridView undertakingView;
        private DataGrid warehouseGrid;
        private GridView warehouseView;
        private Button defaultButton;
        private System.ComponentModel.IContainer components = null;

        public UndertakingWarehouseForm()
        {
            // The permission check runs before any control is built.
            Permission.HasPermission(Security.SettingUndertakingUser, PermissionType.Required, true);
            InitializeComponent();
            // The order of these calls matters: FillControls uses the check-box helper that
            // FormatControls creates, and the caption and text steps need the columns that both
            // have already set up.
            FormatControls();
            FillControls();
            CreateContextProjects();
            SetProjectDesc();
            SetAllText();
        }

        private void FormatControls()
        {
            _warehouses = new Dictionary<string, List<UndertakingWarehouse>>();
            var mCompanyDb = Program.GetCompanyDb();
            var lCollumns = new ProjectCode(mCompanyDb).Collumns;
            undertakingView.FormatGrid(lCollumns);
            undertakingView.SetVisbleOnly(new List<string>
            { 
                ProjectCode.FieldsName.PrjCode,
                ProjectCode.FieldsName.PrjName 
            });
            // The warehouse grid's columns, including Sel, are read further down, so this helper
            // must be built first.
            _companyCheckBox = new GridViewCheckBox<UndertakingWarehouse, Warehouse>(warehouseView, UndertakingWarehouse.FieldsName.WhsCode, 
                Warehouse.FieldsName.WhsCode ,new List<string> {Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName});

            // Rows whose Sel cell equals true get the selected-row back colour.
            var lFormatCondion = new StyleFormatCondition(FormatConditionEnum.Equal, warehouseView.Columns["Sel"], null, true, true, true);
            lFormatCondion.Appearance.BackColor = VisualStyles.selectedRow;
            warehouseView.Columns[Warehouse.FieldsName.WhsCode].Caption = "Código".i18n();
            warehouseView.Columns[Warehouse.FieldsName.WhsName].Caption = "Nome".i18n();
            warehouseView.FormatConditions.Add(lFormatCondion);

        }

        private void FillControls()
        {
            var mCompanyDb = Program.GetCompanyDb();
            // Every warehouse is listed, whether linked or not; the helper decides which rows are
            // ticked.
            _companyCheckBox.SetDataSource(DBContractOne.GetAll<Warehouse>());
            var lProjects = DBContractOne.GetAll<ProjectCode>();
            _warehouses = new Dictionary<string, List<UndertakingWarehouse>>();
            foreach (var item in lProjects)
            {
                // Dictionary.Add throws if two projects share a PrjCode. Each list holds only the
                // links stored for that project.
                _warehouses.Add(item.PrjCode, DBContractOne.GetAll<UndertakingWarehouse>(
                            new KeyValuePair<string, object>(UndertakingWarehouse.FieldsName.PrjCode, item.PrjCode)));
            }
            // Clearing the source first forces the grid to rebind even when it is reused after a
            // save.
            undertakingGrid.DataSource = null;
            undertakingGrid.DataSource = lProjects;
            undertakingView.BestFitColumns();

            // Rebinding may not raise FocusedRowChanged, so the handler is called directly with
            // the current focused handle. This loads the focused project's ticks.
            ViewUserFocusedRowChanged(warehouseView,new FocusedRowChangedEventArgs(-30000, undertakingView.FocusedRowHandle));
        }

        private void CmdCancelClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception lException)
            {
                this.ShowMessageError(lException);
            }
        }

        private void ViewUserFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Reset first, so that when no valid project row is focused the warehouse grid
                // shows nothing ticked.
                _companyCheckBox.RecordSels = new List<UndertakingWarehouse>();
                if (!undertakingView.IsValidRowHandle(e.FocusedRowHandle)) return;
                var lProjectCode = undertakingView.GetFocusedRow() as ProjectCode;
                var rline = GetEntityWarehouses();
                var allWarehouse = DBContractOne.GetAll<Warehouse>();
                // The list stored in _warehouses is handed over as the same instance, not a copy.
                // Whatever the helper changes in it is what GetEntityWarehouses later collects for
                // saving.
                if (lProjectCode != null) _companyCheckBox.RecordSels = _warehouses[lProjectCode.PrjCode];
            }
            catch (Exception lException)
            {
                this.ShowMessageError(lException);
            }
        }

        private void ViewCompanyCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Any edit in the warehouse grid marks the form dirty, and this turns the OK
                // button into its update action.
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        private void SetFormMode(BoFormMode pBoFormMode)
        {
            // Repeated edits in the same mode do nothing, so the button text is set only once per
            // change.
            if (FormMode == pBoFormMode) return;
            SetTextButton(cmdOk, pBoFormMode);
            SetTextButtonTranslation(cmdOk, pBoFormMode);
            FormMode = pBoFormMode;
        }
    
        /// <summary>
        /// In view, find or OK mode the button closes the dialog. In update mode it saves, returns
        /// to OK mode and reloads from the database, which discards the in-memory lists and
        /// rebuilds them.
        /// </summary>
        private void CmdOkClick(object sender, EventArgs e)
        {
            try
            {
                switch (FormMode)
                {
                    case BoFormMode.fm_FIND_MODE:
                    case BoFormMode.fm_OK_MODE:
                    case BoFormMode.fm_VIEW_MODE:
                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                    case BoFormMode.fm_UPDATE_MODE:
                        Save();
                        SetFormMode(BoFormMode.fm_OK_MODE);
                        this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                        FillControls();
                        break;
                    default:
                        // Any other mode is rejected here and the error is shown to the user.
                        throw new NotSupportedException("Modo do Formulário não é suportado".i18n());
                }
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        private void Save()
        {
            // Lines for every project are sent in one call, not only those of the focused project.
            var mLines = GetEntityWarehouses();
            
            DBContractOne.SaveLines(mLines);
        }

        /// <summary>
        /// Flattens the dictionary into one list and stamps each line with the project code of its
        /// key. For example, key P1 holding two lines gives two lines with PrjCode P1, followed by
        /// the next key's lines.
        /// </summary>
        private List<UndertakingWarehouse> GetEntityWarehouses()
        {
            var lRecord = new List<UndertakingWarehouse>();
            foreach (var item in _warehouses)
            {
                foreach (var item1 in item.Value)
                {
                    item1.PrjCode = item.Key;
                }
                lRecord.AddRange(item.Value);
            }
            return lRecord;
        }

        private void warehouseView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // A tick is written to the focused cell and the row is repainted at once, so the
                // selection colour and bold state follow the click without waiting for the editor
                // to close.
                if (e.Column.FieldName == "Sel")
                {
                    warehouseView.SetFocusedValue(e.Value);
                    warehouseView.RefreshRow(e.RowHandle);
                }
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        private void undertakingView_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                var lProjecCde = undertakingView.GetRow(e.RowHandle) as ProjectCode;
                if (lProjecCde == null) return;
                Font lFont = _regularRowFont ??= new Font(e.Appearance.Font, FontStyle.Regular);
                // A project is bold when it has at least one link not marked for deletion.
                // Projects missing from the dictionary stay regular.
                if (_warehouses.ContainsKey(lProjecCde.PrjCode) && _warehouses[lProjecCde.PrjCode].Any(c => c.StateRecord != eState.Delete))
                    lFont = _boldRowFont ??= new Font(e.Appearance.Font, FontStyle.Bold);
                e.Appearance.Font = lFont;
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        /// <summary>
        /// Makes the focused warehouse the default for the focused project. Both grids need a valid
        /// focused row, otherwise an error is shown.
        /// </summary>
        private void defaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!undertakingView.IsValidRowHandle(undertakingView.FocusedRowHandle))
                    throw new Exception("Não há empreendimento selecionado".i18n());

                if (!warehouseView.IsValidRowHandle(warehouseView.FocusedRowHandle))
                    throw new Exception("Não há depósito selecionado".i18n());
                var prjCode = undertakingView.GetSelected<ProjectCode>().PrjCode;
                var warehouse = warehouseView.GetDataRow(warehouseView.FocusedRowHandle);


                // An unticked warehouse is ticked first, through the grid, so a link line exists
                // for it before the default is set.
                if (!warehouse["Sel"].To<bool>())

                    warehouseView.SetRowCellValue(warehouseView.FocusedRowHandle, warehouseView.Columns["Sel"], true);
                // Clears Default on every live line of this project and marks those lines
                // modified, so at most one live default remains.
                _warehouses[prjCode].Where(c => c.Default && c.StateRecord != eState.Delete).
                    ForEach(x =>
                    {
                        x.Default = false;
                        x.SetModifyState();
                    });

                // First throws when no line has this WhsCode, and the caught error is then shown
                // to the user.
                var line = _warehouses[prjCode].First(c => c.WhsCode == warehouse["WhsCode"].ToString());
                line.Default = true;
                line.SetModifyState();

                SetFormMode(BoFormMode.fm_UPDATE_MODE);
                // Refreshing re-runs RowStyle, so the bold font moves to the new default.
                warehouseView.RefreshData();
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        private void warehouseView_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
               
                if (!warehouseView.IsValidRowHandle(e.RowHandle)) return;
                var warehouse = warehouseView.GetDataRow(e.RowHandle);
                // A DBNull Sel cell counts as unticked.
                var sel = !DBNull.Value.Equals(warehouse["Sel"]) && warehouse["Sel"].To<bool>();
                // A link line counts only when its WhsCode matches and the row is ticked. An
                // unticked row is never bold, even if a default line for it remains in the list.
                var lWarehouselectCde = _companyCheckBox.RecordSels.FirstOrDefault(c => c.WhsCode == warehouse["WhsCode"].ToString()              &
                                                                                        sel);
                Font lFont = _regularRowFont ??= new Font(e.Appearance.Font, FontStyle.Regular);
                if (lWarehouselectCde != null && lWarehouselectCde.Default)
                    lFont = _boldRowFont ??= new Font(e.Appearance.Font, FontStyle.Bold);
                e.Appearance.Font = lFont;
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        /// <summary>
        /// Adds a right-click menu to the warehouse grid for ticking or unticking all rows at once.
        /// </summary>
        private void CreateContextProjects()
        {
            var contextProjects = new ContextMenu();
            var selectAll = new ToolStripMenuItem("Marcar Todos".i18n(), Resources.Select_icon, SelectAll_Click);
            var notSelectAll = new ToolStripMenuItem("Desmarcar Todos".i18n(), Resources.select_restangular_icon, NotSelectAll_Click);

            contextProjects.Items.Add(selectAll);
            contextProjects.Items.Add(notSelectAll);
            warehouseGrid.ContextMenuStrip = contextProjects;
        }

        private void NotSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Each changed row is focused and edited as a cell, so the same change events as a
                // user click fire and the form enters update mode. Rows already unticked are left
                // alone and raise no events.
                for (int i = 0; i < warehouseView.RowCount; i++)
                {
                    var selColumn = warehouseView.Columns["Sel"];
                    var value = warehouseView.GetRowCellValue(i, selColumn).To<bool>();
                    if(value)
                    {
                        warehouseView.FocusedRowHandle = i;
                        warehouseView.SetFocusedRowCellValue(selColumn, false);
                    }
                   
                     
                }
                warehouseGrid.RefreshDataSource();
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        private void SelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as NotSelectAll_Click but ticks rows; rows already ticked are skipped.
                for (int i = 0; i < warehouseView.RowCount; i++)
                {
                    var selColumn = warehouseView.Columns["Sel"];
                    var value = warehouseView.GetRowCellValue(i, selColumn).To<bool>();
                    if (!value)
                    {
                        warehouseView.FocusedRowHandle = i;
                        warehouseView.SetFocusedRowCellValue(selColumn, true);
                    }
                    
                }
                warehouseGrid.RefreshDataSource();
            }
            catch (Exception lException)
            {
                ShowMessageError(lException);
            }
        }

        private void SetProjectDesc()
        {
            // The configured project label is inserted into the code and name captions, and
            // ProjectCodeHelper applies the result to the matching columns.
            var prjCode = Setting.GetSetting().ProjectDesc;
            new ProjectCodeHelper().FillPrjDesc(LanguageExtension.i18n("Código {0}", prjCode))
                .SetProjectDesc(undertakingView.Columns[ProjectCode.FieldsName.PrjCode]);
            new ProjectCodeHelper().FillPrjDesc(LanguageExtension.i18n("Nome {0}", prjCode))
                .SetProjectDesc(undertakingView.Columns[ProjectCode.FieldsName.PrjName]);
        }

        public void SetAllText()
        {
            this.SetText();//Diz ao tradutor para procurar tb a tradução do this 
            defaultButton.SetText();
            warehouseView.SetGroupPanelText();
            undertakingView.SetGroupPanelText();
            cmdOk.SetText();
            cmdCancel.SetText();
        }

      
        /// <summary>
        /// Only OK and update modes change the button text; any other mode leaves the current text
        /// unchanged.
        /// </summary>
        public void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    //translate
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    //translate
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The row fonts were created by this form, so it disposes them here.
            if (disposing) { _regularRowFont?.Dispose(); _boldRowFont?.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The event wiring here links the two grids. Focus changes in the project grid reload the
        /// warehouse ticks, and cell changes in the warehouse grid move the form into update mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Button();
            this.cmdOk = new Button();
            this.spliClient = new SpliContainer();
            this.undertakingGrid = new DataGrid();
            this.undertakingView = new GridView();
            this.warehouseGrid = new DataGrid();
            this.warehouseView = new GridView();
            this.defaultButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliClient)).BeginInit();
            this.spliClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.undertakingGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.undertakingView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warehouseGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warehouseView)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(91, 343);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new EventHandler(this.CmdCancelClick);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(10, 343);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.CmdOkClick);
            // 
            // spliClient
            // 
            this.spliClient.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.spliClient.FixedPanel = SplitFixedPanel.None;
            this.spliClient.Horizontal = false;
            this.spliClient.Location = new System.Drawing.Point(10, 8);
            this.spliClient.Name = "spliClient";
            this.spliClient.Panel1.Controls.Add(this.undertakingGrid);
            this.spliClient.Panel1.Text = "Panel1";
            this.spliClient.Panel2.Controls.Add(this.warehouseGrid);
            this.spliClient.Panel2.Text = "Panel2";
            this.spliClient.Size = new System.Drawing.Size(551, 329);
            this.spliClient.SplitterPosition = 153;
            this.spliClient.TabIndex = 3;
            this.spliClient.Text = "spliContainer1";
            // 
            // undertakingGrid
            // 
            this.undertakingGrid.Dock = DockStyle.Fill;
            this.undertakingGrid.DontSavePosition = false;
            this.undertakingGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.undertakingGrid.Location = new System.Drawing.Point(0, 0);
            this.undertakingGrid.MainView = this.undertakingView;
            this.undertakingGrid.Name = "undertakingGrid";
            this.undertakingGrid.Size = new System.Drawing.Size(551, 153);
            this.undertakingGrid.TabIndex = 2;
            this.undertakingGrid.ViewCollection.AddRange(new BaseView[] {
            this.undertakingView});
            // 
            // undertakingView
            // 
            this.undertakingView.GridControl = this.undertakingGrid;
            this.undertakingView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.undertakingView.Name = "undertakingView";
            this.undertakingView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.undertakingView.OptionsView.ShowDetailButtons = false;
            this.undertakingView.OptionsView.ShowGroupPanel = false;
            this.undertakingView.RowStyle += new RowStyleEventHandler(this.undertakingView_RowStyle);
            this.undertakingView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.ViewUserFocusedRowChanged);
            // 
            // warehouseGrid
            // 
            this.warehouseGrid.Dock = DockStyle.Fill;
            this.warehouseGrid.DontSavePosition = false;
            this.warehouseGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.warehouseGrid.Location = new System.Drawing.Point(0, 0);
            this.warehouseGrid.MainView = this.warehouseView;
            this.warehouseGrid.Name = "warehouseGrid";
            this.warehouseGrid.Size = new System.Drawing.Size(551, 170);
            this.warehouseGrid.TabIndex = 3;
            this.warehouseGrid.ViewCollection.AddRange(new BaseView[] {
            this.warehouseView});
            // 
            // warehouseView
            // 
            this.warehouseView.GridControl = this.warehouseGrid;
            this.warehouseView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.warehouseView.Name = "warehouseView";
            this.warehouseView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.warehouseView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.warehouseView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.warehouseView.OptionsSelection.UseIndicatorForSelection = false;
            this.warehouseView.OptionsView.ShowGroupPanel = false;
            this.warehouseView.RowStyle += new RowStyleEventHandler(this.warehouseView_RowStyle);
            this.warehouseView.CellValueChanged += new CellValueChangedEventHandler(this.ViewCompanyCellValueChanged);
            this.warehouseView.CellValueChanging += new CellValueChangedEventHandler(this.warehouseView_CellValueChanging);
            // 
            // defaultButton
            // 
            this.defaultButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.defaultButton.Location = new System.Drawing.Point(486, 343);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(75, 23);
            this.defaultButton.TabIndex = 6;
            this.defaultButton.Text = "Padrão";
            this.defaultButton.Click += new EventHandler(this.defaultButton_Click);
            // 
            // UndertakingWarehouseForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 378);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.spliClient);
            this.Name = "UndertakingWarehouseForm";
            this.Text = "Depósitos por Projeto / Empreendimento";
            ((System.ComponentModel.ISupportInitialize)(this.spliClient)).EndInit();
            this.spliClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.undertakingGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.undertakingView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warehouseGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warehouseView)).EndInit();
            this.ResumeLayout(false);
        }
        
    }
}
