/*
 * Lets the user edit one financial index record and its list of quotations in a dialog. The
 * constructor that takes an index and a mode loads the index's child lines, copies its fields into
 * the controls through FillControls and binds the quotation grid. OK copies the controls back onto
 * the same object through FillClass, then calls Add or Update depending on the form mode. The
 * quotation buttons change only the in-memory collection and its record state flags, and rows
 * flagged Remove are hidden from the grid. The parameterless constructor always runs first,
 * because it builds the controls, the state and county lookups, the combo values and the localized
 * texts that the later steps rely on.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using DataGrid = Obberel.UI.DataGrid;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Application = Obberel.UI.Application;
using Button = Obberel.UI.Button;
using CheckBox = Obberel.UI.CheckBox;
using ComboBox = Obberel.UI.ComboBox;
using GroupBox = Obberel.UI.GroupBox;
using ContextMenu = Obberel.UI.ContextMenu;

namespace ContractOne.UI.Contracts.FinancialIndex
{
    /// <summary>
    /// Implements IFormLanguage through SetAllText. The FinancialIndex property is shared state:
    /// every load, save and quotation action reads or changes that one object.
    /// </summary>
    public class FinancialIndexForm : Obberel.UI.Form, IFormLanguage
    {

        private EditText txtID;
        private StaticText staticText6;
        private StaticText staticText5;
        private StaticText staticText3;
        private StaticText staticText2;
        private EditText txtName;
        private StaticText staticText1;
        private Button cmdCancel;
        private Button cmdOK;

        private EditText txtCounty;
        private EditText txtState;
        private EditText txtDecimalPlaceIndex;
        private EditText txtSymbol;
        private StaticText staticText11;
        private StaticText staticText10;
        private StaticText staticText9;
        private StaticText staticText8;
        private StaticText staticText13;
        private StaticText staticText12;
        private CheckBox chkDaysUseful;
        private EditText txtDate;
        private EditTextButton txtCountyName;
        private EditTextButton txtStateName;
        private ComboBox cboCategory;
        private ComboBox cboOrigin;
        private ComboBox cboCorrectionType;
        private ComboBox cboCorrectionMode;
        private GroupBox groupBox1;
        private Button cmdAdd;
        private Button cmdUpdate;
        private Button cmdRemove;
        private DataGrid quotationGrd;
        private GridView quotationView;
        private ContextMenu contextMenu1;
        private ToolStripMenuItem logMedifiToolStripMenuItem;
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Construtores

        /// <summary>
        /// The order matters here. InitializeComponent has to create the controls before the
        /// lookups, the grid format and the combos can touch them, and SetAllText runs last so that
        /// it overwrites the designer captions.
        /// </summary>
        public FinancialIndexForm()
        {
            InitializeComponent();

            // The same company database backs both lookups below.
            var companyDB = Program.GetCompanyDb();

            var db = new DBContractOne();
            

            // The state lookup writes the Code into txtState and the Name into txtStateName.
            var QSuf = new Obberel.DI.TableQuery(new Obberel.DI.B1.States.State(companyDB), false);
            new ChooseFromListHelper(txtState, txtStateName, QSuf, Obberel.DI.B1.States.State.FieldsName.Code, Obberel.DI.B1.States.State.FieldsName.Name, "Estados".i18n());

            var QCounty = new Obberel.DI.TableQuery(new Obberel.DI.B1.Counties.County(companyDB), false);
            // The county lookup stores AbsId in txtCounty. It is kept in a variable so that the
            // filter handler below can be attached to it.
            var chooseCounty = new ChooseFromListHelper(txtCounty, txtCountyName, QCounty, Obberel.DI.B1.Counties.County.FieldsName.AbsId, Obberel.DI.B1.Counties.County.FieldsName.Name, "Cidades".i18n()); 

            // Sets the visible columns and the quotation type lookup before FillQuotation first
            // binds rows.
            FormatQuotation();
            FillCategory(db);
            FillOrigin(db);
            FillCorrectionType(db);
            FillCorrectionMode(db);

            SetAllText();

            // Before each county search the Where collection is replaced, not appended to, so
            // filters from earlier searches do not pile up. Counties are limited to the state code
            // in txtState at that moment, and an empty state box passes an empty string as the
            // filter.
            chooseCounty.BeforeTryGetRecord += (sender, e) =>
            {

                var chooseFromListHelper = sender as ChooseFromListHelper;
                chooseFromListHelper.Query.Where = new WhereCollection();
                chooseFromListHelper.Query.Where.Add(new QueryParam(Obberel.DI.B1.Counties.County.FieldsName.State ,System.Data.DbType.String,txtState.Text));
            };

        }
        /// <summary>
        /// Attaching this menu replaces contextMenu1 on the grid, so afterwards the change-log item
        /// can no longer be reached from there.
        /// </summary>
        public void CreatePopup()
        {
            var contextMenu = new ContextMenuStrip();
            contextMenu.Items.Add("Exportar".i18n(), null, new EventHandler(delegate (object sender, EventArgs e)
            {
                var save = new System.Windows.Forms.SaveFileDialog();
                save.Filter = "*.xlsx|*.xls";
                save.DefaultExt = "xls";

                if (save.ShowDialog(this) == DialogResult.OK)
                {
                    // Exports the view as it is laid out, so only the three visible columns are
                    // written.
                    this.quotationView.ExportToXls(save.FileName);
                }
            }));
            quotationGrd.ContextMenuStrip = contextMenu;

        }

        /// <summary>
        /// Called only for Add mode, after FillControls has loaded the index's own date, so today's
        /// date always wins for a new record.
        /// </summary>
        private void SetDefaultValues()
        {
            this.txtDate.Text = DateTime.Now.ToShortDateString();
        }
        /// <summary>
        /// FillLines must run before FillControls, because FillControls ends in FillQuotation,
        /// which reads the quotation collection. FormMode must be set first too, because
        /// FillControls checks it to decide on default values.
        /// </summary>
        public FinancialIndexForm(ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex pFinancialIndex, Obberel.UI.BoFormMode pMode) : this()
        {
            this.FinancialIndex = pFinancialIndex;
            this.FinancialIndex.FillLines();
            this.FormMode = pMode;
            FillControls();
        }

        #endregion

        #region Eventos do form

        /// <summary>
        /// When Save succeeds the dialog closes with OK. On any exception the error is shown and
        /// the form stays open with the user's input intact.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // The false result is turned into an exception so it reaches the same error
                    // display as a failed save.
                    throw new Exception("Erro ao salvar".i18n());
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Closing discards unsaved field edits. Quotation adds, edits and removals have already
        /// changed the FinancialIndex object passed in, so those changes remain on it.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }        
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddQuotation();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                this.UpdateQuotation();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            try
            {
                this.RemoveQuotation();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Eventos Interno
        /// <summary>
        /// Opens the quotation dialog for a new object. The current text of txtDecimalPlaceIndex is
        /// passed in, so a decimal-place value typed but not yet saved is used. The collection
        /// grows only when the dialog returns OK.
        /// </summary>
        private void AddQuotation()
        {
            try
            {
                var quotation = DBContractOne.CreateObject<FinancialIndexQuotation>();
                var form = new FinancialIndexQuotationForm(txtDecimalPlaceIndex.Text.To<int>(), quotation, Obberel.UI.BoFormMode.Add);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Adds the dialog's FinancialIndexQuotation property, which is the object that
                    // was edited.
                    this.FinancialIndex.FinancialIndexCollectionQotation.Add(form.FinancialIndexQuotation);
                    this.FillQuotation();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Edits the selected quotation in place, so only a grid refresh is needed afterwards.
        /// SetModifyState is called before the dialog opens, so the record stays flagged as
        /// modified even if the user cancels.
        /// </summary>
        private void UpdateQuotation()

        {
            try
            {
                var quotation = this.quotationView.GetSelected<FinancialIndexQuotation>();
                if (quotation == null) throw new Exception("Nenhum registro selecionado".i18n());
                quotation.SetModifyState();
                var form = new FinancialIndexQuotationForm(txtDecimalPlaceIndex.Text.To<int>(), quotation, Obberel.UI.BoFormMode.Modify);

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.FillQuotation();
                    this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// After a Yes, a quotation still in Add state is dropped from the collection outright. Any
        /// other quotation stays in the collection with StateRecord set to Remove, and
        /// FillQuotation's filter hides it from the grid.
        /// </summary>
        private void RemoveQuotation()
        {
            try
            {
                var message = "Deseja remover permanentemente as linhas selecionadas?".i18n();
                var selecteds = this.quotationView.GetSelected<FinancialIndexQuotation>();
                if (selecteds == null) throw new Exception("Selecione uma cotação".i18n());
                var op_selecteds = this.MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (op_selecteds != DialogResult.Yes) return;
                if (selecteds.StateRecord == eState.Add)
                    this.FinancialIndex.FinancialIndexCollectionQotation.Remove(selecteds);
                else
                    selecteds.StateRecord = eState.Remove;
                FillQuotation();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns data source row indexes of the selected rows. When none are selected it shows an
        /// information message and returns null, so callers must check for null.
        /// </summary>
        private List<int> GetSelectedRowsQuotation()
        {
            try
            {
                var rows = new List<int>();
                if (this.IsSelectedQuotation(ref rows))
                {
                    return rows;
                }
                else
                {
                    this.MessageBox("Não há linha selecionada".i18n(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loads a quotation by key. When the key is not found it writes an error to the status bar
        /// and returns null instead of throwing.
        /// </summary>
        private FinancialIndexQuotation GetQuotation(int pID)
        {
            try
            {
                var quotation = DBContractOne.CreateObject<FinancialIndexQuotation>();
                if (!quotation.GetByKey(pID))
                {
                    this.SetTextOnStatusBar("Não encontrado registro com o ID".i18n() + " : [" + pID.ToString() + "]", BoMessageTime.Long, BoStatusBarMessageType.Error);
                    return null;
                }
                else return quotation;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// pDataRow is a data source row index, such as the ones IsSelectedQuotation collects, not
        /// a grid view row handle.
        /// </summary>
        private int GetQuotationID(int pDataRow)
        {
            return ((DataTable)this.quotationGrd.DataSource).Rows[pDataRow][FinancialIndexQuotation.FieldsName.ID].To<int>();
        }

        /// <summary>
        /// Converts view row handles to data source indexes, because the two differ once the view
        /// is sorted or grouped. It appends to pRows without clearing it, so callers pass an empty
        /// list.
        /// </summary>
        private bool IsSelectedQuotation(ref List<int> pRows)
        {
            try
            {
                var selectRows = new List<int>(this.quotationView.GetSelectedRows());
                foreach (var row in selectRows)
                {
                    pRows.Add(quotationView.GetDataSourceRowIndex(row));
                }
                return pRows.Count > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rebinds the grid and keeps the focus where it was when that is still possible. For
        /// example, with row 3 focused and one row removed so that three rows remain, 3 is not less
        /// than DataRowCount 3, so the focus is left to the grid.
        /// </summary>
        private void FillQuotation()
        {
            try
            {
                int lastRow = quotationView.FocusedRowHandle;
                this.quotationGrd.DataSource = null;
                // ToList binds a snapshot of the collection, so every later change to the
                // collection needs another FillQuotation call to show up.
                this.quotationGrd.DataSource = this.FinancialIndex.FinancialIndexCollectionQotation.Where(c => c.StateRecord != eState.Remove).ToList();
                if (this.quotationView.DataRowCount > lastRow) this.quotationView.FocusedRowHandle = lastRow;
                this.quotationView.BestFitColumns();

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The reverse of FillControls. An empty ID box leaves the entity's ID unchanged, and a
        /// combo with no selection leaves the matching enum property at its previous value.
        /// </summary>
        private void FillClass()
        {
            var index = this.FinancialIndex;
            if (!String.IsNullOrEmpty(this.txtID.Text)) index.ID = this.txtID.Text.To<int>();
            index.Name = this.txtName.Text;
            // Category is cast from the selected value directly, while the other combos convert
            // through To<int> first.
            if (this.cboCategory.Selected != null) index.IndexCategory = (eIndexCategory)this.cboCategory.Selected.Value;
            index.Symbol = this.txtSymbol.Text;
            index.DecimalPlacesIndex = this.txtDecimalPlaceIndex.Text.To<int>();
            if (this.cboOrigin.Selected != null)
                index.SourceIndex = (eSourceIndex)this.cboOrigin.Selected.Value.To<int>();
            if (this.cboCorrectionType.Selected != null)
                index.CorrectionType = (eCorrectionType)this.cboCorrectionType.Selected.Value.To<int>();
            if (this.cboCorrectionMode.Selected != null)
                index.CorrectionMode = (eCorrectionMode)this.cboCorrectionMode.Selected.Value.To<int>();
            index.SourceState = this.txtState.Text;
            index.SourceCodeCounty = this.txtCounty.Text.To<int>();
            index.Date = this.txtDate.Text.To<DateTime>();
            index.DaysUseful = this.chkDaysUseful.Checked;
        }

        /// <summary>
        /// The state and county name boxes are cleared before their lookups, so a code that is not
        /// found shows a blank name instead of a stale one.
        /// </summary>
        private void FillControls()
        {
            var index = this.FinancialIndex;
            this.txtID.Text = index.ID.ToString();
            this.txtName.Text = index.Name;
            this.cboCategory.Select(index.IndexCategory.To<int>(), BoSearchKey.byValue);
            this.txtSymbol.Text = index.Symbol;
            this.txtDecimalPlaceIndex.EditValue = index.DecimalPlacesIndex;
            this.cboOrigin.Select(index.SourceIndex.To<int>(), BoSearchKey.byValue);
            this.cboCorrectionType.Select(index.CorrectionType.To<int>(), BoSearchKey.byValue);
            this.cboCorrectionMode.Select(index.CorrectionMode.To<int>(), BoSearchKey.byValue);
            this.txtState.Text = index.SourceState;
            this.txtStateName.Text = string.Empty;
            if (!string.IsNullOrEmpty(this.txtState.Text))
            {
                // Looks the state up by the code in txtState together with the fixed second key
                // shown.
                var state = new Obberel.DI.B1.States.State(Application.GetInstance().Company.DatabaseName);
                if (state.GetByKey(this.txtState.Text, "BR"))
                {
                    this.txtStateName.Text = state.Name;
                }
            }
            // A county code of 0 counts as unset. txtCounty stays empty, so the name lookup below
            // is skipped.
            if (index.SourceCodeCounty != 0) this.txtCounty.EditValue = index.SourceCodeCounty;
            this.txtCountyName.Text = string.Empty;
            if (!string.IsNullOrEmpty(this.txtCounty.Text))
            {
                var _county = new Obberel.DI.B1.Counties.County(Application.GetInstance().Company.DatabaseName);
                if (_county.GetByKey(this.txtCounty.Text.To<int>()))
                {
                    this.txtCountyName.Text = _county.Name;
                }
            }
            this.txtDate.EditValue = index.Date;
            this.chkDaysUseful.Checked = index.DaysUseful;
            if (FormMode == Obberel.UI.BoFormMode.Add)
                SetDefaultValues();

            FillQuotation();
        }

        /// <summary>
        /// Saving is chosen by FormMode. View mode writes nothing. Exceptions from Add or Update
        /// reach cmdOK_Click, which means true is returned whenever no exception is thrown.
        /// </summary>
        private bool Save()
        {
            FillClass();
            switch (this.FormMode)
            {
                case BoFormMode.Add:
                    FinancialIndex.Add();
                    break;
                case BoFormMode.Modify:
                    FinancialIndex.Update();
                    break;
                case BoFormMode.View:
                    break;
            }
            return true;
        }
        /// <summary>
        /// The QuotationType column shows the Description of the QuotationType whose ID matches,
        /// and only the date, amount and type columns are visible.
        /// </summary>
        private void FormatQuotation()
        {
            var db = new DBContractOne();
            var formatQuotationType = db.CreateFormatGridParam<QuotationType>(FinancialIndexQuotation.FieldsName.QuotationType, QuotationType.FieldsName.ID, QuotationType.FieldsName.Description);
            this.quotationView.FormatGrid<FinancialIndexQuotation>(db, formatQuotationType);
            this.quotationView.SetVisbleOnly(new List<string>() {
                FinancialIndexQuotation.FieldsName.DateQotation,
                FinancialIndexQuotation.FieldsName.AmountIndex,
                FinancialIndexQuotation.FieldsName.QuotationType
            });

            this.quotationView.CreateMenuExportLocalized();
            
        }
        private void FillCategory(DBContractOne db)
        {
            this.cboCategory.FillValuesBy<IndexCategory, eIndexCategory>(db);
        }
        // Origem
        private void FillOrigin(DBContractOne db)
        {
            this.cboOrigin.FillValuesBy<SourceIndex, eSourceIndex>(db);
        }
        // Tipo de correção
        private void FillCorrectionType(DBContractOne db)
        {
            this.cboCorrectionType.FillValuesBy<CorrectionType, eCorrectionType>(db);
        }

        /// <summary>
        /// Builds one entry for each eCorrectionMode value, keyed by its int value with the text
        /// from GetModeCorrection. The designer hides this combo, but FillClass and FillControls
        /// still read and write it.
        /// </summary>
        private void FillCorrectionMode(DBContractOne db)
        {
            foreach (var item in Enum.GetValues(typeof(eCorrectionMode)))
            {
                this.cboCorrectionMode.ValidValues.Add(item.To<int>(), DI.Contracts.FinancialIndexes.CorrectionMode.GetModeCorrection((eCorrectionMode)item));
            }

        }
        #endregion

        /// <summary>
        /// Set by the constructor that takes an index. It must be non-null before OK, the quotation
        /// buttons or FillControls are used.
        /// </summary>
        public ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex FinancialIndex { get; set; }

        /// <summary>
        /// Opens the change log for the selected quotation. Its errors go to the status bar, not to
        /// a message dialog.
        /// </summary>
        private void logMedifiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var quotation_number = this.quotationView.GetSelected<FinancialIndexQuotation>();
                if (quotation_number == null) throw new Exception("Nenhum registro selecionado".i18n());
                var form = new Obberel.UI.Helpers.Extentions.ChangeLogForm(quotation_number);
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                this.SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

      /// <summary>
      /// Applies localized captions to the form, the grid and each labelled control. It also
      /// replaces the designer's fixed date mask with the date format returned for the current
      /// culture's name.
      /// </summary>
      public void SetAllText()
      {
            this.SetText();
            this.quotationView.SetGroupPanelText();
            this.logMedifiToolStripMenuItem.SetText();
            this.cmdRemove.SetText();
            this.cmdUpdate.SetText();
            this.cmdAdd.SetText();
            this.groupBox1.SetText();
            this.chkDaysUseful.SetText();
            this.staticText13.SetText();
            this.staticText12.SetText();
            this.staticText11.SetText();
            this.staticText10.SetText();
            this.staticText9.SetText();
            this.staticText8.SetText();
            this.cmdCancel.SetText();
            this.cmdOK.SetText();
            this.staticText6.SetText();
            this.staticText5.SetText();
            this.staticText3.SetText();
            this.staticText2.SetText();
            this.staticText1.SetText();

            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            txtDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        /// <summary>
        /// Disposes the container only on an explicit dispose, then lets the base form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each label is LinkedTo its editor. txtID and txtDate are disabled, so
        /// neither can be typed into. The correction-mode combo and its label start hidden. The
        /// grid's context menu holds only the change-log item.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtID = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtName = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.cboCategory = new Obberel.UI.ComboBox();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtSymbol = new Obberel.UI.EditText();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtDecimalPlaceIndex = new Obberel.UI.EditText();
            this.cmdOK = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.staticText8 = new Obberel.UI.StaticText();
            this.cboOrigin = new Obberel.UI.ComboBox();
            this.staticText9 = new Obberel.UI.StaticText();
            this.cboCorrectionType = new Obberel.UI.ComboBox();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtState = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.txtCounty = new Obberel.UI.EditText();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtDate = new Obberel.UI.EditText();
            this.staticText13 = new Obberel.UI.StaticText();
            this.cboCorrectionMode = new Obberel.UI.ComboBox();
            this.chkDaysUseful = new Obberel.UI.CheckBox();
            this.txtStateName = new Obberel.UI.EditTextButton();
            this.txtCountyName = new Obberel.UI.EditTextButton();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.cmdAdd = new Obberel.UI.Button();
            this.cmdUpdate = new Obberel.UI.Button();
            this.cmdRemove = new Obberel.UI.Button();
            this.quotationGrd = new Obberel.UI.DataGrid();
            this.contextMenu1 = new Obberel.UI.ContextMenu();
            this.logMedifiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quotationView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalPlaceIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCorrectionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCounty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCorrectionMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountyName.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quotationGrd)).BeginInit();
            this.contextMenu1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quotationView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtID
            // 
            this.txtID.DataSourceInformation = null;
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(100, 10);
            this.txtID.Name = "txtID";
            this.txtID.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtID.Properties.Appearance.Options.UseFont = true;
            this.txtID.Properties.Appearance.Options.UseTextOptions = true;
            this.txtID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtID.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtID.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtID.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtID.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtID.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtID.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtID.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtID.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtID.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtID.Properties.AutoHeight = false;
            this.txtID.Properties.DisplayFormat.FormatString = "n0";
            this.txtID.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtID.Properties.EditFormat.FormatString = "n0";
            this.txtID.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtID.Size = new System.Drawing.Size(100, 17);
            this.txtID.TabIndex = 1;
            // 
            // staticText1
            // 
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText1.LinkedTo = this.txtID;
            this.staticText1.Location = new System.Drawing.Point(10, 10);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(90, 17);
            this.staticText1.TabIndex = 1;
            this.staticText1.Text = "Código";
            // 
            // txtName
            // 
            this.txtName.DataSourceInformation = null;
            this.txtName.Location = new System.Drawing.Point(100, 28);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtName.Properties.AutoHeight = false;
            this.txtName.Properties.DisplayFormat.FormatString = "n0";
            this.txtName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Properties.EditFormat.FormatString = "n0";
            this.txtName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Size = new System.Drawing.Size(300, 17);
            this.txtName.TabIndex = 2;
            // 
            // staticText2
            // 
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText2.LinkedTo = this.txtName;
            this.staticText2.Location = new System.Drawing.Point(10, 28);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(90, 17);
            this.staticText2.TabIndex = 3;
            this.staticText2.Text = "Nome";
            // 
            // staticText3
            // 
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText3.LinkedTo = this.cboCategory;
            this.staticText3.Location = new System.Drawing.Point(10, 46);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(90, 17);
            this.staticText3.TabIndex = 4;
            this.staticText3.Text = "Categoria";
            // 
            // cboCategory
            // 
            this.cboCategory.DataSourceInformation = null;
            this.cboCategory.Location = new System.Drawing.Point(100, 46);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboCategory.Properties.Appearance.Options.UseFont = true;
            this.cboCategory.Properties.AutoHeight = false;
            this.cboCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboCategory.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowValue;
            this.cboCategory.Size = new System.Drawing.Size(300, 17);
            this.cboCategory.TabIndex = 3;
            this.cboCategory.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText5
            // 
            this.staticText5.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText5.LinkedTo = this.txtSymbol;
            this.staticText5.Location = new System.Drawing.Point(210, 64);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(90, 17);
            this.staticText5.TabIndex = 6;
            this.staticText5.Text = "Sigla";
            // 
            // txtSymbol
            // 
            this.txtSymbol.DataSourceInformation = null;
            this.txtSymbol.Location = new System.Drawing.Point(300, 64);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSymbol.Properties.Appearance.Options.UseFont = true;
            this.txtSymbol.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSymbol.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSymbol.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtSymbol.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSymbol.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSymbol.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtSymbol.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSymbol.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtSymbol.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSymbol.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtSymbol.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSymbol.Properties.AutoHeight = false;
            this.txtSymbol.Properties.DisplayFormat.FormatString = "n0";
            this.txtSymbol.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSymbol.Properties.EditFormat.FormatString = "n0";
            this.txtSymbol.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSymbol.Size = new System.Drawing.Size(100, 17);
            this.txtSymbol.TabIndex = 5;
            // 
            // staticText6
            // 
            this.staticText6.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText6.LinkedTo = this.txtDecimalPlaceIndex;
            this.staticText6.Location = new System.Drawing.Point(10, 64);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(90, 17);
            this.staticText6.TabIndex = 7;
            this.staticText6.Text = "Decimais Índice";
            // 
            // txtDecimalPlaceIndex
            // 
            this.txtDecimalPlaceIndex.DataSourceInformation = null;
            this.txtDecimalPlaceIndex.Location = new System.Drawing.Point(100, 64);
            this.txtDecimalPlaceIndex.Name = "txtDecimalPlaceIndex";
            this.txtDecimalPlaceIndex.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDecimalPlaceIndex.Properties.Appearance.Options.UseFont = true;
            this.txtDecimalPlaceIndex.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDecimalPlaceIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDecimalPlaceIndex.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtDecimalPlaceIndex.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDecimalPlaceIndex.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDecimalPlaceIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDecimalPlaceIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDecimalPlaceIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDecimalPlaceIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDecimalPlaceIndex.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDecimalPlaceIndex.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDecimalPlaceIndex.Properties.AutoHeight = false;
            this.txtDecimalPlaceIndex.Properties.DisplayFormat.FormatString = "n0";
            this.txtDecimalPlaceIndex.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDecimalPlaceIndex.Properties.EditFormat.FormatString = "n0";
            this.txtDecimalPlaceIndex.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDecimalPlaceIndex.Size = new System.Drawing.Size(100, 17);
            this.txtDecimalPlaceIndex.TabIndex = 6;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(12, 377);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 9;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(92, 377);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // staticText8
            // 
            this.staticText8.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText8.LinkedTo = this.cboOrigin;
            this.staticText8.Location = new System.Drawing.Point(10, 82);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(90, 17);
            this.staticText8.TabIndex = 12;
            this.staticText8.Text = "Origem";
            // 
            // cboOrigin
            // 
            this.cboOrigin.DataSourceInformation = null;
            this.cboOrigin.Location = new System.Drawing.Point(100, 82);
            this.cboOrigin.Name = "cboOrigin";
            this.cboOrigin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboOrigin.Properties.Appearance.Options.UseFont = true;
            this.cboOrigin.Properties.AutoHeight = false;
            this.cboOrigin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboOrigin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboOrigin.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboOrigin.Size = new System.Drawing.Size(100, 17);
            this.cboOrigin.TabIndex = 8;
            this.cboOrigin.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText9
            // 
            this.staticText9.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText9.LinkedTo = this.cboCorrectionType;
            this.staticText9.Location = new System.Drawing.Point(210, 82);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(90, 17);
            this.staticText9.TabIndex = 13;
            this.staticText9.Text = "Tipo Correção";
            // 
            // cboCorrectionType
            // 
            this.cboCorrectionType.DataSourceInformation = null;
            this.cboCorrectionType.Location = new System.Drawing.Point(300, 82);
            this.cboCorrectionType.Name = "cboCorrectionType";
            this.cboCorrectionType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboCorrectionType.Properties.Appearance.Options.UseFont = true;
            this.cboCorrectionType.Properties.AutoHeight = false;
            this.cboCorrectionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCorrectionType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboCorrectionType.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboCorrectionType.Size = new System.Drawing.Size(100, 17);
            this.cboCorrectionType.TabIndex = 9;
            this.cboCorrectionType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText10
            // 
            this.staticText10.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText10.LinkedTo = this.txtState;
            this.staticText10.Location = new System.Drawing.Point(10, 100);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(90, 17);
            this.staticText10.TabIndex = 14;
            this.staticText10.Text = "Estado";
            // 
            // txtState
            // 
            this.txtState.DataSourceInformation = null;
            this.txtState.Location = new System.Drawing.Point(100, 100);
            this.txtState.Name = "txtState";
            this.txtState.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtState.Properties.Appearance.Options.UseFont = true;
            this.txtState.Properties.Appearance.Options.UseTextOptions = true;
            this.txtState.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtState.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtState.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtState.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtState.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtState.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtState.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtState.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtState.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtState.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtState.Properties.AutoHeight = false;
            this.txtState.Properties.DisplayFormat.FormatString = "n0";
            this.txtState.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtState.Properties.EditFormat.FormatString = "n0";
            this.txtState.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtState.Size = new System.Drawing.Size(100, 17);
            this.txtState.TabIndex = 10;
            // 
            // staticText11
            // 
            this.staticText11.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText11.LinkedTo = this.txtCounty;
            this.staticText11.Location = new System.Drawing.Point(10, 118);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(90, 17);
            this.staticText11.TabIndex = 15;
            this.staticText11.Text = "Município";
            // 
            // txtCounty
            // 
            this.txtCounty.DataSourceInformation = null;
            this.txtCounty.Location = new System.Drawing.Point(100, 118);
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCounty.Properties.Appearance.Options.UseFont = true;
            this.txtCounty.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCounty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCounty.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtCounty.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCounty.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCounty.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCounty.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCounty.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCounty.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCounty.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCounty.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCounty.Properties.AutoHeight = false;
            this.txtCounty.Properties.DisplayFormat.FormatString = "n0";
            this.txtCounty.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCounty.Properties.EditFormat.FormatString = "n0";
            this.txtCounty.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCounty.Size = new System.Drawing.Size(100, 17);
            this.txtCounty.TabIndex = 12;
            // 
            // staticText12
            // 
            this.staticText12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText12.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText12.LinkedTo = this.txtDate;
            this.staticText12.Location = new System.Drawing.Point(470, 10);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(90, 17);
            this.staticText12.TabIndex = 33;
            this.staticText12.Text = "Data Cadastro";
            // 
            // txtDate
            // 
            this.txtDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDate.DataSourceInformation = null;
            this.txtDate.DataType = Obberel.UI.BoDataType.dt_DATE;
            this.txtDate.Enabled = false;
            this.txtDate.Location = new System.Drawing.Point(560, 10);
            this.txtDate.Name = "txtDate";
            this.txtDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDate.Properties.Appearance.Options.UseFont = true;
            this.txtDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AutoHeight = false;
            this.txtDate.Properties.DisplayFormat.FormatString = "d";
            this.txtDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.txtDate.Properties.EditFormat.FormatString = "d";
            this.txtDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.txtDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDate.Size = new System.Drawing.Size(100, 17);
            this.txtDate.TabIndex = 14;
            // 
            // staticText13
            // 
            this.staticText13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText13.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText13.LinkedTo = this.cboCorrectionMode;
            this.staticText13.Location = new System.Drawing.Point(470, 28);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(90, 17);
            this.staticText13.TabIndex = 34;
            this.staticText13.Text = "Modo Correção";
            this.staticText13.Visible = false;
            // 
            // cboCorrectionMode
            // 
            this.cboCorrectionMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCorrectionMode.DataSourceInformation = null;
            this.cboCorrectionMode.Location = new System.Drawing.Point(560, 28);
            this.cboCorrectionMode.Name = "cboCorrectionMode";
            this.cboCorrectionMode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboCorrectionMode.Properties.Appearance.Options.UseFont = true;
            this.cboCorrectionMode.Properties.AutoHeight = false;
            this.cboCorrectionMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCorrectionMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboCorrectionMode.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboCorrectionMode.Size = new System.Drawing.Size(100, 17);
            this.cboCorrectionMode.TabIndex = 15;
            this.cboCorrectionMode.ValueAlign = Obberel.UI.eValueAlign.Left;
            this.cboCorrectionMode.Visible = false;
            // 
            // chkDaysUseful
            // 
            this.chkDaysUseful.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDaysUseful.AutoSize = true;
            this.chkDaysUseful.DataSourceInformation = null;
            this.chkDaysUseful.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.chkDaysUseful.Location = new System.Drawing.Point(473, 49);
            this.chkDaysUseful.Name = "chkDaysUseful";
            this.chkDaysUseful.Size = new System.Drawing.Size(72, 17);
            this.chkDaysUseful.TabIndex = 16;
            this.chkDaysUseful.Text = "Dias Úteis";
            this.chkDaysUseful.UseVisualStyleBackColor = true;
            // 
            // txtStateName
            // 
            this.txtStateName.DataSourceInformation = null;
            this.txtStateName.Location = new System.Drawing.Point(201, 100);
            this.txtStateName.Name = "txtStateName";
            this.txtStateName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtStateName.Properties.Appearance.Options.UseFont = true;
            this.txtStateName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStateName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtStateName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtStateName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtStateName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStateName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtStateName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtStateName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtStateName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStateName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtStateName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtStateName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtStateName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStateName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AutoHeight = false;
            this.txtStateName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStateName.Properties.DisplayFormat.FormatString = "f0";
            this.txtStateName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStateName.Properties.EditFormat.FormatString = "f0";
            this.txtStateName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStateName.Size = new System.Drawing.Size(199, 17);
            this.txtStateName.TabIndex = 11;
            // 
            // txtCountyName
            // 
            this.txtCountyName.DataSourceInformation = null;
            this.txtCountyName.Location = new System.Drawing.Point(201, 118);
            this.txtCountyName.Name = "txtCountyName";
            this.txtCountyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCountyName.Properties.Appearance.Options.UseFont = true;
            this.txtCountyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCountyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCountyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCountyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCountyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCountyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCountyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCountyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCountyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCountyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCountyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCountyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AutoHeight = false;
            this.txtCountyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCountyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCountyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountyName.Properties.EditFormat.FormatString = "f0";
            this.txtCountyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountyName.Size = new System.Drawing.Size(199, 17);
            this.txtCountyName.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmdAdd);
            this.groupBox1.Controls.Add(this.cmdUpdate);
            this.groupBox1.Controls.Add(this.cmdRemove);
            this.groupBox1.Controls.Add(this.quotationGrd);
            this.groupBox1.Location = new System.Drawing.Point(13, 141);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(647, 223);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cotações";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdd.Location = new System.Drawing.Point(399, 194);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 23);
            this.cmdAdd.TabIndex = 48;
            this.cmdAdd.Text = "Novo";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUpdate.Location = new System.Drawing.Point(480, 194);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(75, 23);
            this.cmdUpdate.TabIndex = 47;
            this.cmdUpdate.Text = "Editar";
            this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.Location = new System.Drawing.Point(561, 194);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(75, 23);
            this.cmdRemove.TabIndex = 46;
            this.cmdRemove.Text = "Remover";
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // quotationGrd
            // 
            this.quotationGrd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quotationGrd.ContextMenuStrip = this.contextMenu1;
            this.quotationGrd.DontSavePosition = false;
            this.quotationGrd.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.quotationGrd.Location = new System.Drawing.Point(6, 19);
            this.quotationGrd.MainView = this.quotationView;
            this.quotationGrd.Name = "quotationGrd";
            this.quotationGrd.Size = new System.Drawing.Size(630, 170);
            this.quotationGrd.TabIndex = 44;
            this.quotationGrd.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.quotationView});
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logMedifiToolStripMenuItem});
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(178, 26);
            // 
            // logMedifiToolStripMenuItem
            // 
            this.logMedifiToolStripMenuItem.Name = "logMedifiToolStripMenuItem";
            this.logMedifiToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.logMedifiToolStripMenuItem.Text = "Log modificações...";
            this.logMedifiToolStripMenuItem.Click += new System.EventHandler(this.logMedifiToolStripMenuItem_Click);
            // 
            // quotationView
            // 
            this.quotationView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.quotationView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.quotationView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.quotationView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.quotationView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.quotationView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.quotationView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.quotationView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.quotationView.GridControl = this.quotationGrd;
            this.quotationView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.quotationView.Name = "quotationView";
            this.quotationView.OptionsDetail.EnableMasterViewMode = false;
            this.quotationView.OptionsView.ColumnAutoWidth = false;
            this.quotationView.OptionsView.ShowGroupPanel = false;
            // 
            // FinancialIndexForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 412);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cboCorrectionMode);
            this.Controls.Add(this.cboCorrectionType);
            this.Controls.Add(this.cboOrigin);
            this.Controls.Add(this.cboCategory);
            this.Controls.Add(this.txtCountyName);
            this.Controls.Add(this.txtStateName);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.chkDaysUseful);
            this.Controls.Add(this.staticText13);
            this.Controls.Add(this.staticText12);
            this.Controls.Add(this.txtCounty);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.txtDecimalPlaceIndex);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.staticText11);
            this.Controls.Add(this.staticText10);
            this.Controls.Add(this.staticText9);
            this.Controls.Add(this.staticText8);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.staticText6);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.txtID);
            this.Name = "FinancialIndexForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Índice Financeiro";
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalPlaceIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCorrectionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCounty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCorrectionMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountyName.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.quotationGrd)).EndInit();
            this.contextMenu1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.quotationView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
