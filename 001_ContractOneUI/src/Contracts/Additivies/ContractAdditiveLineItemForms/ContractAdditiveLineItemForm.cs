/*
 * Edits the items under one additive line in a grid and writes them back to that line when OK is
 * pressed. The constructor wraps the line's non-deleted items into a GridViewEditable list. It
 * also sets up the grid columns, lookups and an item choose-from-list. New rows come from the
 * choose-from-list on the item code column or from the importation wizard, and each gets the next
 * sequence. Removed rows stay in the list marked as deleted and the rest are reordered. Row
 * checkbox selection stands in for the UseInMeasurement flag: it is loaded into the selection on
 * open and read back on save. In read-only mode editing is limited and mouse clicks cannot change
 * the selection.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Contracts.ContractLineItems;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Projects;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.Additivies.ContractAdditiveLineItemForms
{
    public partial class ContractAdditiveLineItemForm : Obberel.UI.Form
    {
        /// <summary>
        /// Used only to build the item query behind the item choose-from-list.
        /// </summary>
        private IItemService _itemService;

        /// <summary>
        /// Holds the working list (Lines) bound to gridViewItems; adding, removing, sequencing and
        /// saving all act on this list, not on the grid rows.
        /// </summary>
        private Obberel.UI.Helpers.GridViewEditable<ContractAdditiveLineItem> _gridViewEdit;
        private DimensionHelper _dimensionHelper;
        private ContractOne.DI.Sbo.DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;
        private UnitMeasurementService _unitService;
        /// <summary>
        /// Read for the consumer-contract flag when loading units, and passed to EditPriceUnit to
        /// decide whether the price can be edited.
        /// </summary>
        private ContractAdditive _additive;
        /// <summary>
        /// Source of the items shown on open and the target that Save writes the edited list into.
        /// </summary>
        private ContractAdditiveLine _additiveLine;

        public ContractAdditiveLineItemForm(ContractAdditive additive, ContractAdditiveLine additiveLine, BoFormMode formMode)
        {
            InitializeComponent();

            var dbContractOne = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            _itemService = new ItemService();
            _dimensionService = new DimensionService();
            _dimensionHelper = new DimensionHelper(_dimensionService);
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _additive = additive;
            _additiveLine = additiveLine;
            _unitService = new UnitMeasurementService();

            // Called before the steps below that branch on FormMode, so they see the mode for this
            // form.
            UpdateFormMode(cmdOk, formMode);
            // Must run before FormatItem and the fill, because it creates _gridViewEdit and the
            // grid columns that both of them use.
            FormatGridItem(dbContractOne, companyDb);
            FormatItem();
            FillControls(_additiveLine);
            // Runs last: it replaces the empty list created in SetGridViewEdit and then marks rows
            // as selected, which needs the columns and handlers set up above.
            FillGridViewWithNewLineItems(_additiveLine);
        }

        private void FormatGridItem(DBContractOne db, string companyDb)
        {
            // Comes first because CreateChooseDimensions and the OnAddList/OnRemoveList
            // subscriptions need _gridViewEdit to exist.
            SetGridViewEdit(db, companyDb);
            FormatGridItemsColumns();
            SignEventsGridItems();
        }

        private void SetGridViewEdit(DBContractOne db, string companyDb)
        {
            // The default unit list for the MeasureUnitId column; GridViewItems_ShownEditor swaps
            // it for the units of the focused row's item when the editor opens.
            var lookUpEditMesureUnit = new KeyValuePair<string, Dictionary<object, string>>(ContractLineAbstract.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());
            var lookUpEditProjectCode = GridViewExtension.CreateFormatGridParam<ProjectCode>(companyDb, ContractAdditiveLineItem.FieldsName.PrjCode, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);
            // Starts with an empty list; FillGridViewWithNewLineItems assigns the real lines
            // afterwards.
            _gridViewEdit = new Obberel.UI.Helpers.GridViewEditable<ContractAdditiveLineItem>(gridViewItems, new List<ContractAdditiveLineItem>(),
                lookUpEditMesureUnit, lookUpEditProjectCode);
        }

        private void SignEventsGridItems()
        {
            gridViewItems.GridControl.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            gridViewItems.ShowingEditor += new System.ComponentModel.CancelEventHandler(GridViewItems_ShowingEditor);
            gridViewItems.ShownEditor += new EventHandler(GridViewItems_ShownEditor);
            gridViewItems.MouseUp += new MouseEventHandler(gridView1_MouseUp);
            gridViewItems.MouseDown += new MouseEventHandler(gridView1_MouseDown);
            _gridViewEdit.OnAddList += new System.EventHandler<GridViewEditableEventArgs>(_gridViewEdit_OnAddList);
            _gridViewEdit.OnRemoveList += new System.EventHandler<GridViewEditableEventArgs>(_gridViewEdit_OnRemoveList);
        }

        private void FormatGridItemsColumns()
        {
            // Visibility is set first, then editability, then the dimension helpers add their own
            // column formatting on top.
            SetVisibleColumns();
            SetColumnsEditableOrReadOnly();

            _dimensionHelper.FormatDimensionsWithDescription(gridViewItems, false);
            _centerConstHelper.CreateChooseDimensions(gridViewItems, _gridViewEdit);

            gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            // UseInMeasurement is not shown as a column; the checkbox row selection carries that
            // value instead, via SelectRowsByUseInMeasurement and SetUseInMeasurementInLineItems.
            gridViewItems.Columns.Remove(gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.UseInMeasurement]);
        }

        private void SetVisibleColumns()
        {
            // Any column not named here is hidden, including UseInMeasurement until it is removed.
            var visibleColumnsNames = GetVisibleColumnNames();
            gridViewItems.SetVisbleOnly(visibleColumnsNames);
        }

        private List<string> GetVisibleColumnNames()
        {
            // Sequence is visible but, unlike the other columns, is missing from the editable
            // list, so only the code sets it.
            return new List<string>()
            {
                ContractAdditiveLineItem.FieldsName.Sequence,
                ContractAdditiveLineItem.FieldsName.Description,
                ContractAdditiveLineItem.FieldsName.MeasureUnitId,
                ContractAdditiveLineItem.FieldsName.PriceUnit,
                ContractAdditiveLineItem.FieldsName.DaysForDelivery,
                ContractAdditiveLineItem.FieldsName.ItemCode,
                ContractAdditiveLineItem.FieldsName.ItemName,
                ContractAdditiveLineItem.FieldsName.PrjCode,
                ContractAdditiveLineItem.FieldsName.OcrCode,
                ContractAdditiveLineItem.FieldsName.OcrCodeName,
                ContractAdditiveLineItem.FieldsName.OcrCode2,
                ContractAdditiveLineItem.FieldsName.OcrCode2Name,
                ContractAdditiveLineItem.FieldsName.OcrCode3,
                ContractAdditiveLineItem.FieldsName.OcrCode3Name,
                ContractAdditiveLineItem.FieldsName.OcrCode4,
                ContractAdditiveLineItem.FieldsName.OcrCode4Name,
                ContractAdditiveLineItem.FieldsName.OcrCode5,
                ContractAdditiveLineItem.FieldsName.OcrCode5Name,
            };
        }

        private void SetColumnsEditableOrReadOnly()
        {
            // One branch or the other runs once while the form is built; the columns are not
            // rebuilt if FormMode changes later.
            if (!Verify.IsFormReadOnly(FormMode)) SetFieldsEditable();
            else SetFieldsReadOnly();
        }

        private void SetFieldsEditable()
        {
            var editableColumnNames = GetEditableColumnNames();
            gridViewItems.SetEditable(editableColumnNames, true);
        }

        private List<string> GetEditableColumnNames()
        {
            // Same set as the visible columns minus Sequence.
            return new List<string>()
            {
                ContractAdditiveLineItem.FieldsName.Description,
                ContractAdditiveLineItem.FieldsName.MeasureUnitId,
                ContractAdditiveLineItem.FieldsName.PriceUnit,
                ContractAdditiveLineItem.FieldsName.DaysForDelivery,
                ContractAdditiveLineItem.FieldsName.ItemCode,
                ContractAdditiveLineItem.FieldsName.ItemName,
                ContractAdditiveLineItem.FieldsName.PrjCode,
                ContractAdditiveLineItem.FieldsName.OcrCode,
                ContractAdditiveLineItem.FieldsName.OcrCodeName,
                ContractAdditiveLineItem.FieldsName.OcrCode2,
                ContractAdditiveLineItem.FieldsName.OcrCode2Name,
                ContractAdditiveLineItem.FieldsName.OcrCode3,
                ContractAdditiveLineItem.FieldsName.OcrCode3Name,
                ContractAdditiveLineItem.FieldsName.OcrCode4,
                ContractAdditiveLineItem.FieldsName.OcrCode4Name,
                ContractAdditiveLineItem.FieldsName.OcrCode5,
                ContractAdditiveLineItem.FieldsName.OcrCode5Name,
            };
        }

        private void SetFieldsReadOnly()
        {
            // With AllowEdit true and ReadOnly true, the editor can still open on the item code
            // and name cells while their values cannot be changed.
            gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
            gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemName].OptionsColumn.AllowEdit = true;
            gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemName].OptionsColumn.ReadOnly = true;
            // No importing in read-only mode, matching the disabled first context-menu item.
            btnImportation.Enabled = false;
            // The select-all checkbox in the header appears only in read-only mode; KeepSelection
            // then stops clicks from changing the selection.
            gridViewItems.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
            _gridViewEdit.ReadOnly = true;
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var contextMenu = sender as ContextMenuStrip;

                ContextMenuStripOpening(contextMenu);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ContextMenuStripOpening(ContextMenuStrip contextMenu)
        {
            // The as-cast yields null when the sender is not a ContextMenuStrip; the menu is then
            // left untouched.
            if (contextMenu is null) return;

            SetEnableContextMenuRemove(contextMenu);
        }

        private void SetEnableContextMenuRemove(ContextMenuStrip contextMenu)
        {
            // Only the first menu item is affected, and only in read-only mode; in other modes its
            // Enabled state is left as it was.
            if (Verify.IsFormReadOnly(FormMode)) contextMenu.Items[0].Enabled = false;
        }

        private void GridViewItems_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var view = sender as GridView;

                GridViewItemsShowingEditor(view, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void GridViewItems_ShownEditor(object sender, System.EventArgs e)
        {
            try
            {
                var view = sender as GridView;

                // Runs only for the measure-unit column and only when the active editor is a
                // LookUpEdit; every other editor keeps its default data source.
                if (IsEdtingMeasurementUnit(view) && view.ActiveEditor is DevExpress.XtraEditors.LookUpEdit)
                {
                    var lineItem = view.GetSelected<ContractAdditiveLineItem>();
                    // With no selected row, the lookup keeps the general unit list set in
                    // SetGridViewEdit.
                    if (lineItem is null) return;
                    var configBd = Program.GetCompanyDb();
                    var isConstumer = _additive.IsConstumerContract();

                    // Units are limited to those valid for the row's item code, with the consumer
                    // flag of the additive passed through.
                    var units = _unitService.GetUnitCustomerByGroup(lineItem.ItemCode, configBd, isConstumer);
                    var validValuesUnits = new ValidValuesCollection();

                    foreach (DataRow dr in units.Rows)
                        validValuesUnits.Add(new ValidValue(dr.Field<string>(UnitMeasure.FieldsName.Symbol), dr.Field<string>(UnitMeasure.FieldsName.Name)));

                    var edtUnit = view.ActiveEditor as DevExpress.XtraEditors.LookUpEdit;
                    edtUnit.Properties.DataSource = validValuesUnits;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void GridViewItemsShowingEditor(GridView view, System.ComponentModel.CancelEventArgs e)
        {
            // Reads the selected row from gridViewItems itself, not from the sender view; with no
            // row the editor opens normally.
            var lineItem = gridViewItems.GetSelected<ContractAdditiveLineItem>();
            if (lineItem is null) return;

            CancelEditionOfPriceUnit(view, e, lineItem);
        }

        private void CancelEditionOfPriceUnit(GridView view, System.ComponentModel.CancelEventArgs e, ContractAdditiveLineItem lineItem)
        {
            // Only the price column can be cancelled here: the editor is blocked whenever
            // EditPriceUnit returns false for this additive.
            if (IsFocusedColumnPriceUnit(view)) e.Cancel = !lineItem.EditPriceUnit(_additive);
        }

        private void _gridViewEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = e.item as ContractAdditiveLineItem;

                GridViewEditOnAddList(item);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void GridViewEditOnAddList(ContractAdditiveLineItem item)
        {
            if (item is null) return;

            SetSequence(item);
        }

        private void SetSequence(ContractAdditiveLineItem item)
        {
            // Deleted rows stay in Lines, so they are excluded from the count. For example, three
            // lines with one marked deleted count as 2, and the item gets sequence 3.
            var sequence = _gridViewEdit.Lines.Where(c => !eState.smsDelete.Equals(c.StateRecord)).Count();
            item.Sequence = ++sequence;
        }

        private void _gridViewEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = e.item as ContractAdditiveLineItem;

                GridViewEditOnRemoveList(item);
            }
            catch (Exception ex)
            {
                // Setting e.Cancel reports the failed removal back to GridViewEditable before the
                // error is shown.
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void GridViewEditOnRemoveList(ContractAdditiveLineItem item)
        {
            if (item is null) return;

            ManageRemoval(item);
            RefreshViewEdit();
        }

        private void ManageRemoval(ContractAdditiveLineItem item)
        {
            // The row is marked deleted rather than dropped from Lines, so
            // SaveLineItemsInAdditiveLine still receives it; the remaining lines are then
            // renumbered.
            item.StateRecord = eState.smsDelete;
            item.ReorderAfterRemoveItem(_gridViewEdit.Lines);
        }

        private bool IsFocusedColumnPriceUnit(GridView view) => ContractAdditiveLineItem.FieldsName.PriceUnit == view.FocusedColumn.FieldName;

        private static bool IsEdtingMeasurementUnit(GridView view) => view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.MeasureUnitId;

        /// <summary>
        /// Created at most once by FormatItem; stays null in read-only mode.
        /// </summary>
        private ChooseFromListHelper ChooseItem { get; set; }

        private void FormatItem()
        {
            // No choose-from-list is attached in read-only mode, so the item columns offer no
            // lookup there.
            if (Verify.IsFormReadOnly(FormMode)) return;

            // Guards against creating a second helper and subscribing AfterTryGetRecord twice.
            if (ChooseItem is not null) return;

            SetChooseItem();
            SetVisibleColumnFromChooseItem();
        }

        private void SetChooseItem()
        {
            var companyDb = Program.GetCompanyDb();
            var queryItem = _itemService.GeTableQueryItem(companyDb, true, false);
            // Ties the item code and item name columns to the item query, with ItemCode and
            // ItemName as the record fields the helper uses.
            ChooseItem = new ChooseFromListHelper(
                 gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemCode],
                 gridViewItems.Columns[ContractAdditiveLineItem.FieldsName.ItemName],
                 queryItem, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Itens");
        }

        private void SetVisibleColumnFromChooseItem()
        {
            ChooseItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            ChooseItem.VisbleColumns.Add(Item.FieldsName.ItemName);
            // Writes the chosen record into the selected row.
            ChooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
        }

        private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // The chosen item goes into whichever row is currently selected; with no selection
                // the choice is ignored.
                var lineItem = gridViewItems.GetSelected<ContractAdditiveLineItem>();
                if (lineItem is null) return;

                SetItemCode(lineItem, e);
                // A row not yet in Lines is numbered before it is added, so it does not count
                // itself. For example, two active lines give it sequence 3.
                if (!_gridViewEdit.Lines.Contains(lineItem))
                {
                    GridViewEditOnAddList(lineItem);
                    _gridViewEdit.Lines.Add(lineItem);
                }
            }
            catch (Exception ex)
            {
                // Failures here go to the status bar rather than a message box.
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        private void SetItemCode(ContractAdditiveLineItem lineItem, ChooseFromListEventArgs e)
        {
            lineItem.ItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
            lineItem.ItemName = e.Record[Item.FieldsName.ItemName].ToString();
            // Marks the row as modified so the change is kept on save.
            lineItem.SetModifyState();
        }

        private void FillControls(ContractAdditiveLine additiveLine)
        {
            // These header boxes are disabled in the designer and only show the additive line's
            // item.
            txtItemCode.Text = additiveLine.ItemCode;
            txtItemName.Text = additiveLine.ItemName;
        }

        private void FillGridViewWithNewLineItems(ContractAdditiveLine additiveLine)
        {
            // The grid gets new ContractAdditiveLineItem instances built from the line's items,
            // not the line's own list object.
            var lineItems = CreateNewListOfContractAdditiveLineItem(additiveLine);
            _gridViewEdit.Lines = lineItems;
            RefreshViewEdit();
            // Must follow RefreshViewEdit so the rows exist before they are selected.
            SelectRowsByUseInMeasurement(lineItems);
        }

        private List<ContractAdditiveLineItem> CreateNewListOfContractAdditiveLineItem(ContractAdditiveLine additiveLine)
        {
            var newLineItems = new List<ContractAdditiveLineItem>();
            // Items already marked deleted on the additive line are left out of the grid entirely.
            var lineItems = additiveLine.LineItems.NotDeleteds();

            foreach (var lineItem in lineItems)
                newLineItems.Add(new ContractAdditiveLineItem(lineItem));

            return newLineItems;
        }

        private void Save()
        {
            // This fresh instance only serves to call SaveLineItemsInAdditiveLine; the data saved
            // is the lines list.
            var additiveLineItem = new ContractAdditiveLineItem();
            // ToList gives a new list holding the same items as Lines, including rows marked
            // deleted.
            var lineItems = _gridViewEdit.Lines.ToList();
            // The grid selection must be copied into the items before saving, because
            // UseInMeasurement has no column of its own.
            SetUseInMeasurementInLineItems(lineItems);
            additiveLineItem.SaveLineItemsInAdditiveLine(_additiveLine, lineItems);
        }

        private void SetUseInMeasurementInLineItems(List<ContractAdditiveLineItem> lineItems)
        {
            // Taken from the grid's checkbox selection at the moment OK is pressed.
            var selectedList = GetSelectedsHelper.GetSelectedList<ContractAdditiveLineItem>(gridViewItems);

            foreach (var item in lineItems)
            {
                if (ExistAnyToSelect(selectedList, item)) item.SetFieldUseInMeasurement(true);
                else item.SetFieldUseInMeasurement(false);
            }
        }

        /// <summary>
        /// A row counts as selected only when its Sequence, AdditiveLineId and Id all equal those
        /// of a selected row, so the match is by these keys, not by reference.
        /// </summary>
        private bool ExistAnyToSelect(List<ContractAdditiveLineItem> selectedItems, ContractAdditiveLineItem item)
            => selectedItems.Any(s => s.Sequence.Equals(item.Sequence)
                && s.AdditiveLineId.Equals(item.AdditiveLineId)
                && s.Id.Equals(item.Id));

        private void Ok()
        {
            // Only add and edit modes save; in any other mode OK just closes with the success
            // message.
            switch (FormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    Save();
                    break;
            }

            SetMessageSucessAndCloseForm();
        }

        private void SetMessageSucessAndCloseForm()
        {
            // Set before Close so the caller receives OK as the dialog result.
            DialogResult = DialogResult.OK;
            SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
            Close();
        }

        private void Cancel()
        {
            // Nothing is written back; edits made in the grid are dropped with the form.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private bool UserConfirm(string message) => MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Answering No returns at once; the finally block still resets the cursor.
                if (!UserConfirm("Deseja salvar as alterações?")) return;
                Cursor = Cursors.WaitCursor;
                Ok();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cancel();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void BtnImportation_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowWizard();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ShowWizard()
        {
            // The wizard opens modeless, so this form stays usable and may even be closed while
            // the wizard is open.
            var wizard = new ContractLineItemWizard();
            wizard.Show();
            // The handler is attached after Show and is what brings the imported items back into
            // this grid.
            wizard.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Wizard_FormClosed);
        }

        private void Wizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var wizard = sender as ContractLineItemWizard;
                WizardFormClosed(wizard);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void WizardFormClosed(ContractLineItemWizard wizard)
        {
            // Items are imported only when the wizard closed with OK and this form has not been
            // disposed in the meantime.
            if (wizard is not null && !IsDisposed && DialogResult.OK.Equals(wizard.DialogResult))
                FillGridWithItemsFromWizard(wizard);
        }

        private void FillGridWithItemsFromWizard(ContractLineItemWizard wizard)
        {
            var newList = CreateAdditiveLineItemsByCntLineItems(wizard.LineItems);
            // Added straight to Lines with the sequences the service assigned, not through
            // SetSequence.
            foreach (var item in newList) _gridViewEdit.Lines.Add(item);
            RefreshViewEdit();
        }

        private List<ContractAdditiveLineItem> CreateAdditiveLineItemsByCntLineItems(List<ContractLineItem> contractLineItems)
        {
            // The count of non-deleted lines is the sequence base passed to the service. For
            // example, four lines with one deleted give 3.
            var sequence = _gridViewEdit.Lines.Where(c => !eState.smsDelete.Equals(c.StateRecord)).Count();
            IContractAdditiveLineItemService lineItemService = new ContractAdditiveLineItemService();
            return lineItemService.CreateAdditiveLineItems(contractLineItems, sequence);
        }

        private void RefreshViewEdit()
        {
            // Rebinds the grid to Lines, then resizes the columns to fit their content.
            _gridViewEdit.FillAll();
            gridViewItems.BestFitColumns();
        }

        private void SelectRowsByUseInMeasurement(List<ContractAdditiveLineItem> lineItems)
        {
            foreach (var item in lineItems)
            {
                // The item's position in the list is taken as its data-source index and converted
                // to a row handle; each row is explicitly selected or unselected.
                int handle = lineItems.IndexOf(item);
                if (item.UseInMeasurement) gridViewItems.SelectRow(gridViewItems.GetRowHandle(handle));
                else gridViewItems.UnselectRow(gridViewItems.GetRowHandle(handle));
            }
        }

        /// <summary>
        /// Keeps clicks from changing the checkbox selection in read-only mode, where that
        /// selection shows which items are used in measurement.
        /// </summary>
        private void KeepSelection(MouseEventArgs e, GridView view)
        {
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            // Only clicks on a row or a column header are handled; clicks elsewhere keep the
            // grid's default behaviour.
            if (hi.InRow || hi.InColumn)
            {
                if (Verify.IsFormReadOnly(FormMode))
                {
                    // Snapshot of the selection and of the clicked row's state before the grid
                    // processes the click.
                    var selectedRows = view.GetSelectedRows();
                    var isSelected = view.IsRowSelected(hi.RowHandle);

                    // BeginInvoke defers the restore until the current mouse message has been
                    // handled, so it overrides whatever selection change the click made.
                    BeginInvoke(new Action(() =>
                    {
                        view.ClearSelection();
                        for (var i = 0; i < selectedRows.Length; i++)
                            view.SelectRow(selectedRows[i]);

                        // A row that was not selected before the click ends up unselected again.
                        if (!isSelected) view.UnselectRow(hi.RowHandle);
                    }));
                }
            }
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfoView = sender as GridView;
            // Both mouse down and mouse up run the same check, so the selection is restored after
            // either half of a click.
            KeepSelection(e, hitInfoView);
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            var hitInfoView = sender as GridView;
            KeepSelection(e, hitInfoView);
        }
    }
}
