using System;
using System.Windows.Forms;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Contracts
{
    partial class ContractModificationForm
    {
        private void Save()
        {
            if (FormHelpers.FormHelper.IsFormReadOnly(this))
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            if (!FormHelpers.FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n())) return;

            Helpers.CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var processParam = new ContractOne.DI.Contracts.ContractModifications.ContractModificationProcessParam();
            {
                processParam.ServiceAdditive = _serviceAdditivePage.GetAdditiveToSave();
                processParam.ReadjustAdditive = _readjustAdditivePage.GetAdditiveToSave();
                processParam.DateAdditive = _dateAdditivePage.GetAdditiveToSave();
                processParam.Disagreement = _disagreementAdditivePage.GetDisagreementToSave();
            }

            _contractModification.Comments = txtComments.Text;

            using (var t = Obberel.DI.TransManager.GetTrans("default", true))
            {
                using (var trans = new ContractOne.DI.Factory.ConnTrans())
                {
                    if (FormHelpers.FormHelper.IsFormAdd(this))
                        _contractModificationService.Add(_contractModification, processParam);
                    else if (FormHelpers.FormHelper.IsFormEdit(this))
                        _contractModificationService.Update(_contractModification, processParam);

                    ContractOne.DI.Settings.Validations.UserValidationService.ExecuteValidation(
                        ContractOne.DI.Settings.Validations.ValidationPlaceEnum.ContractModification,
                        _contractModification.Id,
                        FormHelpers.FormHelper.IsFormEdit(this)
                            ? ContractOne.DI.Settings.Validations.UserValidation.TransactionType.Update
                            : ContractOne.DI.Settings.Validations.UserValidation.TransactionType.Add);
                    trans.Commit();
                }
                t.Complete();
            }

            Helpers.CursorHelper.SetCursor(this, Cursors.Default);

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                Helpers.CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }

        private void SetAllText()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;

            //-> Set text form
            ExtentionsUI.LanguageExtensionUI.SetText(this);

            //-> Set text buttons
            ExtentionsUI.LanguageExtensionUI.SetText(cmdCancel);

            //-> Set text labels
            ExtentionsUI.LanguageExtensionUI.SetText(lblContractId);
            ExtentionsUI.LanguageExtensionUI.SetText(lblAlternateNumber);
            ExtentionsUI.LanguageExtensionUI.SetText(lblCompany);
            ExtentionsUI.LanguageExtensionUI.SetText(lblCardCode);
            ExtentionsUI.LanguageExtensionUI.SetText(lblId);
            ExtentionsUI.LanguageExtensionUI.SetText(lblStatus);
            ExtentionsUI.LanguageExtensionUI.SetText(lblDocDate);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText17);
            ExtentionsUI.LanguageExtensionUI.SetText(lbComments);
            ExtentionsUI.LanguageExtensionUI.SetText(lbAdditiveServiceTotal);
            ExtentionsUI.LanguageExtensionUI.SetText(lbAdditiveReadjustTotal);
            ExtentionsUI.LanguageExtensionUI.SetText(lbDisagreementTotal);
            ExtentionsUI.LanguageExtensionUI.SetText(lbContractModificationDocTotal);

            ExtentionsUI.LanguageExtensionUI.SetText(tabPageAdditiveService);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageAdditiveReadjust);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageAdditiveDate);
            ExtentionsUI.LanguageExtensionUI.SetText(tabPageDisagreement);

            ExtentionsUI.LanguageExtensionUI.SetText(oldDateStatic);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText5);
            ExtentionsUI.LanguageExtensionUI.SetText(newDateEditStatic);
            ExtentionsUI.LanguageExtensionUI.SetText(staticText2);

            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemAdditiveService);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemAdditiveReadjust);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemAdditiveDate);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemDisagreement);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemHeader);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarItemComments);
            ExtentionsUI.LanguageExtensionUI.SetCaption(navBarGroup1);

            ExtentionsUI.LanguageExtensionUI.SetText(buttonCopyFrom);
            ExtentionsUI.LanguageExtensionUI.SetCaption(barButtonPurchaseQuotation);
            ExtentionsUI.LanguageExtensionUI.SetCaption(barButtonPurchaseOrder);
            ExtentionsUI.LanguageExtensionUI.SetCaption(barButtonPurchaseRequest);

            //-> Set formato da data
            dtCreateDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, Obberel.UI.BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case Obberel.UI.BoFormMode.Find:
                    pButton.Text = "&OK".i18n();
                    break;

                case Obberel.UI.BoFormMode.Add:
                    pButton.Text = "&Inserir".i18n();
                    break;

                case Obberel.UI.BoFormMode.Delete:
                    pButton.Text = "&Atualizar".i18n();
                    break;

                case Obberel.UI.BoFormMode.Edit:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
