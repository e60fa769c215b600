/*
 * Runs a four-page wizard that imports product expense period lines from a spreadsheet. The user
 * picks an item and a date range, chooses a file and sheet, and loads its rows into a grid with
 * the List button. Moving forward onto the completion page saves those rows against an expense and
 * a period. Forward navigation validates the page being left, and any exception cancels the move.
 * CreatePeriodLines fills _expense, _period and _periodLines during SelectedPageChanging, and
 * SetCompletionPage reads them in SelectedPageChanged, so the save must finish before the
 * completion page is shown. The welcome page can also write a template spreadsheet to a chosen
 * folder.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using Microsoft.Extensions.DependencyInjection;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Undertakings.Products.ProductExpenses
{
    public partial class ProductExpenseWizard : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Reads sheet names and sheet contents from the chosen spreadsheet file.
        /// </summary>
        private ISpreadSheetImportService _sheetService;
        /// <summary>
        /// Checks the file, the sheet and its columns, and throws on bad input so callers can show
        /// the message.
        /// </summary>
        private ISpreadSheetValidations _sheetValidation;
        private IProductExpenseImportationService _expImportServ;
        /// <summary>
        /// Looks up an existing expense by item code in FillExpenseAndPeriod.
        /// </summary>
        private IProductExpenseService _expenseService;

        /// <summary>
        /// Holds the lines returned by the last save; starts empty and is bound to the result grid
        /// on the completion page.
        /// </summary>
        private List<ProductExpensePeriodLine> _periodLines;
        /// <summary>
        /// Set by FillExpenseAndPeriod on each move to the completion page, either to an existing
        /// expense for the item or to a new one built from the welcome page.
        /// </summary>
        private ProductExpense _expense;
        /// <summary>
        /// Always a new period built from the two date editors; it is rebuilt on each save attempt.
        /// </summary>
        private ProductExpensePeriod _period;

        public ProductExpenseWizard()
        {
            InitializeComponent();

            _sheetService = new SpreadSheetImportService();
            _sheetValidation = new SpreadSheetValidations();

            _expImportServ = new ProductExpenseImportationService();
            _expenseService = new ProductExpenseService();

            _periodLines = new List<ProductExpensePeriodLine>();

            // This database object is used only while the grids and lookups are formatted here;
            // the expense and period objects are later created through the static
            // DBContractOne.CreateObject.
            var db = new DBContractOne();
            FormatExpenseControls(db);
            SignEvents();
            SetAllText();
        }

        /// <summary>
        /// btnList is wired in InitializeComponent; every other handler is attached here, after the
        /// controls exist.
        /// </summary>
        private void SignEvents()
        {
            linkLabelSpreadSheet.LinkClicked += LinkLabelSpreadSheet_LinkClicked;

            wizardControl1.FinishClick += WizardControl1_FinishClick;
            wizardControl1.CancelClick += WizardControl1_CancelClick;
            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
            wizardControl1.SelectedPageChanged += WizardControl1_SelectedPageChanged;

            txtFile.Click += TxtFile_Click;
        }

        private void WizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void WizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// SelectedPage is still the page being left and e.Page is the target. Going from the file
        /// page to completion, ValidIfHasLines runs first, so an empty grid throws before anything
        /// is saved. Backward moves skip every check.
        /// </summary>
        private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            try
            {
                if (IsForward(e.Direction))
                {
                    if (IsPageWelcome()) ValidClasses();

                    if (IsPageSelectFile())
                        ValidIfHasLines();

                    if (IsPageCompletion(e.Page))
                        CreatePeriodLines();
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps the user on the current page, so a failed validation or save
                // does not reach SetCompletionPage with stale or null _expense and _period.
                e.Cancel = true;
                ShowMessageError(ex);
            }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        private void WizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            try
            {
                // Runs only after the page has actually changed, that is, after CreatePeriodLines
                // succeeded without cancelling the move.
                if (IsPageCompletion()) SetCompletionPage();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        private void LinkLabelSpreadSheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SaveSheetInDirectory();
            }
            catch (Exception ex) { ShowMessageError(ex); }
        }

        /// <summary>
        /// Clicking the file box opens the file dialog instead of accepting typed text.
        /// </summary>
        private void TxtFile_Click(object sender, EventArgs e)
        {
            try
            {
                FillComboSheetItems();
            }
            catch (Exception ex) { ShowMessageError(ex); }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        private bool IsForward(Direction direction) => Direction.Forward.Equals(direction);

        private bool IsBackward(Direction direction) => Direction.Backward.Equals(direction);

        private bool IsPageWelcome() => wizardControl1.SelectedPage.Equals(welcomeWizardPage1);

        private bool IsPageSelectFile() => wizardControl1.SelectedPage.Equals(wizardPageSelectFile);

        private bool IsPageCompletion() => wizardControl1.SelectedPage.Equals(completionWizardPage1);

        private bool IsPageWelcome(BaseWizardPage page) => page.Equals(welcomeWizardPage1);

        private bool IsPageSelectFile(BaseWizardPage page) => page.Equals(wizardPageSelectFile);

        private bool IsPageCompletion(BaseWizardPage page) => page.Equals(completionWizardPage1);

        private void FormatExpenseControls(DBContractOne db)
        {
            FormatItem();
            FillDateParamsDefault();
            FormatGridPeriodLineResult(db);
        }

        /// <summary>
        /// The result grid shows only contract id, alternate contract number and quantity. The
        /// status value is displayed through a lookup from the status table's ID to its
        /// Description.
        /// </summary>
        private void FormatGridPeriodLineResult(DBContractOne db)
        {
            List<string> visibleColumns = new List<string>()
            {
                ProductExpensePeriodLine.FieldsName.ContractId,
                ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
                ProductExpensePeriodLine.FieldsName.Quantity
            };

            var gridParamStatus = GridViewExtension.CreateFormatGridParam<ProductExpensePeriodStatus>
            (
                db,
                ProductExpensePeriodLine.FieldsName.Status,
                Obberel.DI.TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.Description
            );

            viewPeriodLineResult.FormatGrid<ProductExpensePeriodLine>(db, gridParamStatus);
            viewPeriodLineResult.SetVisbleOnly(visibleColumns);

            // Shows quantities with two decimals; for example, 3 is displayed as 3.00, with the
            // separator following the current culture.
            GridViewFormatHelper.FormatNumericColumn(viewPeriodLineResult, "n2", ProductExpensePeriodLine.FieldsName.Quantity);
        }

        /// <summary>
        /// Builds the item lookup query and restricts it to rows whose validFor column holds the
        /// yes value.
        /// </summary>
        private Obberel.DI.TableQuery GetItemQuery()
        {
            Obberel.DI.B1.Itens.Item itemTable = new Obberel.DI.B1.Itens.Item(Program.GetCompanyDb());
            Obberel.DI.TableQuery query = new Obberel.DI.TableQuery(itemTable);
            query.Where.Add(new Obberel.DI.QueryParam(itemTable.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.validFor],
                    Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.Yes)));

            return query;
        }

        /// <summary>
        /// Ties the item code and item name boxes to a pick list over the valid-item query, with
        /// the pick list showing the code and name columns.
        /// </summary>
        private void FormatItem()
        {
            var query = GetItemQuery();
            var helperCard = new ChooseFromListHelper(txtItemCode, txtBtnItemName, query,
                Obberel.DI.B1.Itens.Item.FieldsName.ItemCode,
                Obberel.DI.B1.Itens.Item.FieldsName.ItemName,
                "Procurando Itens".i18n());

            helperCard.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemCode);
            helperCard.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemName);
        }

        /// <summary>
        /// Defaults the range to the current month; in March, for example, it runs from the 1st to
        /// the 31st.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtPeriodInitial.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtPeriodFinal.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        private FolderBrowserDialog CreateFolderDialog()
        {
            return new FolderBrowserDialog()
            {
                Description = "Selecione a pasta de destino".i18n()
            };
        }

        private void SaveSheetInDirectory()
        {
            var folder = CreateFolderDialog();

            // If the folder dialog is cancelled, no template is written and no success message
            // appears.
            if (!DialogResult.OK.Equals(folder.ShowDialog()))
                return;

            _expImportServ.SaveSheetInDirectory(folder.SelectedPath);

            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        private void FillComboSheetItems()
        {
            string fileName = GetFileName();

            // An empty name means the dialog was cancelled, so the combo and the file box keep
            // their current values.
            if (string.IsNullOrEmpty(fileName))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillComboSheetItems(fileName);
        }

        private void FillComboSheetItems(string fileName)
        {
            var sheetNames = _sheetService.GetSheetNames(fileName);

            FillComboSheetItems(sheetNames);

            // The path is stored only after the sheet names load, so if GetSheetNames throws, the
            // box keeps the previous file.
            txtFile.EditValue = fileName;
        }

        /// <summary>
        /// Clears the old sheet list and adds each name as both its value and its description.
        /// </summary>
        private void FillComboSheetItems(IList<string> sheetNames)
        {
            cboSheets.ValidValues.Clear();

            foreach (var name in sheetNames)
                cboSheets.ValidValues.Add(name, name);
        }

        private string GetFileName()
        {
            var openDialog = CreateOpenDialog();
            
            return !DialogResult.OK.Equals(openDialog.ShowDialog()) ? string.Empty : GetFileName(openDialog);
        }

        /// <summary>
        /// ValidFile may throw, in which case the chosen path is never returned or shown.
        /// </summary>
        private string GetFileName(OpenFileDialog openDialog)
        {
            _sheetValidation.ValidFile(openDialog.FileName);

            return openDialog.FileName;
        }

        private OpenFileDialog CreateOpenDialog()
        {
            var openDialog = new OpenFileDialog()
            {
                Multiselect = false,
                Filter = ContractOne.DI.Budget.FileHelper.Filter,
                Title = "Selecione o arquivo".i18n()
            };
            return openDialog;
        }

        /// <summary>
        /// The wait cursor is reset by btnList_Click. The file and sheet are checked before the
        /// spreadsheet is read.
        /// </summary>
        private void ListExpensesInGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            ValidControls(txtFile, cboSheets);
            FillGridSheetItems();
            viewSheetPeriodLine.BestFitColumns();
        }

        private void FillGridSheetItems()
        {
            DataTable table = GetSheetData();

            _sheetValidation.ValidSheet(table);

            // Clears the previous binding before the new table is assigned, so the grid drops the
            // columns of a previously loaded sheet.
            gridSheetPeriodLine.DataSource = null;
            gridSheetPeriodLine.DataSource = table;

            SetGridColumnsEdit(viewSheetPeriodLine);
        }

        private DataTable GetSheetData()
        {
            string fileName = txtFile.Text;
            // ValidControls has already rejected a null selection, so ToString here has an item to
            // work on.
            string sheetName = cboSheets.SelectedItem.ToString();

            DataTable table = _sheetService.GetSpreadsheet(fileName, sheetName);
            // Rejects the sheet if its columns do not match those the importation service expects
            // for period lines.
            _sheetValidation.ValidSheetColumns(table, _expImportServ.PeriodLineColumns);

            return table;
        }

        /// <summary>
        /// Makes every column read-only, so the grid only previews the sheet rows before they are
        /// saved.
        /// </summary>
        private void SetGridColumnsEdit(GridView view)
        {
            foreach (GridColumn col in view.Columns)
                col.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Runs on each forward move into the completion page. It first resolves the expense and
        /// builds a new period from the welcome-page values.
        /// </summary>
        private void CreatePeriodLines()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillExpenseAndPeriod();

            var dt = gridSheetPeriodLine.DataSource as DataTable;
         

            _expImportServ.SetOnStartProcessDoc("Processando itens...".i18n(), true);
            // The source rows come from the grid's DataSource, so the import uses the rows last
            // loaded by the List button. The start and end notifications bracket the save; the end
            // call runs even if the save throws.
            try
            {
                _periodLines = _expImportServ.SavePeriodLines(dt, _expense, _period);
            }
            finally { _expImportServ.SetOnEndProcessDoc("", true); }
        }

        private void SetCompletionPage()
        {
            // Turning off Back and Cancel once the lines are saved leaves Finish as the only way
            // out of the wizard.
            completionWizardPage1.AllowBack = completionWizardPage1.AllowCancel = false;
            // For item A1 named Bolt, the label reads "Item: [A1]-[Bolt]. Período: " followed by
            // the period's Period value.
            lbExpenseResult.Text = "Item: [{0}]-[{1}]. Período: {2}".i18n(_expense.ItemCode, _expense.ItemName, _period.Period);
            gridPeriodLineResult.DataSource = _periodLines;
        }

        /// <summary>
        /// Called before the sheet is read; it throws when there is no file text or when the
        /// selected sheet is null or empty.
        /// </summary>
        private void ValidControls(EditTextButton editText, Obberel.UI.ComboBox combo)
        {
            if (string.IsNullOrEmpty(editText.Text))
                throw new Exception("Informe o arquivo".i18n());

            if (null == combo.SelectedItem || string.IsNullOrEmpty(combo.SelectedItem.To<string>()))
                throw new Exception("Informe a planilha".i18n());
        }

        private void ValidIfHasLines()
        {
            // The source is null if List was never run successfully; either a null source or a
            // table with zero rows blocks the move forward.
            var dt = gridSheetPeriodLine.DataSource as DataTable;

            if (null == dt || 0.Equals(dt.Rows.Count))
                throw new Exception("Não há itens para importação".i18n());
        }

        /// <summary>
        /// Packs the item code, date range and Active status; FillExpenseAndPeriod reads only its
        /// ItemCode.
        /// </summary>
        private ProductExpenseFilter GetFilter()
        {
            var filter = new ProductExpenseFilter(txtItemCode.EditValue.To<string>(), 0,
                                                     txtPeriodInitial.DateTime, txtPeriodFinal.DateTime,
                                                     ProductExpensePeriodStatusEnum.Active);

            return filter;
        }

        private void FillExpense()
        {
            _expense = DBContractOne.CreateObject<ProductExpense>();
            _expense.ItemCode = txtItemCode.EditValue.To<string>();
            _expense.ItemName = txtBtnItemName.EditValue.To<string>();
        }

        private void FillPeriod()
        {
            _period = DBContractOne.CreateObject<ProductExpensePeriod>();
            _period.PeriodInitial = txtPeriodInitial.DateTime;
            _period.PeriodFinal = txtPeriodFinal.DateTime;
        }

        /// <summary>
        /// If the item already has expenses, the first one returned is reused and only the period
        /// is new. Otherwise a new expense is built from the item code and name boxes. Either way
        /// the period comes from the date editors.
        /// </summary>
        private void FillExpenseAndPeriod()
        {
            var filter = GetFilter();
            var exp = _expenseService.GetByItemCode(filter.ItemCode);

            if (exp.Any())
            {
                _expense = exp.FirstOrDefault();
                FillPeriod();
            }
            else
            {
                FillExpense();
                FillPeriod();
            }
        }

        /// <summary>
        /// Runs when leaving the welcome page. A date editor with no value is detected through
        /// DateTime.MinValue, and each missing value gets its own message.
        /// </summary>
        private void ValidClasses()
        {
            if (string.IsNullOrEmpty(txtItemCode.EditValue.To<string>()))
                throw new Exception("Código do item não informado".i18n());

            if (DateTime.MinValue.Equals(txtPeriodInitial.DateTime))
                throw new Exception("Período inicial não informado".i18n());

            if (DateTime.MinValue.Equals(txtPeriodFinal.DateTime))
                throw new Exception("Período final não informado".i18n());
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            try
            {
                ListExpensesInGrid();
            }
            catch (Exception ex) { ShowMessageError(ex); }
            finally { CursorHelper.SetCursor(this, Cursors.Default); }
        }

        /// <summary>
        /// Applies localized text to the wizard buttons, the page titles, the labels and the form
        /// caption.
        /// </summary>
        public void SetAllText()
        {
            wizardControl1.SetCancelText();
            wizardControl1.SetFinishtText();
            wizardControl1.SetNextText();
            wizardControl1.SetText();

            welcomeWizardPage1.SetText();
            linkLabelSpreadSheet.SetText();
            groupBox1.SetText();
            groupBox1.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();
            lblItem.SetText();

            wizardPageSlider.SetText();

            completionWizardPage1.SetText();
            lbExpenseResult.SetText();

            wizardPageSelectFile.SetText();
            btnList.SetText();
            staticText2.SetText();
            staticText1.SetText();
            staticText3.SetText();

            this.SetText();
        }
    }
}
