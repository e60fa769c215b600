/*
 * Event handlers and helpers for the settings form keep dependent checkboxes consistent: when a
 * parent box changes, its child boxes are enabled or disabled to match, and cleared when the
 * parent turns off. Other handlers edit company credentials and the default company in the
 * viewComp grid, open child forms, test a DI connection and create SAP user tables. Before saving,
 * control values are copied into the shared Setting and _settingEmail objects through the binds
 * and bindsEmail maps. Export and import work on a fresh Setting snapshot built from the controls.
 * After changing data, a handler calls SetUpdateFormMode so the form is marked as having edits.
 */
using Obberel.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.AlternativeNumbers;
using ContractOne.Domain.Settings;
using Setting = ContractOne.DI.Settings.Setting;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI;
using Obberel.DI.Validators;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Settings.AlternativeNumbers;
using ContractOne.UI.Settings.DocumentsNumber;
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Sbo;
using ContractOne.Infra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;


namespace ContractOne.UI.Settings
{
    public partial class SettingForm : Obberel.UI.Form, IFormLanguage
    {
        private void SaveSettingEmail()
        {
            // The current control values are copied into _settingEmail first, so the service saves
            // what is on screen rather than what was last loaded.
            try
            {
                FillClassEmail();
                _emailService.SaveSettingEmail(_settingEmail);
            }
            catch (Exception ex)
            {
                // Any failure from filling or saving is replaced by a new exception that keeps
                // only the original message text, placed in the {0} slot of the localized message.
                // The inner exception is not attached.
                throw new Exception(LanguageExtension.i18n("Erro ao salvar configurações de e-mail em tabela de usuário sap: {0}", ex.Message));
            }
        }

        private void FillClass()
        {
            // The generic binding copies every bound control into Setting. The patrimony stock
            // grid is not part of binds, so its lines are assigned separately and replace the
            // whole list.
            FormBindExtention.FillClass(binds, Setting);

            Setting.StocksPatrimony = _gridStockPatrimony.Lines.ToList();
        }

        private void FillClassEmail()
        {
            FormBindExtention.FillClass(bindsEmail, _settingEmail);
            // The port, SSL and credential fields are set by hand after the bulk copy, so they win
            // over any bound value for the same property. The two checkbox states are stored as
            // integers through the To extension.
            _settingEmail.EmailPort = editTextPort.EditValue.To<int>();
            _settingEmail.EmailSsl = checkBoxSSL.Checked.To<int>();
            _settingEmail.UseDefaultCredentials = checkBoxUserDefaultCredentials.Checked.To<int>();
            _settingEmail.AuthType = GetSelectedValue(comboEmailAuthType);
            _settingEmail.OAuthProvider = GetSelectedValue(comboEmailOAuthProvider);
        }

