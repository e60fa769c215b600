/*
 * Edits one approval pattern for a place and company as three linked grids: ranges, the levels
 * (sequences) of the focused range, and the approvers of the focused level. The constructor loads
 * every pattern, builds the three grid editors, and then sets _ApprovalPattern, whose setter
 * clears the grids and refills them from the chosen pattern. Focusing a range rebinds the level
 * grid through FillSeqs, and focusing a level rebinds the approver grid through FillUsers. Edits
 * call SetModifyState up the chain of level, range and pattern, and the pattern's state change
 * moves the form to OK mode. OK copies the checkbox and date values into the pattern and saves the
 * whole loaded list.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.Common.Verifications;
using Obberel.DI.B1.Users;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Permissions;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using ContractOne.DI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.DI.Sbo.ApprovationSbo;

namespace ContractOne.UI.Approvations
{
    public partial class ApprovalModelForm : Obberel.UI.Form
    {

        #region Properties
        /// <summary>
        /// Grid editors for the three levels. Each one's Lines is set to the live list held by the
        /// current pattern, range or level, so grid edits act on those objects.
        /// </summary>
        GridViewEditable<ApprovalPatternRange> _rangeEdit;
        GridViewEditable<ApprovalPatternSeq> _seqEdit;
        GridViewEditable<ApprovalPatternSeqUser> _userEdit;
        /// <summary>
        /// Set only by EnabledForm. ValidUserChange reads it to block changing or removing
        /// approvers that are already saved.
        /// </summary>
        private bool _existApprovalFlow;

        /// <summary>
        /// Every pattern loaded at start, plus a new one if RefreshCurrentPattern creates it.
        /// CmdOK_Click saves this whole list, not only the edited pattern.
        /// </summary>
        List<ApprovalPattern> _patterns = new List<ApprovalPattern>();
        ApprovalPattern _approvalPattern;
        /// <summary>
        /// The pattern passed in by the caller. It supplies Id, PlaceId, CompanyId and UserName for
        /// the lookup and the save, while _approvalPattern is the loaded instance being edited.
        /// </summary>
        ApprovalPattern Pattern;
        #endregion
        #region Constructor and Initialize

        public ApprovalModelForm(ApprovalPattern pPattern)
        {
            // The permission check runs before any control is built.
            Permission.HasPermission(Security.Approvals, PermissionType.Full, true);
            InitializeComponent();
            Pattern = pPattern;
            // FillClass later copies this user name into the edited pattern before it is saved.
            Pattern.UserName = Connection.Instance.ConnectionParameter.UserName;
            InitializeForm();
        }

        void LoadPatterns()
        {
            // GetByKey is called on each fetched pattern before the form uses the list.
            _patterns = DBContractOne.GetAll<ApprovalPattern>();
            _patterns.ForEach(c => c.GetByKey());
        }

        /// <summary>
        /// Order matters here: the grid editors must exist before RefreshCurrentPattern sets
        /// _ApprovalPattern, because its setter clears and refills all three editors.
        /// </summary>
        void InitializeForm()
        {
            LoadPatterns();
            DBContractOne db = new DBContractOne();
            // Picks either the value-range layout or the query layout once, based on the caller's
            // pattern.
            SetFomatRange(db);
            FormatSeq();
            FormatUser();
            // Default date for a new pattern. RefreshCurrentPattern overwrites it with the saved
            // EffectiveDate when Pattern.Id is not zero.
            txtEffectiveDate.EditValue = DataBaseAdapter.GetServerDate().Date;
            UpdateFormModeIfNeeded(BoFormMode.fm_ADD_MODE);
            RefreshCurrentPattern();
        }

        /// <summary>
        /// Called when approval flows already exist for the pattern. It locks the pattern options,
        /// ranges and levels. The approver grid stays editable, but saved approvers are protected
        /// by ValidUserChange.
        /// </summary>
        private void EnabledForm()
        {
            isAutoCheck.Enabled = false;
            hasRangeCheck.Enabled = false;
            txtEffectiveDate.Enabled = false;
            rangeView.OptionsBehavior.ReadOnly = true;
            seqView.OptionsBehavior.ReadOnly = true;
            _existApprovalFlow = true;
            // Hiding every context menu item removes the grid's menu actions from both locked
            // grids.
            foreach (var item in rangeView.GridControl.ContextMenuStrip.Items)
                ((ToolStripItem)item).Visible = false;
            foreach (var item in seqView.GridControl.ContextMenuStrip.Items)
                ((ToolStripItem)item).Visible = false;
            UpdateFormModeIfNeeded(BoFormMode.fm_ADD_MODE);
        }

        void FormatUser()
        {
            // Pairs the UserName column with a lookup built from the User fields USER_CODE and
            // U_NAME, read from the company database.
            KeyValuePair<string, Dictionary<object, string>> userDic = GridViewExtension.CreateFormatGridParam<User>(Program.GetCompanyDb(), ApprovalSequenceUser.FieldsName.UserName, User.FieldsName.USER_CODE, User.FieldsName.U_NAME);
            _userEdit = new GridViewEditable<ApprovalPatternSeqUser>(userView, new List<ApprovalPatternSeqUser>(), userDic);
            _userEdit.OnChangeList += _userEdit_OnChangeList;
            _userEdit.OnRemoveList += _userEdit_OnRemoveList;
            userView.ShowingEditor += UserView_ShowingEditor;
            userView.SetEditable(new List<string>() { ApprovalPatternSeqUser.FieldsName.UserName }, true);
            userView.SetVisbleOnly(new List<string>() { ApprovalPatternSeqUser.FieldsName.UserName });
            userView.CellValueChanged += UserViewCellValueChanged;
        }

        /// <summary>
        /// Cancelling the event refuses the removal. The reason goes to the status bar instead of a
        /// dialog.
        /// </summary>
        private void _userEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                ValidUserChange();
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
                e.Cancel = true;
            }
        }

        void _userEdit_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                // Adding or changing approvers marks the focused level, its range and the pattern
                // as modified.
                SetModifyStateForCurrentSequence();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void UserViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                SetModifyStateForCurrentSequence();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Assumes a range and a level are both focused. Without them GetSelected gives nothing to
        /// mark, and the caller shows the exception.
        /// </summary>
        void SetModifyStateForCurrentSequence()
        {
            SetModifyStateForCurrentRange();
            ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();
            seq.SetModifyState();
        }

        void FormatSeq()
        {
            // No lookup columns: the level grid edits plain fields plus the two colour columns set
            // up below.
            _seqEdit = new GridViewEditable<ApprovalPatternSeq>(seqView, new List<ApprovalPatternSeq>(), new KeyValuePair<string, Dictionary<object, string>>[0]);
            // SeqId is shown but not editable; it changes only through the Up and Down buttons.
            seqView.SetEditable(new List<string>() { ApprovalPatternSeq.FieldsName.Name,
                                                     ApprovalPatternSeq.FieldsName.BackColor,
                                                     ApprovalPatternSeq.FieldsName.ForeColor,
                                                     ApprovalPatternSeq.FieldsName.ApproveLowerSequences},true);
            seqView.SetVisbleOnly(new List<string>() { ApprovalPatternSeq.FieldsName.SeqId,
                                                       ApprovalPatternSeq.FieldsName.Name,
                                                       ApprovalPatternSeq.FieldsName.BackColor,
                                                       ApprovalPatternSeq.FieldsName.ForeColor,
                                                       ApprovalPatternSeq.FieldsName.ApproveLowerSequences});
            _seqEdit.OnAddList += _seqEdit_OnAddList;
            _seqEdit.OnRemoveList += _seqEdit_OnRemoveList;
            _seqEdit.OnChangeList += _seqEdit_OnChangeList;
            RepositoryItemColorEdit repColor = new RepositoryItemColorEdit();
            // The colours are stored as integers so that the BackColor and ForeColor fields hold
            // ARGB ints, which SeqViewRowStyle turns back into colours.
            repColor.StoreColorAsInteger = true;
            repColor.ShowColorDialog = true;
            repColor.TextEditStyle = TextEditStyles.Standard;
            repColor.ColorText = ColorText.Native;
            
            // One repository item is shared by both colour columns.
            seqView.Columns[ApprovalPatternSeq.FieldsName.ForeColor].ColumnEdit = seqView.Columns[ApprovalPatternSeq.FieldsName.BackColor].ColumnEdit = repColor;
            seqView.FocusedRowChanged += SeqViewFocusedRowChanged;
            seqView.CellValueChanged += SeqViewCellValueChanged;
        }

        private void SeqView_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                if (seqView.FocusedColumn.FieldName == ApprovalPatternSeq.FieldsName.ApproveLowerSequences)
                    e.Cancel = ChangeApproveLowerSequencesField();
            }
            catch (Exception ex)
            {

                base.ShowMessageError(ex, false);
            }
        }

        void _seqEdit_OnChangeList(object sender, EventArgs e)
        {
            // Hands the helper a new list holding the same level objects, then marks the range and
            // pattern as modified.
            ApprovalPatternSeq.PutInSequenceAndModifyState(_seqEdit.Lines.ToList());
            SetModifyStateForCurrentRange();
        }

        private void SeqViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                SetModifyStateForCurrentRange();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        void _seqEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            SetModifyStateForCurrentRange();
        }

        /// <summary>
        /// Marks the focused range and the pattern as modified. Every level- and approver-level
        /// change ends up here, so the pattern's state-change event moves the form to OK mode.
        /// </summary>
        void SetModifyStateForCurrentRange()
        {
            ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
            range.SetModifyState();
            _ApprovalPattern.SetModifyState();
        }

        void SeqViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // With no valid level focused, for example in an empty level grid, the approver
                // grid is left as it is.
                if (!seqView.IsValidRowHandle(e.FocusedRowHandle)) return;
                FillUsers();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        void FillUsers()
        {
            ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();
            // Binds the approver grid to the level's own Approvers list, so edits in the grid land
            // on that level.
            _userEdit.Lines = seq.Approvers;
            _userEdit.FillAll();
        }

        void _seqEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                SetModifyStateForCurrentRange();
                var range = rangeView.GetSelected<ApprovalPatternRange>();
                // Refuses to remove a range's last level. The exception is caught below, reported
                // on the status bar, and sets e.Cancel.
                if (range.IsOnlyOneSeq())
                    throw new Exception("Deve haver ao menos um nível de aprovação");
            }
            catch (Exception ex)
            {
                base.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
                e.Cancel = true;
            }
        }

        void FormatRange(DBContractOne db)
        {

            // Builds the lookup for the range-type column from ApprovalRangeType, mapping ID to
            // Description.
            KeyValuePair<string, Dictionary<object, string>> rangeTypeDic = GridViewExtension.CreateFormatGridParam<ApprovalRangeType>(db, ApprovalPatternRange.FieldsName.ApprovalRangeTypeId, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.ID, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.Description);
            _rangeEdit = new GridViewEditable<ApprovalPatternRange>(rangeView, new List<ApprovalPatternRange>(), rangeTypeDic);
            _rangeEdit.OnAddList += _rangeEdit_OnAddList;
            _rangeEdit.OnChangeList += _rangeEdit_OnChangeList;
            // These four columns, in this order, are the only visible and editable columns of the
            // range grid in the value-range layout.
            List<string> fields = new List<string>() { ApprovalPatternRange.FieldsName.AnyValue,
                ApprovalPatternRange.FieldsName.InitialValue,
                ApprovalPatternRange.FieldsName.EndValue,
                ApprovalPatternRange.FieldsName.ApprovalRangeTypeId};

            rangeView.SetAllVisible(false);
            rangeView.OrderByAndVisible(fields);
            rangeView.SetEditable(fields, true);
            // Only this layout handles ShowingEditor, which blocks the value columns while
            // AnyValue is set.
            rangeView.ShowingEditor += RangeViewShowingEditor;
            rangeView.CellValueChanged += RangeViewCellValueChanged;
            rangeView.FocusedRowChanged += RangeViewFocusedRowChanged;
        }

        private void _rangeEdit_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                _ApprovalPattern.SetModifyState();
                // Re-runs the focus handler for the row that is already focused, so that level
                // visibility and the level grid follow the edited range list. The handler reads
                // only FocusedRowHandle, not the previous handle.
                RangeViewFocusedRowChanged(rangeView, new FocusedRowChangedEventArgs(-33000, rangeView.FocusedRowHandle));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        void RangeViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Runs before the handle check so the level and approver grids are hidden when no
                // range is focused.
                SetHasSeqAndUser();
                if (!rangeView.IsValidRowHandle(e.FocusedRowHandle)) return;
                FillSeqs();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        void FillSeqs()
        {
            ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
            // Binds the level grid to the range's own Sequences list.
            _seqEdit.Lines = range.Sequences;
            _seqEdit.FillAll();
            // Loads the approvers of row 0 of the level grid.
            SeqViewFocusedRowChanged(seqView, new FocusedRowChangedEventArgs(-3000, 0));
        }

        void _rangeEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                _ApprovalPattern.SetModifyState();
                ApprovalPatternRange range = e.item as ApprovalPatternRange;
                if (range != null)
                    range.Sequences.Add(ApprovalPattern.CreateFirstDefalutSeq());
                // In query mode the new range also gets the query-specific field values.
                if (chkAppQuery.Checked)
                    range.SetFieldsIfHasQuery();
                FillSeqs();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void RangeViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            _ApprovalPattern.SetModifyState();
            // Toggling AnyValue in either direction resets both bounds to zero. For example, a
            // range of 100 to 500 becomes 0 to 0.
            if (e.Column.FieldName == ApprovalPatternRange.FieldsName.AnyValue)
            {
                ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
                range.InitialValue = decimal.Zero;
                range.EndValue = decimal.Zero;
            }
            else if (e.Column.FieldName == ApprovalPatternRange.FieldsName.ApprovalRangeTypeId)
            {
                // A type change can hide the level grids, and for a new range it also empties its
                // levels.
                SetHasSeqAndUser();
            }
        }

        void RangeViewShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                if (rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.InitialValue ||
                    rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.EndValue)
                {
                    ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
                    // While AnyValue is true, the InitialValue and EndValue cells cannot be opened
                    // for editing.
                    e.Cancel = range.AnyValue;
                }

            }
            catch (Exception ex)
            {

                ShowMessageError(ex, false);
            }

        }

        #region Gui
        private void SetIsAuto()
        {
            SetHasRange();
        }

        /// <summary>
        /// hasRangeCheck and chkAppQuery each hide when the other is checked, so only one of value
        /// ranges or a query flow can be switched on through the UI. Automatic mode hides both and
        /// the range grid.
        /// </summary>
        private void SetHasRange()
        {
            hasRangeCheck.Visible = !isAutoCheck.Checked &&
                                    !chkAppQuery.Checked &&
                                    _ApprovalPattern.PlaceEnum.HaveRange();
            chkAppQuery.Visible = !isAutoCheck.Checked &&
                                  !hasRangeCheck.Checked &&
                                  _ApprovalPattern.IsRequestPurchase();
            // Example: with automatic off, hasRange off and query on, the range grid shows in its
            // query layout.
            rangeStatic.Visible = rangeGrid.Visible = (hasRangeCheck.Checked || chkAppQuery.Checked) && !isAutoCheck.Checked;
            SetHasSeqAndUser();
        }

        /// <summary>
        /// Setting Checked from code raises CheckedChanged but not Click. Loading therefore
        /// refreshes visibility without marking the pattern modified through the Click handlers.
        /// </summary>
        private void FillControls()
        {
            isAutoCheck.Checked = _ApprovalPattern.IsAuto;
            hasRangeCheck.Checked = _ApprovalPattern.HasRange;
            chkAppQuery.Checked = _ApprovalPattern.HasQuery;
            FillRanges();
            SetHasRange();
        }

        void SetHasSeqAndUser()
        {
            // The level and approver grids are shown only when a valid range is focused that is
            // not the grid's last row, the range type is BySeq (approval by levels), and the model is not
            // automatic.
            var emptyRangeOrLast = !rangeView.IsValidRowHandle(rangeView.FocusedRowHandle) || rangeView.IsLastRow;
            // When a range is focused, rangeIsValid depends only on its type being BySeq.
            var rangeIsValid = rangeView.IsValidRowHandle(rangeView.FocusedRowHandle) && rangeView.GetSelected<ApprovalPatternRange>().ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.BySeq;
            seqGrid.Visible = seqStatic.Visible = userGrid.Visible = userStatic.Visible = !isAutoCheck.Checked && !emptyRangeOrLast && rangeIsValid;

            if (!rangeIsValid)
            {
                var range = rangeView.GetSelected<ApprovalPatternRange>();
                // With no focused range there is nothing to reset.
                if (range == null) return;
                // A new range whose type is no longer BySeq loses its levels. Ranges that
                // are already saved keep theirs.
                if (range.StateRecord == eState.New)
                    range.Sequences = new List<ApprovalPatternSeq>();
            }


        }

        void RefreshCurrentPattern()
        {
            // A pattern with Id 0 gets a new pattern. Otherwise the loaded instance with the same
            // Id is used, and Single throws if that Id is missing or appears twice in _patterns.
            ApprovalPattern current = new ApprovalPattern();
            if (Pattern.Id != 0)
            {
                txtEffectiveDate.DateTime = Pattern.EffectiveDate.Date;
                current = _patterns.Single(c => c.Id == Pattern.Id);

            }
            else
                current = null;
            var place = DBContractOne.GetByKey<ApprovalPlace>(Pattern.PlaceId, "Local de aprovação");
            if (current == null)
            {
                // The new pattern joins _patterns, so the save at OK includes it.
                ApprovalPattern newPattern = ApprovalPattern.CreateNewBy(place, Pattern.CompanyId);
                _patterns.Add(newPattern);
                current = newPattern;
                UpdateFormModeIfNeeded(BoFormMode.fm_EDIT_MODE);
            }
            else
            {
                if (CheckIsFlow(current))
                {
                    EnabledForm();
                }
                else
                {
                    // A saved pattern without flows opens in OK mode. SetModifyState here runs
                    // before the setter subscribes to OnStateRecordChanged.
                    UpdateFormModeIfNeeded(BoFormMode.fm_OK_MODE);
                    current.SetModifyState();
                }
            }
            // Assigning through the property runs the setter, which fills every control from
            // current.
            _ApprovalPattern = current;
        }

        bool CheckIsFlow(ApprovalPattern pPattern)
        {
            List<ApprovalFlow> approvalFlows = DBContractOne.GetAll<ApprovalFlow>(new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PatternId,pPattern.Id),
                                                                                    new KeyValuePair<string, object>(ApprovalFlow.FieldsName.CompanyId, pPattern.CompanyId),
                                                                                    new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, pPattern.PlaceId));
            // A pattern counts as in use when any flow matches its id, company and place.
            if (approvalFlows.Count != 0)
                return true;
            return false;
        }

        void FillRanges()
        {
            _rangeEdit.Lines = _ApprovalPattern.Ranges;
            _rangeEdit.FillAll();
            // Refocuses on range row 0, which refreshes the level grid's visibility and loads that
            // range's levels.
            RangeViewFocusedRowChanged(rangeView, new FocusedRowChangedEventArgs(-3000, 0));
        }

        public ApprovalPattern _ApprovalPattern
        {
            get
            {
                return _approvalPattern;
            }
            set
            {
                // Before switching patterns, the checkbox and date values are written back into
                // the outgoing one, and its state handler is removed.
                if (_approvalPattern != null)
                {
                    FillClass();
                    _approvalPattern.OnStateRecordChanged -= _approvalPattern_OnStateRecordChanged;
                }
                _approvalPattern = value;
                _approvalPattern.OnStateRecordChanged += _approvalPattern_OnStateRecordChanged;
                // Clearing happens before FillControls, so the level and approver grids do not
                // keep rows of the previous pattern.
                ClearRangesSeqsAndUsers();
                FillControls();
            }
        }

        void _approvalPattern_OnStateRecordChanged(object sender, ChangeStateEventArgs e)
        {
            try
            {
                UpdateFormModeIfNeeded(BoFormMode.fm_OK_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }

        }

        private void UpdateFormModeIfNeeded(BoFormMode pFormMode)
        {
            // Skips UpdateFormMode when the requested mode is already active.
            if (pFormMode == FormMode) return;
            base.UpdateFormMode(cmdOK, pFormMode);
        }

        /// <summary>
        /// Empties the three grids from the bottom up: approvers, then levels, then ranges.
        /// </summary>
        void ClearRangesSeqsAndUsers()
        {
            _userEdit.Lines = new List<ApprovalPatternSeqUser>();
            _userEdit.FillAll();
            _seqEdit.Lines = new List<ApprovalPatternSeq>();
            _seqEdit.FillAll();
            _rangeEdit.Lines = new List<ApprovalPatternRange>();
            _rangeEdit.FillAll();
        }

        /// <summary>
        /// Only these header values live in controls. Ranges, levels and approvers are already
        /// bound to the pattern's lists.
        /// </summary>
        void FillClass()
        {
            _ApprovalPattern.IsAuto = isAutoCheck.Checked;
            _ApprovalPattern.HasRange = hasRangeCheck.Checked;
            _ApprovalPattern.EffectiveDate = txtEffectiveDate.DateTime.Date;
            _ApprovalPattern.UserName = Pattern.UserName;
            _ApprovalPattern.HasQuery = chkAppQuery.Checked;
        }

        void ClearCurrentPattern()
        {
            // Writing the field directly skips the setter, whose FillClass and event subscription
            // would run on the null value.
            this._approvalPattern = null;
        }

        private void CmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // ADD mode means nothing was changed, or that a pattern with flows is being
                // viewed, so OK only closes the form.
                if (this.FormMode == BoFormMode.fm_ADD_MODE)
                {
                    base.Close();
                    return;
                }
                if(this.FormMode == BoFormMode.fm_EDIT_MODE)
                {
                    DialogResult result = base.MessageBox("Deseja salvar o modelo de aprovação?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                        return;
                }

                if (this.FormMode == BoFormMode.fm_OK_MODE)
                {
                    DialogResult result = base.MessageBox("Deseja alterar o modelo de aprovação?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                        return;
                }


                // Only runs after the user confirmed in EDIT or OK mode. The header values are
                // copied in, and then every loaded pattern is saved.
                FillClass();
                DBContractOne.SaveLines(_patterns);
                ClearCurrentPattern();
                this.DialogResult = DialogResult.OK;
                base.Close();
                base.ShowSucessfullMessage("Operação realizada com sucesso.");
                UpdateFormModeIfNeeded(BoFormMode.fm_ADD_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets DialogResult to OK before ConfirmAndClose.
                this.DialogResult = DialogResult.OK;
                this.ConfirmAndClose();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }

        }

        private void IsAutoCheckCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetIsAuto();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Click runs after Checked has already toggled, so isAutoCheck.Checked holds the new
        /// value.
        /// </summary>
        private void IsAutoCheckClick(object sender, EventArgs e)
        {
            try
            {
                _ApprovalPattern.SetModifyState();
                // Turning automatic off with no ranges adds one range, so there is something to
                // edit.
                if (!isAutoCheck.Checked && _ApprovalPattern.Ranges.IsEmpty())
                {
                    ApprovalPatternRange newRange = ApprovalPattern.CreateNewRange();
                    _ApprovalPattern.Ranges.Add(newRange);
                    FillRanges();
                }

                // Turning automatic on discards the ranges only when all of them are new, and that
                // includes an empty list. Saved ranges are kept.
                if (isAutoCheck.Checked && _ApprovalPattern.Ranges.TrueForAll(c => c.StateRecord == eState.New))
                {
                    _ApprovalPattern.Ranges = new List<ApprovalPatternRange>();
                    FillRanges();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void HasRangeCheckCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetHasRange();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void HasRangeCheckClick(object sender, EventArgs e)
        {
            try
            {
                // Visibility is handled in CheckedChanged. Click only marks the pattern as
                // modified.
                _ApprovalPattern.SetModifyState();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void SeqViewRowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                if (seqView.IsValidRowHandle(e.RowHandle))
                {
                    ApprovalPatternSeq seq = seqView.GetRow(e.RowHandle) as ApprovalPatternSeq;
                    if (seq == null) throw new Exception("Não foi possível capturar a linha corrente. Null para retorno");
                    // The stored colours are ARGB integers from the colour editor. A value of 0
                    // leaves the grid's normal appearance.
                    if (seq.BackColor != 0) e.Appearance.BackColor = Color.FromArgb(seq.BackColor);
                    if (seq.ForeColor != 0) e.Appearance.ForeColor = Color.FromArgb(seq.ForeColor);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CmdUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (!seqView.IsValidRowHandle(seqView.FocusedRowHandle)) return;
                ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();
                // A level whose SeqId is 0 is not moved in either direction.
                if (seq.SeqId == 0) return;
                // FillSeqs then rebinds the grid from the focused range's Sequences, so the list
                // built by ToList is not itself displayed.
                ApprovalPatternSeq.MoveUp(_seqEdit.Lines.ToList(), seq);
                FillSeqs();
                // If the focused handle survives the refill, focus moves up with the level. On row
                // 0 it stays put.
                if (seqView.FocusedRowHandle > 0)
                {
                    seqView.FocusedRowHandle--;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CmdDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (!seqView.IsValidRowHandle(seqView.FocusedRowHandle)) return;
                ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();
                if (seq.SeqId == 0) return;
                // Same pattern as CmdUp_Click, but moving the level down.
                ApprovalPatternSeq.MoveDown(_seqEdit.Lines.ToList(), seq);
                FillSeqs();
                // Focus follows the moved level downward only while the next row exists.
                if (seqView.FocusedRowHandle + 1 < seqView.DataRowCount)
                {
                    seqView.FocusedRowHandle++;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void RangeView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                // Each bound is checked before it is committed. An exception marks the editor
                // invalid and shows its message as the cell error.
                ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
                if (rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.InitialValue)
                {
                    range.CheckInicialValue(e.Value.To<decimal>());
                }
                else if (rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.EndValue)
                {
                    // The end value is checked against the InitialValue already stored in the
                    // range, not against an uncommitted edit.
                    range.CheckFinalValue(range.InitialValue, e.Value.To<decimal>());
                }
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        #endregion

        #endregion

        #region Validates

        /// <summary>
        /// Blocks opening the editor on a protected approver. The reason is shown on the status
        /// bar.
        /// </summary>
        private void UserView_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                ValidUserChange();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
                e.Cancel = true;
            }
        }

        void ValidUserChange()
        {
            var selectedLine = userView.GetSelected<ApprovalPatternSeqUser>();
            // Approvers with Id 0 have not been saved, so they stay editable even when flows
            // exist.
            if (_existApprovalFlow && selectedLine.Id != decimal.Zero)
                throw new Exception("Não é permitido alterar ou remover aprovador quando existe fluxo de aprovação para o modelo.");
        }

        bool ChangeApproveLowerSequencesField()
        {
            var selectedLine = seqView.GetSelected<ApprovalPatternSeq>();
            List<ApprovalPatternSeq> gridData = seqGrid.DataSource as List<ApprovalPatternSeq>;
            if (gridData == null) return false;
            // Finds the last line of the grid
            var lastLine = gridData.LastOrDefault(c => !Verify.IsNullOrZero(c.SeqId));
            // Returns true for a level with a null or zero SeqId, or for the last level with a
            // non-zero SeqId. Example: with SeqIds 1, 2 and 3, selecting 3 gives true and
            // selecting 2 gives false.
            return Verify.IsNullOrZero(selectedLine.SeqId) || lastLine.SeqId == selectedLine.SeqId;
        }
        #endregion

        #region Formats
        private void SetFomatRange(DBContractOne db)
        {
            // Request-purchase patterns get the query-flow layout; all others get value ranges.
            var isRequestPurchase = Pattern.IsRequestPurchase();
            if (isRequestPurchase)
                FormatRangeQuery(db);
            else
                FormatRange(db);
        }

        void FormatRangeQuery(DBContractOne db)
        {
            KeyValuePair<string, Dictionary<object, string>> rangeTypeDic = GridViewExtension.CreateFormatGridParam<ApprovalRangeType>(db, ApprovalPatternRange.FieldsName.ApprovalRangeTypeId, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.ID, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.Description);

            // The WtmCode column gets a lookup of approval templates taken from
            // ApprovationSboService.
            KeyValuePair<string, Dictionary<object, string>> templateDic = new KeyValuePair<string, Dictionary<object, string>>(ApprovalPatternRange.FieldsName.WtmCode, new ApprovationSboService().GetApprovalTemplatesDic());

            _rangeEdit = new GridViewEditable<ApprovalPatternRange>(rangeView, new List<ApprovalPatternRange>(), rangeTypeDic, templateDic);

            // In this layout the grid shows description, template and range type, in that order.
            List<string> fields = new List<string>() { ApprovalPatternRange.FieldsName.Description, ApprovalPatternRange.FieldsName.WtmCode, ApprovalPatternRange.FieldsName.ApprovalRangeTypeId };

            rangeView.SetAllVisible(false);
            rangeView.OrderByAndVisible(fields);
            rangeView.SetEditable(fields, true);
            // The Description cell gets a link button that opens the query form for the focused
            // range.
            rangeView.Columns[ApprovalPatternRange.FieldsName.Description].SetLinkedButton(lnkQuery_OnClick, false);

            _rangeEdit.OnAddList += _rangeEdit_OnAddList;
            _rangeEdit.OnChangeList += _rangeEdit_OnChangeList;

            rangeView.CellValueChanged += RangeViewCellValueChanged;
            rangeView.FocusedRowChanged += RangeViewFocusedRowChanged;

            // The range grid title is replaced in this layout.
            rangeStatic.Text = "Fluxo de Aprovação";
        }

        private void lnkQuery_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {

                var pattern = rangeView.GetSelected<ApprovalPatternRange>();
                if (pattern == null) return;
                ShowApprovalQuery(pattern);
            }
            catch (Exception ex)
            {

                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
            }
        }

        void ShowApprovalQuery(ApprovalPatternRange range)
        {
            // The range's query fields are validated before the form opens. A failure is reported
            // by lnkQuery_OnClick on the status bar.
            range.ValidateQueryFields();
            // Only new ranges open the query form in edit mode. Saved ranges open in view mode.
            var formMode = Verify.IsEqualStateRecord(range, eState.New) ? BoFormMode.fm_EDIT_MODE : BoFormMode.fm_VIEW_MODE;
            ApprovalQueyForm form = new ApprovalQueyForm(formMode, range, _approvalPattern.PlaceEnum);
            form.Show();

        }
        #endregion
        #region Method Events

        private void chkAppQuery_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on load too, because FillControls sets Checked from code. Every range then
                // gets the query field values.
                if (chkAppQuery.Checked)
                    _ApprovalPattern.Ranges.ForEach(c => c.SetFieldsIfHasQuery());
                SetHasRange();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion

    }
}
