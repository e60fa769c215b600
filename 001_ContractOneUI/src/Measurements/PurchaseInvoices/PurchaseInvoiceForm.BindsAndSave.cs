/*
 * Shows a purchase invoice document (_doc) built from a measurement (_measurement) and saves it as
 * a payment provisioning. SetBind registers field-to-editor pairs in _binds; FillControls and
 * FillClass both walk those pairs, so SetBind must run before either. FillControls loads the
 * business partner, fills the combos, pushes _doc into the editors, then fills the totals,
 * additional expenses and the line grid. Event handlers edit _doc or open dialogs and refresh the
 * totals. The _purchaseTaxService IsModifiedTax flag, set only after a line tax dialog closes with
 * changes, decides whether taxes come from the service or from the measurement. On OK, cmdOk_Click
 * validates, asks for confirmation, copies the editors back into _doc and calls
 * PaymentProvisioning.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Validations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Taxes;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using SAPbobsCOM;
using System;
using System.Linq;
using ContractOne.DI.Sbo.AdministrationServices;
using Binds = Obberel.UI.Helpers.FormBindExtention;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using FormClosedEventArgs = System.Windows.Forms.FormClosedEventArgs;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.UI.Measurements.PurchaseInvoices
{
    public partial class PurchaseInvoiceForm : Form, IFormLanguage
    {
        public void SetBind()
        {
            // Clearing first means that calling SetBind again starts from an empty set instead of
            // adding each field a second time.
            _binds.Clear();

            _binds.Add(Document.FieldsName.CardCode, txtCardCode);
            _binds.Add(Document.FieldsName.CardName, txtCardName);
            _binds.Add(Document.FieldsName.CntctCode, cboContact);
            _binds.Add(Document.FieldsName.NumAtCard, txtNumAtClient);
            _binds.Add(Document.FieldsName.DocEntry, txtDocNum);
            _binds.Add(Document.FieldsName.DocStatus, cboStatus);
            _binds.Add(Document.FieldsName.DocDate, txtDocDate);
            _binds.Add(Document.FieldsName.DocDueDate, txtDocDueDate);
            _binds.Add(Document.FieldsName.TaxDate, txtTaxDate);
            _binds.Add(Document.FieldsName.Project, editTextProjectId);
            _binds.Add(Document.FieldsName.GroupNum, cboGroupNum);
            _binds.Add(Document.FieldsName.PeyMethod, cboPeyMethod);
            _binds.Add(Document.FieldsName.Installmnt, txtInstallments);
            _binds.Add(Document.FieldsName.Comments, txtComments);
            _binds.Add(Document.FieldsName.DocTotal, txtDocTotal);
            _binds.Add(Document.FieldsName.SeqCode, cboSeqCode);
            _binds.Add(Document.FieldsName.Serial, txtSerial);
            _binds.Add(Document.FieldsName.SeriesStr, serieStrEdit);
            _binds.Add(Document.FieldsName.Model, cboModel);
            // Unlike the entries above, this one binds a user-defined field name taken from
            // DocumentsSBO rather than a standard Document field.
            _binds.Add(DocumentsSBO.UserFieldAcessoName, txtKeyNFe);
        }

        private void FillControls()
        {
            // The partner is looked up by the document's card code in the document's own database;
            // its contacts and payment method feed the two combos.
            var customer = B1Helper.GetBusinessPartner(_doc.CardCode, _doc.DBName);
            FillContact(customer.CardCode, customer.DBName);
            FillPeyMethod(customer.CardCode, customer.PymCode, customer.DBName);

            // The payment term combo is filled before Binds.FillControls runs, so cboGroupNum
            // already holds the value the binding selects.
            FillPaymentTerms();

            _doc.GroupNum = 0m.Equals(_doc.GroupNum) ? customer.GroupNum : _doc.GroupNum;
            // FillInstNum reads _doc.GroupNum, so it runs only after the line above has settled
            // the group number.
            FillInstNum();

            Binds.FillControls(_binds, _doc, null);
            FillTaxes();
            FillAdditionalExpenseComands();

            // Setting the data source to null first makes the grid rebind even when LinesSbo is
            // the same list object it already shows.
            grdItem.DataSource = null;
            grdItem.DataSource = _doc.LinesSbo;
            ViewItem.BestFitColumns();
        }

        private void FillInstNum()
        {
            // Loads the payment term whose key is the document's group number and copies its
            // installment count into _doc.Installmnt; the editors show the new count only after a
            // later Binds.FillControls.
            var paymentTerms = new PaymentTerm(_doc.DBName);
            paymentTerms.GetByKey(_doc.GroupNum);
            _doc.Installmnt = paymentTerms.InstNum;
            new InstallmentsSettingsForm(_doc, _measurement.DownPaymentTotal, _measurement.TaxTotal);
        }

        private void FillTaxes()
        {
            // Adds every withholding amount of every line; for example, lines with withholding
            // amounts [10, 5] and [3] give 18, and a document with no lines gives 0.
            var taxTotal = _doc.LinesSbo
                .Sum(c => c.WithholdingTaxes.Sum(w => w.WTAmnt));

            txtTax.EditValue = taxTotal;
            txtBeforeDiscount.EditValue = _doc.DocTotal;
            txtDocTotal.EditValue = _doc.DocTotal;
            txtDiscTotal.EditValue = _doc.DiscSum;
            txtDiscPrcnt.EditValue = _doc.DiscPrcnt;
        }

        private void FillPaymentTerms()
        {
            cboGroupNum.ValidValues.Clear();

            // Unlike FillInstNum, which builds its PaymentTerm with _doc.DBName, this list comes
            // from DBContractOne.GetAll and does not use the document's database name.
            var paymentTerms = DBContractOne.GetAll<PaymentTerm>();

            foreach (var item in paymentTerms)
            {
                cboGroupNum.ValidValues.Add(item.GroupNum, item.PymntGroup);
            }
        }

        private void SetBusinessPlaceInfo(string companyDb, int bplId)
        {
            // Branch data is shown only for multi-branch setups, and an unknown branch leaves both
            // editors unchanged.
            if (!Verify.IsMultiBranch()) return;
            var businessPlace = _businessPlaceService.GetBusinessPlace(companyDb, bplId);
            if (businessPlace == null) return;
            txtBusinessPlace.EditValue = businessPlace.BPLName;
            txtBusinessTaxId.EditValue = businessPlace.TaxIdNum;
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so the caller reads Cancel.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // In view mode OK only closes the form, with no validation and no provisioning.
                if (FormMode == BoFormMode.VIEW)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // Any exception from here on is shown by the catch below, and the form stays open
                // so the user can correct the input.
                AssertImpeditiveValidation();

                var mensage = LanguageExtension.i18n("Deseja provisionar a Nota Fiscal de Entrada?");
                if (MessageBox(mensage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // The finally block restores the default cursor on success, on error and when the
                // user answers No.
                Cursor.Current = Cursors.WaitCursor;

                FillClass();
                // The measurement is reloaded before Incoterms is assigned, so the reload cannot
                // replace the value picked in comboBoxIncoterms.
                _measurement.GetByKey();
                _measurement.Incoterms = (TypeFreightEnum)comboBoxIncoterms.Selected.Value.To<int>();
                _measurement.PaymentProvisioning(_doc);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void AssertImpeditiveValidation()
        {
            // The invoice number and series checks run only when the company's administration
            // record reports IsBrCompany; other companies skip them.
            var companyDb = Program.GetCompanyDb();
            var admSbo = _administrationSboService.GetAdministrationSbo(companyDb);
            if (admSbo.IsBrCompany())
            {
                AssertionConcern.AssertNotIsEmptyOrWhiteSpace(txtSerial.Text,
                    LanguageExtension.i18n("Informe o número da nota fiscal."));
                AssertionConcern.AssertIsNumericInt(txtSerial.Text,
                    LanguageExtension.i18n("O Nº da nota fiscal deve conter apenas caracteres numéricos."));
                // The series string is checked against a length of 3, which the message gives as a
                // maximum.
                AssertionConcern.AssertLength(serieStrEdit.Text, 3,
                    LanguageExtension.i18n("O número de série deve conter no máximo 3 caracteres."));
            }
        }

        private void FillClass()
        {
            Binds.FillClass(_binds, _doc);
            // Tax provisions are rebuilt only after the line tax dialog has reported changes;
            // otherwise TaxesProvision keeps whatever value _doc already holds.
            if (_purchaseTaxService.IsModifiedTax)
            {
                var lineTaxes = _purchaseTaxService.GetLineTaxes();
                _doc.TaxesProvision = _purchaseTaxService.CreateMsrTaxes(lineTaxes, _measurement.Id);
            }
        }

        private void ViewItem_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Only edits to the Usage column trigger a tax refresh, done for the selected line
                // through a new MeasurementProvisionSbo.
                if (e.Column.FieldName == Line.FieldsName.Usage)
                {
                    var line = ViewItem.GetSelected<Line>();
                    new MeasurementProvisionSbo(_measurement.GetSboCompany(), _measurement, null).SetTaxInfo(_doc, line);
                }
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void lnlTax_Click(object sender, EventArgs e)
        {
            try
            {
                // This uses the same rule as FillClass: edited taxes are rebuilt from the service,
                // otherwise the measurement's stored taxes are shown.
                if (_purchaseTaxService.IsModifiedTax)
                {
                    var lineTaxes = _purchaseTaxService.GetLineTaxes();
                    var taxes = _purchaseTaxService.CreateMsrTaxes(lineTaxes, _measurement.Id);
                    new PurchaseInvoiceTaxForm(taxes).ShowDialog(this);
                    return;
                }

                new PurchaseInvoiceTaxForm(_measurement.Taxes.ToList()).ShowDialog(this);
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void lnlInstallments_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new InstallmentsSettingsForm(_doc, _measurement.DownPaymentTotal, _measurement.TaxTotal);
                form.ShowDialog(this);
                // A No result, or a null or empty installment list, leaves the installment count
                // and due date unchanged.
                if (form.DialogResult == DialogResult.No ||
                    _doc.Installments == null ||
                    _doc.Installments.IsEmpty()) return;

                txtInstallments.EditValue = _doc.Installments.Count;
                // The document due date becomes the latest installment due date; for example,
                // installments due on the 10th and the 40th day give the 40th day.
                _doc.DocDueDate = _doc.Installments.Max(c => c.DueDate);
                txtDocDueDate.EditValue = _doc.DocDueDate;
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void cboGroupNum_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Picking another term recomputes the installment count from that term and rebinds
                // every editor, which is how txtInstallments shows the new count.
                _doc.GroupNum = cboGroupNum.Selected.Value.To<int>();
                FillInstNum();
                Binds.FillControls(_binds, _doc, null);
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void FormatProject()
        {
            var companyDb = Program.GetCompanyDb();
            var projectCode = new ProjectCode(companyDb);

            // The project query uses the alias T0; the chooser links the id editor to the name
            // button and lists code, name and locked status.
            var query = new TableQuery(projectCode, true, "T0");

            var choice = new ChooseFromListHelper(editTextProjectId, editTextButtonProjectName, query,
                ProjectCode.FieldsName.PrjCode,
                ProjectCode.FieldsName.PrjName,
                LanguageExtension.i18n("Procurar Projetos"));
            choice.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            choice.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            choice.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
        }

        private void CreateContextLineTax()
        {
            // The menu item is added to the grid's existing ContextMenuStrip, so that strip must
            // already exist when this runs.
            var item = new System.Windows.Forms.ToolStripMenuItem(LanguageExtension.i18n("Impostos"),
                ContractOne.UI.Properties.Resources.Calculator_icon, ShowInvoiceLineTax);
            ViewItem.GridControl.ContextMenuStrip.Items.Add(item);
        }

        private void ShowInvoiceLineTax(object sender, EventArgs eventArgs)
        {
            try
            {
                ShowPurchaseInvoiceLineTaxForm();
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void ShowPurchaseInvoiceLineTaxForm()
        {
            var setting = Setting.GetSetting();
            // When the setting forbids editing withholding taxes, this throws; ShowInvoiceLineTax
            // catches the exception and shows it as a message.
            if (!setting.ChangeWithholdingTaxesInProvision)
                throw new Exception(
                    LanguageExtension.i18n("Não é permitido alterar impostos retidos no lançamento da provisão da medição"));

            var line = ViewItem.GetSelected<DocumentsSBOLine>();
            // With no selected line the menu item does nothing.
            if (line == null) return;

            var lineTaxForm = new PurchaseInvoiceLineTaxForm(line, _companySource, _purchaseTaxService);
            // The dialog is modeless, so its result is handled in LineTaxForm_FormClosed rather
            // than here.
            lineTaxForm.Show();
            lineTaxForm.FormClosed += LineTaxForm_FormClosed;
        }

        private void LineTaxForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var f = sender as PurchaseInvoiceLineTaxForm;
                if (f == null) return;

                // Only a dialog closed with OK that reports changed taxes sets the shared flag,
                // which FillClass and lnlTax_Click then use; the totals and the amount to pay are
                // then refreshed.
                if (!f.IsDisposed && f.DialogResult == DialogResult.OK && f.IsModifiedTax)
                {
                    _purchaseTaxService.IsModifiedTax = true;
                    FillTaxes();
                    txtTotalPay.EditValue = _purchaseTaxService.GetTotalPay(_doc, _measurement);
                }
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void SetProjectDesc()
        {
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(staticTextProjectPN);
        }

        private void FillAdditionalExpenseComands()
        {
            // Each loaded expense becomes a create command marked Imported and is appended to the
            // shared command list, which ShowAdditionalExpensesForm hands to its dialog.
            _measurement.FillAdditionalExpenses();
            foreach (var expense in _measurement.AdditionalExpenses)
            {
                var command = DBContractOne.CreateObject<CreateMeasurementAdditionalExpenseCommand>();
                command.FillBy(expense);
                command.StateRecord = eState.Imported;
                _createMeasurementAdditionalExpenseCommands.Add(command);
            }

            // The editor shows the sum of the LineTotal values in the list; for example, expenses
            // of 100 and 50 show 150.
            txtAdditionalExpenses.EditValue = _createMeasurementAdditionalExpenseCommands.Sum(c => c.LineTotal);
        }

        private void LkAdditionalExpenses_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdditionalExpensesForm();
            }
            catch (Exception err)
            {
                ShowMessageError(err, false);
            }
        }

        private void ShowAdditionalExpensesForm()
        {
            var form = new PurchaseInvoiceAdditionalExpenseForm(_createMeasurementAdditionalExpenseCommands);
            form.ShowDialog(this);
        }

        public void SetAllText()
        {
            // Each caption is localized through the SetText extension, then the date masks are set
            // for the current culture.
            this.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();
            lblField12.SetText();
            lblField18.SetText();
            lblField19.SetText();
            lblBeforeDiscount.SetText();
            staticText1.SetText();
            staticText2.SetText();
            staticText5.SetText();
            lblGroupNum.SetText();
            lblPeyMethod.SetText();
            lblInstallments.SetText();
            lblSeqCode.SetText();
            serieStrLabel.SetText();
            lblModel.SetText();
            staticText3.SetText();
            staticTextProjectPN.SetText();
            staticText4.SetText();

            TabAccounting.SetText();
            ViewItem.SetGroupPanelText();
            TabGeneral.SetText();
            lblField1.SetText();
            lblContato.SetText();
            lblField4.SetText();
            lblField5.SetText();
            lblField6.SetText();
            staticText7.SetText();
            lblField8.SetText();
            lblField9.SetText();
            lbBusnissPlace.SetText();
            lbAdditionalExpenses.SetText();

            var cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Each of the three date editors gets the same culture-based format through both
            // MaskSettings and Mask.EditMask.
            txtDocDate.Properties.MaskSettings.Set("mask",
                LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
            txtDocDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            txtDocDueDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            txtDocDueDate.Properties.MaskSettings.Set("mask",
                LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
            txtTaxDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            txtTaxDate.Properties.MaskSettings.Set("mask",
                LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
        }

        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            // COPY gets the same caption as UPDATE, and any mode without a case leaves the button
            // text unchanged.
            switch (pBoFormMode)
            {
                case BoFormMode.VIEW:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.INSERT:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;
                case BoFormMode.UPDATE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                case BoFormMode.COPY:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on an explicit dispose; the base
            // form is always disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