        private void cmdUser_Click(object sender, EventArgs e)
        {
            try
            {
                SetUserName(pAllCompanies: false);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        private void SetUserName(bool pAllCompanies)
        {
            // A missing or invalid focused row stops the edit here, and the caller shows the
            // message.
            if (!viewComp.IsValidRowHandle(viewComp.FocusedRowHandle))
                throw new Exception(LanguageExtension.i18n("Não há linha valida selecionada."));

            var lCompany = viewComp.GetSelected<CompanySource>();
            // The dialog opens prefilled with the selected company's current credentials. If it is
            // cancelled, nothing is changed and the form mode stays as it was.
            var lForm = new SettingUserForm(lCompany.UserName, lCompany.Password);
            if (lForm.ShowDialog(this) == DialogResult.OK)
            {
                if (pAllCompanies)
                {
                    // When the change applies to all companies, every entry in Setting.Companies
                    // gets the credentials typed for the selected row, including the selected row
                    // itself.
                    foreach (var companySource in Setting.Companies)
                        SetUserName(companySource, lForm.UserName, lForm.Password);
                }
                else
                {
                    SetUserName(lCompany, lForm.UserName, lForm.Password);
                }
                SetUpdateFormMode();
            }
        }

        private void SetUserName(CompanySource companySource, string userName, string passWord)
        {
            companySource.UserName = userName;
            companySource.Password = passWord;
            // Each changed company is marked modified on its own, so it can be persisted as an
            // individual change.
            companySource.SetModifyState();
        }

        private void cmdSameUser_Click(object sender, EventArgs e)
        {
            try
            {
                SetUserName(pAllCompanies: true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void transNotificationCheckedBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The unit-measure option depends on transaction notification. It can only be
                // toggled while notification is on, and it is cleared when notification is turned
                // off.
                checkUnitMeasureItemCheckBox.Enabled = transNotificationCheckedBox.Checked;
                if (!transNotificationCheckedBox.Checked)
                    checkUnitMeasureItemCheckBox.Checked = transNotificationCheckedBox.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void chkCloseSalesOrdersWhenClosingContract_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Turning on closing of sales orders forces the pending-linked-document guard on
                // as well. Turning it off leaves the guard as the user set it.
                if (chkCloseSalesOrdersWhenClosingContract.Checked && !chkNotCloseContractPendingDocLinked.Checked)
                    chkNotCloseContractPendingDocLinked.Checked = true;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ChkProjectInContract_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleChkProjectInContract();

                // The restricted-project option is cleared whenever the project-in-contract option
                // is off.
                if (!chkProjectInContract.Checked)
                    chkRestrictProject.Checked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ChkGroupInvoiceByCustomer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleChkConsiderParameterReleaseInstallment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ChkGroupProvisionByPartner_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleChkGroupProvisionByPartner();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void chkConsiderContractGroupingParameter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleChkConsiderParameterReleaseInstallment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void checkBillingSystemCurrency_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleChkConsiderParameterBillingSystemCurrency();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void SetVisibleChkConsiderParameterBillingSystemCurrency()
        {
            // While billing in system currency is on, all four invoice-grouping boxes are disabled
            // and cleared. Turning it off only re-enables them and does not restore their earlier
            // values.
            chkConsiderParameterReleaseInstallment.Enabled =
                chkConsiderCntInGroupInvoice.Enabled =
                chkConsiderContractGroupingParameter.Enabled =
                chkGroupInvoiceByCustomer.Enabled = !checkBillingSystemCurrency.Checked;
            if (checkBillingSystemCurrency.Checked)
                chkConsiderParameterReleaseInstallment.Checked =
                    chkConsiderCntInGroupInvoice.Checked =
                    chkConsiderContractGroupingParameter.Checked =
                    chkGroupInvoiceByCustomer.Checked = false;
        }

        private void ChkUseGroupNumFromMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleAlwaysUseGroupNumFromMsr();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        public void SetVisibleChkProjectInContract()
        {
            // Restrict-project follows project-in-contract: it is enabled only while that box is
            // checked, and it is forced off when that box is unchecked.
            chkRestrictProject.Enabled = chkProjectInContract.Checked;
            if (!chkProjectInContract.Checked)
                chkRestrictProject.Checked = chkProjectInContract.Checked;
        }

        public void SetVisibleChkConsiderParameterReleaseInstallment()
        {
            // The grouping parameter requires grouping by customer. The release-installment and
            // contract-count options require grouping by customer while the grouping parameter is
            // off. For example, with customer grouping on and the grouping parameter on, both of
            // those options end up disabled and unchecked.
            chkConsiderContractGroupingParameter.Enabled = chkGroupInvoiceByCustomer.Checked;
            chkConsiderParameterReleaseInstallment.Enabled =
            chkConsiderCntInGroupInvoice.Enabled = chkGroupInvoiceByCustomer.Checked && !chkConsiderContractGroupingParameter.Checked;

            // The Enabled state above is computed before this clear. That is safe because the AND
            // with chkGroupInvoiceByCustomer is already false whenever this branch runs.
            if (!chkGroupInvoiceByCustomer.Checked)
                chkConsiderContractGroupingParameter.Checked = false;

            if (!chkGroupInvoiceByCustomer.Checked || chkConsiderContractGroupingParameter.Checked)
                chkConsiderParameterReleaseInstallment.Checked = chkConsiderCntInGroupInvoice.Checked = false;
        }

        public void SetVisibleChkGroupProvisionByPartner()
        {
            // Both provision sub-options depend on grouping provision by partner. They are
            // disabled and cleared together when that box is off.
            chkConsiderCntInGroupProvision.Enabled = chkGroupProvisionByPartner.Checked;
            chkConsiderParameterReleaseInstallmentInProvision.Enabled = chkGroupProvisionByPartner.Checked;
            if (!chkGroupProvisionByPartner.Checked)
                chkConsiderCntInGroupProvision.Checked =
                chkConsiderParameterReleaseInstallmentInProvision.Checked = false;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // If no company row is selected, the click does nothing, with no message.
                var lSource = viewComp.GetSelected<CompanySource>();
                if (lSource == null)
                    return;

                var lCompanies = Setting.Companies;
                // Every company that currently has the default flag is cleared first, so exactly
                // one company is default afterwards. Clicking the company that is already default
                // clears its flag and sets it again, and it is still marked modified.
                foreach (var company in lCompanies.Where(c => c.Default))
                {
                    company.Default = false;
                    company.SetModifyState();
                }

                lSource.Default = true;
                lSource.SetModifyState();
                // The Setting itself is marked modified along with the companies. RefreshData
                // redraws the grid so the new default shows at once.
                Setting.SetModifyState();
                viewComp.RefreshData();
                SetUpdateFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnDocNumber_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new DocumentsNumberForm();
                // The numbering form opens non-modal, so the settings form stays usable while it
                // is open.
                f.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void SetAutoScroll()
        {
            foreach (XtraTabPage lTabPage in tabSetting.TabPages)
                lTabPage.AutoScroll = true;
        }

        private void EnableCheckBoxAutomaticAlternativeNumber()
        {
            // Automatic alternative numbering can only be switched while no
            // AlternativeNumberContract records exist. Each call queries the database again.
            chkAutomaticAlternativeNumber.Enabled = !DBContractOne.GetAll<AlternativeNumberContract>().Any();
        }

        private void EnableButtonAlternativeNumber()
        {
            // The alternative-number button is usable only while automatic numbering is checked.
            btnAlternativeNumber.Enabled = chkAutomaticAlternativeNumber.Checked;
        }

        private void EnableExportImportButton()
        {
            // The export/import button is hidden, not just disabled, when the user lacks the show
            // permission.
            btnExportImport.Visible = Permission.HasPermission(Security.SettingBtnExportImport, PermissionType.Show, false);
        }

        private void chkAutomaticAlternativeNumber_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableButtonAlternativeNumber();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ChkConsiderCalculatedQuantityWhenReleasing_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A confirmation is asked only when the box is being checked. If the user
                // declines, the box is reset to false. That raises this handler again with Checked
                // false, which short-circuits, so the prompt does not repeat.
                if (chkConsiderCalculatedQuantityWhenReleasing.Checked &&
                    !FormHelper.UserConfirm(this,
                    LanguageExtension.i18n("A ativação do parâmetro impede o reajuste para contratos de cliente. Deseja continuar?")))
                    chkConsiderCalculatedQuantityWhenReleasing.Checked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnAlternativeNumber_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new AlternativeNumbersForm();
                // The closed handler is attached before ShowDialog, so it runs when the dialog
                // closes and the automatic-numbering box is re-evaluated after records may have
                // been created.
                f.FormClosed += AlternativeNumbersForm_FormClosed;
                f.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void AlternativeNumbersForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The IsDisposed check avoids touching controls of this form if it is already gone
                // by the time the child form closes.
                if (sender is AlternativeNumbersForm form && !IsDisposed)
                    EnableCheckBoxAutomaticAlternativeNumber();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdTestConection_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is set before the connection attempt and restored in finally, so
                // it resets even when the connection fails.
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                TestConnectionWithDi();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void TestConnectionWithDi()
        {
            var source = viewComp.GetSelected<CompanySource>();

            if (source == null)
                throw new Exception(LanguageExtension.i18n("Nenhuma empresa selecionada"));

            // Any connection failure surfaces as an exception and goes to the caller's error
            // message. The success text below is reached only when this call returns normally.
            SboCompany.GetDiCompany(source, true);

            SetTextOnStatusBar(LanguageExtension.i18n("Conexão realizada com sucesso!"), BoMessageTime.Except, BoStatusBarMessageType.Success);
        }

        private void ChkUseServiceLayer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleServiceLayerServer();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ChkSaveServiceLayerPayload_CheckedChanged1(object sender, EventArgs e)
        {
            try
            {
                SetVisibleServiceLayerFiles();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void TxtProjectDesc_EditValueChanging(object sender, ChangingEventArgs e)
        {
            try
            {
                // If either the old or the new value is null, the handler returns early, so those
                // changes skip both the counter update and the size check.
                if (e == null || e.OldValue == null || e.NewValue == null)
                    return;

                SetLbProjectDesc(e.NewValue.ToString().Length);
                // The check runs against the new value, so any change that exceeds the column
                // size is cancelled. The counter label is updated before the cancel decision, so
                // it shows the new length even when the edit is rejected.
                e.Cancel = e.NewValue.ToString().Length > Setting.Collumns[ContractOne.DI.Settings.Setting.FieldsName.ProjectDesc].Size;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void SetLbProjectDesc(int lenght)
        {
            // The label shows the length over the fixed number 20. For example, a length of 7
            // gives "7/20".
            lblProjectDescLenght.Text = $"{lenght}/20";
        }

        private void SetVisibleServiceLayerServer()
        {
            // The label and the text box change visibility together with the Service Layer option.
            // The payload path pair below works the same way with its own option.
            lbServiceLayerServer.Visible = txtServiceLayerServer.Visible = chkUseServiceLayer.Checked;
        }

        private void SetVisibleServiceLayerFiles()
        {
            lbServiceLayerPayloadPath.Visible = txtServiceLayerPayloadPath.Visible = chkSaveServiceLayerPayload.Checked;
        }

        private void SetVisibleAlwaysUseGroupNumFromMsr()
        {
            // Always-use-group-number applies only while group numbers come from the measurement.
            // Otherwise it is disabled and cleared.
            chkAlwaysUseGroupNumFromMsr.Enabled = chkUseGroupNumFromMeasurement.Checked;
            if (!chkUseGroupNumFromMeasurement.Checked)
                chkAlwaysUseGroupNumFromMsr.Checked = false;
        }

        private void ChkRestrictAcessByClassification_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableControlsByClassificationRestriction();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ChkUseBillingCalculation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableControlsByBillingCalculationControl();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void UseEquipmentControlInCustomerContracts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The query-creation option is enabled only with equipment control. Its checked
                // state is left as is when it gets disabled.
                chkCreateQuerySearchingForSap.Enabled = UseEquipmentControlInCustomerContracts.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void TxtServiceLayerPayloadPath_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                SetServiceLayerPayloadPath();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void EnableControlsByClassificationRestriction()
        {
            // All nine per-document classification restrictions are enabled only while the master
            // restriction is checked. Unchecking the master clears all nine.
            chkRestrictApprovalByClassification.Enabled =
            chkRestrictContractByClassification.Enabled =
            chkRestrictMeasurementByClassification.Enabled =
            chkRestrictAdditiveByClassification.Enabled =
            chkRestrictDownPaymentByClassification.Enabled =
            chkRestrictDisagreementByClassification.Enabled =
            chkRestrictGuaranteeByClassification.Enabled =
            chkRestrictDocMeasurementByClassification.Enabled =
            chkRestrictCntModificationByClassification.Enabled = chkRestrictAccessByClassification.Checked;

            if (!chkRestrictAccessByClassification.Checked)
                chkRestrictApprovalByClassification.Checked =
                chkRestrictContractByClassification.Checked =
                chkRestrictMeasurementByClassification.Checked =
                chkRestrictAdditiveByClassification.Checked =
                chkRestrictDownPaymentByClassification.Checked =
                chkRestrictDisagreementByClassification.Checked =
                chkRestrictGuaranteeByClassification.Checked =
                chkRestrictDocMeasurementByClassification.Checked =
                chkRestrictCntModificationByClassification.Checked = chkRestrictAccessByClassification.Checked;
        }

        private void SetRestrictAccessByClassification()
        {
            // This is the reverse of the method above: if any per-document restriction is checked,
            // the master is switched on. It never switches the master off, and it returns at once
            // when the master is already on.
            if (chkRestrictAccessByClassification.Checked)
                return;

            var setRestrictAccessByClassification =
                chkRestrictApprovalByClassification.Checked ||
                chkRestrictContractByClassification.Checked ||
                chkRestrictMeasurementByClassification.Checked ||
                chkRestrictAdditiveByClassification.Checked ||
                chkRestrictDownPaymentByClassification.Checked ||
                chkRestrictDisagreementByClassification.Checked ||
                chkRestrictGuaranteeByClassification.Checked ||
                chkRestrictCntModificationByClassification.Checked ||
                chkRestrictDocMeasurementByClassification.Checked;

            if (!setRestrictAccessByClassification)
                return;

            chkRestrictAccessByClassification.Checked = setRestrictAccessByClassification;
        }

        private void btnExportImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The keys are the tab names used by the transfer form, each mapped to the page
                // control whose bound fields belong to that tab.
                var tabFields = new Dictionary<string, Control>
                {
                    ["Geral"] = pageGeneral,
                    ["Cliente"] = pageCustomer,
                    ["Fornecedor"] = pageProvider,
                    ["Medicoes"] = tabPageMeasurement
                };

                // For each tab, the transfer form gets the bind keys that ParameterTransferScope
                // supports and whose control is nested inside that page. A bound field outside
                // these four pages is never offered. A tab with no supported fields gets an empty
                // array.
                var fieldsByTab = tabFields.ToDictionary(
                    page => page.Key,
                    page => binds
                        .Where(binding => ParameterTransferScope.SupportsField(binding.Key) && page.Value.Contains(binding.Value))
                        .Select(binding => binding.Key)
                        .ToArray());

                // The value provider is a callback, so export values come from a fresh snapshot of
                // the controls taken when the transfer form asks for them, including unsaved
                // edits. The using block disposes the form after it closes.
                using (var form = new ParameterTransferForm(
                    fieldsByTab,
                    () => ParameterExportService.GetTabValues(GetCurrentSettings(), fieldsByTab, ParameterFieldMap.GetProperties())))
                {
                    // Imported values are applied only when the transfer form closes with OK.
                    if (form.ShowDialog(this) == DialogResult.OK)
                        ApplyImportedParameters(form.ImportedValues);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private Setting GetCurrentSettings()
        {
            // A new Setting is filled from the controls, so reading values for export or import
            // does not change the form's own Setting object.
            var settings = new Setting();
            FormBindExtention.FillClass(binds, settings);

            return settings;
        }

        private void ApplyImportedParameters(IReadOnlyDictionary<string, object> importedValues)
        {
            // The snapshot holds the current control values. Only the imported keys are
            // overwritten, so every other property keeps what is on screen.
            var settings = GetCurrentSettings();
            var fields = ParameterFieldMap.GetProperties();

            foreach (var importedValue in importedValues)
            {
                // Each imported key is looked up in the property map with the indexer, so a key
                // that the map does not contain throws, and the caller's error handler shows it.
                // No control has been changed at that point.
                fields[importedValue.Key].SetValue(settings, importedValue.Value);
            }

            // Only the controls whose keys were imported are refilled, so other fields on the form
            // are left untouched.
            var importedBindings = binds.Where(binding => importedValues.ContainsKey(binding.Key))
                .ToDictionary(binding => binding.Key, binding => binding.Value);
            FormBindExtention.FillControls(importedBindings, settings);
            SetUpdateFormMode();
        }

        private void btnCreateUserTables_Click(object sender, EventArgs e)
        {
            try
            {
                if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja criar tabelas de usuário no sap?")))
                    return;

                // The cursor is set to wait and restored in finally, even when table creation
                // fails.
                Cursor = Cursors.WaitCursor;
                
                // User tables are created for both services before any UDO, because SAP Business
                // One registers user-defined objects over tables that already exist.
                _userTableService.AddUserTable();
                _userTableSettingService.AddUserTable();

                _userTableService.AddUdo();
                _userTableSettingService.AddUdo();

                // After the tables exist, the email service is asked to check the email settings
                // against the SBO database.
                _emailService.SetIfExistInSbo(_settingEmail);
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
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

        private bool NotUseBillingCalculation { get; set; }
        private void FillChkUseBillingCalculation()
        {
            // The flag is true when the saved setting's UseBillingCalculation matches the
            // checkbox's current state, and false once the user has changed it on the form.
            NotUseBillingCalculation = Setting.GetSetting().UseBillingCalculation == chkUseBillingCalculation.Checked;
        }

        private void EnableControlsByBillingCalculationControl()
        {
            // Both billing-calculation options can be used only while billing calculation is on.
            // Each one is cleared only when it is checked and the parent is off.
            chkUseMonthYearDueDateInCalcBilling.Enabled =
            chkNotAllowItemCalcWithValueZero.Enabled = chkUseBillingCalculation.Checked;

            if (!chkUseBillingCalculation.Checked && chkUseMonthYearDueDateInCalcBilling.Checked)
                chkUseMonthYearDueDateInCalcBilling.Checked = false;

            if (!chkUseBillingCalculation.Checked && chkNotAllowItemCalcWithValueZero.Checked)
                chkNotAllowItemCalcWithValueZero.Checked = false;
        }
    }
}
