/*
 * Edits, per company, the tax model user records that pair a usage with a nota fiscal sequence.
 * Every record is loaded once into _taxModelUser. FillAll(companyId) binds only the chosen
 * company's rows that are not marked for removal, and those rows are entries of the shared list.
 * Choose-from-list helpers on the company box and on the usage and sequence columns write the
 * picked values into the focused record, mark it modified and switch the form to edit mode. In
 * edit mode the OK button asks to save, writes the whole list with SaveLines, then clears and
 * reloads it. In OK mode it closes the form.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Usages;
using Obberel.Framework;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Settings.TaxModelUsers;
using DevExpress.Accessibility;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Settings.MarketingDocumentNumeration
{
    public class SettingModelUserForm : Obberel.UI.Form, IFormLanguage
    {
        TaxModelUserService _taxModelUserService;

        /// <summary>
        /// Holds the records of all companies, plus rows added by cmdNew and rows marked stRemove.
        /// It is the set passed to SaveLines, and when it is empty the next FillAll() reloads it
        /// from the database.
        /// </summary>
        List<TaxModelUser> _taxModelUser = new List<TaxModelUser>();

        /// <summary>
        /// The form starts in OK mode. Any edit, insert or removal moves it to edit mode, which
        /// makes cmdOk save instead of close.
        /// </summary>
        Obberel.UI.BoFormMode _formMode = Obberel.UI.BoFormMode.fm_OK_MODE;

        public SettingModelUserForm()
        {
            InitializeComponent();

            // Sets the button state and caption to match the starting OK mode before any data is
            // shown.
            UpdateFormMode(cmdOk, _formMode);
            SetTextButtonTranslation(cmdOk, _formMode);
            InitializeForm();
        }

        private void InitializeForm()
        {
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            // This must run before FormatControls, because the usage and sequence helpers look up
            // the description columns by name, and those columns exist only after
            // AddColumnSapUseDesc and AddColumnSeqDesc.
            FormatGridTaxModelUser(db);
            FormatControls(db, companyDb);
            // No company is chosen yet, so GetSelectedCompanyID(false) yields 0 and only records
            // with CompanyId 0 are shown at first.
            FillAll();
            SetAllText();
        }

        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatCompany();
            FormatUsage(companyDb);
            FormatNotaFiscalSequence(companyDb);
        }

        private void FormatCompany()
        {
            // Binds the company ID and name boxes to a lookup over the company table, showing only
            // the ID and name columns.
            var companyAdapter = DBContractOne.CreateObject<DI.Settings.CompanySource>();
            var companyQuery = new TableQuery(companyAdapter);
            var chooseHelper = new ChooseFromListHelper(
                txtCompanyId,
                txtCompanyName,
                companyQuery,
                DI.Settings.CompanySource.FieldsName.Id,
                DI.Settings.CompanySource.FieldsName.CompanyName,
                "Empresas");

            chooseHelper.VisbleColumns.Add(DI.Settings.CompanySource.FieldsName.Id);
            chooseHelper.VisbleColumns.Add(DI.Settings.CompanySource.FieldsName.CompanyName);

            // After a company is picked, the grid is refiltered to that company's records from the
            // in-memory list, without a database reload.
            chooseHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // If the ID cannot be converted, the event is flagged as cancelled and the error
                // is shown.
                int companyId = e.Record[DI.Settings.CompanySource.FieldsName.Id].To<int>();
                FillAll(companyId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        private void FormatUsage(string companyDb)
        {
            var usageAdapter = new Usage(companyDb);
            var usageQuery = new TableQuery(new Usage(companyDb));
            // Binds the lookup to the grid's SapUseId and SapUseDesc columns, so a pick fills both
            // cells of the focused row.
            var chooseHelper = new ChooseFromListHelper(
                viewModelInvoice.Columns[TaxModelUser.FieldsName.SapUseId],
                viewModelInvoice.Columns[TaxModelUser.FieldsName.SapUseDesc],
                usageQuery,
                Usage.FieldsName.ID,
                Usage.FieldsName.Usage,
                "Utilizações".i18n());
            chooseHelper.VisbleColumns.Add(Usage.FieldsName.ID);
            chooseHelper.VisbleColumns.Add(Usage.FieldsName.Usage);

            chooseHelper.AfterTryGetRecord += ChooseUsage_AfterTryGetRecord;
        }

        private void ChooseUsage_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // Throws when no grid row is focused; the catch below turns that into an error
                // message and a cancelled event.
                TaxModelUser taxModelUser = GetSelectedModelInvoice();
                taxModelUser.SapUseId = e.Record[Usage.FieldsName.ID].To<int>();
                taxModelUser.SapUseDesc = e.Record[Usage.FieldsName.Usage].To<string>();
                // Marking the record modified and switching to edit mode makes the next OK click
                // save this change.
                taxModelUser.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        private void FormatNotaFiscalSequence(string companyDb)
        {
            var notaFiscalSeq = new NotaFiscalSequence(companyDb);
            // Adds the BPLId field to the query adapter so that the filter built before each
            // lookup can refer to it by name.
            notaFiscalSeq.Collumns.Add(new TableAdapterField(NotaFiscalSequence.FieldsName.BPLId, null, System.Data.DbType.Int32));

            var tbQry = new TableQuery(notaFiscalSeq);

            var chooseHelper = new ChooseFromListHelper(
                viewModelInvoice.Columns[TaxModelUser.FieldsName.SeqCode],
                viewModelInvoice.Columns[TaxModelUser.FieldsName.SeqDesc],
                tbQry,
                NotaFiscalSequence.FieldsName.SeqCode,
                NotaFiscalSequence.FieldsName.SeqName,
                "Sequências".i18n());

            chooseHelper.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqCode);
            chooseHelper.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqName);

            // The same tbQry is reused for every lookup, so its conditions are cleared and rebuilt
            // each time; without Clear they would pile up. For a company whose BusinessPlaceId is
            // 3, the query lists sequences with BPLId 3 or BPLId 0.
            chooseHelper.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    // Passing true makes this throw when no company is selected, so the lookup is
                    // cancelled instead of running unfiltered.
                    int idCompanySource = GetSelectedCompanyID(true);
                    var companySource = DBContractOne.GetByKey<DI.Settings.CompanySource>(idCompanySource, "empresa");

                    tbQry.Where.Clear();
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], companySource.BusinessPlaceId));
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], eCondition.Equal, 0) { Relationship = eRelationship.Or });
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex, false);
                }
            };

            chooseHelper.AfterTryGetRecord += ChooseSeq_AfterTryGetRecord;
        }

        private void ChooseSeq_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                TaxModelUser taxModelUser = GetSelectedModelInvoice();
                // The sequence code is stored as a short, while the usage ID is stored as an int.
                taxModelUser.SeqCode = e.Record[NotaFiscalSequence.FieldsName.SeqCode].To<short>();
                taxModelUser.SeqDesc = e.Record[NotaFiscalSequence.FieldsName.SeqName].To<string>();
                taxModelUser.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Formats the grid with lookup dictionaries for the SapUseId and SeqCode columns built
        /// from the company database. It then makes those two columns editable, hides Id and
        /// CompanyId, and fits the column widths.
        /// </summary>
        private void FormatModelUse(DBContractOne db)
        {
            string companyDb = Program.GetCompanyDb();
            TaxModelUser taxModelUserTemp = new TaxModelUser();
            Dictionary<object, string> UsageDictionary = taxModelUserTemp.GetUsageDictionary(companyDb);
            KeyValuePair<string, Dictionary<object, string>> UsageKeyValue = new KeyValuePair<string, Dictionary<object, string>>(TaxModelUser.FieldsName.SapUseId, UsageDictionary);
            Dictionary<object, string> NotaFiscalSeqDictionary = taxModelUserTemp.GetNotaFiscalSeqDictionary(companyDb);
            KeyValuePair<string, Dictionary<object, string>> NotaFiscalSeqKeyValue = new KeyValuePair<string, Dictionary<object, string>>(TaxModelUser.FieldsName.SeqCode, NotaFiscalSeqDictionary);

            viewModelInvoice.FormatGrid<TaxModelUser>(db, UsageKeyValue, NotaFiscalSeqKeyValue);

            viewModelInvoice.Columns[TaxModelUser.FieldsName.SapUseId].OptionsColumn.AllowEdit = true;
            viewModelInvoice.Columns[TaxModelUser.FieldsName.SeqCode].OptionsColumn.AllowEdit = true;
            viewModelInvoice.Columns[TaxModelUser.FieldsName.Id].Visible = false;
            viewModelInvoice.Columns[TaxModelUser.FieldsName.CompanyId].Visible = false;
            viewModelInvoice.BestFitColumns();
        }

        private void FormatGridTaxModelUser(DBContractOne db)
        {
            var companyDb = Program.GetCompanyDb();
            // Only the usage ID and sequence code are listed here. The description columns are
            // filled by the lookups rather than typed.
            var columnsEditable = new List<string> { TaxModelUser.FieldsName.SapUseId, TaxModelUser.FieldsName.SeqCode };

            viewModelInvoice.FormatGrid<TaxModelUser>(db);
            // The description columns are added after FormatGrid and before the visibility and
            // editability calls, so those calls also apply to them.
            AddColumnSapUseDesc(viewModelInvoice);
            AddColumnSeqDesc(viewModelInvoice);

            viewModelInvoice.SetVisbleOnly(columnsEditable);
            viewModelInvoice.SetEditableOnly(columnsEditable);
        }

        /// <summary>
        /// Adds a column bound by field name to SapUseDesc, captioned from the field description.
        /// </summary>
        public static void AddColumnSapUseDesc(GridView view)
        {
            var column = new GridColumn()
            {
                FieldName = TaxModelUser.FieldsName.SapUseDesc,
                Caption = TaxModelUser.FieldsDescription.SapUseDesc,
                OptionsColumn = { AllowEdit = true },
                Visible = true
            };
            view.Columns.Add(column);
        }

        public static void AddColumnSeqDesc(GridView view)
        {
            var column = new GridColumn()
            {
                FieldName = TaxModelUser.FieldsName.SeqDesc,
                Caption = TaxModelUser.FieldsDescription.SeqDesc,
                OptionsColumn = { AllowEdit = true },
                Visible = true
            };
            view.Columns.Add(column);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // In edit mode the user is asked to confirm. Any answer other than Yes leaves the
                // list and the edit mode untouched.
                if (_formMode != Obberel.UI.BoFormMode.fm_OK_MODE)
                {
                    var result = MessageBox("Deseja salvar as alterações?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                        return;

                    // Saves every entry in the list, including other companies' rows and rows
                    // marked stRemove, not just the rows now shown.
                    DBContractOne.SaveLines(_taxModelUser);
                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                    // Runs only after a successful save. If SaveLines throws, the catch shows the
                    // error, and the form stays in edit mode with the unsaved list kept.
                    FillRemove();
                    _formMode = Obberel.UI.BoFormMode.fm_OK_MODE;
                    UpdateFormMode(cmdOk, _formMode);
                    SetTextButtonTranslation(cmdOk, _formMode);
                }
                else if (_formMode == Obberel.UI.BoFormMode.fm_OK_MODE)
                    base.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Emptying the list makes FillAll() reload all records and their descriptions from the
        /// database, which drops any unsaved in-memory changes.
        /// </summary>
        private void FillRemove()
        {
            _taxModelUser.Clear();
            FillAll();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks every record in the list, across all companies and including removed
                // ones. Because of this, a new row cannot be added while any row still lacks a
                // usage or a sequence.
                ChecTaxModelIsNull();
                var taxModel = DBContractOne.CreateObject<TaxModelUser>();
                // With the default argument this throws when no company is selected, before
                // anything is added to the list.
                taxModel.CompanyId = GetSelectedCompanyID();
                _taxModelUser.Add(taxModel);
                // The list is not empty, so no reload happens. The new row is appended last in the
                // filtered list, which is why the last row handle is focused next (for example,
                // handle 2 when three rows show).
                FillAll();
                viewModelInvoice.RefreshData();
                viewModelInvoice.FocusedRowHandle = viewModelInvoice.RowCount - 1;
                viewModelInvoice.Columns[TaxModelUser.FieldsName.SapUseId].OptionsColumn.AllowEdit = true;
                viewModelInvoice.Columns[TaxModelUser.FieldsName.SeqCode].OptionsColumn.AllowEdit = true;

                viewModelInvoice.FocusedColumn = viewModelInvoice.Columns[TaxModelUser.FieldsName.SapUseId];
                // Opens the editor on the new row's usage cell so the user can start typing at
                // once.
                viewModelInvoice.ShowEditor();

                _formMode = Obberel.UI.BoFormMode.fm_EDIT_MODE;
                UpdateFormMode(cmdOk, _formMode);
                SetTextButtonTranslation(cmdOk, _formMode);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private int GetSelectedCompanyID(bool valid = true)
        {
            // With valid true, an empty box or an ID of 0 throws. With valid false, a null value
            // yields 0.
            if (valid && (string.IsNullOrEmpty(txtCompanyId.Text) || txtCompanyId.EditValue?.To<int>() == 0))
                throw new Exception("Nenhuma empresa selecionada".i18n());

            return txtCompanyId.EditValue?.To<int>() ?? 0;
        }

        private void ChecTaxModelIsNull()
        {
            foreach (TaxModelUser model in _taxModelUser)
            {
                if (model.SapUseId == 0)
                    throw new Exception("Para inserir um novo modelo é necessário informar a utilização!".i18n());

                if (model.SeqCode == 0)
                    throw new Exception("Para inserir um novo modelo é necessário informar a sequência!".i18n());
            }
        }

        private TaxModelUser GetSelectedModelInvoice()
        {
            // A negative row handle is treated as no row selected.
            if (viewModelInvoice.FocusedRowHandle < 0)
                throw new Exception("Nenhuma linha selecionada".i18n());

            return viewModelInvoice.GetSelected<TaxModelUser>();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            try
            {
                var userModelTax = GetSelectedModelInvoice();

                var msg = "Tem certeza que deseja remover o Modelo Fiscal selecionado?".i18n();
                if (MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // The record is only marked for removal, not taken out of the list. FillAll then
                // hides it, and it stays in the set passed to SaveLines on the next OK.
                userModelTax.StateRecord = Obberel.DI.eState.stRemove;

                _formMode = Obberel.UI.BoFormMode.fm_EDIT_MODE;
                UpdateFormMode(cmdOk, _formMode);
                SetTextButtonTranslation(cmdOk, _formMode);
                FillAll();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FillAll()
        {
            try
            {
                var companyDb = Program.GetCompanyDb();
                // Reloads from the database only when the list is empty, then fills each record's
                // descriptions from the company database.
                if (_taxModelUser.IsEmpty())
                {
                    _taxModelUser = DBContractOne.GetAll<TaxModelUser>();
                    _taxModelUser.ForEach(c => c.FillDescriptions(companyDb));
                }
                // When no company is selected this filters on CompanyId 0.
                FillAll(GetSelectedCompanyID(false));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FillAll(int companyId)
        {
            // Binds a new filtered list, so rows hidden here stay in _taxModelUser.
            grdModelInvoice.DataSource = _taxModelUser.Where(c => c.CompanyId == companyId && c.StateRecord != Obberel.DI.eState.stRemove).ToList();
            viewModelInvoice.BestFitColumns();
        }

        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            try
            {
                var userModel = viewModelInvoice.GetSelected<TaxModelUser>();
                // With no row selected, nothing happens and no message is shown.
                if (userModel == null)
                    return;

                // Refuses to open the copy form when FormHelper reports this form as being in add
                // or update state.
                if (FormHelper.IsFormAddOrUpdate(this))
                    throw new Exception("Por favor, atualize a tela antes de continuar com o processo".i18n());

                // The copy form is modeless, and this form reacts only when it closes.
                var copyForm = new SettingModelUserCopyForm(userModel);
                copyForm.Show();

                copyForm.FormClosed += CopyForm_FormClosed;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CopyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var openedForm = (SettingModelUserCopyForm)sender;
                // Reloads only when the copy form closed with OK and this form has not been
                // disposed in the meantime.
                if (!DialogResult.OK.Equals(openedForm.DialogResult) || this.IsDisposed)
                    return;

                // Discards the in-memory list and reloads it, so records created by the copy
                // appear.
                this.FillRemove();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Any committed cell edit marks the focused record modified and enables saving.
        /// </summary>
        private void viewModelInvoice_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var userModelTax = viewModelInvoice.GetSelected<TaxModelUser>();
                userModelTax.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Fires while a cell is still being edited, so the record is marked modified even before
        /// the value is committed.
        /// </summary>
        private void viewModelInvoice_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var userModelTax = viewModelInvoice.GetSelected<TaxModelUser>();
                userModelTax.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Both the mode field and the button must change together, because cmdOk_Click decides
        /// what to do from the field alone.
        /// </summary>
        private void SetEditFormMode()
        {
            _formMode = Obberel.UI.BoFormMode.fm_EDIT_MODE;
            UpdateFormMode(cmdOk, _formMode);
            SetTextButtonTranslation(cmdOk, _formMode);
        }

        /// <summary>
        /// Applies translated text to the form caption, label, grid group panel and the four
        /// buttons.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lblCompanySource.SetText();
            viewModelInvoice.SetGroupPanelText();
            cmdNew.SetText();
            cmdRemove.SetText();
            cmdOk.SetText();
            btnCopyTo.SetText();
        }

        /// <summary>
        /// Only the OK and edit modes set a caption, and any other mode leaves the button text as
        /// it is.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, Obberel.UI.BoFormMode pBoAutoFormMode)
        {
            switch (pBoAutoFormMode)
            {
                case Obberel.UI.BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
                case Obberel.UI.BoFormMode.fm_EDIT_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three panels: the company selector at the top, the grid in the middle and the
        /// four buttons at the bottom. It also wires the button clicks and the grid's cell-change
        /// events.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopyTo = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdRemove = new Obberel.UI.Button();
            this.cmdNew = new Obberel.UI.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdModelInvoice = new Obberel.UI.DataGrid();
            this.viewModelInvoice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompanySource = new Obberel.UI.StaticText();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoice)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnCopyTo);
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Controls.Add(this.cmdRemove);
            this.panel1.Controls.Add(this.cmdNew);
            this.panel1.Location = new System.Drawing.Point(2, 392);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(568, 43);
            this.panel1.TabIndex = 11;
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyTo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyTo.Location = new System.Drawing.Point(282, 5);
            this.btnCopyTo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(88, 31);
            this.btnCopyTo.TabIndex = 38;
            this.btnCopyTo.Text = "Copiar Para";
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(12, 5);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 31);
            this.cmdOk.TabIndex = 37;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdRemove.Location = new System.Drawing.Point(471, 5);
            this.cmdRemove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(88, 31);
            this.cmdRemove.TabIndex = 35;
            this.cmdRemove.Text = "Remover";
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdNew
            // 
            this.cmdNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdNew.Location = new System.Drawing.Point(377, 5);
            this.cmdNew.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(88, 31);
            this.cmdNew.TabIndex = 34;
            this.cmdNew.Text = "Novo";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.grdModelInvoice);
            this.panel2.Location = new System.Drawing.Point(2, 61);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(568, 323);
            this.panel2.TabIndex = 12;
            // 
            // grdModelInvoice
            // 
            this.grdModelInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdModelInvoice.DontSavePosition = false;
            this.grdModelInvoice.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdModelInvoice.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdModelInvoice.Location = new System.Drawing.Point(0, 0);
            this.grdModelInvoice.MainView = this.viewModelInvoice;
            this.grdModelInvoice.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdModelInvoice.Name = "grdModelInvoice";
            this.grdModelInvoice.Size = new System.Drawing.Size(568, 323);
            this.grdModelInvoice.TabIndex = 15;
            this.grdModelInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewModelInvoice});
            // 
            // viewModelInvoice
            // 
            this.viewModelInvoice.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoice.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoice.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoice.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoice.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.DetailHeight = 467;
            this.viewModelInvoice.GridControl = this.grdModelInvoice;
            this.viewModelInvoice.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewModelInvoice.Name = "viewModelInvoice";
            this.viewModelInvoice.OptionsCustomization.AllowGroup = false;
            this.viewModelInvoice.OptionsDetail.EnableMasterViewMode = false;
            this.viewModelInvoice.OptionsSelection.MultiSelect = true;
            this.viewModelInvoice.OptionsView.ColumnAutoWidth = false;
            this.viewModelInvoice.OptionsView.ShowGroupPanel = false;
            this.viewModelInvoice.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewModelInvoice_CellValueChanged);
            this.viewModelInvoice.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewModelInvoice_CellValueChanging);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.txtCompanyName);
            this.panel3.Controls.Add(this.txtCompanyId);
            this.panel3.Controls.Add(this.lblCompanySource);
            this.panel3.Location = new System.Drawing.Point(1, 5);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(568, 48);
            this.panel3.TabIndex = 16;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(160, 13);
            this.txtCompanyName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(285, 17);
            this.txtCompanyName.TabIndex = 21;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(68, 13);
            this.txtCompanyId.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(91, 17);
            this.txtCompanyId.TabIndex = 20;
            // 
            // lblCompanySource
            // 
            this.lblCompanySource.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanySource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompanySource.LinkedTo = this.txtCompanyId;
            this.lblCompanySource.Location = new System.Drawing.Point(5, 13);
            this.lblCompanySource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCompanySource.Name = "lblCompanySource";
            this.lblCompanySource.Size = new System.Drawing.Size(63, 17);
            this.lblCompanySource.TabIndex = 17;
            this.lblCompanySource.Text = "Empresa";
            // 
            // SettingModelUserForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 437);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "SettingModelUserForm";
            this.Text = "Lista de Modelo de Nota Fiscal";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoice)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.Button cmdRemove;
        private Obberel.UI.Button cmdNew;
        private Obberel.UI.Button cmdOk;
        private System.Windows.Forms.Panel panel2;
        private Obberel.UI.DataGrid grdModelInvoice;
        /// <summary>
        /// The main view of grdModelInvoice. The lookups, focus handling and selection reads all go
        /// through it.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView viewModelInvoice;
        private System.Windows.Forms.Panel panel3;
        private Obberel.UI.StaticText lblCompanySource;
        private Obberel.UI.EditTextButton txtCompanyName;
        /// <summary>
        /// Holds the selected company ID, which the company lookup fills and GetSelectedCompanyID
        /// reads.
        /// </summary>
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.Button btnCopyTo;
    }
}
