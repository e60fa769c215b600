/*
 * Lists e-mail templates created within a date range in an upper grid and, for the focused
 * template, its linked companies in a lower grid, with nav-bar and context-menu actions to add,
 * view, edit, remove, reload and open e-mail logs. The constructor builds the services, formats
 * both grids, sets the date range to the current month, loads the data and only then wires the
 * events. Moving focus in the template grid refills the company grid. Add and edit open
 * EmailManagerForm and refresh both grids when it closes with OK. When the form is first shown, it
 * may warn about a pending send failure and show a once-only SMTP notice.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.UserNotices;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Logs;
using ContractOne.UI.Properties;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;

#endregion

namespace ContractOne.UI.Settings.EmailManagers
{
    public partial class EmailManagerListForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        #region attributes

        /// <summary>
        /// Created once in the constructor and shared by every handler for the lifetime of the
        /// form.
        /// </summary>
        private IEmailService _emailService;
        private IEmailManagerService _emailManagerServ;
        private DI.Helpers.IDataBaseHelperRepository _dataBaseHelperRepository;
        private IUserNoticeService _userNoticeService;
        private DI.Settings.Emails.ISendFailureService _sendFailureService;

        #endregion

        #region constructors

        public EmailManagerListForm()
        {
            // Used only while the form is built, to format both grids.
            var db = new DBContractOne();
            _emailService = new EmailService();
            _dataBaseHelperRepository = new Infra.Helpers.DataBaseHelperRepository();
            // Built on the two instances created just above, so those lines must stay before this
            // one.
            _emailManagerServ = new EmailManagerService(_emailService, _dataBaseHelperRepository);
            _userNoticeService = new UserNoticeService();
            _sendFailureService = new SendFailureService();

            InitializeComponent();

            // Grids are formatted before any data is loaded, so their columns and the Id link
            // button already exist when rows arrive.
            FormatGridEmailManager(db);
            FormatGridEmailManagerCompany(db);
            // The date editors are filled before FillGrids because the template query reads them.
            FillControls();
            FillGrids();
            // Events are wired after the first fill, so that fill raises no handlers; FillGrids
            // fills the company grid itself.
            SetEvents();
            SetAllText();
            CreateContextMenus();

            // Deferred to Shown so the message boxes appear once the form is on screen.
            Shown += EmailManagerListForm_Shown;
        }

        private void EmailManagerListForm_Shown(object sender, EventArgs e)
        {
            // Unsubscribes first, so these checks run at most once for this form instance.
            Shown -= EmailManagerListForm_Shown;
            ShowLastSendFailure();
            ShowSmtpDeprecationNotice();
        }

        private void ShowLastSendFailure()
        {
            try
            {
                // A null or empty message means there is no pending failure, and nothing is shown.
                var message = _sendFailureService.GetPendingFailure();
                if (string.IsNullOrEmpty(message))
                    return;

                MessageBox(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void ShowSmtpDeprecationNotice()
        {
            try
            {
                // The notice is skipped entirely when OAuth2 is configured.
                if (Setting.GetSetting().UseOAuth2)
                    return;

                // ShouldShow and MarkAsShown share this key; changing it in only one place would
                // break the once-only behaviour.
                if (!_userNoticeService.ShouldShow("SmtpDeprecationEmailManager"))
                    return;

                MessageBox(
                    SmtpDeprecationNotice.GetMessage(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);

                // Marked only after the box is dismissed, so if anything earlier throws, the
                // notice is offered again next time.
                _userNoticeService.MarkAsShown("SmtpDeprecationEmailManager");
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        #region events

        private void SetEvents()
        {
            viewEmailManager.FocusedRowChanged += ViewUndertaking_FocusedRowChanged;
            navBarItemView.LinkClicked += NavBarItemView_LinkClicked;
            navBarItemNew.LinkClicked += NavBarItemNew_LinkClicked;
            navBarItemEdit.LinkClicked += NavBarItemEdit_LinkClicked;
            navBarItemRemove.LinkClicked += NavBarItemRemove_LinkClicked;
            navBarItemReload.LinkClicked += NavBarItemReload_LinkClicked;
            navBarItemCleanFilters.LinkClicked += NavBarItemCleanFilters_LinkClicked;
            navBarItemOrientation.LinkClicked += NavBarItemOrientation_LinkClicked;
            navBarItemSettingEmail.LinkClicked += NavBarItemSettingEmail_LinkClicked;
        }

        /// <summary>
        /// Every focus change in the template grid reloads the company grid for the newly focused
        /// row.
        /// </summary>
        private void ViewUndertaking_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridCompany();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemView_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowEmailManagerLinkedButton();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemNew_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowEmailManagerAdd();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemEdit_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowEmailManagerEdit();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemRemove_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                RemoveEmailManager();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                // RemoveEmailManager sets the wait cursor; resetting it here keeps it from
                // sticking when the delete or the refresh throws.
                Cursor = Cursors.Default;
            }
        }

        private void NavBarItemReload_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGrids();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void NavBarItemCleanFilters_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                // Unlike the other actions, a failure here goes to the status bar rather than to
                // an error dialog.
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        private void NavBarItemOrientation_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ChangeSplitContainerOrientation();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemSettingEmail_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Opened modeless and not tracked, so closing it does not refresh this list.
                var form = new EmailManagerSettingEmailForm();
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        #region grid

        private void FormatGridEmailManager(DBContractOne db)
        {
            SetGridEmailManager(db);
            // Only these six columns stay visible; Id is read-only and carries a link button that
            // opens the template in view mode.
            viewEmailManager.SetVisbleOnly(GetVisibleEmailManagerColumns());
            viewEmailManager.SetReadOnlyColumns(new List<string> { EmailManager.FieldsName.Id });
            viewEmailManager.Columns[EmailManager.FieldsName.Id].SetLinkedButton(LnkEmailManager_OnClick);
        }

        private void SetGridEmailManager(DBContractOne db)
        {
            // Pairs the AlertDateBaseType column with a domain table keyed by ID and described by
            // Description, and passes that pairing to FormatGrid.
            var formatGridParams = GridViewExtensionAdapter.CreateFormatGridParam<AlertDateBaseType>(
                db,
                EmailManager.FieldsName.AlertDateBaseType,
                Obberel.DI.TableAdapterDomain<AlertDateBaseTypeEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<AlertDateBaseTypeEnum>.FieldsName.Description
            );

            viewEmailManager.FormatGrid<EmailManager>(db, formatGridParams);
        }

        private List<string> GetVisibleEmailManagerColumns()
        {
            return new List<string>()
            {
                EmailManager.FieldsName.Id,
                EmailManager.FieldsName.Description,
                EmailManager.FieldsName.CreateDate,
                EmailManager.FieldsName.AlertDateBaseType,
                EmailManager.FieldsName.DaysToAlert,
                EmailManager.FieldsName.Inactive
            };
        }

        private void LnkEmailManager_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ShowEmailManagerLinkedButton();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FormatGridEmailManagerCompany(DBContractOne db)
        {
            // Needs no lookup parameters, unlike the template grid; only BPLId and BPLName stay
            // visible.
            viewCompany.FormatGrid<EmailManagerCompany>(db);
            viewCompany.SetVisbleOnly(GetVisibleCompanyColumns());
        }

        private List<string> GetVisibleCompanyColumns()
        {
            return new List<string>()
            {
                EmailManagerCompany.FieldsName.BPLId,
                EmailManagerCompany.FieldsName.BPLName
            };
        }

        private void FillGrids()
        {
            // Remembers the focused row so a reload keeps the user's place. Example: row 3 is
            // focused and the reload returns 5 rows; 5 > 3, so row 3 is focused again. If only 2
            // rows come back, focus stays where the new binding put it.
            var rowSelected = viewEmailManager.FocusedRowHandle;

            FillGridEmailManager();
            FillGridCompany();

            // When this changes the handle, GridView raises FocusedRowChanged, whose handler
            // reloads the companies for the restored row.
            if (viewEmailManager.RowCount > rowSelected)
                viewEmailManager.FocusedRowHandle = rowSelected;
        }

        private void FillGridEmailManager()
        {
            // The old binding is dropped before the new result is bound. Rows are shown newest id
            // first: ids 5, 12, 8 appear as 12, 8, 5.
            gridEmailManager.DataSource = null;
            gridEmailManager.DataSource = _emailManagerServ
                .GetAll(dtCreateDateStart.DateTime, dtCreateDateEnd.DateTime)
                .OrderByDescending(c => c.Id);
            viewEmailManager.BestFitColumns();
            viewEmailManager.RefreshData();
        }

        private void FillGridCompany()
        {
            // Cleared before the selection check so that, with no focused template, the grid shows
            // nothing instead of the previous template's companies.
            gridCompany.DataSource = null;

            // With false, this returns null instead of throwing when no row is selected.
            var emailManager = GetSelectedEmailManager(false);
            if (emailManager == null)
                return;

            gridCompany.DataSource = _emailManagerServ
                .GetEmailManagerCompaniesBy(emailManager.Id);
            viewCompany.BestFitColumns();
            viewCompany.RefreshData();
        }

        #endregion

        #region controls

        private void FillControls()
        {
            FillDateParamsDefault();
        }

        private void ShowEmailManagerLinkedButton()
        {
            var emailManagerSelected = GetSelectedEmailManager(true);
            // Reloads the template by its key rather than using the grid row, then fills its
            // companies so the form can show them.
            var emailManager = _emailManagerServ.GetByKey(emailManagerSelected.Id);
            emailManager.FillCompanies();

            // View mode does not subscribe to FormClosed, so closing this form never refreshes the
            // grids.
            var form = new EmailManagerForm(BoFormMode.fm_VIEW_MODE, emailManager);
            form.Show();
        }

        private void ShowEmailManagerAdd()
        {
            var emailManager = DBContractOne.CreateObject<EmailManager>();
            emailManager.StateRecord = Obberel.DI.eState.Add;
            var form = new EmailManagerForm(BoFormMode.fm_ADD_MODE, emailManager);
            form.Show();
            // Subscribing after Show is enough, because a modeless form can only close on a later
            // turn of the message loop.
            form.FormClosed += Form_FormClosed;
        }

        private void ShowEmailManagerEdit()
        {
            var emailManagerSelected = GetSelectedEmailManager(true);
            var emailManager = _emailManagerServ.GetByKey(emailManagerSelected.Id);
            emailManager.FillCompanies();

            var form = new EmailManagerForm(BoFormMode.fm_EDIT_MODE, emailManager);
            form.Show();
            form.FormClosed += Form_FormClosed;
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as EmailManagerForm;

            // Refreshes only when the child closed with OK and this list is still alive; if the
            // list closed first, its grids are disposed and must not be refilled.
            if (!DialogResult.OK.Equals(form.DialogResult) || IsDisposed)
                return;

            FillGrids();
            MessageSuccessOnStatusBar();
        }

        private void CleanFilters()
        {
            // Only resets the dates; the grids keep their rows until Reload or another call to
            // FillGrids.
            FillDateParamsDefault();
        }

        private void FillDateParamsDefault()
        {
            // .Date drops the time part, so the range runs from midnight on the first day to
            // midnight on the last day of the current month, for example the 1st through the 30th
            // in a 30-day month.
            dtCreateDateStart.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth().Date;
            dtCreateDateEnd.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth().Date;
        }

        private void ChangeSplitContainerOrientation()
        {
            // Each click flips the layout; the designer starts it with Horizontal set to false.
            spliContainerGrids.Horizontal = !spliContainerGrids.Horizontal;
        }

        private void RemoveEmailManager()
        {
            // The permission check comes before the confirmation prompt.
            Permission.HasPermission(Security.EmailManagerDelete, Obberel.DI.B1.UserPermissions.PermissionType.bo_Remove);

            if (!FormHelper.UserConfirm(this, "Deseja remover o registro selecionado?".i18n()))
                return;

            // The wait cursor is set only after the user confirms; the click handler restores it.
            Cursor = Cursors.WaitCursor;
            // Throws a localized message when nothing is selected, and the caller reports it.
            var emailManager = GetSelectedEmailManager(true);
            _emailManagerServ.Delete(emailManager);
            FillGrids();
            MessageSuccessOnStatusBar();
        }

        /// <summary>
        /// Shared by every action that needs the focused template. With showException true, a
        /// missing selection becomes an exception with a localized message, which the calling
        /// handler shows as an error dialog.
        /// </summary>
        private EmailManager GetSelectedEmailManager(bool showException = true)
        {
            var emailManager = viewEmailManager.GetSelected<EmailManager>();
            if (emailManager == null && showException)
                throw new Exception("Nenhuma linha selecionada".i18n());

            return emailManager;
        }

        private void MessageSuccessOnStatusBar()
        {
            SetTextOnStatusBar("Operação realizada com sucesso!".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CreateContextMenus()
        {
            var groupEmailManagers = new List<DevExpress.XtraNavBar.NavBarGroup>
            {
                navBarGroupEmailManagers
            };

            var contextMenu = new ContextMenuHelper();
            contextMenu.CreateContextMenuByNavGroup(gridEmailManager, viewEmailManager, groupEmailManagers);

            var oMenuLogEmail = new ToolStripMenuItem(
               "Log de e-mails",
               Resources.BO_FileAttachment,
               OpenLogEmail_Click);

            // Appended after the helper call, so it joins the menu built from the nav group's
            // items.
            viewEmailManager.GridControl.ContextMenuStrip.Items.Add(oMenuLogEmail);
        }

        private void OpenLogEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the selection directly rather than through GetSelectedEmailManager, and
                // uses its own message text.
                var selected = viewEmailManager.GetSelected<EmailManager>();

                if (selected == null)
                    throw new System.Exception("Nenhuma Linha Foi Selecionada.");

                var form = new EmailLogForm(selected.Id);
                // Modal and owned by this form, so the list stays blocked until the log window
                // closes.
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// The designer wires the OK button's Click to this handler; it closes the form with OK as
        /// its result.
        /// </summary>
        private void cmdOk_Click_1(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Applies localized text to the form, labels, button and nav items, then sets both date
        /// masks from the current culture's name, such as pt-BR.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            navBarItemSettingEmail.SetCaption();
            cmdOk.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();
            navBarItemOrientation.SetCaption();
            navBarItemCleanFilters.SetCaption();
            navBarItemRemove.SetCaption();
            navBarItemReload.SetCaption();
            navBarItemEdit.SetCaption();
            navBarItemView.SetCaption();
            navBarItemNew.SetCaption();
            navBarUndertaking.SetText();
            navBarGroupEmailManagers.SetCaption();

            //mask data
            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            dtCreateDateStart.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
            dtCreateDateEnd.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        #endregion
    }
}
