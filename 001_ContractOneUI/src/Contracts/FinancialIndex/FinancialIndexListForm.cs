/*
 * Shows financial index records in a DevExpress grid and lets the user add, edit, duplicate and
 * remove them. The add, edit, duplicate and remove actions each call a permission check first. The
 * constructor builds the grid columns from the FinancialIndex entity's column metadata, fills
 * lookup lists for five coded columns, localizes captions, and then loads all records into a
 * DataTable bound to the grid. Edit, duplicate and remove start from the selected grid rows: view
 * row handles are mapped to data-source row indexes, the ID is read from the bound DataTable, and
 * each record is reloaded by key before acting on it. Add, edit and duplicate open
 * FinancialIndexForm modally, and the grid is reloaded after changes.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.DI.B1.Counties;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using static Obberel.UI.Application;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;

namespace ContractOne.UI.Contracts.FinancialIndex
{
    using FinancialIndex = ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex;

    /// <summary>
    /// List window for financial indexes whose grid columns are created in code rather than in the
    /// designer, and whose labels are localized through SetAllText.
    /// </summary>
    public class FinancialIndexListForm : Form, IFormLanguage
    {
        /// <summary>
        /// Its DataSource is the DataTable assigned in FillFinancialIndex, which
        /// GetFinancialIndexID casts back to read record IDs.
        /// </summary>
        private DataGrid grdFinancialIndex;
        /// <summary>
        /// Main view of the grid, with multi-select enabled in the designer; FormatFinancialIndex
        /// adds one column per entity field, named after that field so later code can index Columns
        /// by FieldsName.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView ViewFinancialIndex;
        private Button cmdUpdate;
        private Button cmdRemove;
        private Button cmdDuplicate;
        private Button cmdOK;
        private PopupMenu popupMenu1;
        private BarButtonItem barButtonItemNewFinancialIndex;
        private BarButtonItem barButtonItemImporter;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        /// <summary>
        /// Owns popupMenu1 and barManager1, which are created with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: FormatFinancialIndex must create the columns before the Fill methods cast
        /// them by field name, and the records are loaded last, after every lookup list is filled.
        /// </summary>
        public FinancialIndexListForm()
        {
            // Runs before any control is built; its return value is not used here.
            Permission.HasPermission(Security.FinancialIndex, Obberel.DI.B1.UserPermissions.PermissionType.Read);
            
            InitializeComponent();

            // Taken from the shared singleton; the property is not read anywhere else in this
            // class.
            Connection = Obberel.DI.Connection.Instance;
            FormatFinancialIndex();
            FillCorrectionType();
            FillSourceIndex();
            FillCategory();
            FillCorrectionMode();
            FillCounty();
            SetAllText();
            FillFinancialIndex();
        }

        /// <summary>
        /// Checks the edit permission before opening the edit dialog for the first selected row,
        /// and shows any error in a message box.
        /// </summary>
        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.FinancialIndexEdit, Obberel.DI.B1.UserPermissions.PermissionType.Read);

                UpdateFinancialIndex();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Checks the delete permission before removing all selected rows.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.FinancialIndexDelete, Obberel.DI.B1.UserPermissions.PermissionType.Read);

                RemoveFinancialIndex();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Checks the add permission, which matches the add-mode form that each duplicate is opened
        /// in.
        /// </summary>
        private void cmdDuplicate_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.FinancialIndexAdd, Obberel.DI.B1.UserPermissions.PermissionType.Read);

                DuplicateFinancialIndex();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }


        /// <summary>
        /// Reloads every record through GetAll and rebinds the grid to a fresh DataTable, so any
        /// earlier row positions no longer apply. Errors reach the caller.
        /// </summary>
        private void FillFinancialIndex()
        {
            try
            {
                FinancialIndex lFinancialIndex = DBContractOne.CreateObject<FinancialIndex>();
                grdFinancialIndex.DataSource = lFinancialIndex.GetAll().ToDataTable();

                // ColumnAutoWidth is off in the designer, so this call sizes the columns to their
                // content.
                ViewFinancialIndex.BestFitColumns();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Five coded fields get a GridValidValuesColumn, so their stored IDs can be shown as
        /// descriptions once the Fill methods add the pairs. Every other field gets a plain visible
        /// column captioned with the field's description.
        /// </summary>
        private void FormatFinancialIndex()
        {
            ViewFinancialIndex.CreateMenuLocalized();

            FinancialIndex lFinancialIndex = DBContractOne.CreateObject<FinancialIndex>();

            foreach (var vColumn in lFinancialIndex.Collumns)
            {
                if (vColumn.Name == FinancialIndex.FieldsName.CorrectionType
                    || vColumn.Name == FinancialIndex.FieldsName.IndexCategory
                    || vColumn.Name == FinancialIndex.FieldsName.CorrectionMode
                    || vColumn.Name == FinancialIndex.FieldsName.SourceIndex
                    || vColumn.Name == FinancialIndex.FieldsName.SourceCodeCounty)
                {
                    GridValidValuesColumn vColum = new GridValidValuesColumn();

                    vColum.Name = vColumn.Name;
                    vColum.Caption = vColumn.Description;
                    vColum.OptionsColumn.AllowEdit = true;
                    vColum.FieldName = vColumn.Name;
                    // Leaves a null or unmatched value blank rather than showing placeholder text.
                    vColum.ColumnEdit.NullText = string.Empty;

                    ViewFinancialIndex.Columns.Add(vColum);
                    vColum.Visible = true;
                }
                else
                {
                    ViewFinancialIndex.Columns.AddVisible(vColumn.Name, vColumn.Description);
                }

            }

            // SourceCounty is hidden; the county is shown through the SourceCodeCounty lookup
            // column.
            ViewFinancialIndex.Columns[FinancialIndex.FieldsName.SourceCounty].Visible = false;
            // Applied after the per-column AllowEdit settings above.
            ViewFinancialIndex.SetAllEditable(false);
        }

        /// <summary>
        /// Maps every IndexCategory ID to its description. This assumes FormatFinancialIndex has
        /// already created this column as a GridValidValuesColumn.
        /// </summary>
        private void FillCategory()
        {
            var lCategory = (GridValidValuesColumn)ViewFinancialIndex.Columns[FinancialIndex.FieldsName.IndexCategory];

            #region [ Category Correction ]
            List<IndexCategory> lIndexCategory = DBContractOne.GetAll<IndexCategory>();

            foreach (var vCategory in lIndexCategory)
                lCategory.ValidValues.Add(vCategory.ID, vCategory.Description);
            #endregion
        }

        /// <summary>
        /// Same pattern for CorrectionType: each ID from the database is mapped to its description.
        /// </summary>
        private void FillCorrectionType()
        {
            var lCorrectionType = (GridValidValuesColumn)ViewFinancialIndex.Columns[FinancialIndex.FieldsName.CorrectionType];

            #region [ Category Correction ]
            List<CorrectionType> lCorrectionTypes = DBContractOne.GetAll<CorrectionType>();

            foreach (var vCorrectionType in lCorrectionTypes)
                lCorrectionType.ValidValues.Add(vCorrectionType.ID, vCorrectionType.Description);
            #endregion
        }

        /// <summary>
        /// Filled from the eCorrectionMode enum rather than the database. The key is the member's
        /// integer value, so a member with underlying value 2 is stored under key 2, and its text
        /// comes from CorrectionMode.GetModeCorrection, localized.
        /// </summary>
        private void FillCorrectionMode()
        {
            var lCorrectionMode = (GridValidValuesColumn)ViewFinancialIndex.Columns[FinancialIndex.FieldsName.CorrectionMode];

            #region [ Mode Correction ]
            foreach (eCorrectionMode eMode in Enum.GetValues(typeof(eCorrectionMode)))
            {
                lCorrectionMode.ValidValues.Add(eMode.To<int>(), CorrectionMode.GetModeCorrection(eMode).ToString().i18n());
            }
            #endregion
        }

        /// <summary>
        /// Counties are keyed by AbsId and shown by Name, so SourceCodeCounty values are matched
        /// against AbsId.
        /// </summary>
        private void FillCounty()
        {
            var lCity = (GridValidValuesColumn)ViewFinancialIndex.Columns[FinancialIndex.FieldsName.SourceCodeCounty];

            List<County> lCitys = DBContractOne.GetAll<County>();

            foreach (var vCity in lCitys)
            {
                lCity.ValidValues.Add(vCity.AbsId, vCity.Name);
            }
        }
        /// <summary>
        /// Each SourceIndex ID is mapped to its description; the list is loaded before the column
        /// is fetched, which has no effect on the result.
        /// </summary>
        private void FillSourceIndex()
        {
            #region [ Source Index ]
            List<SourceIndex> lSourceIndexes = DBContractOne.GetAll<SourceIndex>();

            var lSourceIndex = (GridValidValuesColumn)ViewFinancialIndex.Columns[FinancialIndex.FieldsName.SourceIndex];
            foreach (var vSource in lSourceIndexes)
                lSourceIndex.ValidValues.Add(vSource.ID, vSource.Description);
            #endregion
        }


        /// <summary>
        /// Opens a blank entity in add mode. The grid is reloaded only when the dialog returns OK,
        /// and errors reach the click handler that shows them.
        /// </summary>
        private void AddFinancialIndex()
        {
            try
            {
                FinancialIndex lFinancialIndex = DBContractOne.CreateObject<FinancialIndex>();

                // The using statement covers the following if, so the dialog is disposed once it
                // closes.
                using (FinancialIndexForm frmFinancialIndex = new FinancialIndexForm(lFinancialIndex, BoFormMode.mdAdd))

                if (frmFinancialIndex.ShowDialog(this) == DialogResult.OK)
                {
                    FillFinancialIndex();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only the first selected row is edited, even when several are selected. The record is
        /// reloaded from the database rather than built from the grid values, and it is marked as
        /// being in the Edit state before the form receives it.
        /// </summary>
        private void UpdateFinancialIndex()
        {
            try
            {
                var lSelectedRows = GetSelectedRows();

                // Null means nothing was selected; GetSelectedRows has already told the user.
                if (lSelectedRows == null)
                    return;

                FinancialIndex lFinancialIndex = GetFinancialIndex(GetFinancialIndexID(lSelectedRows[0]));

                // Null means the ID was not found; GetFinancialIndex has already written to the
                // status bar.
                if (lFinancialIndex == null)
                    return;

                lFinancialIndex.StateRecord = Obberel.DI.eState.Edit;

                using (FinancialIndexForm frmFinancialIndex = new FinancialIndexForm(lFinancialIndex, BoFormMode.mdUpdate))

                if (frmFinancialIndex.ShowDialog(this) == DialogResult.OK)
                {
                    FillFinancialIndex();
                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Expects a data-source row index, not a view row handle. It reads the ID column of that
        /// row in the bound DataTable, so it is valid only while the grid shows the table from
        /// FillFinancialIndex.
        /// </summary>
        private int GetFinancialIndexID(int pDataRow)
        {
            return ((System.Data.DataTable)grdFinancialIndex.DataSource).Rows[pDataRow][FinancialIndex.FieldsName.ID].To<int>();
        }
        /// <summary>
        /// Returns a loaded entity, or null when GetByKey fails. In that case a persistent
        /// status-bar message names the ID, so a missing ID 42 ends with " : [42]".
        /// </summary>
        private FinancialIndex GetFinancialIndex(int pID)
        {
            try
            {
                var lFinancialIndex = DBContractOne.CreateObject<FinancialIndex>();

                if (!lFinancialIndex.GetByKey(pID))
                {
                    SetTextOnStatusBar("Não encontrado registro com o ID".i18n() + " : [" + pID + "]", BoMessageTime.Forever);
                    return null;
                }

                return lFinancialIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the selected data-source row indexes, or null after an information box. It never
        /// returns an empty list.
        /// </summary>
        private List<int> GetSelectedRows()
        {
            try
            {
                var lSelectedRows = new List<int>();

                if (IsSelectedFinancialIndex(ref lSelectedRows))
                {
                    return lSelectedRows;
                }
                else
                {
                    MessageBox("Não há linha selecionada".i18n(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Converts each selected view row handle to its data-source row index. Sorting or grouping
        /// makes the two differ, so after a descending sort handle 0 can map to the last DataTable
        /// row. Returns true when at least one index was added to pRows.
        /// </summary>
        private bool IsSelectedFinancialIndex(ref List<int> pRows)
        {
            try
            {
                var lSelecteds = new List<int>(ViewFinancialIndex.GetSelectedRows());

                foreach (var item in lSelecteds)
                {
                    pRows.Add(ViewFinancialIndex.GetDataSourceRowIndex(item));
                }

                return pRows.Count > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks for confirmation once, then opens one add-mode dialog per selected row. A cancelled
        /// dialog or a missing record sets the overall result to false but does not stop the loop.
        /// </summary>
        private void DuplicateFinancialIndex()
        {
            try
            {
                var lSelectedRows = GetSelectedRows();

                if (lSelectedRows == null)
                    return;

                string text = "Deseja duplicar todos os registro selecionados?".i18n();

                if (MessageBox(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                bool vIsSucessfull = true;

                for (int i = 0; i < lSelectedRows.Count; i++)
                {
                    FinancialIndex lFinancialIndex = GetFinancialIndex(GetFinancialIndexID(lSelectedRows[i]));

                    if (lFinancialIndex != null)
                    {
                        // A new FinancialIndex is built from the loaded one, so the add-mode form
                        // works on that object instead of the loaded record.
                        FinancialIndex lCopyFinancialIndex = new FinancialIndex(lFinancialIndex);

                        using (FinancialIndexForm vFinancialIndexPhaseForm = new FinancialIndexForm(lCopyFinancialIndex, BoFormMode.mdAdd))

                        if (!(vFinancialIndexPhaseForm.ShowDialog(this) == DialogResult.OK))
                        {
                            vIsSucessfull = false;
                        }
                    }
                    else
                    {

                        SetTextOnStatusBar("Não encontrado no cadastro de fases do bloco o ID".i18n() + " [" + GetFinancialIndexID(lSelectedRows[i]) + "]", BoMessageTime.Forever);
                        vIsSucessfull = false;
                    }
                }

                if (vIsSucessfull)
                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                else
                    SetTextOnStatusBar("Não foi possível duplicar todos os registros selecionados.".i18n(), BoMessageTime.Forever);

                // Runs whether or not every copy succeeded, so the saved copies appear in the
                // grid.
                FillFinancialIndex();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks for confirmation once, then removes each selected record that can still be loaded
        /// by its ID. If Remove throws, the loop stops, later rows are left untouched, the reload
        /// is skipped and the error is shown.
        /// </summary>
        private void RemoveFinancialIndex()
        {
            try
            {
                var lSelectedRows = GetSelectedRows();

                if (lSelectedRows == null)
                    return;

                string text = "Deseja excluir permanentemente os itens selecionado?".i18n();

                if (MessageBox(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                bool vIsFailed = false;

                for (int i = 0; i < lSelectedRows.Count; i++)
                {
                    FinancialIndex lFinancialIndex = GetFinancialIndex(GetFinancialIndexID(lSelectedRows[i]));

                    if (lFinancialIndex != null)
                    {
                        lFinancialIndex.Remove();

                    }
                    else
                    {
                        SetTextOnStatusBar("Não encontrado no cadastro de fases do bloco o ID".i18n() + " [" + GetFinancialIndexID(lSelectedRows[i]) + "]", BoMessageTime.Forever);
                        vIsFailed = true;
                    }
                }

                // The reload comes before the success message, so the grid shows deletions even
                // when some IDs were missing.
                FillFinancialIndex();

                if (!vIsFailed)
                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private Connection Connection { get; set; }

        #region IFormLanguage Members
       
        /// <summary>
        /// Closes the window without any permission check.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// The "Novo" item in popupMenu1, which does the same as clicking the body of
        /// dropDownButton1.
        /// </summary>
        private void barButtonItemNewFinancialIndex_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.FinancialIndexAdd, Obberel.DI.B1.UserPermissions.PermissionType.Read);

                AddFinancialIndex();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void barButtonItemImporter_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                GetInstance().SetTextOnStatusBar(string.Format("{1}{0}", ex.Message, ex.InnerException == null ? "" : ex.InnerException.Message));
            }
        }
        /// <summary>
        /// Clicking the button body adds a record directly; its arrow opens popupMenu1, which is
        /// set as its DropDownControl.
        /// </summary>
        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.FinancialIndexAdd, Obberel.DI.B1.UserPermissions.PermissionType.Read);

                AddFinancialIndex();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Public as part of IFormLanguage. It applies localized text to the form, each button,
        /// both bar items and the grid's group panel.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdUpdate.SetText();
            cmdRemove.SetText();
            cmdDuplicate.SetText();
            ViewFinancialIndex.SetGroupPanelText();
            cmdOK.SetText();
            barButtonItemNewFinancialIndex.SetText();
            barButtonItemImporter.SetText();
            dropDownButton1.SetText();
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also releases popupMenu1 and barManager1, which were created
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cmdUpdate = new Button();
            cmdRemove = new Button();
            cmdDuplicate = new Button();
            grdFinancialIndex = new DataGrid();
            ViewFinancialIndex = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOK = new Button();
            popupMenu1 = new PopupMenu(components);
            barButtonItemNewFinancialIndex = new BarButtonItem();
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barButtonItemImporter = new BarButtonItem();
            dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            ((System.ComponentModel.ISupportInitialize)grdFinancialIndex).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ViewFinancialIndex).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // cmdUpdate
            // 
            cmdUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdUpdate.Location = new System.Drawing.Point(495, 422);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new System.Drawing.Size(75, 23);
            cmdUpdate.TabIndex = 26;
            cmdUpdate.Text = "Editar";
            cmdUpdate.Click += cmdUpdate_Click;
            // 
            // cmdRemove
            // 
            cmdRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdRemove.Location = new System.Drawing.Point(575, 422);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new System.Drawing.Size(75, 23);
            cmdRemove.TabIndex = 25;
            cmdRemove.Text = "Remover";
            cmdRemove.Click += cmdRemove_Click;
            // 
            // cmdDuplicate
            // 
            cmdDuplicate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdDuplicate.Location = new System.Drawing.Point(655, 422);
            cmdDuplicate.Name = "cmdDuplicate";
            cmdDuplicate.Size = new System.Drawing.Size(75, 23);
            cmdDuplicate.TabIndex = 24;
            cmdDuplicate.Text = "Duplicar";
            cmdDuplicate.Click += cmdDuplicate_Click;
            // 
            // grdFinancialIndex
            // 
            grdFinancialIndex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdFinancialIndex.DontSavePosition = false;
            grdFinancialIndex.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdFinancialIndex.Location = new System.Drawing.Point(10, 10);
            grdFinancialIndex.MainView = ViewFinancialIndex;
            grdFinancialIndex.Name = "grdFinancialIndex";
            grdFinancialIndex.Size = new System.Drawing.Size(720, 406);
            grdFinancialIndex.TabIndex = 28;
            grdFinancialIndex.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { ViewFinancialIndex });
            // 
            // ViewFinancialIndex
            // 
            ViewFinancialIndex.GridControl = grdFinancialIndex;
            ViewFinancialIndex.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            ViewFinancialIndex.Name = "ViewFinancialIndex";
            ViewFinancialIndex.OptionsSelection.EnableAppearanceFocusedCell = false;
            ViewFinancialIndex.OptionsSelection.MultiSelect = true;
            ViewFinancialIndex.OptionsView.ColumnAutoWidth = false;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOK.Location = new System.Drawing.Point(10, 422);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 29;
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemNewFinancialIndex) });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItemNewFinancialIndex
            // 
            barButtonItemNewFinancialIndex.Caption = "Novo";
            barButtonItemNewFinancialIndex.Id = 0;
            barButtonItemNewFinancialIndex.Name = "barButtonItemNewFinancialIndex";
            barButtonItemNewFinancialIndex.ItemClick += barButtonItemNewFinancialIndex_ItemClick;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonItemNewFinancialIndex, barButtonItemImporter });
            barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(750, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 457);
            barDockControlBottom.Size = new System.Drawing.Size(750, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 457);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(750, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 457);
            // 
            // barButtonItemImporter
            // 
            barButtonItemImporter.Caption = "Importar";
            barButtonItemImporter.Id = 1;
            barButtonItemImporter.Name = "barButtonItemImporter";
            barButtonItemImporter.ItemClick += barButtonItemImporter_ItemClick;
            // 
            // dropDownButton1
            // 
            dropDownButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            dropDownButton1.DropDownControl = popupMenu1;
            dropDownButton1.Location = new System.Drawing.Point(414, 422);
            dropDownButton1.Name = "dropDownButton1";
            dropDownButton1.Size = new System.Drawing.Size(75, 23);
            dropDownButton1.TabIndex = 31;
            dropDownButton1.Text = "Novo";
            dropDownButton1.Click += dropDownButton1_Click;
            // 
            // FinancialIndexListForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(750, 457);
            Controls.Add(dropDownButton1);
            Controls.Add(cmdOK);
            Controls.Add(grdFinancialIndex);
            Controls.Add(cmdUpdate);
            Controls.Add(cmdRemove);
            Controls.Add(cmdDuplicate);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FinancialIndexListForm";
            Text = "Índice Financeiro";
            ((System.ComponentModel.ISupportInitialize)grdFinancialIndex).EndInit();
            ((System.ComponentModel.ISupportInitialize)ViewFinancialIndex).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);

        }
        #endregion
    }
}
