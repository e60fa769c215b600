/*
 * Edits one email template record in a dialog and saves it through the email manager service. The
 * constructor checks permission, builds the services, sets up the company grid and the alert date
 * base combo, maps entity fields to controls, fills them, and then sets form mode, read-only
 * state, handlers and the alert-type rules. Edits flow back into the shared _emailManager in three
 * ways: bound-control changes call SetUpdateFormMode, grid add, remove and choose events change
 * _emailManager.Companies and row states, and the custom query waits in _customQuery. On OK, Save
 * copies controls and query into the entity, raises its state if any company row changed, checks
 * the add or edit permission, and calls the service.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.EmailManagers.Results;
using ContractOne.DI.Settings.Emails;
using ContractOne.Infra.Helpers;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using Obberel.Framework;
using Obberel.DI;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Obberel.UI.Helpers.FormBindExtention;
using static Obberel.UI.Helpers.Extentions.GridViewExtension;

namespace ContractOne.UI.Settings.EmailManagers
{
    public partial class EmailManagerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Maps entity field names to their controls. SetBinds fills it once, and it is then used
        /// to load values in FillControls, to read them back in Save and to enable controls in
        /// SetControlsReadOnly. Dictionary.Add throws if a field name is added twice.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();

        private IEmailService _emailService;
        private IEmailManagerService _emailManagerServ;
        private EmailManager _emailManager;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        /// <summary>
        /// Holds the custom query text, which has no bound control. It is loaded from the entity
        /// with null turned into empty, replaced only by the custom query dialog, and written back
        /// in Save. Because it starts empty, the Equals call in btnCustomQuery_Click needs no null
        /// check.
        /// </summary>
        private string _customQuery = string.Empty;

        public EmailManagerForm(BoFormMode formMode, EmailManager emailManager)
        {
            Obberel.UI.Permissions.Permission.HasPermission(Security.EmailManager, Obberel.DI.B1.UserPermissions.PermissionType.Include, true);

            DBContractOne db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            _emailService = new EmailService();
            _dataBaseHelperRepository = new DataBaseHelperRepository();
            _emailManagerServ = new EmailManagerService(_emailService, _dataBaseHelperRepository);
            _emailManager = emailManager;
            // The controls must exist before the calls below, which read and configure them.
            InitializeComponent();

            // Order matters here. The grid helper is created before FormatControls looks up grid
            // columns by name, and binds are set before FillControls reads through them. Form mode
            // is set before SetControlsReadOnly and SetControlsByAlertDateBaseType, since both ask
            // FormHelper.IsFormAddOrUpdate.
            FormatGridCompany();
            FormatControls(db, companyDb);
            SetAllText();
            SetBinds();
            FillControls();

            base.UpdateFormMode(cmdOk, formMode);
            SetTextButtonTranslation(cmdOk, formMode);
            SetControlsReadOnly();
            // Grid and text handlers are attached only after filling, so loading values does not
            // go through them. FillControls sets the two counters directly instead.
            SetEvents();
            // Applies the rules for the loaded alert type. For the days box and the recurrent
            // check, this replaces the Enabled state that SetControlsReadOnly set through the
            // binds.
            SetControlsByAlertDateBaseType();
        }

        private void SetEvents()
        {
            _gridViewEditCompany.OnAddList += _gridViewEditCompany_OnAddList;
            _gridViewEditCompany.OnRemoveList += _gridViewEditCompany_OnRemoveList;
            viewgridCompany.CellValueChanged += ViewgridCompany_CellValueChanged;
            txtCustomSubject.TextChanged += TxtCustomSubject_TextChanged;
            memoCustomMessage.TextChanged += MemoCustomMessage_TextChanged;
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
            cbAlertDateBaseType.SelectedValueChanged += CbAlertDateBaseType_SelectedValueChanged;
        }

        private void CbAlertDateBaseType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlsByAlertDateBaseType();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void PictureInfo_Click(object sender, EventArgs e)
        {
            try
            {
                InformationForm information = new InformationForm(GetTemplateTagsByAlertDateBaseType());
                information.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void _gridViewEditCompany_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                // A new grid row is appended to the entity's company list; with no selected row
                // nothing happens.
                var emailManagerCompany = viewgridCompany.GetSelected<EmailManagerCompany>();
                if (emailManagerCompany is null) return;

                _emailManager.Companies.Add(emailManagerCompany);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void ViewgridCompany_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var emailManagerCompany = viewgridCompany.GetSelected<EmailManagerCompany>();
                if (emailManagerCompany is null) return;

                // Marks the edited row as modified, then marks the whole record and refreshes the
                // OK button through SetUpdateFormMode.
                emailManagerCompany.SetModifyState();

                SetUpdateFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void _gridViewEditCompany_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var emailManagerCompany = viewgridCompany.GetSelected<EmailManagerCompany>();
                if (emailManagerCompany is null) return;

                // A row that was never saved (state Add) is dropped from the list outright. A
                // stored row stays in the list but is marked Inactive, so Save can send the
                // removal, and FillGridEmailManagerCompany hides it on reload.
                if (eState.Add.Equals(emailManagerCompany.StateRecord))
                    _emailManager.Companies.Remove(emailManagerCompany);
                else
                    emailManagerCompany.StateRecord = eState.Inactive;

                SetUpdateFormMode();
            }
            catch (Exception ex)
            {
                // Setting Cancel after a failure tells the grid helper not to drop the row, which
                // keeps the grid in step with the entity list.
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        private void TxtCustomSubject_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetLbCustomSubject();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void MemoCustomMessage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetLbCustomMessage();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void PictureInfo_MouseEnter(object sender, EventArgs e)
        {
            pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // The tooltip is rebuilt on each hover, so it follows whatever alert type is selected
            // at that moment.
            pictureInfo.ToolTip = GetTemplateTagsByAlertDateBaseType();
        }

        /// <summary>
        /// Each alert type maps to a result class whose ToString lists the template tags.
        /// ContractDateEnd and Custom share the contract result. Every other value, None included,
        /// falls through to the contract line result.
        /// </summary>
        private string GetTemplateTagsByAlertDateBaseType()
        {
            var dataBaseType = GetAlertDateBaseTypeSelected();
            if (AlertDateBaseTypeEnum.ContractStatusChange.Equals(dataBaseType))
                return new EmailManagerContractStatusResult().ToString();
            else if (AlertDateBaseTypeEnum.MeasurementPendingApproval.Equals(dataBaseType))
                return new EmailManagerMeasurementResult().ToString();
            else if (AlertDateBaseTypeEnum.GuaranteePaymentPendingApproval.Equals(dataBaseType))
                return new EmailManagerGuaranteePaymentResult().ToString();
            else if (AlertDateBaseTypeEnum.ContractNotReadjusted.Equals(dataBaseType))
                return new EmailManagerReadjustmentResult().ToString();
            else if (AlertDateBaseTypeEnum.ContractDateEnd.Equals(dataBaseType)
                || AlertDateBaseTypeEnum.Custom.Equals(dataBaseType))
                return new EmailManagerContractResult().ToString();
            else
                return new EmailManagerContractLineResult().ToString();
        }

        /// <summary>
        /// With no selection or an empty value this falls back to None (not defined), the same
        /// default used to fill the combo.
        /// </summary>
        private AlertDateBaseTypeEnum GetAlertDateBaseTypeSelected()
        {
            if (cbAlertDateBaseType.Selected is null
                || cbAlertDateBaseType.Selected.Value is null)
                return AlertDateBaseTypeEnum.None;

            // The combo value is converted to int and cast to the enum. A number with no matching
            // member still casts and is then treated like any other non-listed type.
            return (AlertDateBaseTypeEnum)cbAlertDateBaseType.Selected.Value.To<int>();
        }

        private void SetControlsByAlertDateBaseType()
        {
            var dataBaseType = GetAlertDateBaseTypeSelected();
            // ContractStatusChange, Custom and ContractNotReadjusted use no day count or
            // recurrence, so those two controls are disabled for them. For other types the
            // controls are enabled only in add or update mode. For example, choosing Custom
            // disables both, shows the custom script button, and resets the days to 0.
            bool hasNoData = AlertDateBaseTypeEnum.ContractStatusChange.Equals(dataBaseType);
            bool hasPersonalized = AlertDateBaseTypeEnum.Custom.Equals(dataBaseType);
            bool isReadjustment = AlertDateBaseTypeEnum.ContractNotReadjusted.Equals(dataBaseType);

            txtNumberOfDays.Enabled = chkRecurrent.Enabled =
                FormHelper.IsFormAddOrUpdate(this) && !hasNoData && !hasPersonalized && !isReadjustment;
            btnCustomQuery.Visible = hasPersonalized;

            // Types that do use days keep whatever the user entered; only the three exempt types
            // get the reset below.
            if (!hasNoData && !hasPersonalized && !isReadjustment) return;

            txtNumberOfDays.EditValue = 0;
            chkRecurrent.Checked = false;
        }

        private void PictureInfo_MouseLeave(object sender, EventArgs e)
        {
            pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
        }

        private void FormatGridCompany()
        {
            // Only BPLId and BPLName are shown in the grid, and both are editable, until
            // SetControlsReadOnly clears the editable list in view mode.
            SetGridViewCompany();
            viewgridCompany.SetVisbleOnly(GetVisibleColumnsCompany());
            viewgridCompany.SetEditableOnly(GetVisibleColumnsCompany());
        }

        private void SetGridViewCompany()
        {
            // The helper starts with an empty list. FillGridEmailManagerCompany later replaces it
            // with the real rows.
            _gridViewEditCompany = new GridViewEditable<EmailManagerCompany>(viewgridCompany,
                new List<EmailManagerCompany>(),
                Array.Empty<KeyValuePair<string, Dictionary<object, string>>>()
            );
        }

        private List<string> GetVisibleColumnsCompany()
        {
            return new List<string>()
            {
                EmailManagerCompany.FieldsName.BPLId,
                EmailManagerCompany.FieldsName.BPLName
            };
        }

        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatBusinessPlace(companyDb);
            cbAlertDateBaseType.FillValuesBy<AlertDateBaseType, AlertDateBaseTypeEnum>(db, AlertDateBaseTypeEnum.None);

            // A long delay keeps the tag list tooltip open long enough to read.
            pictureInfo.ToolTipController.AutoPopDelay = 50000;
        }

        private void FormatBusinessPlace(string companyDb)
        {
            BusinessPlace businessPlace = new BusinessPlace(companyDb);
            TableQuery tableQuery = new TableQuery(businessPlace, false);
            // Only branches whose Disabled column is "N" are offered by the chooser.
            tableQuery.Where.Add(new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.Disabled], "N"));

            // Links a choose-from-list to the BPLId and BPLName grid columns. It queries business
            // places and shows id, name and address, and after a pick it raises AfterTryGetRecord.
            ChooseFromListHelper chooseBusinessPlaceHelper = new ChooseFromListHelper(
                viewgridCompany.Columns[EmailManagerCompany.FieldsName.BPLId],
                viewgridCompany.Columns[EmailManagerCompany.FieldsName.BPLName],
                tableQuery,
                BusinessPlace.FieldsName.BPLId,
                BusinessPlace.FieldsName.BPLName,
                "Procurando Filiais".i18n()
            );
            chooseBusinessPlaceHelper.VisbleColumns.Add(BusinessPlace.FieldsName.BPLId);
            chooseBusinessPlaceHelper.VisbleColumns.Add(BusinessPlace.FieldsName.BPLName);
            chooseBusinessPlaceHelper.VisbleColumns.Add(BusinessPlace.FieldsName.Address);
            chooseBusinessPlaceHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var emailManagerCompany = viewgridCompany.GetSelected<EmailManagerCompany>();
                if (emailManagerCompany is null) return;

                // Copies the chosen branch into the selected row. A row not yet in the helper's
                // Lines is added both there and to the entity's company list.
                emailManagerCompany.BPLId = e.Record[EmailManagerCompany.FieldsName.BPLId].To<int>();
                emailManagerCompany.BPLName = e.Record[EmailManagerCompany.FieldsName.BPLName].To<string>();

                if (!_gridViewEditCompany.Lines.Contains(emailManagerCompany))
                {
                    _gridViewEditCompany.Lines.Add(emailManagerCompany);
                    _emailManager.Companies.Add(emailManagerCompany);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FillControls()
        {
            _binds.FillControls(_emailManager);
            // A null query becomes empty, so the later Equals call and the assignment in Save
            // always get a string.
            _customQuery = _emailManager.CustomQuery ?? string.Empty;
            FillGridEmailManagerCompany();
            SetDefaultControl();
            SetLbCustomSubject();
            SetLbCustomMessage();
        }

        private void FillGridEmailManagerCompany()
        {
            // Inactive rows are left out of the grid but stay in _emailManager.Companies, so their
            // removal still reaches Save. Lines is a new list that holds the same row objects as
            // Companies.
            _gridViewEditCompany.Lines =
                _emailManager.Companies
                    .Where(c => !c.IsEqualStateRecord(eState.Inactive))
                    .ToList();
            _gridViewEditCompany.FillAll();

            viewgridCompany.BestFitColumns();
        }

        private void SetDefaultControl()
        {
            // Only a new record gets a creation date, taken from the database server rather than
            // the local clock. Existing records show the stored date loaded through the binds.
            if (_emailManager.IsEqualStateRecord(eState.Add))
                dtDateCreate.EditValue = DataBaseAdapter.GetServerDate();
        }

        private void SetBinds()
        {
            _binds.Add(EmailManager.FieldsName.Id, txtId);
            _binds.Add(EmailManager.FieldsName.Description, txtDesc);
            _binds.Add(EmailManager.FieldsName.CreateDate, dtDateCreate);
            _binds.Add(EmailManager.FieldsName.AlertDateBaseType, cbAlertDateBaseType);
            _binds.Add(EmailManager.FieldsName.DaysToAlert, txtNumberOfDays);
            _binds.Add(EmailManager.FieldsName.Inactive, chkInactive);
            _binds.Add(EmailManager.FieldsName.CustomSubject, txtCustomSubject);
            _binds.Add(EmailManager.FieldsName.CustomMessage, memoCustomMessage);
            _binds.Add(EmailManager.FieldsName.SendEmailToCreatorUser, chkSendEmailToCreatorUser);
            _binds.Add(EmailManager.FieldsName.SendEmailToApprovalUser, chkSendEmailToApprovalUser);
            _binds.Add(EmailManager.FieldsName.SendEmailToBusinessPartner, chkSendEmailToBusinessPartner);
            _binds.Add(EmailManager.FieldsName.SendEmailToContactPerson, chkSendEmailToContactPerson);
            _binds.Add(EmailManager.FieldsName.Recurrent, chkRecurrent);

            // Any change in a bound control marks the record modified and updates the OK button
            // mode.
            _binds.OnChangeValue((s, e) => { SetUpdateFormMode(); });
        }

        private void SetLbCustomSubject()
        {
            // Shows the current length against the limit, for example "12/50" for a 12-character
            // subject. It is display only, and nothing here trims the text.
            lbCustomSubjectQtd.Text = $"{txtCustomSubject.Text.Length}/50";
        }
        private void SetLbCustomMessage()
        {
            lbCustomMessageQtd.Text = $"{memoCustomMessage.Text.Length}/4000";
        }

        private void SetControlsReadOnly()
        {
            bool isFormAddOrUpdate = FormHelper.IsFormAddOrUpdate(this);

            _binds.SetEnabled(isFormAddOrUpdate);
            // In view mode the editable column list is emptied and the grid helper is made
            // read-only, which blocks cell edits and adding or removing rows.
            if (!isFormAddOrUpdate) viewgridCompany.SetEditableOnly(new List<string>());

            // Id and creation date are never editable, even in add or update mode; this line
            // overrides what SetEnabled just did.
            txtId.Enabled = dtDateCreate.Enabled = false;
            _gridViewEditCompany.ReadOnly = !isFormAddOrUpdate;
        }

        private void SetUpdateFormMode()
        {
            _emailManager.SetModifyState();

            // After SetModifyState, the entity's StateRecord picks the form mode. Add and Update
            // map to the matching modes, and any other state maps to Ok. The button caption is set
            // to match each time.
            switch (_emailManager.StateRecord)
            {
                case eState.Add:
                    {
                        base.UpdateFormMode(cmdOk, BoFormMode.Add);
                        SetTextButtonTranslation(cmdOk, BoFormMode.Add);
                        return;
                    }
                case eState.Update:
                    {
                        base.UpdateFormMode(cmdOk, BoFormMode.Update);
                        SetTextButtonTranslation(cmdOk, BoFormMode.Update);
                        return;
                    }
                default:
                    {
                        base.UpdateFormMode(cmdOk, BoFormMode.Ok);
                        SetTextButtonTranslation(cmdOk, BoFormMode.Ok);
                        return;
                    }
            }
        }

        private void Save()
        {
            // FillClass copies control values into the entity. The custom query is copied
            // separately because it has no control.
            _binds.FillClass(_emailManager);
            _emailManager.CustomQuery = _customQuery;
            // A company row in any state other than No raises the header's state too, so changes
            // made only to companies still get saved.
            SetStatusFromEmailManager();

            // Only Add and Update reach the service, each after its own permission check. In any
            // other state nothing is saved, yet cmdOk_Click still closes the form with OK.
            switch (_emailManager.StateRecord)
            {
                case eState.Add:
                    {
                        Obberel.UI.Permissions.Permission.HasPermission(Security.EmailManagerAdd, Obberel.DI.B1.UserPermissions.PermissionType.Include, true);
                        _emailManagerServ.Add(_emailManager);
                        break;
                    }

                case eState.Update:
                    {
                        Obberel.UI.Permissions.Permission.HasPermission(Security.EmailManagerEdit, Obberel.DI.B1.UserPermissions.PermissionType.Include, true);
                        _emailManagerServ.Update(_emailManager);
                        break;
                    }
            }
        }

        private void SetStatusFromEmailManager()
        {
            foreach (var emailManagerCompany in _emailManager.Companies)
                if (!eState.No.Equals(emailManagerCompany.StateRecord))
                    _emailManager.SetModifyState();
        }

        private void btnCustomQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the current form mode and query. Its result is applied only on
                // OK and only if the text differs, so confirming an unchanged query does not mark
                // the record modified.
                var emailManagerCustomQueryForm = new EmailManagerCustomQueryForm(FormMode, _customQuery, _emailManagerServ);
                if (DialogResult.OK != emailManagerCustomQueryForm.ShowDialog()) return;
                if (_customQuery.Equals(emailManagerCustomQueryForm.CustomQuery)) return;

                _customQuery = emailManagerCustomQueryForm.CustomQuery;
                SetUpdateFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void btnViewMessage_Click(object sender, EventArgs e)
        {
            try
            {
                // Strips anything shaped like a tag before showing the text; for example,
                // "<b>Olá</b>" is shown as "Olá".
                MessageBox(Regex.Replace(memoCustomMessage.Text, "<[^>]*>", String.Empty), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is saved unless the user confirms. If Save throws, the error is shown,
                // the form stays open, and the finally block restores the cursor.
                if (!this.UserConfirm("Deseja salvar as alterações?".i18n())) return;

                this.Cursor = Cursors.WaitCursor;
                Save();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Localizes each captioned control. The constructor calls SetTextButtonTranslation after
        /// this, which overwrites the OK button caption set here.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            pageEmailManager.SetText();
            groupBox3.SetText();
            chkSendEmailToContactPerson.SetText();
            chkSendEmailToBusinessPartner.SetText();
            chkSendEmailToCreatorUser.SetText();
            chkSendEmailToApprovalUser.SetText();
            groupBox2.SetText();
            lbCustomMessage.SetText();
            lbCustomSubject.SetText();
            chkRecurrent.SetText();
            cbAlertDateBaseType.SetToolTip();
            lbAlertDateBaseType.SetText();
            chkInactive.SetText();
            lbDateCreate.SetText();
            lbId.SetText();
            txtDesc.SetToolTip();
            lbDesc.SetText();
            txtNumberOfDays.SetToolTip();
            lbNumberOfDays.SetText();

            pageCompanies.SetText();
            btnViewMessage.SetText();

            btnCustomQuery.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();

            viewgridCompany.LocalizePopUpMenu();
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            // Search and Update both show "&Atualizar"; any other mode leaves the caption as it
            // is.
            switch (pBoFormMode)
            {
                case BoFormMode.Ok:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.Search:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.Add:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.Update:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                default:
                    break;
            }
        }
    }
}
