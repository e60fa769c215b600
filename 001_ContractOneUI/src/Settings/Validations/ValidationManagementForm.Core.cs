/*
 * Edits one user validation record: a name kept in a field-to-control map and a query typed into a
 * syntax-highlighted rich editor. The constructor's steps must run in order. CreateUserValidation
 * fills the controls that SetBinds registered, and it loads the query into the editor that
 * FormatRicheEdit prepared. On OK or test, FillClass copies the controls and the editor text back
 * into the shared _userValidation object, which is then added, updated or validated depending on
 * the form mode. Handler errors go to ShowMessageError or the status bar instead of propagating.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Validations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.UI.Settings.Validations
{
    public partial class ValidationManagementForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Maps UserValidation field names to the controls that show them. FillControls and
        /// FillClass walk this map in both directions. Only the name is synced this way; the query
        /// is copied by hand.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new();
        private BoFormMode _formMode;
        /// <summary>
        /// The record being edited. It is loaded or created in the constructor and refilled from
        /// the controls before every save or test.
        /// </summary>
        private UserValidation _userValidation;
        private ValidationPlaceEnum _validationPlaceEnum;

        public ValidationManagementForm(BoFormMode formMode, ValidationPlaceEnum place, int? id = null)
        {
            InitializeComponent();
            _validationPlaceEnum = place;
            _formMode = formMode;
            // TextChanged is already subscribed when CreateUserValidation later assigns an
            // existing query, so loading a record also goes through the counter handler.
            FormatRicheEdit();
            SetFormMode();
            SetAllText();
            SetBinds();
            // Must follow SetBinds, because outside Add mode it fills the bound controls from the
            // loaded record.
            CreateUserValidation(place, id);
            SignEvents();
            FormatToolTip();
        }
        private void FormatRicheEdit()
        {
            richEditQuery.ActiveViewType = RichEditViewType.Draft;
            richEditQuery.ReplaceService<ISyntaxHighlightService>(new SyntaxHighlightService(richEditQuery.Document));
            richEditQuery.TextChanged += RichEditQuery_TextChanged;
        }

        private void RichEditQuery_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FormatLabelCaracters();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatToolTip()
        {
            // Keeps the info icon's tooltip up for 50000 ms (50 seconds) before it hides itself.
            pictureInfo.ToolTipController.AutoPopDelay = 50000;
        }

        private void SignEvents()
        {
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
        }

        private void PictureInfo_MouseEnter(object sender, EventArgs e)
        {
            // Stretches the icon to its 33x30 box while the mouse is over it; MouseLeave puts Clip
            // back.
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
                // The help text depends on the validation place this form was opened for.
                var text = UserValidationQueryForm.GetInformation(_validationPlaceEnum);
                var infoForm = new InformationForm(text);
                infoForm.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        private void SetBinds()
        {
            _binds.Add(UserValidation.FieldsName.Name, txtUserValidationName);
        }
        private void CreateUserValidation(ValidationPlaceEnum? place, int? id)
        {
            // Every mode but Add (edit, search) loads the record from the database; Add starts
            // from a new object.
            if (_formMode != BoFormMode.Add)
            {
                // Outside Add mode the caller is expected to pass id; it goes through To<int>
                // before the lookup.
                _userValidation = DBContractOne.GetByKey<UserValidation>(id.To<int>(), "Validação de usuário".i18n());
                _binds.FillControls(_userValidation);
                // The query has no entry in _binds, so it is copied into the editor separately.
                richEditQuery.Text = _userValidation.Query;
            }
            else
            {
                _userValidation = DBContractOne.CreateObject<UserValidation>();
                // Ties a new record to the place the form was opened for; edited records keep
                // their stored place.
                _userValidation.ValidationPlaceId = place.To<int>();
            }
        }
        private void SetFormMode()
        {
            // Changes the OK button only when the requested mode differs from the base form's
            // current FormMode.
            if (_formMode != FormMode)
                UpdateFormMode(cmdOk, _formMode);
        }
        private void FillClass()
        {
            _binds.FillClass(_userValidation);
            _userValidation.Query = richEditQuery.Text;
            // Runs after both copies, so the record is flagged as changed before Add, Update or
            // Validate.
            _userValidation.SetModifyState();
        }


        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // If Add or Update throws, the error is shown and the form stays open with
                // DialogResult untouched.
                FillClass();
                if (_formMode == BoFormMode.Add)
                    _userValidation.Add();
                else
                    _userValidation.Update();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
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

        private void btnTestQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // Testing also copies the controls into _userValidation.
                FillClass();
                _userValidation.Validate();
                SetTextOnStatusBar("Operação realizada com sucesso!".i18n(),
                    Obberel.UI.BoMessageTime.o5_Seconds,
                    BoStatusBarMessageType.smt_Success);
            }
            catch (Exception ex)
            {
                // Failures go to the status bar for five seconds rather than to a dialog, and the
                // form stays editable.
                SetTextOnStatusBar(ex.Message,
                    Obberel.UI.BoMessageTime.o5_Seconds,
                    BoStatusBarMessageType.smt_Error);
            }
        }


        private void FormatLabelCaracters()
        {
            var caracters = richEditQuery.Text.Length;
            // Example: a 4123-character query shows "4123/4000" in red, while exactly 4000
            // characters stays black.
            lbCaracters.Text = $"{caracters}/4000";
            if (caracters > 4000)
                lbCaracters.ForeColor = System.Drawing.Color.Red;
            else
                lbCaracters.ForeColor = System.Drawing.Color.Black;
        }


        /// <summary>
        /// Localizes the form caption, the three buttons and the name label; the constructor calls
        /// it once.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            btnTestQuery.SetText();
            staticText2.SetText();
            btnCancel.SetText();
            cmdOk.SetText();
        }
    }
}
