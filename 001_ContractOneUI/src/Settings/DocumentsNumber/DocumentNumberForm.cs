/*
 * Edits one document numbering record (prefix, digit count, document type, initial and next
 * number) and saves it through a DocumentNumberService built on a UserTableRepository for the
 * company connection. The constructor wires things in a fixed order: translate labels, store the
 * record, set the mode, build the service, load the controls, and only then subscribe events. OK
 * copies the controls back into the same record with FillClass and adds or updates it depending on
 * FormMode. Cancel closes with DialogResult.Cancel. Editing the initial number in OK or edit mode
 * is checked against the stored record and reverted when refused.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.DocumentsNumber;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using SAPbobsCOM;
using System;
using System.Windows.Forms;
using Form = Obberel.UI.Form;
using static ContractOne.Common.Localizations.LanguageExtension;
using Obberel.Framework;
using Obberel.UI;
using Button = Obberel.UI.Button;
using ComboBox = Obberel.UI.ComboBox;
using GroupBox = Obberel.UI.GroupBox;

namespace ContractOne.UI.Settings.DocumentsNumber
{
    public partial class DocumentNumberForm : Form, IFormLanguage
    {
        /// <summary>
        /// The object passed by the caller, read by FillControls and CanUpdateInitialNumber and
        /// written in place by FillClass, so the caller's object carries the edited values after
        /// OK.
        /// </summary>
        private readonly DI.Settings.DocumentsNumber.DocumentNumber _documentNumber;
        private IDocumentNumberService _service;

        #region Design

        private EditText txtInitialNumber;
        private StaticText staticText1;
        private StaticText staticText2;
        private EditText txtNextNumber;
        private StaticText staticText3;
        private EditText txtBeginString;
        private StaticText staticText4;
        private EditText txtNumDigits;
        private ComboBox cboObjType;
        private StaticText staticText5;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button cmdOk;

        #endregion

        /// <summary>
        /// SetFormMode runs before FillControls, which branches on FormMode. SignEvents comes last
        /// so that loading txtInitialNumber in FillControls does not trigger the initial-number
        /// check.
        /// </summary>
        public DocumentNumberForm(BoFormMode formMode, DI.Settings.DocumentsNumber.DocumentNumber docNumber)
        {
            InitializeComponent();
            SetAllText();

            _documentNumber = docNumber;
            SetFormMode(formMode);
            SetService();
            FillControls();
            SignEvents();
        }

        private void SignEvents()
        {
            txtInitialNumber.EditValueChanged += TxtInitialNumber_EditValueChanged;
        }

        private void TxtInitialNumber_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                CanUpdateInitialNumber();
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        /// <summary>
        /// A new repository and service are built for each form from the company returned by
        /// ContractSboService.
        /// </summary>
        private void SetService()
        {
            var objCompany = ContractSboService.GetSboCompany();
            var tableRepository = new UserTableRepository(objCompany);
            _service = new DocumentNumberService(tableRepository);
        }

        private void SetFormMode(BoFormMode formMode)
        {
            UpdateFormMode(cmdOk, formMode);
            SetTextButtonTranslation(cmdOk, formMode);
        }

        /// <summary>
        /// In add mode only the document type list is filled and the text fields stay empty.
        /// FormatObjType still reads _documentNumber, so docNumber must not be null even when
        /// adding.
        /// </summary>
        private void FillControls()
        {
            FormatObjType();
            if (FormMode == BoFormMode.fm_ADD_MODE)
                return;

            txtInitialNumber.EditValue = _documentNumber.InitialNumber;
            txtNextNumber.EditValue = _documentNumber.NextNumber;
            txtBeginString.EditValue = _documentNumber.BeginString;
            txtNumDigits.EditValue = _documentNumber.NumDigits;
        }

        private void FormatObjType()
        {
            cboObjType.ValidValues.Add(BoObjectTypes.oPurchaseRequest, i18n("Requisição de Compra"));
            cboObjType.ValidValues.Add(BoObjectTypes.oPurchaseOrders, i18n("Pedido de Compra"));
            cboObjType.ValidValues.Add(BoObjectTypes.oPurchaseInvoices, i18n("Nota Fiscal de Entrada"));
            cboObjType.ValidValues.Add(BoObjectTypes.oPurchaseDownPayments, i18n("Adiantamento de Fornecedor"));
            // Preselects the record's current type, so an edited record opens on its saved type.
            cboObjType.Select(_documentNumber.ObjTypeEnum);
        }


        /// <summary>
        /// Numeric fields go through To&lt;int&gt;, while the prefix is taken from Text. If no type
        /// is selected, ObjType keeps its previous value.
        /// </summary>
        private void FillClass()
        {
            _documentNumber.InitialNumber = txtInitialNumber.EditValue.To<int>();
            _documentNumber.NextNumber = txtNextNumber.EditValue.To<int>();
            _documentNumber.BeginString = txtBeginString.Text;
            _documentNumber.NumDigits = txtNumDigits.EditValue.To<int>();
            if (cboObjType.Selected != null)
                _documentNumber.ObjType = cboObjType.Selected.Value.To<int>();
        }

        /// <summary>
        /// Both branches copy the controls into the record before calling the service. In any other
        /// mode nothing is saved, yet cmdOk_Click still closes the form with OK.
        /// </summary>
        private void Save()
        {
            switch (FormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    FillClass();
                    _service.AddDocNumber(_documentNumber);
                    SuccessMessage();
                    break;
                case BoFormMode.fm_EDIT_MODE:
                    FillClass();
                    _service.UpdateDocNumber(_documentNumber);
                    SuccessMessage();
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        /// <summary>
        /// If Save throws, the error is shown and the form stays open without a DialogResult. The
        /// finally block restores the cursor either way.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                Save();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
            finally
            {
                this.ResetCursor();
            }
        }

        private void SuccessMessage()
        {
            SetTextOnStatusBar(i18n("Operação realizada com sucesso."),
                BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Success);
        }

        /// <summary>
        /// Example: the stored initial number is 100 and the user types 50 in edit mode. If the
        /// record refuses 50, a warning appears and the field is set back to 100. In add mode no
        /// check is made.
        /// </summary>
        private void CanUpdateInitialNumber()
        {
            if (!_documentNumber.CanUpdateInitialNumber(txtInitialNumber.EditValue.To<int>()) &&
                (FormMode == BoFormMode.fm_OK_MODE || FormMode == BoFormMode.fm_EDIT_MODE))
            {
                SetTextOnStatusBar(i18n("Número inicial não pode ser menor que valor já cadastrado"),
                    BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
                txtInitialNumber.EditValue = _documentNumber.InitialNumber;
            }
        }

        /// <summary>
        /// Translates the form caption and every label, the group box and both buttons. The OK text
        /// is then replaced by SetTextButtonTranslation in SetFormMode.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText1.SetText();
            staticText2.SetText();
            staticText3.SetText();
            staticText4.SetText();
            staticText5.SetText();
            groupBox1.SetText();
            btnCancel.SetText();
            cmdOk.SetText();
        }

        /// <summary>
        /// OK and edit modes show the same update caption, and add mode shows the insert caption.
        /// Any other mode keeps the text set by SetAllText.
        /// </summary>
        public void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = i18n("&Atualizar");
                    break;
                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = i18n("&Atualizar");
                    break;
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = i18n("&Inserir");
                    break;
            }
        }
    }
}
