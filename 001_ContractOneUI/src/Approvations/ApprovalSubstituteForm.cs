/*
 * Lists approval-substitute records in a DevExpress grid and lets the user add rows, choose the
 * approver and the substitute from user lists, set a date range, an active flag and places, then
 * save every row through IApprovalSubstituteService. The constructor checks read permission, wraps
 * the view in a GridViewEditable, attaches choose-from-list helpers to the code and name columns,
 * loads the rows and then wires the events. Any edit marks its row modified and moves the OK
 * button into update mode, so the next click saves instead of closing. Each row's StateRecord
 * decides what can be edited, removed or logged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Collections.Generic;
using Obberel.DI.B1.Users;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI;
using Obberel.DI.Logs;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using Obberel.Framework;
using Obberel.DI.B1.Departments;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Verifications;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using ContractOne.UI.Logs;
using ContractOne.UI.Properties;
using ContractOne.UI.FormHelpers;
using static ContractOne.Common.Localizations.LanguageExtension;


namespace ContractOne.UI.Approvations
{
    public partial class ApprovalSubstituteForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Value of the user GROUPS column that is filtered out of both user lookups with a
        /// Different condition.
        /// </summary>
        private const short REGULAR_GROUP = 0;
        /// <summary>
        /// Pairs the grid view with the list of rows; its Lines is what gets marked, filtered and
        /// handed to the service on save.
        /// </summary>
        private GridViewEditable<ApprovalSubstitute> _gridViewAppSubstitute;
        private IApprovalSubstituteService _appSubstServ;
        /// <summary>
        /// Read once at construction; used for the initial lookup queries and for rebuilding them
        /// on each lookup.
        /// </summary>
        private string _companyDb;

        public ApprovalSubstituteForm()
        {
            // Runs before any service call or data load.
            Permission.HasPermission(Security.ApprovalSubstitute, PermissionType.Read, true);
            _companyDb = Program.GetCompanyDb();
            _appSubstServ = new ApprovalSubstituteService();

            // The order below matters: the grid wrapper and its columns must exist before the
            // lookups index them by field name. The checkbox is set in FormatControls before
            // SetEvents, so its CheckedChanged handler does not run during construction, and the
            // first load uses the checked (filtered) query. The pattern column is added last so it
            // can be placed after the DateEnd column.
            InitializeComponent();
            FormatGridAppSubstitute();
            CreateChooseUserApproval(_companyDb);
            CreateChooseUserSubstitute(_companyDb);
            FormatControls();
            FillGridAppSubstitute();
            SetEvents();
            SetAllText();
            AddColumnPatterns();
        }

        private void SetEvents()
        {
            chkHideLines.CheckedChanged += ChkHideLines_CheckedChanged;
            _gridViewAppSubstitute.OnAddList += _gridViewAppSubstitute_OnAddList;
            _gridViewAppSubstitute.OnChangeList += _gridViewAppSubstitute_OnChangeList;
            _gridViewAppSubstitute.OnRemoveList += _gridViewAppSubstitute_OnRemoveList;
            viewAppSubstPattern.CellValueChanged += ViewAppSubstPattern_CellValueChanged;
            viewAppSubstPattern.ValidatingEditor += ViewAppSubstPattern_ValidatingEditor;
            viewAppSubstPattern.ShowingEditor += ViewAppSubstPattern_ShowingEditor;
            viewAppSubstPattern.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
        }

        private void ChkHideLines_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloading replaces every row, so unsaved edits would be lost; the user is asked
                // first only when the form is in add or update mode.
                if (FormHelper.IsFormAddOrUpdate(this) && !FormHelper.UserConfirm(this, i18n("Se continuar irá perder os dados não salvos, deseja continuar?")))
                {
                    // The handler is detached while the checkbox is flipped back, otherwise
                    // undoing the click would raise this event again and repeat the prompt.
                    chkHideLines.CheckedChanged -= ChkHideLines_CheckedChanged;
                    chkHideLines.Checked = !chkHideLines.Checked;
                    chkHideLines.CheckedChanged += ChkHideLines_CheckedChanged;
                    return;
                }
                // After the reload the grid matches the database again, so the OK button goes back
                // to plain OK mode.
                FillGridAppSubstitute();
                UpdateFormMode(cmdOk, BoFormMode.afm_Ok);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Gives a new row today's server date as start and end and puts the form in update mode; a
        /// failure cancels the add.
        /// </summary>
        private void _gridViewAppSubstitute_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    return;

                SetDateStartAndDateEnd(approvalSubstitute);
                SetUpdateFormMode(approvalSubstitute);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void _gridViewAppSubstitute_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    return;

                SetUpdateFormMode(approvalSubstitute);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _gridViewAppSubstitute_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    throw new Exception(i18n("Nenhuma linha selecionada"));
                
                // Rows already saved cannot be removed, only deactivated; the removal is cancelled
                // and the reason shown in the status bar.
                if (!Verify.IsEqualStateRecord(approvalSubstitute, eState.Insert))
                {
                    e.Cancel = true;
                    this.SetTextOnStatusBar(i18n("Não é permitido remover após configuração adicionada."), 
                        BoMessageTime.ERROR, BoStatusBarMessageType.smt_Error);
                    return;
                }

                // A row that was never saved is taken out of Lines, so it is not sent to the
                // service on save.
                if (eState.Insert.Equals(approvalSubstitute.StateRecord))
                    _gridViewAppSubstitute.Lines.Remove(approvalSubstitute);
                else
                    approvalSubstitute.StateRecord = eState.Delete;

                UpdateFormMode(cmdOk, BoFormMode.afm_Update);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any cell edit on a row marks it modified and switches the OK button to update.
        /// </summary>
        private void ViewAppSubstPattern_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute != null)
                    SetUpdateFormMode(approvalSubstitute);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Keeps DateStart no later than DateEnd by checking the value being typed against the
        /// row's other date. Example: with DateEnd on day 10, entering day 12 as start is rejected;
        /// with DateStart on day 10, entering day 8 as end is rejected. The message becomes the
        /// editor's error text and Valid=false keeps the editor open.
        /// </summary>
        private void ViewAppSubstPattern_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    return;

                if (IsEditingDateStart() && e.Value.To<DateTime>() > approvalSubstitute.DateEnd)
                    throw new Exception(i18n("Data inicial não pode ser superior a data final"));

                if (IsEditingDateEnd() && e.Value.To<DateTime>() < approvalSubstitute.DateStart)
                    throw new Exception(i18n("Data final não pode ser inferior a data inicial"));
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        private void ViewAppSubstPattern_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    e.Cancel = true;

                // Active and Pattern can be opened on any row; every other editable column only on
                // rows still in Insert state, so saved rows can only be toggled or have places
                // viewed.
                e.Cancel = !IsEditingActive()
                    && !IsEditingPattern()
                    && !Verify.IsEqualStateRecord(approvalSubstitute, eState.Insert);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no row under the menu, the message is shown as an error instead of changing
                // any item.
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    throw new Exception(i18n("Nenhuma linha selecionada"));

                // Saved rows get the first context menu item disabled; new rows get it enabled.
                ContextMenuStrip contextMenuStrip = sender as ContextMenuStrip;
                contextMenuStrip.Items[0].Enabled = Verify.IsEqualStateRecord(approvalSubstitute, eState.Insert);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The wrapper is created first, then date formats, then the visible and editable column
        /// lists are applied in that order.
        /// </summary>
        private void FormatGridAppSubstitute()
        {
            SetGridAppSubstitute();
            FormatColumns();
            viewAppSubstPattern.SetVisbleOnly(GetVisibleAppSubstituteColumns());
            viewAppSubstPattern.SetEditableOnly(GetEditableAppSubstituteColumns());
        }

        private void SetGridAppSubstitute()
        {
            // Starts with an empty list and no value lookups; FillGridAppSubstitute replaces Lines
            // with the real data.
            _gridViewAppSubstitute = new GridViewEditable<ApprovalSubstitute>(viewAppSubstPattern,
                new List<ApprovalSubstitute>(), Array.Empty<KeyValuePair<string, Dictionary<object, string>>>());
        }

        private void FormatColumns()
        {
            // CreateDate and UpdateDate are shown with time down to the minute.
            GridViewFormatHelper.FormatDateColumn(viewAppSubstPattern, "dd/MM/yyyy HH:mm", new string[]
            {
                ApprovalSubstitute.FieldsName.CreateDate,
                ApprovalSubstitute.FieldsName.UpdateDate
            });
        }

        private void SetLinkedButtons()
        {
            viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserApprovalCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserSubstituteCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
        }

        /// <summary>
        /// Id and the audit fields (CreateDate, UpdateDate, UserName) are shown but left out of the
        /// editable list below. The Pattern column is in neither list; AddColumnPatterns adds it
        /// separately.
        /// </summary>
        private List<string> GetVisibleAppSubstituteColumns()
        {
            return new List<string>
            {
                ApprovalSubstitute.FieldsName.Id,
                ApprovalSubstitute.FieldsName.UserApprovalCode,
                ApprovalSubstitute.FieldsName.UserApprovalName,
                ApprovalSubstitute.FieldsName.UserSubstituteCode,
                ApprovalSubstitute.FieldsName.UserSubstituteName,
                ApprovalSubstitute.FieldsName.DateStart,
                ApprovalSubstitute.FieldsName.DateEnd,
                ApprovalSubstitute.FieldsName.Active,
                ApprovalSubstitute.FieldsName.CreateDate,
                ApprovalSubstitute.FieldsName.UpdateDate,
                ApprovalSubstitute.FieldsName.UserName
            };
        }

        private List<string> GetEditableAppSubstituteColumns()
        {
            return new List<string>
            {
                ApprovalSubstitute.FieldsName.UserApprovalCode,
                ApprovalSubstitute.FieldsName.UserApprovalName,
                ApprovalSubstitute.FieldsName.UserSubstituteCode,
                ApprovalSubstitute.FieldsName.UserSubstituteName,
                ApprovalSubstitute.FieldsName.DateStart,
                ApprovalSubstitute.FieldsName.DateEnd,
                ApprovalSubstitute.FieldsName.Active
            };
        }

        /// <summary>
        /// Binds a user lookup to the approver code and name columns: a picked record's USER_CODE
        /// goes to the code column and U_NAME to the name column. The query built here is replaced
        /// on every lookup by ChooseUserApproval_BeforeTryGetRecord.
        /// </summary>
        private void CreateChooseUserApproval(string companyDb)
        {
            TableQuery tableQuery = _appSubstServ.GetUsersQuery(companyDb, "N");

            ChooseFromListHelper chooseFromListHelper = new ChooseFromListHelper(
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserApprovalCode],
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserApprovalName],
                tableQuery,
                User.FieldsName.USER_CODE,
                User.FieldsName.U_NAME,
                i18n("Usuários"));

            chooseFromListHelper.VisbleColumns.Add(User.FieldsName.USER_CODE);
            chooseFromListHelper.VisbleColumns.Add(User.FieldsName.U_NAME);
            chooseFromListHelper.VisbleColumns.Add(User.FieldsName.Locked);
            chooseFromListHelper.VisbleColumns.Add(Department.FieldsName.Name);

            chooseFromListHelper.BeforeTryGetRecord += ChooseUserApproval_BeforeTryGetRecord;
            chooseFromListHelper.AfterTryGetRecord += ChooseUserApproval_AfterTryGetRecord;
        }

        /// <summary>
        /// Builds a fresh query on each lookup, so conditions do not pile up across lookups. It
        /// leaves out the user currently set as approver on the selected row, and users whose
        /// GROUPS equals REGULAR_GROUP. Example: if the row's approver code is A, the list offers
        /// every other user not in group 0.
        /// </summary>
        private void ChooseUserApproval_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ChooseFromListHelper listHelper = sender as ChooseFromListHelper;
                TableQuery tableQuery = _appSubstServ.GetUsersQuery(_companyDb, "N");
                User user = new User(Program.GetCompanyDb());
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();

                if (approvalSubstitute != null && !string.IsNullOrEmpty(approvalSubstitute.UserApprovalCode))
                    tableQuery.Where.Add(new QueryParam(user.Collumns[User.FieldsName.USER_CODE], eCondition.NotEqual, approvalSubstitute.UserApprovalCode));

                tableQuery.Where.Add(new QueryParam(user.Collumns[User.FieldsName.GROUPS], eCondition.Different, REGULAR_GROUP));
                listHelper.Query = tableQuery;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Copies the picked user into the row, then adds the row to Lines when it is not there
        /// yet, so Save receives it; new rows also get their default dates here.
        /// </summary>
        private void ChooseUserApproval_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    return;

                approvalSubstitute.UserApprovalCode = e.Record[User.FieldsName.USER_CODE].ToString();
                approvalSubstitute.UserApprovalName = e.Record[User.FieldsName.U_NAME].ToString();

                if (!_gridViewAppSubstitute.Lines.Contains(approvalSubstitute))
                    _gridViewAppSubstitute.Lines.Add(approvalSubstitute);

                SetDateStartAndDateEnd(approvalSubstitute);
                SetUpdateFormMode(approvalSubstitute);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same setup as the approver lookup, bound to the substitute code and name columns.
        /// </summary>
        private void CreateChooseUserSubstitute(string companyDb)
        {
            TableQuery tableQuery = _appSubstServ.GetUsersQuery(companyDb, "N");

            ChooseFromListHelper chooseFromListHelper = new ChooseFromListHelper(
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserSubstituteCode],
                viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.UserSubstituteName],
                tableQuery,
                User.FieldsName.USER_CODE,
                User.FieldsName.U_NAME,
                i18n("Usuários"));

            chooseFromListHelper.VisbleColumns.Add(User.FieldsName.USER_CODE);
            chooseFromListHelper.VisbleColumns.Add(User.FieldsName.U_NAME);
            chooseFromListHelper.VisbleColumns.Add(User.FieldsName.Locked);
            chooseFromListHelper.VisbleColumns.Add(Department.FieldsName.Name);

            chooseFromListHelper.BeforeTryGetRecord += ChooseUserSubstitute_BeforeTryGetRecord;
            chooseFromListHelper.AfterTryGetRecord += ChooseUserSubstitute_AfterTryGetRecord;
        }

        /// <summary>
        /// Mirrors the approver filter, excluding the row's current substitute and users in group
        /// 0.
        /// </summary>
        private void ChooseUserSubstitute_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ChooseFromListHelper listHelper = sender as ChooseFromListHelper;
                TableQuery tableQuery = _appSubstServ.GetUsersQuery(_companyDb, "N");
                User user = new User(Program.GetCompanyDb());
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();

                if (approvalSubstitute != null && !string.IsNullOrEmpty(approvalSubstitute.UserSubstituteCode))
                    tableQuery.Where.Add(new QueryParam(user.Collumns[User.FieldsName.USER_CODE], eCondition.NotEqual, approvalSubstitute.UserSubstituteCode));

                tableQuery.Where.Add(new QueryParam(user.Collumns[User.FieldsName.GROUPS], eCondition.Different, REGULAR_GROUP));
                listHelper.Query = tableQuery;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same steps as the approver lookup's result handler, but fills the substitute fields.
        /// </summary>
        private void ChooseUserSubstitute_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ApprovalSubstitute approvalSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (approvalSubstitute == null)
                    return;

                approvalSubstitute.UserSubstituteCode = e.Record[User.FieldsName.USER_CODE].ToString();
                approvalSubstitute.UserSubstituteName = e.Record[User.FieldsName.U_NAME].ToString();

                if (!_gridViewAppSubstitute.Lines.Contains(approvalSubstitute))
                    _gridViewAppSubstitute.Lines.Add(approvalSubstitute);

                SetDateStartAndDateEnd(approvalSubstitute);
                SetUpdateFormMode(approvalSubstitute);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// AllowEdit lets the cell's editor and its button open, while ReadOnly stops typing a
        /// value, so the column is changed only through the place selection form.
        /// </summary>
        private void AddColumnPatterns()
        {
            GridColumn columnPattern = new GridColumn
            {
                FieldName = ApprovalSubstitute.FieldsName.Pattern,
                Caption = ApprovalSubstitute.FieldsDescription.Pattern,
                Visible = true,
                OptionsColumn =
                {
                    AllowEdit = true,
                    ReadOnly = true
                }
            };

            viewAppSubstPattern.Columns.Add(columnPattern);
            viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.Pattern].SetLinkedButton(AppSubstPatternFormDefLinkedButtonClick, false);
            // Places the column right after DateEnd: if DateEnd is at visible index 6, Pattern
            // goes to 7.
            columnPattern.VisibleIndex = viewAppSubstPattern.Columns[ApprovalSubstitute.FieldsName.DateEnd].VisibleIndex + 1;
        }

        /// <summary>
        /// Fills dates only on new rows whose start is still DateTime.MinValue, so dates the user
        /// already chose are kept. Start and end both get the server's date with the time cut off,
        /// so the one-day range passes the start/end validation. Both the add-row and lookup
        /// handlers call this, so a row gets its default the first time either happens.
        /// </summary>
        private void SetDateStartAndDateEnd(ApprovalSubstitute appSubstitute)
        {
            if (DateTime.MinValue.Equals(appSubstitute.DateStart) && eState.Insert.Equals(appSubstitute.StateRecord))
                appSubstitute.DateEnd = appSubstitute.DateStart = DataBaseAdapter.GetServerDate().Date;
        }

        /// <summary>
        /// Opens the place selection for the selected row, which needs an approver first. New rows
        /// open it editable; saved rows only in view mode. The row's current place IDs are passed
        /// in as the starting selection.
        /// </summary>
        private void AppSubstPatternFormDefLinkedButtonClick(object sender, ButtonPressedEventArgs buttonPressedEventArgs)
        {
            try
            {
                ApprovalSubstitute appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute == null)
                    return;

                if (string.IsNullOrEmpty(appSubstitute.UserApprovalCode))
                    throw new Exception(i18n("Informe um aprovador"));

                BoFormMode boFormMode = eState.Insert.Equals(appSubstitute.StateRecord) 
                    ? BoFormMode.afm_Update 
                    : BoFormMode.afm_View;

                IEnumerable<int> selectPlaces = appSubstitute.Places.Select(c => c.PlaceId);
                ApprovalPlaceSelectionForm form = new ApprovalPlaceSelectionForm(boFormMode, selectPlaces);
                // The form is modeless, so the result is handled on close; IsDisposed guards
                // against this form having been closed in the meantime. Only an OK result changes
                // the row's places and marks it modified.
                form.Show();
                form.FormClosed += (s, e) =>
                {
                    if (!IsDisposed && form != null && DialogResult.OK.Equals(form.DialogResult))
                    {
                        appSubstitute.AddOrRemoveAppSubstitutePlace(form.ApprovalPlacesSelecteds);
                        SetUpdateFormMode(appSubstitute);
                    }
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void CreateContextViewLineLog()
        {
            // Appended after the menu's existing items, so the first item toggled in
            // ContextMenuStrip_Opening stays the same.
            viewAppSubstPattern.GridControl.ContextMenuStrip.Items.Add(i18n("Visualizar Log"), Resources.logicon, MenuShowMsrLineLog);
        }

        /// <summary>
        /// Opens the change log for a saved row; new rows have no stored history and are ignored
        /// without a message.
        /// </summary>
        private void MenuShowMsrLineLog(object sender, EventArgs e)
        {
            try
            {
                ApprovalSubstitute appSubstitute = viewAppSubstPattern.GetSelected<ApprovalSubstitute>();
                if (appSubstitute == null || eState.Insert.Equals(appSubstitute.StateRecord))
                    return;

                TableAdapterLog adapterLog = new TableAdapterLog(appSubstitute);
                ChangeLogForm form = new ChangeLogForm(adapterLog);
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatControls()
        {
            CreateContextViewLineLog();
            // Set while no handler is attached, so the first load uses the checked (filtered)
            // query without a prompt.
            chkHideLines.Checked = true;
        }

        /// <summary>
        /// When checked, loads through GetByDateEnd, matching the checkbox text about hiding rows
        /// whose end date is before the system date; otherwise loads every record. Each row's
        /// places are loaded one call per row before the list replaces Lines and the grid is
        /// refilled.
        /// </summary>
        private void FillGridAppSubstitute()
        {
            List<ApprovalSubstitute> approvalSubstitutes = chkHideLines.Checked
                ? _appSubstServ.GetByDateEnd()
                : _appSubstServ.GetAll();

            approvalSubstitutes.ForEach(c => c.FillPlaces());
            _gridViewAppSubstitute.Lines = approvalSubstitutes;
            _gridViewAppSubstitute.FillAll();

            viewAppSubstPattern.BestFitColumns();
        }

        /// <summary>
        /// These helpers compare the focused column's field name, so they assume a column has focus
        /// while an editor opens or validates.
        /// </summary>
        private bool IsEditingDateStart() => viewAppSubstPattern.FocusedColumn.FieldName
            .Equals(ApprovalSubstitute.FieldsName.DateStart);

        private bool IsEditingDateEnd() => viewAppSubstPattern.FocusedColumn.FieldName
            .Equals(ApprovalSubstitute.FieldsName.DateEnd);

        private bool IsEditingActive() => viewAppSubstPattern.FocusedColumn.FieldName
            .Equals(ApprovalSubstitute.FieldsName.Active);

        private bool IsEditingPattern() => viewAppSubstPattern.FocusedColumn.FieldName
            .Equals(ApprovalSubstitute.FieldsName.Pattern);

        /// <summary>
        /// Marks the row modified, moves the form to update mode and relabels the OK button, which
        /// makes the next OK click save.
        /// </summary>
        private void SetUpdateFormMode(ApprovalSubstitute row)
        {
            row.SetModifyState();
            UpdateFormMode(cmdOk, BoFormMode.afm_Update);
            
            SetTextButtonTranslation(cmdOk, BoFormMode.afm_Update);
        }

        /// <summary>
        /// Checked at save time against the pending rows: new rows need the add permission and
        /// updated rows the activation permission.
        /// </summary>
        private void ValidPermissions()
        {
            if (_gridViewAppSubstitute.Lines.Any(c => eState.Insert.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ApprovalSubstituteAdd, PermissionType.Read, true);

            if (_gridViewAppSubstitute.Lines.Any(c => eState.Update.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ApprovalSubstituteActive, PermissionType.Read, true);
        }

        /// <summary>
        /// Runs only after the user confirms; permissions are checked before the cursor changes or
        /// anything is sent. Only changed rows get the company database name, but the whole Lines
        /// list goes to the service. The wait cursor set here is reset in cmdOk_Click's finally
        /// block.
        /// </summary>
        private void Save()
        {
            bool confirmSave = FormHelper.UserConfirm(this, i18n("Deseja salvar as alterações?"));
            if (!confirmSave)
                return;

            ValidPermissions();
            Cursor = Cursors.WaitCursor;

            string companyDb = Program.GetCompanyDb();
            _gridViewAppSubstitute.Lines
                .Where(c => !eState.Nothing.Equals(c.StateRecord))
                .ToList().ForEach(c => c.DBName = companyDb);

            _appSubstServ.Save(_gridViewAppSubstitute.Lines.ToList());
            UpdateFormMode(cmdOk, BoFormMode.afm_Ok);
            ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
        }
        /// <summary>
        /// In add or update mode the click saves and the form stays open; otherwise it closes with
        /// an OK result. The finally block restores the cursor after a save, an early return or an
        /// error.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAddOrUpdate(this))
                {
                    Save();
                    return;
                }

                DialogResult = DialogResult.OK;
                Close();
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

        /// <summary>
        /// Closes without saving and without asking about pending edits.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Applies the current language to the form, the checkbox, both buttons and the grid's
        /// popup menu.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            chkHideLines.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();
            viewAppSubstPattern.LocalizePopUpMenu();
        }

        /// <summary>
        /// Only OK and update modes change the label; any other mode leaves the text as it is.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.afm_Ok:
                    pButton.Text = i18n("&OK");
                    break;

                case BoFormMode.afm_Update:
                    pButton.Text = i18n("&Atualizar");
                    break;
            }
        }
    }
}
