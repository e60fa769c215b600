/*
 * Edits approval patterns, one per company and approval place, through three nested grids: the
 * ranges of the current pattern, the approval levels of the focused range, and the approvers of
 * the focused level. Picking a company or place looks up the pattern in the loaded list and
 * creates one when none exists. Assigning it to Pattern empties the grids and refills them from
 * the top, and each focus change fills the grid below it. Edits flow back up: an approver change
 * marks its level, range and pattern modified, and the pattern's state event puts the form into
 * update mode. OK saves every pattern in the list, then reloads and looks up the current one
 * again.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.Extensions;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Approvations
{
    public partial class ApprovalPatternForm : Obberel.UI.Form
    {
        /// <summary>
        /// Each wrapper binds a grid view to the list it edits. Its Lines are pointed at the
        /// focused parent's child list whenever focus moves.
        /// </summary>
        GridViewEditable<ApprovalPatternRange> _rangeEdit;
        GridViewEditable<ApprovalPatternSeq> _seqEdit;
        GridViewEditable<ApprovalPatternSeqUser> _userEdit;

        /// <summary>
        /// The pattern being edited, set through Pattern from _patterns in this form. It is null
        /// only between a save and the lookup that follows it.
        /// </summary>
        private ApprovalPattern _approvalPattern;
        /// <summary>
        /// Holds the patterns loaded for all companies and places, plus any created here for a
        /// company and place pair that had none. OK saves this whole list.
        /// </summary>
        private List<ApprovalPattern> _patterns = new List<ApprovalPattern>();

        public ApprovalPatternForm()
        {
            Permission.HasPermission(Security.Approvals, PermissionType.Add);

            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// Replaces the list with fresh objects, so a pattern held from before is no longer in it.
        /// This is why CmdOkClick clears the current pattern after reloading.
        /// </summary>
        private void LoadPatterns()
        {
            _patterns = DBContractOne.GetAll<ApprovalPattern>();
            _patterns.ForEach(c => c.GetByKey());
        }

        /// <summary>
        /// All the Format calls must run before the company is selected. Selecting it leads to
        /// RefreshCurrentPattern, which reads the company combo and the place grid and fills the
        /// three wrappers.
        /// </summary>
        private void InitializeForm()
        {
            LoadPatterns();

            DBContractOne dbContractOne = new DBContractOne();

            FormatCompany(dbContractOne);
            FormatRange(dbContractOne);
            FormatSeq();
            FormatUser();
            FormatPlace(dbContractOne);

            // Selecting a company raises SelectedValueChanged, which looks up a pattern.
            // RefreshCurrentPattern below runs whether or not this selection happened.
            if (companyCombo.ValidValues.Count > 1)
                companyCombo.Select(0, BoSearchKey.psk_Index);

            // The form starts in OK mode. RefreshCurrentPattern moves it to update mode if it has
            // to create a pattern that is not saved yet.
            UpdateFormModeIfNeeded(BoFormMode.fm_OK_MODE);

            RefreshCurrentPattern();
        }

        /// <summary>
        /// The approvers grid shows only the user name column. That column is edited through a
        /// lookup over the company database users, built from USER_CODE and U_NAME.
        /// </summary>
        private void FormatUser()
        {

            var usersSource = GridViewExtensionAdapter.CreateFormatGridParam<Obberel.DI.B1.Users.User>
                (
                    Program.GetCompanyDb(),
                    ApprovalSequenceUser.FieldsName.UserName, 
                    Obberel.DI.B1.Users.User.FieldsName.USER_CODE,
                    Obberel.DI.B1.Users.User.FieldsName.U_NAME
                );

            _userEdit = new GridViewEditable<ApprovalPatternSeqUser>(userView, new List<ApprovalPatternSeqUser>(), [usersSource]);
            _userEdit.OnChangeList += _userEdit_OnChangeList;
            _userEdit.OnAddList += _userEdit_OnAddList;
            _userEdit.OnRemoveList += _userEdit_OnRemoveList;
            userView.SetEditable([ApprovalPatternSeqUser.FieldsName.UserName], true);

            userView.SetVisbleOnly([ApprovalPatternSeqUser.FieldsName.UserName]);

            userView.CellValueChanged += UserViewCellValueChanged;
        }

        private void _userEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
        }

        private void _userEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
        }

        /// <summary>
        /// Adding, removing or changing approvers marks the focused level, its range and the
        /// pattern as modified.
        /// </summary>
        private void _userEdit_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                SetModifyStateForCurrentSequence();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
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
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Marks from the top down: first the range and pattern, then the focused level. It expects
        /// both the range grid and the level grid to have a focused row.
        /// </summary>
        private void SetModifyStateForCurrentSequence()
        {
            SetModifyStateForCurrentRange();

            ApprovalPatternSeq pSeq = seqView.GetSelected<ApprovalPatternSeq>();
            pSeq.SetModifyState();
        }

        /// <summary>
        /// Levels show SeqId next to the editable name and color columns; SeqId is not in the
        /// editable list. One color editor serves both color columns and stores colors as integers,
        /// which is the form SeqViewRowStyle reads back.
        /// </summary>
        private void FormatSeq()
        {
            _seqEdit = new GridViewEditable<ApprovalPatternSeq>(seqView, new List<ApprovalPatternSeq>());
            seqView.SetEditable(
                [ApprovalPatternSeq.FieldsName.Name,
                ApprovalPatternSeq.FieldsName.BackColor,
                ApprovalPatternSeq.FieldsName.ForeColor],
                true);
            seqView.SetVisbleOnly(
                [ApprovalPatternSeq.FieldsName.SeqId,
                ApprovalPatternSeq.FieldsName.Name,
                ApprovalPatternSeq.FieldsName.BackColor,
                ApprovalPatternSeq.FieldsName.ForeColor]);

            _seqEdit.OnAddList += _seqEdit_OnAddList;
            _seqEdit.OnRemoveList += _seqEdit_OnRemoveList;
            _seqEdit.OnChangeList += _seqEdit_OnChangeList;

            RepositoryItemColorEdit colorEdit = new RepositoryItemColorEdit();
            colorEdit.StoreColorAsInteger = true;
            colorEdit.ShowColorDialog = true;
            colorEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            colorEdit.ColorText = DevExpress.XtraEditors.Controls.ColorText.Native;

            seqView.Columns[ApprovalPatternSeq.FieldsName.BackColor].ColumnEdit
                = seqView.Columns[ApprovalPatternSeq.FieldsName.ForeColor].ColumnEdit
                = colorEdit;

            seqView.FocusedRowChanged += SeqViewFocusedRowChanged;
            seqView.CellValueChanged += SeqViewCellValueChanged;
        }

        /// <summary>
        /// ToList builds a new list holding the same level objects. Whatever the helper changes on
        /// each level therefore lands on the items the range holds.
        /// </summary>
        private void _seqEdit_OnChangeList(object sender, EventArgs e)
        {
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
                ShowMessageError(ex);
            }
        }

        private void _seqEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            SetModifyStateForCurrentRange();
        }

        /// <summary>
        /// Every change below the pattern comes through here. The pattern's OnStateRecordChanged
        /// handler is what moves the form into update mode.
        /// </summary>
        private void SetModifyStateForCurrentRange()
        {
            ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
            range.SetModifyState();

            Pattern.SetModifyState();
        }

        /// <summary>
        /// An invalid handle arrives while the grid is empty or being refilled. In that case the
        /// approvers grid is left as it is.
        /// </summary>
        private void SeqViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                if (!seqView.IsValidRowHandle(e.FocusedRowHandle))
                    return;

                FillUsers();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Binds the approvers grid to the focused level's Approvers, so approver edits work on
        /// that level.
        /// </summary>
        private void FillUsers()
        {
            ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();
            _userEdit.Lines = seq.Approvers;
            _userEdit.FillAll();
        }

        /// <summary>
        /// OnRemoveList can be cancelled. When IsOnlyOneSeq reports a single level, the message
        /// goes to the status bar and e.Cancel keeps the level, so removal through this grid stops
        /// at one level.
        /// </summary>
        private void _seqEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                SetModifyStateForCurrentRange();

                ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();

                if (range.IsOnlyOneSeq())
                    throw new Exception("Deve haver ao menos um nível de aprovação");
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Ranges show AnyValue, InitialValue, EndValue and the range type in the listed order, and
        /// all four are editable. The type column uses a lookup over ApprovalRangeType by ID and
        /// Description.
        /// </summary>
        private void FormatRange(DBContractOne db)
        {
            var typeSource = GridViewExtension.CreateFormatGridParam<ApprovalRangeType>
                (
                    db, 
                    ApprovalPatternRange.FieldsName.ApprovalRangeTypeId, 
                    ApprovalRangeType.FieldsName.ID, 
                    ApprovalRangeType.FieldsName.Description
                );

            _rangeEdit = new GridViewEditable<ApprovalPatternRange>(rangeView, new List<ApprovalPatternRange>(), [typeSource]);
            _rangeEdit.OnAddList += _rangeEdit_OnAddList;
            _rangeEdit.OnChangeList += _rangeEdit_OnChangeList;

            List<string> fields =
            [
                ApprovalPatternRange.FieldsName.AnyValue,
                ApprovalPatternRange.FieldsName.InitialValue,
                ApprovalPatternRange.FieldsName.EndValue,
                ApprovalPatternRange.FieldsName.ApprovalRangeTypeId
            ];

            rangeView.SetAllVisible(false);
            rangeView.OrderByAndVisible(fields);

            rangeView.SetEditable(fields, true);

            rangeView.ShowingEditor += RangeViewShowingEditor;
            rangeView.CellValueChanged += RangeViewCellValueChanged;
            rangeView.FocusedRowChanged += RangeViewFocusedRowChanged;

        }

        /// <summary>
        /// Runs the range focus handler by hand to refresh level visibility and the level grid. The
        /// handler reads only the new handle, so the previous handle passed here is not used.
        /// </summary>
        private void _rangeEdit_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                Pattern.SetModifyState();
                RangeViewFocusedRowChanged(rangeView, new FocusedRowChangedEventArgs(-33000, rangeView.FocusedRowHandle));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Visibility is updated before the handle check, so an empty range grid still hides the
        /// level and approver grids.
        /// </summary>
        private void RangeViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                SetHasSeqAndUser();

                if (!rangeView.IsValidRowHandle(e.FocusedRowHandle))
                    return;

                FillSeqs();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// After the levels load, the level focus handler is called directly with row 0. This shows
        /// the first level's approvers without waiting for a focus event.
        /// </summary>
        private void FillSeqs()
        {
            ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
            _seqEdit.Lines = range.Sequences;
            _seqEdit.FillAll();
            SeqViewFocusedRowChanged(seqView, new FocusedRowChangedEventArgs(-3000, 0));
        }

        /// <summary>
        /// Every range added through the grid starts with one default level, which keeps to the
        /// rule that a range holds at least one level.
        /// </summary>
        private void _rangeEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                Pattern.SetModifyState();

                if (e.item is ApprovalPatternRange item)
                    item.Sequences.Add(ApprovalPattern.CreateFirstDefalutSeq());

                FillSeqs();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// Toggling AnyValue, in either direction, sets both bounds to 0. Changing the range type
        /// works out again whether levels and approvers are shown.
        /// </summary>
        private void RangeViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            Pattern.SetModifyState();

            if (e.Column.FieldName == ApprovalPatternRange.FieldsName.AnyValue)
            {
                ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
                range.InitialValue = 0;
                range.EndValue = 0;
            }
            else if (e.Column.FieldName == ApprovalPatternRange.FieldsName.ApprovalRangeTypeId)
            {
                SetHasSeqAndUser();
            }
        }

        /// <summary>
        /// While AnyValue is set, the two bound columns cannot be opened for editing.
        /// </summary>
        private void RangeViewShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {

                if (rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.InitialValue ||
                    rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.EndValue)
                {
                    ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();
                    e.Cancel = range.AnyValue;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The place list leaves out the None place. The focused place and the selected company
        /// together decide which pattern is edited.
        /// </summary>
        private void FormatPlace(DBContractOne db)
        {
            placeView.FormatGrid<ApprovalPlace>(db);

            placeView.SetVisbleOnly([ApprovalPlace.FieldsName.Description]);

            placeGrid.DataSource = DBContractOne.GetAll<ApprovalPlace>().Where(c => c.ID != ApprovalPlaceEnum.None).ToList();

            placeView.FocusedRowChanged += PlaceViewFocusedRowChanged;
        }

        /// <summary>
        /// Companies are keyed by Id, which RefreshCurrentPattern converts to int to match
        /// CompanyId.
        /// </summary>
        private void FormatCompany(DBContractOne dbContractOne)
        {
            companyCombo.FillValues<CompanySource>(dbContractOne, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

            companyCombo.SelectedValueChanged += CompanyComboSelectedValueChanged;

        }

        private void CompanyComboSelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Focus is moved to the first place row, then the place handler is called by hand, so
                // the pattern is re-resolved for the newly selected company.
                placeView.FocusedRowHandle = 0;
                PlaceViewFocusedRowChanged(placeView, new FocusedRowChangedEventArgs(-300, 0));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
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
                ShowMessageError(ex);
            }

        }

        private void SetIsAuto()
        {
            SetHasRange();
        }

        private void HasRangeCheckCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetHasRange();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Example: with auto off, a place that has ranges and hasRange checked, both the checkbox
        /// and the range grid are visible. With auto on, both are hidden whatever hasRange holds,
        /// and SetHasSeqAndUser hides levels and approvers too.
        /// </summary>
        private void SetHasRange()
        {
            hasRangeCheck.Visible = !isAutoCheck.Checked && Pattern.PlaceEnum.HaveRange();
            rangeStatic.Visible = rangeGrid.Visible = hasRangeCheck.Checked && !isAutoCheck.Checked;

            SetHasSeqAndUser();
        }

        /// <summary>
        /// A missing focus, or focus on the last row, counts as a new row, and levels and approvers
        /// are hidden for it.
        /// </summary>
        private void SetHasSeqAndUser()
        {
            bool isNewRow = !rangeView.IsValidRowHandle(rangeView.FocusedRowHandle) || rangeView.IsLastRow;

            var range = rangeView.IsValidRowHandle(rangeView.FocusedRowHandle) ?  rangeView.GetSelected<ApprovalPatternRange>() : null; 

            // Sequences and approvers are shown only for a range whose type is BySeq (approval by levels) and only
            // when approval is not automatic.
            bool haveRange = range?.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.BySeq;
            seqStatic.Visible = seqPanel.Visible = seqGrid.Visible = !isAutoCheck.Checked && !isNewRow && haveRange;

            userStatic.Visible = userGrid.Visible = !isAutoCheck.Checked && !isNewRow && haveRange;

            // A range that is not saved yet and is not BySeq loses its levels, including the
            // default one added when it was created. Saved ranges keep theirs.
            if (!haveRange)
            {
                if (range == null)
                    return;

                if (range.StateRecord == Obberel.DI.eState.NEW)
                    range.Sequences = [];
            }
        }

        private void PlaceViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                RefreshCurrentPattern();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// Looks up the pattern with the selected CompanyId and the focused place's ID. Example:
        /// company 2 with a place that has no saved pattern gets a new one. That pattern is added
        /// to _patterns so OK saves it, and the form moves to update mode.
        /// </summary>
        private void RefreshCurrentPattern()
        {
            ApprovalPlace focusedPlace = placeView.GetSelected<ApprovalPlace>();
            int companyId = companyCombo.Selected.Value.To<int>();

            ApprovalPattern currentPattern = _patterns.FirstOrDefault(c => c.CompanyId == companyId && c.PlaceEnum == focusedPlace.ID);

            if (currentPattern == null)
            {
                DateTime serverDate = DataBaseAdapter.GetServerDate().Date;

                currentPattern = ApprovalPattern.CreateNewBy(focusedPlace, companyId);
                _patterns.Add(currentPattern);

                UpdateFormModeIfNeeded(BoFormMode.fm_UPDATE_MODE);
            }

            Pattern = currentPattern;
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged but not Click. Loading a pattern therefore
        /// refreshes visibility without marking it modified, because only the Click handlers call
        /// SetModifyState.
        /// </summary>
        private void FillControls()
        {
            isAutoCheck.Checked = Pattern.IsAuto;
            hasRangeCheck.Checked = Pattern.HasRange;

            FillRanges();

            SetHasRange();
        }

        private void FillRanges()
        {
            _rangeEdit.Lines = Pattern.Ranges;
            _rangeEdit.FillAll();
            RangeViewFocusedRowChanged(rangeView, new FocusedRowChangedEventArgs(-3000, 0));
        }

        /// <summary>
        /// Before switching, FillClass writes the checkbox states into the outgoing pattern;
        /// Pattern still returns that pattern at this point. Its state event is then detached.
        /// Switching places keeps earlier edits in memory, and only the current pattern drives the
        /// form mode.
        /// </summary>
        public ApprovalPattern Pattern
        {
            get { return _approvalPattern; }
            set
            {
                #region InitializeStuff

                if (_approvalPattern != null)
                {
                    FillClass();
                    _approvalPattern.OnStateRecordChanged -= _approvalPattern_OnStateRecordChanged;
                }

                _approvalPattern = value;

                _approvalPattern.OnStateRecordChanged += _approvalPattern_OnStateRecordChanged;

                #endregion

                // The grids are emptied before refilling, so the lower grids show nothing from the
                // previous pattern while the ranges load.
                ClearRangesSeqsAndUsers();
                FillControls();
            }
        }

        private void _approvalPattern_OnStateRecordChanged(object sender, Obberel.DI.ChangeStateEventArgs e)
        {
            try
            {
                UpdateFormModeIfNeeded(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// UpdateFormMode is called only when the mode differs from the one requested.
        /// </summary>
        private void UpdateFormModeIfNeeded(BoFormMode pFormMode)
        {
            if (pFormMode != FormMode)
                UpdateFormMode(cmdOK, pFormMode);
        }

        private void ClearRangesSeqsAndUsers()
        {
            _userEdit.Lines = new List<ApprovalPatternSeqUser>();
            _userEdit.FillAll();

            _seqEdit.Lines = new List<ApprovalPatternSeq>();
            _seqEdit.FillAll();

            _rangeEdit.Lines = new List<ApprovalPatternRange>();
            _rangeEdit.FillAll();
        }

        /// <summary>
        /// Checkbox values live only in the controls until they are copied here, which happens when
        /// the pattern is switched and before saving.
        /// </summary>
        private void FillClass()
        {
            Pattern.IsAuto = isAutoCheck.Checked;
            Pattern.HasRange = hasRangeCheck.Checked;
        }

        private void CmdCancelClick(object sender, EventArgs e)
        {
            try
            {
                this.ConfirmAndClose();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// The color editor stores colors as integers, and 0 means no color was chosen, which keeps
        /// the grid's default. Example: a stored value of -65536 gives Color.FromArgb(-65536),
        /// opaque red.
        /// </summary>
        private void SeqViewRowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                if (seqView.IsValidRowHandle(e.RowHandle))
                {
                    ApprovalPatternSeq row = seqView.GetRow(e.RowHandle) as ApprovalPatternSeq;

                    if (row == null)
                        throw new Exception("Não foi possível capturar a linha corrente. Null para retorno");

                    if (row.BackColor != 0)
                        e.Appearance.BackColor = System.Drawing.Color.FromArgb(row.BackColor);

                    if (row.ForeColor != 0)
                        e.Appearance.ForeColor = System.Drawing.Color.FromArgb(row.ForeColor);
                }

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// OK mode means nothing is pending, so the button just closes the form. Otherwise every
        /// pattern in the list is saved, not only the current one, because switching places leaves
        /// earlier edits in memory.
        /// </summary>
        private void CmdOkClick(object sender, EventArgs e)
        {
            try
            {
                if (this.FormMode == BoFormMode.fm_OK_MODE)
                {
                    Close();
                    return;
                }

                if (Pattern != null)
                    FillClass();

                DBContractOne.SaveLines(_patterns);

                LoadPatterns();
                // The current pattern is dropped before the lookup, so the Pattern setter does not
                // copy checkbox values into an object from the discarded list.
                ClearCurrentPattern();
                RefreshCurrentPattern();

                ShowSucessfullMessage("Operação realizada com sucesso.");

                // This runs after the lookup, so update mode set while creating a missing pattern
                // does not remain after the save.
                UpdateFormModeIfNeeded(BoFormMode.fm_OK_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ClearCurrentPattern()
        {
            _approvalPattern = null;
        }

        /// <summary>
        /// Click fires after Checked has changed, so the value read here is the new one. Turning
        /// auto off with no ranges adds one new range. Turning it on discards the ranges only when
        /// none of them is saved yet; an empty list also passes TrueForAll.
        /// </summary>
        private void IsAutoCheckClick(object sender, EventArgs e)
        {
            try
            {
                Pattern.SetModifyState();

                if (!isAutoCheck.Checked)
                {
                    if (Pattern.Ranges.IsEmpty())
                    {
                        ApprovalPatternRange range = ApprovalPattern.CreateNewRange();

                        Pattern.Ranges.Add(range);
                        FillRanges();
                    }
                }

                if (isAutoCheck.Checked && Pattern.Ranges.TrueForAll(c => c.StateRecord == Obberel.DI.eState.NEW))
                {
                    Pattern.Ranges = new List<ApprovalPatternRange>();
                    FillRanges();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void HasRangeCheckClick(object sender, EventArgs e)
        {
            try
            {
                Pattern.SetModifyState();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A level with SeqId 0 is not moved. MoveUp gets a new list over the same level objects.
        /// The grid is then rebuilt from the range, and focus steps up one row but not above the
        /// first.
        /// </summary>
        private void CmdUpClick(object sender, EventArgs e)
        {
            try
            {
                if (!seqView.IsValidRowHandle(seqView.FocusedRowHandle))
                    return;


                ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();

                if (seq.SeqId == 0)
                    return;

                ApprovalPatternSeq.MoveUp(_seqEdit.Lines.ToList(), seq);

                FillSeqs();

                if (seqView.FocusedRowHandle > 0)
                    seqView.FocusedRowHandle = seqView.FocusedRowHandle - 1;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Follows the same steps as CmdUpClick, except that focus steps down one row only while a
        /// next row exists.
        /// </summary>
        private void CmdDownClick(object sender, EventArgs e)
        {
            try
            {
                if (!seqView.IsValidRowHandle(seqView.FocusedRowHandle))
                    return;


                ApprovalPatternSeq seq = seqView.GetSelected<ApprovalPatternSeq>();

                if (seq.SeqId == 0)
                    return;

                ApprovalPatternSeq.MoveDown(_seqEdit.Lines.ToList(), seq);

                FillSeqs();

                if (seqView.FocusedRowHandle + 1 < seqView.DataRowCount)
                    seqView.FocusedRowHandle = seqView.FocusedRowHandle + 1;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// An exception from the range's check becomes the cell's error text and rejects the value.
        /// The end value is checked together with the range's stored InitialValue.
        /// </summary>
        private void RangeViewValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                ApprovalPatternRange range = rangeView.GetSelected<ApprovalPatternRange>();

                if (rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.InitialValue)
                {
                    range.CheckInicialValue(e.Value.To<decimal>());
                }
                else if (rangeView.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.EndValue)
                {
                    range.CheckFinalValue(range.InitialValue, e.Value.To<decimal>());
                }
            }
            catch (Exception ex)
            {

                e.Valid = false;
                e.ErrorText = ex.Message;
            }

        }
    }
}
