/*
 * Edits one approval pattern in memory: its effective date, its automatic, value-range and query
 * flags, and a three-level tree of ranges, sequences and approvers shown in three linked grids.
 * Focusing a range loads its sequences into the middle grid, and focusing a sequence loads its
 * approvers into the right grid; at each level, rows marked removed are filtered out. Add and
 * remove events from the grid wrappers change the pattern's own lists directly. On OK, control
 * values are copied back to the pattern, child states are pushed up to it, and the pattern service
 * adds or updates it according to its state. When the pattern already has a flow, every editor is
 * locked and only viewing is possible.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Extentions;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;

namespace ContractOne.UI.Approvations
{
    public partial class ApprovalModelManagerForm : Form, IFormLanguage
    {
        /// <summary>
        /// Resolved in the constructor from the kernel; not read anywhere else on this form.
        /// </summary>
        private IUserRepository _userRepository;
        private IApprovalPatternService _patternService;
        /// <summary>
        /// Supplies the range type list for the lookup editor and validates query ranges during
        /// save.
        /// </summary>
        private readonly IApprovalPatternRangeService _approvalPatternRangeService;
        /// <summary>
        /// Grid wrappers for the three levels. Each one raises add and remove events that are
        /// handled here, and its Lines list is replaced whenever the focused parent row changes.
        /// </summary>
        private GridViewEditable<ApprovalPatternRange> _rangeEdit;
        private GridViewEditable<ApprovalPatternSeq> _seqEdit;
        private GridViewEditable<ApprovalPatternSeqUser> _userEdit;
        /// <summary>
        /// Built from the company database; used only to create the user-code column of the
        /// approver grid.
        /// </summary>
        private Helpers.GridViewExtensionsHelper _gridViewExtensionsHelper;
        private ApprovalPattern _approvalPattern;
        /// <summary>
        /// Set once in the constructor. When true, the form is read-only, date edits are ignored
        /// and the query form opens in use mode.
        /// </summary>
        private bool HasFlow { get; set; }

        public ApprovalModelManagerForm(BoFormMode formMode, IApprovalPatternService patternService, ApprovalPattern approvalPattern)
        {
            // Checks update permission on approvals before any control is built.
            Permission.HasPermission(Security.Approvals, PermissionType.Update, true);

            InitializeComponent();
            var companyDb = Program.GetCompanyDb();
            _userRepository = AppContractOneKernel.Resolve<IUserRepository>(this);
            _approvalPatternRangeService = AppContractOneKernel.Resolve<IApprovalPatternRangeService>(this);
            _patternService = patternService;
            // The pattern must be stored before FormatGrids, because FormatRange and
            // SetGridSeqVisibleAndEdit read its HasQuery flag and its place.
            _approvalPattern = approvalPattern;
            HasFlow = _patternService.HasFlow(_approvalPattern);
            // Must exist before FormatGrids, because SetGridSeqUser uses it to build the approver
            // column.
            _gridViewExtensionsHelper = new Helpers.GridViewExtensionsHelper(companyDb);
            // Creates the three grid wrappers. FillControls, FillUsers and SignEvents all depend
            // on them, so this call must come first.
            FormatGrids();
            SetAllText();
            UpdateFormMode(cmdOk, formMode);
            SetTextButtonTranslation(cmdOk, formMode);
            // Sets the check boxes before SignEvents subscribes their CheckedChanged handlers, so
            // loading the pattern triggers none of the cascading clears below.
            FillControls();
            SetControlsRangeVisible();
            ViewAppFocusedChanged();
            FillUsers();
            // Runs after UpdateFormMode so that, when a flow exists, it can override the button
            // back to OK mode.
            EnableForm();
            SignEvents();
        }

        /// <summary>
        /// Disagreement-contract patterns cannot switch to automatic or to value ranges, and
        /// contract-modification patterns cannot use value ranges. Once a flow exists, every
        /// editor, grid and context menu is locked, and the button is put into OK mode.
        /// </summary>
        private void EnableForm()
        {
            if (_approvalPattern.PlaceEnum == ApprovalPlaceEnum.DisagreementContract)
            {
                isAutoCheck.Enabled = false;
                hasRangeCheck.Enabled = false;
            }

            if (_approvalPattern.IsPlaceContractModification())
                hasRangeCheck.Enabled = false;

            if (!HasFlow)
                return;

            // Chained assignment: all four header controls are disabled together.
            isAutoCheck.Enabled = txtEffectiveDate.Enabled = hasRangeQueryCheck.Enabled = hasRangeCheck.Enabled = false;
            viewAppRange.OptionsBehavior.ReadOnly = viewAppSeq.OptionsBehavior.ReadOnly = viewAppSeqUser.OptionsBehavior.ReadOnly = true;
            SetInvisibleContextMenu(new List<GridView>() { viewAppRange, viewAppSeq, viewAppSeqUser});
            UpdateFormMode(cmdOk, BoFormMode.ok);
            // The button text is reset so it matches the OK mode forced on the line above.
            SetTextButtonTranslation(cmdOk, BoFormMode.ok);
        }

        /// <summary>
        /// Hides every item in each grid's context menu. The strip stays attached to the grid, but
        /// it offers no visible item.
        /// </summary>
        private void SetInvisibleContextMenu(List<GridView> views)
        {
            foreach (var view in views)
                foreach (ToolStripItem item in view.GridControl.ContextMenuStrip.Items)
                    item.Visible = false;
        }

        #region Initialize

        private void FormatGrids()
        {
            // The database context is used only to build the lookup columns of the range grid.
            var db = new DI.Factory.DBContractOne();
            FormatRange(db);
            FormatSeq();
            FormatSeqUser();
        }

        /// <summary>
        /// Must run after FormatGrids, because the wrapper fields it subscribes to are null until
        /// then.
        /// </summary>
        private void SignEvents()
        {
            txtEffectiveDate.TextChanged += TxtEffectiveDate_TextChanged;
            isAutoCheck.CheckedChanged += IsAutoCheck_CheckedChanged;
            hasRangeCheck.CheckedChanged += HasRangeCheck_CheckedChanged;
            hasRangeQueryCheck.CheckedChanged += HasRangQueryCheck_CheckedChanged;
            viewAppRange.FocusedRowChanged += ViewAppRange_FocusedRowChanged;
            viewAppSeq.FocusedRowChanged += ViewAppSeq_FocusedRowChanged;
            viewAppSeq.ValidatingEditor += ViewAppSeq_ValidatingEditor;
            viewAppRange.ShowingEditor += ViewAppRange_ShowingEditor;
            viewAppRange.ShownEditor += ViewAppRange_ShownEditor;
            viewAppRange.CellValueChanged += ViewAppRange_CellValueChanged;
            viewAppRange.ValidatingEditor += ViewAppRange_ValidatingEditor;
            viewAppRange.CellValueChanging += ViewAppRange_CellValueChanging;

            _rangeEdit.OnAddList += _rangeEdit_OnAddList;
            _seqEdit.OnAddList += _seqEdit_OnAddList;
            _userEdit.OnAddList += _userEdit_OnAddList;
            _userEdit.OnRemoveList += _userEdit_OnRemoveList;
            _seqEdit.OnRemoveList += _seqEdit_OnRemoveList;
            _rangeEdit.OnRemoveList += _rangeEdit_OnRemoveList;
        }

        #endregion

        #region Event handlers

        private void TxtEffectiveDate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Date edits are ignored once a flow exists, even though the editor is already
                // disabled.
                if (HasFlow)
                    return;

                _patternService.ValidateEffectiveDate(_approvalPattern, this.txtEffectiveDate.DateTime);
                // Reached only when validation does not throw, so an invalid date leaves the
                // pattern's state untouched and shows the message on the status bar.
                _approvalPattern.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Second, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Fires while the value changes, before it is committed, so the bounds and range type are
        /// handled as soon as the user picks them.
        /// </summary>
        private void ViewAppRange_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ChangingViewRange(e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _rangeEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                AddRange(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _seqEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                AddSequence(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _userEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                AddSeqUser(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _rangeEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveRange(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _seqEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveSequence(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _userEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveSeqUser(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A thrown message is turned into an invalid editor with that text, so the value is
        /// rejected in the cell itself rather than in a dialog.
        /// </summary>
        private void ViewAppRange_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                ViewRangeValiding(e);
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        private void ViewAppRange_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ChangedViewRange();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewAppRange_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                ViewRangeShowingEditor(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewAppRange_ShownEditor(object sender, EventArgs e)
        {
            try
            {
                ViewAppRangeShownEditor(sender);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewAppSeq_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // Each change of sequence reloads the approver grid with that sequence's live
                // approvers.
                FillUsers();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewAppSeq_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var seq = viewAppSeq.GetSelected<ApprovalPatternSeq>();
                if (seq == null)
                    return;

                // Only the UseSignProvider column is checked here; any other column passes without
                // checks.
                if (IsEditingUseSignProvider(viewAppSeq))
                {
                    // e.Value is the value being committed, not the row's current one.
                    bool useSignProvider = e.Value.To<bool>();
                    if (useSignProvider && !_approvalPattern.IsPlaceContract())
                        throw new Exception(LanguageExtension.i18n("Processo de assinatura digital disponível apenas para aprovações de contratos"));

                    // The sequence decides validity against all sequences currently shown, not
                    // only against itself.
                    seq.ValidUseSignProvider(useSignProvider, _seqEdit.Lines.ToList());
                }
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }

        private void ViewAppRange_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                ViewAppFocusedChanged();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void HasRangeCheck_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (hasRangeCheck.Checked)
                {
                    // The three modes exclude each other. Clearing the other two boxes fires their
                    // own handlers, so query fields are reset and IsAuto is cleared as a side
                    // effect.
                    isAutoCheck.Checked =  hasRangeQueryCheck.Checked = false;
                    SetGridRangeVisibleAndEdit();
                    rangeStatic.Text = LanguageExtension.i18n("Intervalo de Valores");
                }
                
                // Unchecking changes no columns; only the range panel's visibility is recalculated
                // below.
                _approvalPattern.HasRange = hasRangeCheck.Checked;
                SetPanelRangeVisible();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void HasRangQueryCheck_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (hasRangeQueryCheck.Checked)
                {
                    hasRangeCheck.Checked = isAutoCheck.Checked = false;
                    // Every range, including those marked removed, is converted to query fields;
                    // unchecking converts them all back.
                    _approvalPattern.Ranges.ForEach(c => c.SetFieldsIfHasQuery());
                    SetGridRangeQueryVisibleAndEdit();
                    rangeStatic.Text = LanguageExtension.i18n("Consultas");
                }
                else
                {
                    _approvalPattern.Ranges.ForEach(c => c.SetFieldsHasNotQuery());
                }

                _approvalPattern.HasQuery = hasRangeQueryCheck.Checked;
                SetPanelRangeVisible();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void IsAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // IsAuto is written before the clears, so the cascaded handlers fired by them see
                // the new value.
                _approvalPattern.IsAuto = isAutoCheck.Checked;
                if (isAutoCheck.Checked)
                {
                    hasRangeCheck.Checked = hasRangeQueryCheck.Checked = false;
                }
                
                // In automatic mode the grids are hidden altogether, because an automatic pattern
                // carries no ranges.
                splContainerAppModels.Visible = !isAutoCheck.Checked;
                _approvalPattern.SetModifyState();
                // For example, unchecking automatic on a pattern with zero ranges adds a default
                // range and redraws the range grid.
                AddDefaultRangeIfNecessary();
                SetControlsRangeVisible();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Linked button on the Description column; it opens the query editor for the focused
        /// range.
        /// </summary>
        void lnkQuery_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var appRange = viewAppRange.GetSelected<ApprovalPatternRange>();
                if (appRange == null)
                    return;

                ShowApprovalQuery(appRange);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Second, BoStatusBarMessageType.smt_Error);
            }
        }

        #endregion

        #region SetVisilityControl

        private void SetControlsRangeVisible()
        {
            // The value-range box appears only when the pattern's place supports ranges; the query
            // box appears whenever the pattern is not automatic.
            this.hasRangeCheck.Visible = !isAutoCheck.Checked && _approvalPattern.PlaceEnum.HaveRange();
            this.hasRangeQueryCheck.Visible = !isAutoCheck.Checked;
            SetPanelRangeVisible();
        }

        private void SetPanelRangeVisible()
        {
            // Both shows the range grid above the sequence and approver grids; Panel2 alone hides
            // the range grid.
            this.splContainerAppModels.PanelVisibility = hasRangeCheck.Checked || hasRangeQueryCheck.Checked ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel2;
        }

        private void SetPanelSeqAndUsersVisible(ApprovalPatternRange appRange)
        {
            if (isAutoCheck.Checked)
            {
                splContainerAppModels.Visible = false;
                return;
            }
                

            // Nested choice. A range by sequence shows Both when a range or query mode is on,
            // otherwise sequences only. Any other range type shows the range grid alone. For
            // example, with value ranges on and a range that is not by sequence, the result is
            // Panel1.
            splContainerAppModels.PanelVisibility = appRange.IsRangeTypeBySeq() ? hasRangeCheck.Checked || hasRangeQueryCheck.Checked ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel2 : SplitPanelVisibility.Panel1;
        }

        #endregion

        #region Events Views

        private void ViewRangeValiding(BaseContainerValidateEditorEventArgs e)
        {
            var range = viewAppRange.GetSelected<ApprovalPatternRange>();
            // The initial bound is checked on its own; the end bound is checked against the
            // range's current InitialValue. With InitialValue 1000 and 500 typed as the end value,
            // CheckFinalValue receives (1000, 500).
            if(IsFocusedInitialValue())
                range.CheckInicialValue(e.Value.To<decimal>());

            if(IsFocusedEndValue())
                range.CheckFinalValue(range.InitialValue, e.Value.To<decimal>());
        }

        private void ChangedViewRange()
        {
        }

        private void ChangingViewRange(CellValueChangedEventArgs e)
        {
            var range = viewAppRange.GetSelected<ApprovalPatternRange>();
            if (IsFocusedAnyValue())
                range.InitialValue = range.EndValue  =0;

            if (IsFocusedRangeType())
            {
                // The committed value of the range type lookup is unboxed straight to int.
                SetRangeTypeId(range, (int)e.Value);
                // Redraws the range grid, then decides whether the sequence panels apply to the
                // new type.
                _rangeEdit.FillAll();
                SetPanelSeqAndUsersVisible(range);
            }
        }

        private void SetRangeTypeId(ApprovalPatternRange range,int rangeTypeId)
        {
            range.ApprovalRangeTypeId = rangeTypeId;
            range.SetModifyState();
            // A range switched to by-sequence gets a default sequence only when it has none, so
            // the sequence grid has a row to edit.
            if (range.Sequences.IsEmpty() && range.IsRangeTypeBySeq())
                range.AddDefaultSequence();
        }

        private void ViewRangeShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            var range = view.GetSelected<ApprovalPatternRange>();
            if (IsFocusedInitialValue() || IsFocusedEndValue())
                e.Cancel = range.AnyValue;
        }

        private void ViewAppRangeShownEditor(object sender)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            // The editor must already exist here, because FillRangeType replaces the data source
            // of the active lookup.
            FillRangeType(view);
        }

        /// <summary>
        /// The lookup data is rebuilt each time the editor opens. In query mode only the BySeq
        /// type is offered (the only one a range by query accepts), and it is skipped if the service does not return it.
        /// </summary>
        private void FillRangeType(GridView view)
        {
            if (!IsFocusedRangeType() || view.ActiveEditor as LookUpEdit == null)
                return;

            // A new collection is built on each opening, so the choices follow the current query
            // mode.
            var collection = new ValidValuesCollection();
            var rangeTypes = _approvalPatternRangeService.GetTypes();
            if (hasRangeQueryCheck.Checked)
            {
                var approvalByQuery = rangeTypes.FirstOrDefault(c => c.ID == ApprovalRangeTypeEnum.BySeq);
                if(approvalByQuery != null)
                    collection.Add(new ValidValue(approvalByQuery.ID, approvalByQuery.Description));

            }
            else
                collection.AddRange(rangeTypes.Select(rangeType => new ValidValue(rangeType.ID, rangeType.Description)));

            var lookUpEdit = (LookUpEdit)view.ActiveEditor;
            lookUpEdit.Properties.DataSource = collection;
        }

        private void ViewAppFocusedChanged()
        {
            // Null when the range grid is empty; in that case nothing is redrawn and the lower
            // grids keep their previous lines.
            var appRange = viewAppRange.GetSelected<ApprovalPatternRange>();
            if (appRange == null)
                return;

            SetPanelSeqAndUsersVisible(appRange);
            FillSeqs(appRange);
        }

        #endregion

        #region Events Edit View Grids

        private void AddRange(object sender, GridViewEditableEventArgs e)
        {
            var item = e.item as ApprovalPatternRange;
            // CancelAction also sets e.Cancel, so the wrapper does not add the row when the
            // pattern is automatic or the item has the wrong type.
            if (CancelAction(e, item == null || _approvalPattern.IsAuto))
                return;

            // Each new range starts with a default sequence; in query mode its fields are also
            // converted at once.
            item.AddDefaultSequence();
            if (hasRangeQueryCheck.Checked)
                item.SetFieldsIfHasQuery();

            // The wrapper's Lines is a separate list, copied by FillRanges with ToList, so the
            // pattern list needs the new range as well.
            _approvalPattern.Ranges.Add(item);
        }

        private void AddSequence(object sender, GridViewEditableEventArgs e)
        {
            var appRange = viewAppRange.GetSelected<ApprovalPatternRange>();
            var item = e.item as ApprovalPatternSeq;

            // Sequences can be added only under a range by sequence.
            if (CancelAction(e, item == null || appRange== null || !appRange.IsRangeTypeBySeq()))
                return;

            appRange.Sequences.Add(item);
            // Renumbers the range's sequences and marks them modified after the insert.
            ApprovalPatternSeq.PutInSequenceAndModifyState(appRange.Sequences);
        }

        private void AddSeqUser(object sender, GridViewEditableEventArgs e)
        {
            var seq = viewAppSeq.GetSelected<ApprovalPatternSeq>();
            var item = e.item as ApprovalPatternSeqUser;
            
            if (CancelAction(e, seq == null || item == null))
                return;
            
            seq.Approvers.Add(item);
        }

        private void RemoveRange(object sender, GridViewEditableEventArgs e)
        {
            var item = e.item as ApprovalPatternRange;
            if (CancelAction(e, item == null || _approvalPattern.IsAuto))
                return;

            // A range that was never saved is dropped from the list. A stored one stays in the
            // list marked stRemoved, and the Fill methods filter it out of the grid.
            if (eState.stNew.Equals(item.StateRecord))
                _approvalPattern.Ranges.Remove(item);
            else
                item.StateRecord = eState.stRemoved;
        }

        private void RemoveSequence(object sender, GridViewEditableEventArgs e)
        {
            var appRange = viewAppRange.GetSelected<ApprovalPatternRange>();
            var seq = e.item as ApprovalPatternSeq;
            if (CancelAction(e, appRange == null || seq == null))
                return;

            if (eState.stNew.Equals(seq.StateRecord))
                appRange.Sequences.Remove(seq);
            else
                seq.StateRecord = eState.stRemoved;

            // Renumbering runs over the whole Sequences list, which still holds the rows marked
            // removed.
            ApprovalPatternSeq.PutInSequenceAndModifyState(appRange.Sequences);
        }

        private void RemoveSeqUser(object sender, GridViewEditableEventArgs e)
        {
            var seq = viewAppSeq.GetSelected<ApprovalPatternSeq>();
            var item = e.item as ApprovalPatternSeqUser;

            if (CancelAction(e, seq == null || item == null))
                return;

            // Same rule as for ranges: new approvers are dropped, while stored ones are only
            // marked removed.
            if (eState.stNew.Equals(item.StateRecord))
                seq.Approvers.Remove(item);
            else
                item.StateRecord = eState.stRemoved;
        }

        #endregion

        #region Fillings

        private void FillControls()
        {
            // An effective date of DateTime.MinValue counts as unset and is shown as the server's
            // current date.
            txtEffectiveDate.EditValue = DateTime.MinValue.Equals(_approvalPattern.EffectiveDate) ? DataBaseAdapter.GetServerDate() : _approvalPattern.EffectiveDate;
            isAutoCheck.Checked = _approvalPattern.IsAuto;
            hasRangeCheck.Checked = _approvalPattern.HasRange;
            hasRangeQueryCheck.Checked = _approvalPattern.HasQuery;
            FillRanges();
        }

        private void FillClass()
        {
            // Copies the header controls back into the pattern; Save calls it first, so the
            // controls take precedence over anything the handlers wrote.
            _approvalPattern.IsAuto = isAutoCheck.Checked;
            _approvalPattern.HasRange = hasRangeCheck.Checked;
            _approvalPattern.HasQuery = hasRangeQueryCheck.Checked;
            _approvalPattern.EffectiveDate = txtEffectiveDate.DateTime;
        }

        #endregion

        private void FormatRange(DI.Factory.DBContractOne db)
        {
            SetGridRange(db);
            // Adds the linked button that opens the query editor for a range.
            this.viewAppRange.Columns[ApprovalPatternRange.FieldsName.Description].SetLinkedButton(lnkQuery_OnClick);
            // The initial column set follows the stored query flag; later switches are made by the
            // check-box handlers.
            if (_approvalPattern.HasQuery)
            {
                SetGridRangeQueryVisibleAndEdit();
            }
            else
                SetGridRangeVisibleAndEdit();
        }

        private void SetGridRange(DI.Factory.DBContractOne db)
        {
            // Lookup settings for the range type column and the contract type column, both read
            // from the database context.
            var range = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalRangeType>(db, ApprovalPatternRange.FieldsName.ApprovalRangeTypeId, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.ID, TableAdapterDomain<ApprovalRangeTypeEnum>.FieldsName.Description);
            var ct = GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(db, Contract.FieldsName.ContractTypeId,
                TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);

            // Starts with an empty list; FillRanges later supplies the pattern's ranges.
            _rangeEdit = new GridViewEditable<ApprovalPatternRange>(viewAppRange, new List<ApprovalPatternRange>(), range, ct);
        }

        private void SetGridRangeVisibleAndEdit()
        {
            // Value-range mode: any-value flag, both bounds and range type, shown in this order
            // and editable.
            var fieldNames = new List<string>() { ApprovalPatternRange.FieldsName.AnyValue,ApprovalPatternRange.FieldsName.InitialValue,ApprovalPatternRange.FieldsName.EndValue, ApprovalPatternRange.FieldsName.ApprovalRangeTypeId };
            viewAppRange.SetAllVisible(false);
            viewAppRange.OrderByAndVisible(fieldNames);
            viewAppRange.SetEditable(fieldNames, true);
        }

        private void SetGridRangeQueryVisibleAndEdit()
        {
            // Query mode: description, contract type and range type replace the bound columns.
            var fieldNames = new List<string>() {ApprovalPatternRange.FieldsName.Description, ApprovalPatternRange.FieldsName.ContractTypeId, ApprovalPatternRange.FieldsName.ApprovalRangeTypeId};
            viewAppRange.SetAllVisible(false);
            viewAppRange.OrderByAndVisible(fieldNames);
            viewAppRange.SetEditable(fieldNames, true);
            // The contract type column stays hidden unless the pattern uses contract types.
            viewAppRange.Columns[ApprovalPatternRange.FieldsName.ContractTypeId].Visible = _approvalPattern.UseContractType();
        }

        private void FormatSeq()
        {
            _seqEdit = new GridViewEditable<ApprovalPatternSeq>(viewAppSeq, new List<ApprovalPatternSeq>());
            SetSeqColorColumns();
            SetGridSeqVisibleAndEdit();
        }

        private void SetGridSeqVisibleAndEdit()
        {
            // Color columns can be edited but are not in the visible list, so they are not shown.
            var fieldsNamesEdit = new List<string>() { ApprovalPatternSeq.FieldsName.Name, ApprovalPatternSeq.FieldsName.BackColor, ApprovalPatternSeq.FieldsName.ForeColor, ApprovalPatternSeq.FieldsName.ApproveLowerSequences };
            var fieldNamesVisible = new List<string>() { ApprovalPatternSeq.FieldsName.SeqId, ApprovalPatternSeq.FieldsName.Name, ApprovalPatternSeq.FieldsName.ApproveLowerSequences};
            
            if (_approvalPattern.IsPlaceContract())
            {
                // The signature column exists only for contract patterns. For other places it is
                // removed from the view entirely, so IsEditingUseSignProvider never matches there.
                fieldNamesVisible.Add(ApprovalPatternSeq.FieldsName.UseSignProvider);
                fieldsNamesEdit.Add(ApprovalPatternSeq.FieldsName.UseSignProvider);
            }
            else
                this.viewAppSeq.Columns.Remove(this.viewAppSeq.Columns[ApprovalPatternSeq.FieldsName.UseSignProvider]);

            viewAppSeq.SetEditable(fieldsNamesEdit, true);
            viewAppSeq.SetVisbleOnly(fieldNamesVisible);
        }

        private void SetSeqColorColumns()
        {
            // Colors are stored as integers and picked through a dialog; text entry is disabled on
            // the next line.
            var colorColumns = new RepositoryItemColorEdit()
            {
                StoreColorAsInteger = true,
                ShowColorDialog = true,
                TextEditStyle = TextEditStyles.Standard,
                ColorText = DevExpress.XtraEditors.Controls.ColorText.Native,

            };
            colorColumns.TextEditStyle = TextEditStyles.DisableTextEditor;
            // One shared repository item serves both color columns.
            viewAppSeq.Columns[ApprovalPatternSeq.FieldsName.BackColor].ColumnEdit = viewAppSeq.Columns[ApprovalPatternSeq.FieldsName.ForeColor].ColumnEdit = colorColumns;
            viewAppSeq.RowCellStyle += ViewAppSeq_RowCellStyle;
        }

        private void ViewAppSeq_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                // Exact type match, so only cells that use this color editor are painted.
                if (e.Column.RealColumnEdit.GetType() == typeof(RepositoryItemColorEdit))
                {
                    var colorValue = e.CellValue;
                    // Zero means no color is stored, and the cell keeps its default look.
                    if (colorValue.To<int>() == 0)
                        return;

                    Color color = System.Drawing.Color.FromArgb(colorValue.To<int>());
                    e.Appearance.BackColor = color;
                    // Back and fore colors are set to the same value, so the cell shows a plain
                    // swatch with no readable text.
                    e.Appearance.ForeColor = color;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        private void FormatSeqUser()
        {
            SetGridSeqUser();
            SetGridSeqUserVisibleAndEdit();
        }

        private void SetGridSeqUser()
        {
            // The approver column is a user-code editor bound to the UserName field.
            var userCode = _gridViewExtensionsHelper.RegularUserCodeExtension(ApprovalPatternSeqUser.FieldsName.UserName);
            _userEdit = new GridViewEditable<ApprovalPatternSeqUser>(viewAppSeqUser, new List<ApprovalPatternSeqUser>(), userCode);
        }

        private void SetGridSeqUserVisibleAndEdit()
        {
            // UserName is the only visible and editable approver column.
            var fieldNames = new List<string>() { ApprovalPatternSeqUser.FieldsName.UserName};
            viewAppSeqUser.SetEditable(fieldNames, true);
            viewAppSeqUser.SetVisbleOnly(fieldNames);
        }

        private void AddDefaultRangeIfNecessary()
        {
            // Adds a default range only for a manual pattern that has no ranges, then redraws the
            // grid.
            if (!_approvalPattern.IsAuto && _approvalPattern.Ranges.IsEmpty())
            {
                _approvalPattern.AddDefaultRange();
                FillRanges();
            }
        }

        private bool IsFocusedInitialValue()
        {
            // Each of these checks compares the focused column's field name with the range field
            // name.
            return ApprovalPatternRange.FieldsName.InitialValue.Equals(viewAppRange.FocusedColumn.FieldName);
        }

        private bool IsFocusedEndValue()
        {
            return ApprovalPatternRange.FieldsName.EndValue.Equals(viewAppRange.FocusedColumn.FieldName);
        }

        private bool IsFocusedAnyValue()
        {
            return ApprovalPatternRange.FieldsName.AnyValue.Equals(viewAppRange.FocusedColumn.FieldName);
        }

        private bool IsFocusedRangeType()
        {
            return viewAppRange.FocusedColumn.FieldName == ApprovalPatternRange.FieldsName.ApprovalRangeTypeId;
        }

        private void FillRanges()
        {
            // ToList builds a new list on each call, leaving out ranges marked removed.
            _rangeEdit.Lines = _approvalPattern.Ranges.Where(c => !eState.stRemoved.Equals(c.StateRecord)).ToList();
            _rangeEdit.FillAll();
        }

        private void FillSeqs(ApprovalPatternRange appRange)
        {
            _seqEdit.Lines = appRange.Sequences.Where(c => !eState.stRemoved.Equals(c.StateRecord)).ToList();
            _seqEdit.FillAll();
        }

        private void FillUsers()
        {
            // Returns without refreshing when no sequence is focused, so the approver grid keeps
            // its previous lines.
            var seq = viewAppSeq.GetSelected<ApprovalPatternSeq>();
            if (seq == null)
                return;

            _userEdit.Lines = seq.Approvers.Where(c => !eState.stRemoved.Equals(c.StateRecord)).ToList();
            _userEdit.FillAll();
        }

        /// <summary>
        /// Sets e.Cancel and returns the same value, so callers can write one guarded return.
        /// </summary>
        private bool CancelAction(GridViewEditableEventArgs e, bool cancel) => e.Cancel = cancel;

        private bool IsEditingUseSignProvider(GridView view)
        {
            return ApprovalPatternSeq.FieldsName.UseSignProvider.Equals(view.FocusedColumn.FieldName);
        }

        private void ShowApprovalQuery(ApprovalPatternRange range)
        {
            // The query editor is offered only in query mode.
            if (!hasRangeQueryCheck.Checked)
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Funcionalidade disponível apenas para processo de provação por consulta."), BoMessageTime.Second, BoStatusBarMessageType.smt_Error);
                return;
            }

            // Query fields, and the contract type when the pattern uses it, are validated before
            // the editor opens.
            range.ValidateQueryFields();
            if (_approvalPattern.UseContractType())
                range.ValidContractType();
            
            // With a flow the query form opens in use mode; otherwise it opens for update.
            var formMode = HasFlow ? BoFormMode.use : BoFormMode.updateNF;
            ApprovalQueyForm query = new ApprovalQueyForm(formMode, range, _approvalPattern.PlaceEnum);
            // Show is modeless, so this form stays usable while the query form is open.
            query.Show();
        }

        #region Buttons

        private void Save()
        {
            FillClass();
            // Must run after FillClass and before the switch, because it can move an unchanged
            // pattern to the modified state.
            SetStatusFromContractAmendment();
            // Only stNew and stEdited are persisted; any other state leaves the service untouched.
            switch (_approvalPattern.StateRecord)
            {
                case eState.stNew:
                    _patternService.Add(_approvalPattern);
                    break;

                case eState.stEdited:
                    _patternService.Update(_approvalPattern);
                    break;
            }
        }

        private void CmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless the user confirms saving.
                if (!FormHelpers.FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações?"))) return;
                Cursor = Cursors.WaitCursor;
                Save();
                // The dialog closes only after Save succeeds. If it throws, the error is shown and
                // the form stays open for correction.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // The cursor is restored whether saving succeeded, failed or was declined.
                Cursor = Cursors.Default;
            }
        }

        #endregion

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes with Cancel without reverting changes that the handlers already made to
                // the pattern object passed in.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #region Status

        /// <summary>
        /// Pushes child changes up to the pattern, because Save only acts on the pattern's own
        /// state: a pattern still at stNone is neither added nor updated. A range that is not
        /// stNone marks the pattern modified, and a query range is checked first through the range
        /// service. That check runs for every changed query range on each save.
        /// </summary>
        private void SetStatusFromContractAmendment()
        {
            foreach (ApprovalPatternRange item in _approvalPattern.Ranges)
            {
                if(!eState.stNone.Equals(item.StateRecord))
                {
                    if (item.ApprovalByQuery)
                        _approvalPatternRangeService.ValidateQuery(item);
                    _approvalPattern.SetModifyState();
                }

                // A changed sequence marks its range and the pattern. An unchanged sequence that
                // has any changed approver marks itself, its range and the pattern. For example,
                // adding one approver to an unchanged sequence marks all three levels modified.
                foreach (ApprovalPatternSeq seq in item.Sequences)
                {
                    if (!eState.stNone.Equals(seq.StateRecord))
                    {
                        item.SetModifyState();
                        _approvalPattern.SetModifyState();
                    }
                    else if (seq.Approvers.Any(c => !eState.stNone.Equals(c.StateRecord)))
                    {
                        seq.SetModifyState();
                        item.SetModifyState();
                        _approvalPattern.SetModifyState();
                    }
                }
            }
        }
        #endregion

        #region Translations

        /// <summary>
        /// Part of the language interface; it translates the captions of the listed controls.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();

            rangeStatic.SetText();
            seqStatic.SetText();
            userStatic.SetText();

            hasRangeCheck.SetText();
            isAutoCheck.SetText();
            staticText1.SetText();
            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Replaces the designer's date mask with the format for the current culture.
            txtEffectiveDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            // Update and updateNF share a caption; modes that are not listed leave the text
            // unchanged.
            switch (pBoFormMode)
            {
                case BoFormMode.ok:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;

                case BoFormMode.add:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;

                case BoFormMode.update:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;

                case BoFormMode.updateNF:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components container before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
