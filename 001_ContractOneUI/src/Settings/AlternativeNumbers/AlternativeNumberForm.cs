/*
 * Shows an alternative-number setting (prefix, initial number, next number, contract type) in a
 * dialog and saves it through the contract object's Add or Update. The constructor fills the
 * controls from the contract, and _binds pairs each contract field name with its control so that
 * FillControls and FillClass copy values in both directions. OK validates the input, copies the
 * controls back into the contract, saves according to the form mode and closes with
 * DialogResult.OK. Any exception on that path is shown to the user and leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.AlternativeNumbers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System.Text.RegularExpressions;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Settings.AlternativeNumbers
{
    public partial class AlternativeNumberForm : Obberel.UI.Form, IFormLanguage
    {
        private AlternativeNumberContract _alternativeNumber;
        /// <summary>
        /// Keyed by contract field name; Add throws on a duplicate key, so SetBinds must run only
        /// once per form.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();

        public AlternativeNumberForm(BoFormMode formMode, AlternativeNumberContract alternativeNumber)
        {
            InitializeComponent();

            // Translates the default captions first, so the mode-specific OK caption set by
            // SetFormMode afterwards is the one that stays.
            SetAllText();

            _alternativeNumber = alternativeNumber;

            SetFormMode(formMode);

            // Fills the contract-type combo before FillControls selects the stored type, and
            // SetBinds must also run before FillControls so the dictionary is populated.
            FormatControls();

            SetBinds();

            FillControls();
        }

        private void FormatControls()
        {
            cboContractType.FillValuesBy<ContractType, ContractTypeEnum>(new DBContractOne(), ContractTypeEnum.None);
        }

        private void SetBinds()
        {
            _binds.Add(AlternativeNumberContract.FieldsName.Prefix, txtPrefix);
            _binds.Add(AlternativeNumberContract.FieldsName.InitialNumber, txtInitialNumber);
            _binds.Add(AlternativeNumberContract.FieldsName.NextNumber, txtNextNumber);
            _binds.Add(AlternativeNumberContract.FieldsName.ContractType, cboContractType);
        }

        private void FillControls()
        {
            txtPrefix.Text = _alternativeNumber.Prefix;
            txtInitialNumber.Text = _alternativeNumber.InitialNumber.To<string>();
            txtNextNumber.Text = _alternativeNumber.NextNumber.To<string>();
            cboContractType.Select(_alternativeNumber.ContractType);

            _binds.FillControls(_alternativeNumber);
        }

        private void FillClass()
        {
            _binds.FillClass(_alternativeNumber);
        }

        private void SetFormMode(BoFormMode formMode)
        {
            UpdateFormMode(cmdOk, formMode);
            SetTextButtonTranslation(cmdOk, formMode);
        }

        private void Validation()
        {
            // The prefix is checked before the numbers, and all checks run before FillClass, so
            // invalid input throws without changing the contract.
            if (ThereIsSpecialCharacter()) throw new Exception(LanguageExtension.i18n("Não é permitido utilizar caracteres especiais no número alternativo."));
            if (string.IsNullOrEmpty(txtInitialNumber.Text)) throw new Exception(LanguageExtension.i18n("Número inicial não informado"));
            if (string.IsNullOrEmpty(txtNextNumber.Text)) throw new Exception(LanguageExtension.i18n("Próximo número não informado"));
        }

        private bool ThereIsSpecialCharacter()
        {
            // Any single listed character matches: "AB#1" fails because of '#', while "AB-1" and
            // an empty prefix pass.
            return Regex.IsMatch(txtPrefix.Text, @"[/?#&=;%@{}\[\]\\|^~<>`]");
        }

        private void Save()
        {
            Validation();
            // Copies the control values into the contract only after validation, so Add or Update
            // persist what the user typed.
            FillClass();

            switch (FormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    _alternativeNumber.Add();
                    break;
                // Update and edit modes both save through Update; any other mode neither adds nor
                // updates.
                case BoFormMode.fm_UPDATE_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    _alternativeNumber.Update();
                    break;
            }
        }

        private void SuccessMessage()
        {
            SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso."), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                Save();

                SuccessMessage();

                // Reached only when Save did not throw; on an exception the form stays open with
                // the user's values intact.
                DialogResult = DialogResult.OK;

                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                // Runs on both success and failure, so the wait cursor set above never stays on.
                ResetCursor();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;

                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
            staticText2.SetText();
            staticText1.SetText();
            staticText3.SetText();
            cboContractType.SetToolTip();
            staticText5.SetText();
            groupBox1.SetText();
            btnCancel.SetText();
        }

        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            // Modes other than the three listed keep the caption that SetAllText produced.
            switch (pBoFormMode)
            {
                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;
            }
        }
    }
}
