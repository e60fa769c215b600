/*
 * Shows the sub-items of one contract line in an editable grid and writes them back to that line
 * when the user confirms with OK. The constructor sets things up in this order: it builds the
 * services, wraps the grid in a GridViewEditable, then sets up columns, events and the item
 * lookup, fills the header and finally loads the line's non-deleted items. New rows come from the
 * item lookup or from the import wizard. Removed rows are only marked deleted. Sequence numbers
 * count only non-deleted rows. The grid's checkbox row selection stands for each item's
 * UseInMeasurement flag: it is set from the flags on load and read back into them on save.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ContractOne.Common.Localizations.LanguageExtension;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;
using GroupBox = Obberel.UI.GroupBox;

namespace ContractOne.UI.Contracts.ContractLineItems
{
    /// <summary>
    /// Modal-style dialog over one Contract and one ContractLine; DialogResult is OK only after
    /// Ok() has run and Cancel otherwise.
    /// </summary>
    public class ContractLineItemForm : Form, IFormLanguage
    {
        /// <summary>
        /// Supplies the item query used by the choose-from-list lookup on the ItemCode and ItemName
        /// columns.
        /// </summary>
        IItemService _itemService;
        /// <summary>
        /// Owns the grid's row list (Lines) and raises OnAddList and OnRemoveList; every add,
        /// remove, sequence and save step goes through this list.
        /// </summary>
        GridViewEditable<ContractLineItem> _gridViewEdit;
        DimensionHelper _dimensionHelper;
        DimensionService _dimensionService;
        CenterConstHelper _centerConstHelper;
        Contract _contract;
        ContractLine _contractLine;
        /// <summary>
        /// Fetches the unit list for the measurement-unit editor each time that editor opens.
        /// </summary>
        UnitMeasurementService _unitService;
        private Button btnImportation;
        private Button btnCancel;
        private Button cmdOk;
        private DataGrid dataGridItems;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewItems;
        private SpliContainer splitClient;
        private GroupBox groupBox1;
        private LinkedButton lnkCardCode;
        private EditText txtItemName;
        private EditText txtItemCode;
        private EditText txtAlternateNumber;
        private EditText txtContractId;
        private StaticText staticText4;
        private StaticText staticText2;
        private StaticText staticText1;
        /// <summary>
        /// Designer container released in Dispose; it stays null unless components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before SetAllText, and SetColumnsEditable and
        /// FormatItem branch on FormMode, so the mode is applied before the grid is set up.
        /// _gridViewEdit must exist before FillGridViewWithNewLineItems assigns its Lines.
        /// </summary>
        public ContractLineItemForm(Contract contract, ContractLine contractLine, BoFormMode formMode)
        {
            this.InitializeComponent();
            this.SetAllText();
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            _itemService = new ItemService();
            _dimensionService = new DimensionService();
            _dimensionHelper = new DimensionHelper(_dimensionService);
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _unitService = new UnitMeasurementService();
            _contract = contract;
            _contractLine = contractLine;
            UpdateFormMode(cmdOk, formMode);
            FormatGridItem(db, companyDb);
            FormatItem();
            FillControls(_contract, _contractLine);
            FillGridViewWithNewLineItems(_contractLine);
        }
        /// <summary>
        /// SetGridViewEdit runs first because CreateChooseDimensions and SignEventsGridItems both
        /// use _gridViewEdit.
        /// </summary>
        void FormatGridItem(DBContractOne db, string companyDb)
        {
            SetGridViewEdit(db, companyDb);
            FormatGridItemsColumns();
            SignEventsGridItems();
        }

        /// <summary>
        /// The UseInMeasurement column is removed because that flag is shown through checkbox row
        /// selection instead. ItemCode gets a linked button that opens the item record.
        /// </summary>
        private void FormatGridItemsColumns()
        {
            SetColumnsEditable();
            SetVisibleColumns();
            _dimensionHelper.FormatDimensionsWithDescription(gridViewItems, false);
            _centerConstHelper.CreateChooseDimensions(gridViewItems, _gridViewEdit);
            gridViewItems.Columns.Remove(gridViewItems.Columns[ContractLineItem.FieldsName.UseInMeasurement]);
            gridViewItems.Columns[ContractLineItem.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.sLf_Items);
        }

        private void SetVisibleColumns()
        {
            var visibleColumns = GetVisibleColumnNames();
            gridViewItems.SetVisbleOnly(visibleColumns);
        }

        /// <summary>
        /// The grid starts with an empty list. The unit pair maps the MeasureUnitId column to the
        /// unit dictionary, and the project pair fills PrjCode from the company database's project
        /// codes and names.
        /// </summary>
        private void SetGridViewEdit(DBContractOne db, string companyDb)
        {
            var formatUnit = new KeyValuePair<string, Dictionary<object, string>>(
                            ContractLineAbstract.FieldsName.MeasureUnitId,
                           new UnitMeasurementService().GetUnits()
                           );
            var formatPrjCode= Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<ProjectCode>(companyDb,ContractLineItem.FieldsName.PrjCode, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);           
            _gridViewEdit = new GridViewEditable<ContractLineItem>(gridViewItems, new List<ContractLineItem>(), formatUnit, formatPrjCode);
        }

        /// <summary>
        /// The ShowingEditor, ShownEditor, mouse and list events are all wired here, so this must
        /// run after _gridViewEdit is created and only once.
        /// </summary>
        private void SignEventsGridItems()
        {
            gridViewItems.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            gridViewItems.ShowingEditor += GridViewItems_ShowingEditor;
            gridViewItems.ShownEditor += GridViewItems_ShownEditor;
            gridViewItems.MouseUp += gridView1_MouseUp;
            gridViewItems.MouseDown += gridView1_MouseDown;
            _gridViewEdit.OnAddList += _gridViewEdit_OnAddList;
            _gridViewEdit.OnRemoveList += _gridViewEdit_OnRemoveList;
        }
        /// <summary>
        /// Sequence is visible but absent from GetEditableColumnNames, because SetSequence and
        /// ReorderAfterRemoveItem assign it.
        /// </summary>
        List<string> GetVisibleColumnNames()
        {
            return new List<string>()
            {
                ContractLineItem.FieldsName.Sequence,
                ContractLineItem.FieldsName.Description,
                ContractLineItem.FieldsName.MeasureUnitId,
                ContractLineItem.FieldsName.PriceUnit,
                ContractLineItem.FieldsName.DaysForDelivery,
                ContractLineItem.FieldsName.ItemCode,
                ContractLineItem.FieldsName.ItemName,
                ContractLineItem.FieldsName.PrjCode,
                ContractLineItem.FieldsName.OcrCode,
                ContractLineItem.FieldsName.OcrCodeName,
                ContractLineItem.FieldsName.OcrCode2,
                ContractLineItem.FieldsName.OcrCode2Name,
                ContractLineItem.FieldsName.OcrCode3,
                ContractLineItem.FieldsName.OcrCode3Name,
                ContractLineItem.FieldsName.OcrCode4,
                ContractLineItem.FieldsName.OcrCode4Name,
                ContractLineItem.FieldsName.OcrCode5,
                ContractLineItem.FieldsName.OcrCode5Name
            };
        }
        /// <summary>
        /// A draft contract stays editable even in a read-only form mode. For example, read-only
        /// mode with a draft contract still calls SetEditable, while read-only mode with a
        /// non-draft contract locks the grid.
        /// </summary>
        void SetColumnsEditable()
        {
            var editableColumns = GetEditableColumnNames();
            if (!Verify.IsFormReadOnly(FormMode) || _contract.IsDraft())
                gridViewItems.SetEditable(editableColumns);
            else
                SetFieldsReadOnly();

        }
        /// <summary>
        /// Same names as GetVisibleColumnNames minus Sequence.
        /// </summary>
        List<string> GetEditableColumnNames()
        {
            return new List<string>()
            {
                ContractLineItem.FieldsName.Description,
                ContractLineItem.FieldsName.MeasureUnitId,
                ContractLineItem.FieldsName.PriceUnit,
                ContractLineItem.FieldsName.DaysForDelivery,
                ContractLineItem.FieldsName.ItemCode,
                ContractLineItem.FieldsName.ItemName,
                ContractLineItem.FieldsName.PrjCode,
                ContractLineItem.FieldsName.OcrCode,
                ContractLineItem.FieldsName.OcrCodeName,
                ContractLineItem.FieldsName.OcrCode2,
                ContractLineItem.FieldsName.OcrCode2Name,
                ContractLineItem.FieldsName.OcrCode3,
                ContractLineItem.FieldsName.OcrCode3Name,
                ContractLineItem.FieldsName.OcrCode4,
                ContractLineItem.FieldsName.OcrCode4Name,
                ContractLineItem.FieldsName.OcrCode5,
                ContractLineItem.FieldsName.OcrCode5Name
            };
        }
        /// <summary>
        /// AllowEdit together with ReadOnly lets the ItemCode and ItemName cells open an editor
        /// while their values cannot change. Import is disabled, the header select-all checkbox is
        /// hidden, and the wrapper itself is set read-only.
        /// </summary>
        void SetFieldsReadOnly()
        {
            gridViewItems.Columns[ContractLineItem.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
            gridViewItems.Columns[ContractLineItem.FieldsName.ItemName].OptionsColumn.AllowEdit = true;

            gridViewItems.Columns[ContractLineItem.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            gridViewItems.Columns[ContractLineItem.FieldsName.ItemName].OptionsColumn.ReadOnly = true;

            btnImportation.Enabled = false;
            gridViewItems.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            _gridViewEdit.ReadOnly = true;
        }
        bool IsFocusedColumnPriceUnit(GridView view) => ContractLineItem.FieldsName.PriceUnit == view.FocusedColumn.FieldName;
        /// <summary>
        /// Matches the shared MeasureUnitId field name from ContractLineAbstract, the same key that
        /// SetGridViewEdit formats.
        /// </summary>
        static bool IsEdtingMeasurementUnit(GridView view) => view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.MeasureUnitId;

        /// <summary>
        /// Any exception from the editor check is shown to the user instead of reaching the grid.
        /// </summary>
        private void GridViewItems_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                GridViewItemsShowingEditor(view, e);
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// Rebuilds the unit lookup every time the measurement-unit editor opens, so the list
        /// follows the current row's ItemCode and whether the contract is a customer one. Each unit
        /// row becomes a ValidValue of Symbol and Name.
        /// </summary>
        private void GridViewItems_ShownEditor(object sender, EventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (IsEdtingMeasurementUnit(view))
                {
                    if (view.ActiveEditor is LookUpEdit editUnit)
                    {
                        var item = view.GetSelected<ContractLineItem>();
                        var db = Program.GetCompanyDb();
                        bool isCustomerContract = _contract.IsConstumerContract();
                        var units = _unitService.GetUnitCustomerByGroup(item.ItemCode, db, isCustomerContract);
                        var source = new ValidValuesCollection();
                        foreach (DataRow row in units.Rows)
                            source.Add(new ValidValue(row.Field<string>(DI.UnitMeasures.UnitMeasure.FieldsName.Symbol), row.Field<string>(DI.UnitMeasures.UnitMeasure.FieldsName.Name)));
                        editUnit.Properties.DataSource = source;
                    }

                }
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// With no selected row, nothing is cancelled and the editor opens normally.
        /// </summary>
        private void GridViewItemsShowingEditor(GridView view, CancelEventArgs e)
        {
            ContractLineItem item = gridViewItems.GetSelected<ContractLineItem>();
            if (item == null) return;
            CancelEditionOfPriceUnit(view, e, item);
        }

        /// <summary>
        /// Only the PriceUnit column is gated. Its editor is cancelled when EditPriceUnit returns
        /// false for this contract, and all other columns pass through.
        /// </summary>
        private void CancelEditionOfPriceUnit(GridView view, CancelEventArgs e, ContractLineItem lineItem)
        {
            if (IsFocusedColumnPriceUnit(view))
                e.Cancel = !lineItem.EditPriceUnit(_contract);
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                var contextMenu = sender as ContextMenuStrip;
                ContextMenuStripOpening(contextMenu);
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// A sender that is not a ContextMenuStrip is ignored.
        /// </summary>
        private void ContextMenuStripOpening(ContextMenuStrip contextMenu)
        {
            if (contextMenu == null) return;
            SetEnableContextMenuRemove(contextMenu);
        }
        /// <summary>
        /// In read-only form mode the first menu entry is disabled; in other modes its Enabled
        /// state is left as it was.
        /// </summary>
        private void SetEnableContextMenuRemove(ContextMenuStrip contextMenu)
        {
            if (Verify.IsFormReadOnly(FormMode))
                contextMenu.Items[0].Enabled = false;
        }

        private void _gridViewEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = e.item as ContractLineItem;
                GridViewEditOnAddList(item);
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// The only action on add is numbering the new row.
        /// </summary>
        private void GridViewEditOnAddList(ContractLineItem item)
        {
            if (item == null) return;
            SetSequence(item);
        }

        /// <summary>
        /// Gives the row the number after the count of non-deleted lines. For example, with three
        /// lines, one of them deleted, the count is 2 and the item gets 3. In
        /// ChooseItem_AfterTryGetRecord this runs before the row is added to Lines, so the row does
        /// not count itself.
        /// </summary>
        private void SetSequence(ContractLineItem item)
        {
            int count = _gridViewEdit.Lines.Where(c => !eState.deleted.Equals(c.StateRecord)).Count();
            item.Sequence = ++count;
        }

        /// <summary>
        /// If the removal checks throw, e.Cancel is set so the wrapper sees the removal as refused,
        /// and the error is shown.
        /// </summary>
        private void _gridViewEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = e.item as ContractLineItem;
                GridViewEditOnRemoveList(item);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// FillAll redraws the grid so that the row now marked deleted and the renumbered sequences
        /// show.
        /// </summary>
        private void GridViewEditOnRemoveList(ContractLineItem item)
        {
            if (item == null) return;
            ManageRemoval(item);
            _gridViewEdit.FillAll();
        }
        /// <summary>
        /// ValidIfRemove runs first, so a refusal throws before the state changes. The row stays in
        /// Lines marked deleted, so Save still passes it on, and the remaining rows are renumbered
        /// over the whole list.
        /// </summary>
        void ManageRemoval(ContractLineItem item)
        {
            item.ValidIfRemove();
            item.StateRecord = eState.deleted;
            item.ReorderAfterRemoveItem(_gridViewEdit.Lines);
        }
        /// <summary>
        /// Created only once, so the AfterTryGetRecord handler is attached at most one time.
        /// </summary>
        ChooseFromListHelper ChooseItem { get; set; }
        /// <summary>
        /// Skipped under the same rule as SetColumnsEditable: read-only mode on a non-draft
        /// contract gets no lookup. The lookup binds the ItemCode and ItemName columns to the item
        /// query and shows only those two fields.
        /// </summary>
        void FormatItem()
        {
            if (Verify.IsFormReadOnly(FormMode) && !_contract.IsDraft()) return;
            if (ChooseItem != null) return;
            var companyDb = Program.GetCompanyDb();
            var tableQuery = _itemService.GeTableQueryItem(companyDb, true, false);
            ChooseItem = new ChooseFromListHelper(gridViewItems.Columns[ContractLineItem.FieldsName.ItemCode], gridViewItems.Columns[ContractLineItem.FieldsName.ItemName], tableQuery,
                Obberel.DI.B1.Itens.Item.FieldsName.ItemCode, Obberel.DI.B1.Itens.Item.FieldsName.ItemName, "Itens".i18n());
            ChooseItem.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemCode);
            ChooseItem.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemName);
            ChooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
        }

        /// <summary>
        /// A row picked in the grid but not yet in Lines is new: it is numbered and then added.
        /// Errors go to the status bar, not a message box.
        /// </summary>
        private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var lineItem = gridViewItems.GetSelected<ContractLineItem>();
                if (lineItem == null) return;
                SetItemCode(lineItem, e);
                if (!_gridViewEdit.Lines.Contains(lineItem))
                {
                    GridViewEditOnAddList(lineItem);
                    _gridViewEdit.Lines.Add(lineItem);

                }

            }
            catch (Exception ex) { SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error); }
        }
        /// <summary>
        /// SetModifyState marks the row as changed after ItemCode and ItemName are copied from the
        /// chosen record.
        /// </summary>
        void SetItemCode(ContractLineItem lineItem, ChooseFromListEventArgs e)
        {
            lineItem.ItemCode = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode].ToString();
            lineItem.ItemName = e.Record[Obberel.DI.B1.Itens.Item.FieldsName.ItemName].ToString();
            lineItem.SetModifyState();
        }

        /// <summary>
        /// Fills the header fields for display only; the designer creates them disabled.
        /// </summary>
        private void FillControls(Contract contract, ContractLine contractLine)
        {
            txtContractId.Text = contract.Id.To<string>();
            txtAlternateNumber.Text = contract.AlternateNumber;
            txtItemCode.Text = contractLine.ItemCode;
            txtItemName.Text = contractLine.ItemName;
        }

        /// <summary>
        /// Deleted items are left out, and each remaining one is wrapped in a new ContractLineItem.
        /// The selection step runs after FillAll because it needs the grid rows to exist.
        /// </summary>
        private void FillGridViewWithNewLineItems(ContractLine contractLine)
        {
            var lineItems = new List<ContractLineItem>();
            var newLineItems = contractLine.LineItems.NotDeleteds();
            foreach (var newLineItem in newLineItems)
                lineItems.Add(new ContractLineItem(newLineItem) { });
            _gridViewEdit.Lines = lineItems;
            _gridViewEdit.FillAll();
            SelectRowsByUseInMeasurement(lineItems);
        }

        /// <summary>
        /// Lines includes rows marked deleted, so removals reach SaveLineItemsInContractLine
        /// together with the current UseInMeasurement flags.
        /// </summary>
        private void Save()
        {
            var lineItem = new ContractLineItem();
            var lineItems = _gridViewEdit.Lines.ToList();
            SetUseInMeasurementInLineItems(lineItems);
            lineItem.SaveLineItemsInContractLine(_contractLine, lineItems);
        }

        /// <summary>
        /// Every line gets an explicit true or false, so an unticked row clears a flag that was set
        /// earlier.
        /// </summary>
        void SetUseInMeasurementInLineItems(List<ContractLineItem> lineItems)
        {
            var selectedItems = gridViewItems.GetSelectedList<ContractLineItem>();
            foreach (var item in lineItems)
            {
                if (ExistAnyToSelect(selectedItems, item))
                    item.SetFieldUseInMeasurement(true);
                else
                    item.SetFieldUseInMeasurement(false);
            }
        }

        /// <summary>
        /// Rows are matched by Sequence, ContractLineId and Id together, not by reference. For
        /// example, two new rows with equal Id and ContractLineId still differ by Sequence 4 and 5.
        /// </summary>
        private bool ExistAnyToSelect(List<ContractLineItem> selectedItems, ContractLineItem item)
        {
            return selectedItems.Any(s => s.Sequence.Equals(item.Sequence)
             && s.ContractLineId.Equals(item.ContractLineId) && s.Id.Equals(item.Id));
        }

        /// <summary>
        /// A draft contract forces add mode, so Save runs even if the form opened read-only. Other
        /// modes skip Save but still close with OK and the success message.
        /// </summary>
        private void Ok()
        {
            if (_contract.IsDraft())
                _ = FormMode = BoFormMode.fm_ADD_MODE;
            switch (FormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    Save();
                    break;
            }
            DialogResult = DialogResult.OK;
            SetTextOnStatusBar("Operação realizada com sucesso.".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
            Close();
        }

        /// <summary>
        /// Closes without Save, so SaveLineItemsInContractLine is never called for this session.
        /// </summary>
        private void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private bool UserConfirm(string message)
        {
            return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #region GridEvents
        /// <summary>
        /// The default cursor is restored in finally, whether the user declines, Ok() throws or the
        /// dialog closes.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UserConfirm("Deseja salvar as alterações?".i18n())) return;
                Cursor = Cursors.WaitCursor;
                Ok();
            }
            catch (Exception ex) { ShowMessageError(ex); }
            finally { Cursor = Cursors.Default; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try { Cancel(); }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void BtnImportation_Click(object sender, EventArgs e)
        {
            try { ShowWizard(); }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// The wizard is modeless, so its items arrive later through Wizard_FormClosed.
        /// </summary>
        private void ShowWizard()
        {
            var wizard = new ContractLineItemWizard();
            wizard.Show();
            wizard.FormClosed += Wizard_FormClosed;
        }

        private void Wizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var wizard = sender as ContractLineItemWizard;
                WizardFormClosed(wizard);
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }
        /// <summary>
        /// The wizard can outlive this form, so a disposed form or a wizard result other than OK
        /// imports nothing.
        /// </summary>
        private void WizardFormClosed(ContractLineItemWizard wizard)
        {
            if (wizard != null && !IsDisposed
            && DialogResult.OK.Equals(wizard.DialogResult)) FillGridWithItemsFromWizard(wizard);
        }

        /// <summary>
        /// New rows are numbered after the existing ones, appended to Lines and then drawn; column
        /// widths are fitted to the new content.
        /// </summary>
        private void FillGridWithItemsFromWizard(ContractLineItemWizard wizard)
        {
            SetSequence(wizard.LineItems);
            foreach (var item in wizard.LineItems)
                _gridViewEdit.Lines.Add(item);
            _gridViewEdit.FillAll();
            gridViewItems.BestFitColumns();
        }

        /// <summary>
        /// Numbering continues after the non-deleted lines. For example, with 2 active lines, three
        /// imported items get 3, 4 and 5.
        /// </summary>
        private void SetSequence(List<ContractLineItem> lineItems)
        {
            int count = _gridViewEdit.Lines.Where(c => !eState.deleted.Equals(c.StateRecord)).Count();
            foreach (var item in lineItems) item.Sequence = ++count;
        }

        /// <summary>
        /// The row handle comes from the item's position in the list, so this relies on the grid
        /// rows being in list order right after FillAll.
        /// </summary>
        void SelectRowsByUseInMeasurement(List<ContractLineItem> lineItems)
        {
            foreach (var lineItem in lineItems)
            {
                int index = lineItems.IndexOf(lineItem);
                if (lineItem.UseInMeasurement) gridViewItems.SelectRow(gridViewItems.GetRowHandle(index));
                else gridViewItems.UnselectRow(gridViewItems.GetRowHandle(index));
            }
        }

        /// <summary>
        /// In read-only form mode a click must not change the checkbox selection. The selected rows
        /// and the clicked row's state are saved first, and BeginInvoke restores them once the grid
        /// has handled the click: every earlier row is reselected, and the clicked row is
        /// unselected again if it was not selected before.
        /// </summary>
        private void KeepSelection(MouseEventArgs e, GridView view)
        {
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            if (hi.InRow || hi.InColumn)
            {
                if (Verify.IsFormReadOnly(FormMode))
                {
                    int[] selectedRows = view.GetSelectedRows();
                    bool isSelected = view.IsRowSelected(hi.RowHandle);
                    BeginInvoke(new Action(() =>
                    {
                        for (int i = 0; i < selectedRows.Length; i++) view.SelectRow(selectedRows[i]);
                        if (!isSelected) view.UnselectRow(hi.RowHandle);
                    }));
                }
            }
        }

        /// <summary>
        /// Both mouse down and mouse up restore the selection, since the grid can change it on
        /// either.
        /// </summary>
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            KeepSelection(e, view);
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            KeepSelection(e, view);
        }

        #endregion

        #region IFormLanguage
        /// <summary>
        /// Translates the caption, labels and buttons; the header text boxes hold data and are not
        /// translated.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText1.SetText();
            staticText2.SetText();
            staticText4.SetText();
            cmdOk.SetText();
            btnCancel.SetText();
            btnImportation.SetText();
        }
        #endregion


        #region WindowsForms
        /// <summary>
        /// Standard designer disposal: the container is released before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout: a vertical split with the disabled header fields on top and the grid
        /// on the bottom. The grid uses checkbox multi-select, which carries UseInMeasurement. The
        /// three button click handlers are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            btnImportation = new Button();
            btnCancel = new Button();
            cmdOk = new Button();
            splitClient = new SpliContainer();
            groupBox1 = new GroupBox();
            lnkCardCode = new LinkedButton();
            txtItemName = new EditText();
            txtItemCode = new EditText();
            txtAlternateNumber = new EditText();
            txtContractId = new EditText();
            staticText4 = new StaticText();
            staticText2 = new StaticText();
            staticText1 = new StaticText();
            dataGridItems = new DataGrid();
            gridViewItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            splitClient.BeginInit();
            this.splitClient.SuspendLayout();
            groupBox1.SuspendLayout();
            txtItemName.Properties.BeginInit();
            txtItemCode.Properties.BeginInit();
            txtAlternateNumber.Properties.BeginInit();
            txtContractId.Properties.BeginInit();
            dataGridItems.BeginInit();
            gridViewItems.BeginInit();
            SuspendLayout();
            // 
            // btnImportation
            // 
            btnImportation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnImportation.Location = new Point(659, 415);
            btnImportation.Name = "btnImportation";
            btnImportation.Size = new Size(129, 23);
            btnImportation.TabIndex = 4;
            btnImportation.Text = "Importação de Itens";
            btnImportation.Click += BtnImportation_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.Location = new Point(93, 415);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += btnCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new Point(12, 415);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 6;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // splitClient
            // 
            splitClient.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            splitClient.Horizontal = false;
            splitClient.Location = new Point(-3, 0);
            splitClient.Name = "splitClient";
            splitClient.Panel1.Controls.Add(groupBox1);
            splitClient.Panel1.Text = "Panel1";
            splitClient.Panel2.Controls.Add(dataGridItems);
            splitClient.Panel2.Padding = new Padding(5);
            splitClient.Panel2.Text = "Panel2";
            splitClient.Size = new Size(808, 383);
            splitClient.SplitterPosition = 65;
            splitClient.TabIndex = 8;
            splitClient.Text = "spliContainer1";
            splitClient.UseDisabledStatePainter = false;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(txtItemName);
            groupBox1.Controls.Add(txtItemCode);
            groupBox1.Controls.Add(txtAlternateNumber);
            groupBox1.Controls.Add(txtContractId);
            groupBox1.Controls.Add(staticText4);
            groupBox1.Controls.Add(staticText2);
            groupBox1.Controls.Add(staticText1);
            groupBox1.Location = new Point(5, -2);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(795, 62);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = BoLinkedObject.sLf_Items;
            lnkCardCode.LinkedTo = null;
            lnkCardCode.Location = new Point(41, 32);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new Size(20, 14);
            lnkCardCode.TabIndex = 7;
            lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemName
            // 
            txtItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtItemName.DataSourceInformation = null;
            txtItemName.Enabled = false;
            txtItemName.Location = new Point(174, 32);
            txtItemName.Name = "txtItemName";
            txtItemName.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtItemName.Properties.Appearance.Options.UseFont = true;
            txtItemName.Properties.Appearance.Options.UseTextOptions = true;
            txtItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemName.Properties.AutoHeight = false;
            txtItemName.Properties.DisplayFormat.FormatString = "f0";
            txtItemName.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtItemName.Properties.EditFormat.FormatString = "f0";
            txtItemName.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtItemName.Size = new Size(279, 17);
            txtItemName.TabIndex = 7;
            // 
            // txtItemCode
            // 
            txtItemCode.DataSourceInformation = null;
            txtItemCode.Enabled = false;
            txtItemCode.Location = new Point(73, 32);
            txtItemCode.Name = "txtItemCode";
            txtItemCode.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtItemCode.Properties.Appearance.Options.UseFont = true;
            txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtItemCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtItemCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtItemCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AutoHeight = false;
            txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            txtItemCode.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtItemCode.Properties.EditFormat.FormatString = "f0";
            txtItemCode.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtItemCode.Size = new Size(100, 17);
            txtItemCode.TabIndex = 6;
            // 
            // txtAlternateNumber
            // 
            txtAlternateNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtAlternateNumber.DataSourceInformation = null;
            txtAlternateNumber.Enabled = false;
            txtAlternateNumber.Location = new Point(260, 14);
            txtAlternateNumber.Name = "txtAlternateNumber";
            txtAlternateNumber.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtAlternateNumber.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtAlternateNumber.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtAlternateNumber.Properties.AutoHeight = false;
            txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            txtAlternateNumber.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            txtAlternateNumber.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtAlternateNumber.Size = new Size(193, 17);
            txtAlternateNumber.TabIndex = 5;
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.Enabled = false;
            txtContractId.Location = new Point(73, 13);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtContractId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtContractId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtContractId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtContractId.Size = new Size(100, 17);
            txtContractId.TabIndex = 4;
            // 
            // staticText4
            // 
            staticText4.LinkedTo = txtAlternateNumber;
            staticText4.Location = new Point(179, 14);
            staticText4.Name = "staticText4";
            staticText4.Size = new Size(81, 17);
            staticText4.TabIndex = 3;
            staticText4.Text = "Nº Alternativo";
            // 
            // staticText2
            // 
            staticText2.LinkedTo = txtContractId;
            staticText2.Location = new Point(5, 13);
            staticText2.Name = "staticText2";
            staticText2.Size = new Size(68, 17);
            staticText2.TabIndex = 1;
            staticText2.Text = "Nº Contrato";
            // 
            // staticText1
            // 
            staticText1.LinkedTo = txtItemCode;
            staticText1.Location = new Point(6, 32);
            staticText1.Name = "staticText1";
            staticText1.Size = new Size(67, 17);
            staticText1.TabIndex = 0;
            staticText1.Text = "Item";
            // 
            // dataGridItems
            // 
            dataGridItems.Dock = DockStyle.Fill;
            dataGridItems.DontSavePosition = false;
            dataGridItems.Font = new Font("Tahoma", 7.25F);
            dataGridItems.Location = new Point(5, 5);
            dataGridItems.MainView = gridViewItems;
            dataGridItems.Name = "dataGridItems";
            dataGridItems.Size = new Size(798, 302);
            dataGridItems.TabIndex = 0;
            dataGridItems.ViewCollection.AddRange(new BaseView[] { gridViewItems });
            // 
            // gridViewItems
            // 
            gridViewItems.GridControl = dataGridItems;
            gridViewItems.Name = "gridViewItems";
            gridViewItems.OptionsSelection.MultiSelect = true;
            gridViewItems.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            gridViewItems.OptionsView.ColumnAutoWidth = false;
            gridViewItems.OptionsView.ShowDetailButtons = false;
            gridViewItems.OptionsView.ShowGroupPanel = false;
            // 
            // ContractLineItemForm
            // 
            Appearance.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(splitClient);
            Controls.Add(btnCancel);
            Controls.Add(btnImportation);
            Controls.Add(cmdOk);
            Name = "ContractLineItemForm";
            Text = "Lista de Itens";
            splitClient.EndInit();
            this.splitClient.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            txtItemName.Properties.EndInit();
            txtItemCode.Properties.EndInit();
            txtAlternateNumber.Properties.EndInit();
            txtContractId.Properties.EndInit();
            dataGridItems.EndInit();
            gridViewItems.EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
