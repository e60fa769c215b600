/*
 * Edits one calculation type record: a name bound through a map of field names to controls, and a
 * query typed into a rich editor with syntax highlighting and a live count of characters against
 * 4000. A new record is created in add mode, while an existing one is reloaded by its ID and then
 * shown in the controls, locked if the form is read-only. OK copies the controls back into the
 * object and calls the service's Add or Update depending on the mode. The test button does the
 * same copy, asks the service to test the query and reports the outcome on the status bar.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.Infra.Billings;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obberel.DI;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using DevExpress.XtraEditors.Controls;
using ContractOne.DI.Factory;

namespace ContractOne.UI.Billings
{
    public partial class CalculationTypeForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Decides Add versus Update in cmdOk_Click and which caption the OK button gets.
        /// </summary>
        private BoFormMode _formMode;
        private ICalculationTypeRepository _calcTypeRep;
        private ICalculationTypeService _calcTypeServ;
        private CalculationType _calculationType;
        /// <summary>
        /// Maps entity field names to controls for FillControls and FillClass; only the description
        /// is added, so the query is copied by hand.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new();

        public CalculationTypeForm()
        {
            InitializeComponent();
            _formMode = BoFormMode.fm_ADD_MODE;
            _calculationType = DBContractOne.CreateObject<CalculationType>();
            Initialize();
            SetEvents();
            SetAllText();
        }

        public CalculationTypeForm(CalculationType calculationType, BoFormMode formMode)
        {
            InitializeComponent();

            _formMode = formMode;
            var localization = "Tipo de Cálculo".i18n();
            // Only the ID of the passed object is used; the record itself comes from
            // DBContractOne.
            _calculationType = DBContractOne.GetByKey<CalculationType>(calculationType.ID, localization);
            Initialize();
            FillControls();
            SetReadOnly();
            SetAllText();
            // Events are hooked after FillControls, so the modify-state callback is registered
            // only once the loaded values are already in the controls.
            SetEvents();
        }

        private void Initialize()
        {
            _calcTypeRep = new CalculationTypeRepository();
            _calcTypeServ = new CalculationTypeService(_calcTypeRep);
            UpdateFormMode(cmdOk, _formMode);
            // In add mode neither case of the switch matches, so the designer caption "Ok" stays.
            SetTextButtonTranslation(cmdOk, _formMode);
            FormatRicheEdit();
            SetBinds();
        }

        private void SetReadOnly()
        {
            // Controls stay enabled unless the helper reports the form as read-only.
            if (!FormHelper.IsFormReadOnly(this))
                return;

            txtCalcTypeDescription.Enabled = false;
            richEditQuery.Enabled = false;
        }

        private void SetEvents()
        {
            // Marks the entity modified whenever a bound control's value changes.
            _binds.OnChangeValue(delegate {_calculationType.SetModifyState(); });
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
        }

        private void PictureInfo_MouseEnter(object sender, EventArgs e)
        {
            // Hovering stretches the icon; leaving puts it back to clip mode.
            pictureInfo.Properties.SizeMode = PictureSizeMode.Stretch;
        }

        private void PictureInfo_MouseLeave(object sender, EventArgs e)
        {
            pictureInfo.Properties.SizeMode = PictureSizeMode.Clip;
        }

        private void PictureInfo_Click(object sender, EventArgs e)
        {
            try
            {
                var information = CalculationTypeQueryColumn.GetInformation();
                var informationForm = new InformationForm(information);
                informationForm.Show();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void FormatRicheEdit()
        {
            richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            // Swaps in a highlighter tied to this editor's document, so query text is coloured as
            // it is typed.
            richEditQuery.ReplaceService<DevExpress.XtraRichEdit.Services.ISyntaxHighlightService>(
            new SyntaxHighlightService(richEditQuery.Document));
            // Each text change refreshes the counter; the handler shows exceptions as messages
            // instead of letting them escape the event.
            richEditQuery.TextChanged += RichEditQuery_TextChanged;
        }

        private void RichEditQuery_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FormatLabelCaracters();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void SetBinds()
        {
            _binds.Add(CalculationType.FieldsName.Description, txtCalcTypeDescription);
        }

        private void FormatLabelCaracters()
        {
            var qtd = richEditQuery.Text.Length;
            lbCaracters.Text = "{0}/4000".i18n(qtd);
            // The test is strictly greater: 4000 characters stays black, while 4012 shows
            // "4012/4000" in red.
            lbCaracters.ForeColor = qtd > 4000 ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        }

        private void SetFormMode()
        {
            if (_formMode != FormMode)
                UpdateFormMode(cmdOk, _formMode);

            SetTextButtonTranslation(cmdOk, _formMode);
        }

        private void FillControls()
        {
            _binds.FillControls(_calculationType);
            // The query is not in the binds map, so it is copied separately here and in FillClass.
            richEditQuery.Text = _calculationType.Query;
        }

        private void FillClass()
        {
            _binds.FillClass(_calculationType);
            _calculationType.Query = richEditQuery.Text;
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A read-only form saves nothing, yet still shows success and closes with OK.
                if (!FormHelper.IsFormReadOnly(this))
                {
                    FillClass();
                    // Every mode other than add, including OK mode, goes to Update.
                    if (BoFormMode.fm_ADD_MODE.Equals(_formMode))
                        _calcTypeServ.Add(_calculationType);
                    else
                        _calcTypeServ.Update(_calculationType);
                }

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void btnTestQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // The entity keeps the edited control values after this call, even if the test
                // then fails.
                FillClass();
                _calcTypeServ.TestQuery(_calculationType);
                // Results go to the status bar rather than a message box, so the dialog stays open
                // for further edits.
                SetTextOnStatusBar("Operação realizada com sucesso.".i18n(), BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
            }
            catch (Exception error)
            { SetTextOnStatusBar(error.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error); }
        }

        public void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
            btnCancel.SetText();
            staticText2.SetText();
            btnTestQuery.SetText();
            lbCaracters.SetText();
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            // Only the OK, update and edit-view modes change the caption; any other mode leaves
            // the button text as it is.
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                case BoFormMode.fm_EDIT_VIEW_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
    }
}
