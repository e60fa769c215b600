/*
 * Edits PurchaseTaxModelUser records for one company source at a time. The constructor loads every
 * record into _taxModelUsers, and the grid shows only those whose CompanyId matches the id in
 * txtCompanyId and whose state is not Removed. Picking a company refills the grid. The usage and
 * sequence pickers write their choice into the selected row, stamp it with the company id and mark
 * it modified. Edits switch the form to update mode, where OK saves every record whose state is
 * not NotChanged and then returns to OK mode. The copy button opens a second form and reloads all
 * data once that form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.UI;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.DI.Factory;
using Obberel.Framework;
using System.Windows.Forms;
using Obberel.DI.B1.Usages;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using ContractOne.Common.Verifications;
using Obberel.DI.B1.Documents;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.UI.FormHelpers;
using ContractOne.Common.Localizations;
using ContractOne.UI.Extensions;
using ContractOne.DependencyInjection;

namespace ContractOne.UI.Settings.MarketingDocumentNumeration
{
    public class PurchaseTaxModelUserForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Wraps viewModelInvoice; its Lines hold only the current company's visible rows, while
        /// _taxModelUsers is the list Save reads.
        /// </summary>
        private GridViewEditable<PurchaseTaxModelUser> _gridEdit;
        /// <summary>
        /// Holds records of every company, including new rows and rows flagged Removed, so pending
        /// deletions stay here until Save.
        /// </summary>
        private List<PurchaseTaxModelUser> _taxModelUsers;
        private IPurchaseTaxModelUserService _purchaseTaxModelUserService;
        private System.Windows.Forms.Panel panel3;
        private Obberel.UI.StaticText lblCompanySource;
        private System.Windows.Forms.Panel panel2;
        private Obberel.UI.DataGrid grdModelInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView viewModelInvoice;
        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.Button btnCopyTo;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the controls exist, and _taxModelUsers must be
        /// loaded before InitializeForm because FillGrid filters it.
        /// </summary>
        public PurchaseTaxModelUserForm()
        {
            InitializeComponent();
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            _taxModelUsers = DBContractOne.GetAll<PurchaseTaxModelUser>();
            _purchaseTaxModelUserService = AppContractOneKernel.Resolve<IPurchaseTaxModelUserService>(this);
            InitializeForm(db, companyDb);
        }

        /// <summary>
        /// FormatGrid must come before FillGrid and SetEvents, since both dereference _gridEdit.
        /// </summary>
        private void InitializeForm(DBContractOne db, string companyDb)
        {
            FormatGrid(db);
            FormatControls(companyDb);
            // When txtCompanyId has no value, the id resolves to 0, so only records with CompanyId
            // 0 appear at start.
            FillGrid();
            SetEvents();
            SetAllText();
            // Starting in OK mode means a click on OK with no edits just closes the form.
            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
        }

        private void SetEvents()
        {
            viewModelInvoice.CellValueChanged += ViewModelInvoice_CellValueChanged;
            _gridEdit.OnChangeList += (object s, EventArgs e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
            };
            _gridEdit.OnAddList += _gridEdit_OnAddList;
            _gridEdit.OnRemoveList += _gridEdit_OnRemoveList;
        }

        private void ViewModelInvoice_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var item = viewModelInvoice.GetSelected<PurchaseTaxModelUser>();
                if (item == null) return;
                // Marks the record so Save includes it, because Save skips records still in
                // NotChanged state.
                item.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// GetSelectedCompanyID throws when no company is chosen, and the catch turns that into
        /// e.Cancel, so no row can be added without a company.
        /// </summary>
        private void _gridEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var cmpSourceId = GetSelectedCompanyID();
                var result = e.item as PurchaseTaxModelUser;
                if (result == null)
                    e.Cancel = true;

                result.CompanyId = cmpSourceId;

                // The Contains check keeps the same object from entering the master list twice.
                if (!_taxModelUsers.Contains(result))
                    _taxModelUsers.Add(result);

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A row created in this session has never been stored, so it is simply dropped from the
        /// list. A stored row is flagged Removed instead: Save still receives it, since its state
        /// is not NotChanged, and the grid filters hide it.
        /// </summary>
        private void _gridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = e.item as PurchaseTaxModelUser;
                if (item == null)
                    e.Cancel = true;

                if (Verify.IsEqualStateRecord(item, eState.New))
                    _taxModelUsers.Remove(item);
                else
                    item.StateRecord = eState.Removed;

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void CboCompanySource_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatGrid(DBContractOne db)
        {
            // The grid starts with an empty list; FillGrid later replaces Lines with the filtered
            // records.
            _gridEdit = new GridViewEditable<PurchaseTaxModelUser>(viewModelInvoice, new List<PurchaseTaxModelUser>());
            SetFieldsEditableAndVisible(db);
        }

        private void SetFieldsEditableAndVisible(DBContractOne db)
        {
            var fields = new List<string>
            {
                PurchaseTaxModelUser.FieldsName.SapUseId,
                PurchaseTaxModelUser.FieldsName.SapUseName,
                PurchaseTaxModelUser.FieldsName.SeqCode,
                PurchaseTaxModelUser.FieldsName.SeqName
            };

            // Only these four columns are shown and editable; CompanyId and other fields stay
            // hidden and are set in code.
            viewModelInvoice.SetVisbleOnly(fields);
            viewModelInvoice.SetEditableOnly(fields);
        }

        private void FormatControls(string companyDb)
        {
            FormatCompany();
            FormatUsage(companyDb);
            FormatNotaFiscalSequence(companyDb);
        }

        private void FormatCompany()
        {
            // Pairs txtCompanyId with txtCompanyName, filling them from the Id and CompanyName of
            // the chosen record.
            var company = DBContractOne.CreateObject<CompanySource>();

            var tbQry = new TableQuery(company);
            var cflHelper = new ChooseFromListHelper(txtCompanyId, txtCompanyName, tbQry, CompanySource.FieldsName.Id
                , CompanySource.FieldsName.CompanyName, LanguageExtension.i18n("Empresas"));
            cflHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            cflHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            cflHelper.AfterTryGetRecord += new ChooseFromListHandler(Choose_AfterTryGetRecord);
        }

        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // The id comes from the picked record, not from the text box. Example: a record
                // with Id 3 calls FillGrid(3), which shows rows with CompanyId 3 that are not
                // Removed.
                var cmpSourceId = e.Record[CompanySource.FieldsName.Id].To<int>();
                FillGrid(cmpSourceId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void FormatUsage(string companyDb)
        {
            var usage = new Usage(companyDb);

            var tbQry = new TableQuery(new Usage(companyDb));
            // Binds the lookup to the SapUseId and SapUseName columns, so a pick lands in the
            // current grid row.
            var cflHelper = new ChooseFromListHelper(viewModelInvoice.Columns[PurchaseTaxModelUser.FieldsName.SapUseId], viewModelInvoice.Columns[PurchaseTaxModelUser.FieldsName.SapUseName], tbQry, Usage.FieldsName.ID
                , Usage.FieldsName.Usage, LanguageExtension.i18n("Utilizações"));
            cflHelper.VisbleColumns.Add(Usage.FieldsName.ID);
            cflHelper.VisbleColumns.Add(Usage.FieldsName.Usage);
            cflHelper.AfterTryGetRecord += ChooseUsage_AfterTryGetRecord;
        }

        private void ChooseUsage_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var item = viewModelInvoice.GetSelected<PurchaseTaxModelUser>();
                // This runs before the null check, so with no company chosen the exception cancels
                // the pick even when no row is selected.
                var cmpSourceId = GetSelectedCompanyID();
                if (item == null) return;

                item.SapUseId = e.Record[Usage.FieldsName.ID].To<int>();
                item.SapUseName = e.Record[Usage.FieldsName.Usage].To<string>();
                item.CompanyId = cmpSourceId;

                item.SetModifyState();

                // A row typed into the grid may be in neither list yet; both checks add it so that
                // Save and the grid both see it.
                if (!_taxModelUsers.Contains(item))
                    _taxModelUsers.Add(item);

                if (!_gridEdit.Lines.Contains(item))
                    _gridEdit.Lines.Add(item);

                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void FormatNotaFiscalSequence(string companyDb)
        {
            var notaFiscalSeq = new NotaFiscalSequence(companyDb);
            // BPLId is added as an Int32 column so the lookup query can filter on it.
            notaFiscalSeq.Collumns.Add(new TableAdapterField(NotaFiscalSequence.FieldsName.BPLId, null, System.Data.DbType.Int32));
            var tbQry = new TableQuery(notaFiscalSeq);

            var cflHelper = new ChooseFromListHelper(viewModelInvoice.Columns[PurchaseTaxModelUser.FieldsName.SeqCode], viewModelInvoice.Columns[PurchaseTaxModelUser.FieldsName.SeqName], tbQry, NotaFiscalSequence.FieldsName.SeqCode
                , NotaFiscalSequence.FieldsName.SeqName, LanguageExtension.i18n("Sequências"));
            cflHelper.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqCode);
            cflHelper.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqName);

            // Runs before each lookup opens. tbQry is reused across lookups, so the where clause
            // is cleared and rebuilt each time; otherwise conditions from earlier companies would
            // pile up.
            cflHelper.BeforeTryGetRecord += (object sender, ChooseFromListEventArgs e) =>
            {
                try
                {
                    var cmpSourceId = GetSelectedCompanyID();
                    var cmpSource = DBContractOne.GetByKey<CompanySource>(cmpSourceId, LanguageExtension.i18n("Empresa"));
                    Setting.ValidMultiBranch(cmpSource);
                    // This narrows sequences by the branch of the chosen company, with an OR on
                    // BPLId 0 (no branch).
                    tbQry.Where.Clear();
                    // Example: with BusinessPlaceId 2, the list offers sequences whose BPLId is 2
                    // or 0, and hides those of any other branch.
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], cmpSource.BusinessPlaceId));
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], eCondition.Equal, 0) { Relationship = eRelationship.OR });
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex);
                }
            };

            cflHelper.AfterTryGetRecord += ChooseSeq_AfterTryGetRecord;
        }

        private void ChooseSeq_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var item = viewModelInvoice.GetSelected<PurchaseTaxModelUser>();
                var cmpSourceId = GetSelectedCompanyID();
                if (item == null) return;

                // SeqCode is converted to short, so the value must fit in the short range.
                item.SeqCode = e.Record[NotaFiscalSequence.FieldsName.SeqCode].To<short>();
                item.SeqName = e.Record[NotaFiscalSequence.FieldsName.SeqName].To<string>();
                item.CompanyId = cmpSourceId;

                item.SetModifyState();

                if (!_taxModelUsers.Contains(item))
                    _taxModelUsers.Add(item);

                if (!_gridEdit.Lines.Contains(item))
                    _gridEdit.Lines.Add(item);

                UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Passes valid=false, so an empty company field yields 0 instead of throwing, which lets
        /// this overload run at startup.
        /// </summary>
        private void FillGrid()
        {
            FillGrid(GetSelectedCompanyID(false));
        }

        private void FillGrid(int cmpSourceId)
        {
            // Lines is replaced by a new filtered list, and FillAll then pushes that list to the
            // view.
            _gridEdit.Lines.Clear();
            _gridEdit.Lines = _taxModelUsers.Where(c => c.CompanyId == cmpSourceId && c.StateRecord != eState.Removed).ToList();
            _gridEdit.FillAll();
            viewModelInvoice.BestFitColumns();
        }

        /// <summary>
        /// With valid=true it throws on empty text or a value of 0. With valid=false a null
        /// EditValue returns 0.
        /// </summary>
        private int GetSelectedCompanyID(bool valid = true)
        {
            if (valid && (string.IsNullOrEmpty(txtCompanyId.Text) || this.txtCompanyId.EditValue?.To<int>() == 0))
                throw new Exception(LanguageExtension.i18n("Nenhuma empresa selecionada"));

            return this.txtCompanyId.EditValue?.To<int>() ?? 0;
        }

        private void Save()
        {
            // OK mode means nothing is pending, so the click closes the form with DialogResult OK
            // instead of saving.
            if (BoFormMode.fm_OK_MODE.Equals(FormMode))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // Sends only new, modified and removed records. The list spans all companies, so edits
            // made while another company was selected are saved as well.
            DBContractOne.SaveLines<PurchaseTaxModelUser>(_taxModelUsers.Where(c => !eState.NotChanged.Equals(c.StateRecord)).ToList());
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            // Back in OK mode, the next click on the button closes the form.
            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            try
            {
                var item = viewModelInvoice.GetSelected<PurchaseTaxModelUser>();

                if (item == null) return;

                // Copying is refused while the form is in add or update mode, so the user must
                // save first.
                if (FormHelper.IsFormAddOrUpdate(this))
                    throw new Exception(LanguageExtension.i18n("Por favor, atualize a tela antes de continuar com o processo"));

                var form = new PurchaseTaxModelUserCopyForm(item);
                form.Show();
                // The copy form is shown modeless, and this form reacts only when it closes.
                form.FormClosed += CopyForm_FormClosed;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void CopyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = (PurchaseTaxModelUserCopyForm)sender;

                // Skips the reload when the copy did not end with OK or this form is already
                // disposed.
                if (!DialogResult.OK.Equals(form.DialogResult) || IsDisposed) return;

                FillRemove();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Emptying the list makes FillAll take its IsEmpty branch and reload every record from the
        /// database, dropping any local state.
        /// </summary>
        private void FillRemove()
        {
            _taxModelUsers.Clear();
            FillAll();
        }

        private void FillAll()
        {
            try
            {
                var companyDb = Program.GetCompanyDb();

                if (_taxModelUsers.IsEmpty())
                {
                    _taxModelUsers = DBContractOne.GetAll<PurchaseTaxModelUser>();
                    _taxModelUsers.ForEach(c => _purchaseTaxModelUserService.FillDescriptions(companyDb));
                }

                FillAll(GetSelectedCompanyID(false));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Uses the same filter as FillGrid, but binds the result straight to the grid's
        /// DataSource.
        /// </summary>
        private void FillAll(int companyId)
        {
            grdModelInvoice.DataSource = _taxModelUsers.Where(c => c.CompanyId == companyId &&
            c.StateRecord != eState.Removed).ToList();
            viewModelInvoice.BestFitColumns();
        }
        public void SetAllText()
        {
            this.SetText();
            this.cmdOk.SetText();
            this.btnCopyTo.SetText();
            this.viewModelInvoice.SetGroupPanelText();
            this.lblCompanySource.SetText();
            this.viewModelInvoice.LocalizePopUpMenu();
        }

        /// <summary>
        /// Only OK and update modes change the caption; any other mode leaves the button text as it
        /// is.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoAutoFormMode)
        {
            switch (pBoAutoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }

        /// <summary>
        /// Releases the designer container's components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompanySource = new Obberel.UI.StaticText();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdModelInvoice = new Obberel.UI.DataGrid();
            this.viewModelInvoice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopyTo = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoice)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel3.Controls.Add(this.txtCompanyName);
            this.panel3.Controls.Add(this.txtCompanyId);
            this.panel3.Controls.Add(this.lblCompanySource);
            this.panel3.Location = new System.Drawing.Point(1, 4);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(568, 44);
            this.panel3.TabIndex = 19;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(162, 11);
            this.txtCompanyName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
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
            this.txtCompanyName.TabIndex = 19;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(70, 11);
            this.txtCompanyId.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(91, 17);
            this.txtCompanyId.TabIndex = 18;
            // 
            // lblCompanySource
            // 
            this.lblCompanySource.Font = new System.Drawing.Font("Tahoma", 6.28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanySource.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompanySource.LinkedTo = this.txtCompanyId;
            this.lblCompanySource.Location = new System.Drawing.Point(5, 11);
            this.lblCompanySource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCompanySource.Name = "lblCompanySource";
            this.lblCompanySource.Size = new System.Drawing.Size(65, 17);
            this.lblCompanySource.TabIndex = 17;
            this.lblCompanySource.Text = "Empresa";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.Controls.Add(this.grdModelInvoice);
            this.panel2.Location = new System.Drawing.Point(2, 56);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(568, 299);
            this.panel2.TabIndex = 18;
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
            this.grdModelInvoice.Size = new System.Drawing.Size(568, 299);
            this.grdModelInvoice.TabIndex = 15;
            this.grdModelInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewModelInvoice});
            // 
            // viewModelInvoice
            // 
            this.viewModelInvoice.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewModelInvoice.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewModelInvoice.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewModelInvoice.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewModelInvoice.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoice.DetailHeight = 467;
            this.viewModelInvoice.GridControl = this.grdModelInvoice;
            this.viewModelInvoice.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewModelInvoice.Name = "viewModelInvoice";
            this.viewModelInvoice.OptionsCustomization.AllowGroup = false;
            this.viewModelInvoice.OptionsDetail.EnableMasterViewMode = false;
            this.viewModelInvoice.OptionsView.ShowDetailButtons = false;
            this.viewModelInvoice.OptionsView.ShowGroupPanel = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.btnCopyTo);
            this.panel1.Controls.Add(this.cmdOk);
            this.panel1.Location = new System.Drawing.Point(2, 361);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(568, 40);
            this.panel1.TabIndex = 17;
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCopyTo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyTo.Location = new System.Drawing.Point(471, 5);
            this.btnCopyTo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(89, 31);
            this.btnCopyTo.TabIndex = 38;
            this.btnCopyTo.Text = "Copiar Para";
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(7, 5);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 28);
            this.cmdOk.TabIndex = 37;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // PurchaseTaxModelUserForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 405);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "PurchaseTaxModelUserForm";
            this.Text = "Modelo Por Utilização Entrada";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoice)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
