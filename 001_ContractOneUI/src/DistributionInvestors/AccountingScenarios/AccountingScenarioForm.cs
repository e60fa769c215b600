/*
 * Edits one accounting scenario in a dialog: a type, a description and a grid of lines, each tying
 * a release type and nature to a ledger account, a percentage, a project, up to five cost-center
 * dimensions and a history template. The constructor runs InitializeComponent, then FormatControls
 * (type list, header bindings, grid editor, events), then FillControls, which copies the scenario
 * into the header controls and hands its lines to the grid. Any header or grid edit calls
 * UpdateFormMode, which moves a non-Create form into Update. The first OK saves through Add or
 * Update, reloads the scenario by Id and switches to Find mode, and a later OK in Find mode closes
 * the dialog with OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Accountings;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace ContractOne.UI.DistributionInvestors.AccountingScenarios
{
    public class AccountingScenarioForm : Form
    {
        /// <summary>
        /// The scenario being edited. Save replaces it with a freshly loaded instance, so any
        /// reference taken before a save points at the old object.
        /// </summary>
        private AccountingScenario _accountingScenario;
        /// <summary>
        /// Editable wrapper over viewDetalhe. FillControls assigns its Lines from the scenario, and
        /// Save copies Lines back into the scenario with ToList.
        /// </summary>
        private GridViewEditable<AccountingScenarioLine> _gridViewDetails;
        private List<AccountingScenarioType> _accountingScenarioType;
        private List<DistributionReleaseType> _listDistRealiseTypes;
        private List<TypeNature> _typeNature;
        private Obberel.UI.TabControl tblContract;
        private DevExpress.XtraTab.XtraTabPage tabGeral;
        private Obberel.UI.StaticText codigoStatic;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.EditText idEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Obberel.UI.GroupBox gbContabilizacao;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditTextButton descriptionEd;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDetalhe;
        private Obberel.UI.DataGrid grdDetalhe;
        private Obberel.UI.ComboBox typeCbo;
        private Obberel.UI.StaticText filialStatic;

        /// <summary>
        /// Maps scenario field names to header controls. FillControls uses it to copy values from
        /// the object into the controls, FillClass copies them back, and OnChangeValue uses it to
        /// watch every bound control for edits.
        /// </summary>
        private readonly Dictionary<string, System.Windows.Forms.Control> _binds = new();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The call order matters. FormatControls creates _gridViewDetails and fills _binds, and
        /// FillControls uses both, so swapping the two calls fails at the first use of the grid
        /// wrapper.
        /// </summary>
        public AccountingScenarioForm(AccountingScenario accountingScenario, BoFormMode formMode)
        {
            _accountingScenario = accountingScenario;
            InitializeComponent();
            UpdateFormMode(cmdOK, formMode);
            FormatControls();
            FillControls();
            SetAllText();
        }

        /// <summary>
        /// Runs last inside FormatControls because _gridViewDetails exists only after FormataGrids
        /// has run.
        /// </summary>
        private void SetEvents()
        {
            _gridViewDetails.OnRemoveList += GridViewDetailsOnRemoveList;
            viewDetalhe.CellValueChanged += ViewExpParam_CellValueChanged;
            viewDetalhe.ValidatingEditor += ViewExpParam_ValidatingEditor;
        }

        /// <summary>
        /// Any cell edit marks the focused line as modified and puts the form into Update mode. A
        /// missing selection does nothing, and every exception is shown as a message.
        /// </summary>
        private void ViewExpParam_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var obj = viewDetalhe.GetSelected<AccountingScenarioLine>();
                if (obj == null) return;

                // In Create mode the whole scenario is still unsaved, so line states are left as
                // they are.
                if (!FormMode.Equals(BoFormMode.Create))
                    obj.SetModifyState();

                UpdateFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only the ValuePercentage column is checked: typing -5 there raises the translated "Valor
        /// inválido", which becomes the editor's error text and marks the value invalid. Other
        /// columns skip the check because the &amp;&amp; short-circuits, and any exception thrown
        /// while converting the value also lands in the catch.
        /// </summary>
        private void ViewExpParam_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingLimitValue() && e.Value.To<decimal>() < 0)
                    throw new Exception("Valor inválido".i18n());
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// True when the focused grid column is the ValuePercentage field.
        /// </summary>
        private bool IsEditingLimitValue()
        {
            return viewDetalhe.FocusedColumn.FieldName.Equals(AccountingScenarioLine.FieldsName.ValuePercentage);
        }

        private void GridViewDetailsOnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveExpressionParam();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A line that was never saved (state New) is removed from both the grid list and the
        /// scenario list. A stored line stays in both lists with state Deleted, so it is still
        /// handed to Save.
        /// </summary>
        private void RemoveExpressionParam()
        {
            var selectedLine = viewDetalhe.GetSelected<AccountingScenarioLine>();
            if (selectedLine == null)
                return;

            if (eState.New.Equals(selectedLine.StateRecord))
            {
                _gridViewDetails.Lines.Remove(selectedLine);
                _accountingScenario.AccountingScenarioLines.Remove(selectedLine);
            }
            else
                selectedLine.StateRecord = eState.Deleted;

            UpdateFormMode();
        }

        private void FormatControls()
        {
            FormatTypeCbo();
            SetBinds();
            FormataGrids();
            SetEvents();
        }

        /// <summary>
        /// Each scenario type becomes one combo entry, with its ID converted to int as the key and
        /// its Description as the display text.
        /// </summary>
        private void FormatTypeCbo()
        {
            _accountingScenarioType = DBContractOne.GetAll<AccountingScenarioType>();
            _accountingScenarioType.ForEach(t => typeCbo.ValidValues.Add(t.ID.To<int>(), t.Description));
        }

        /// <summary>
        /// Runs at construction and again after every save. Stored scenarios load their lines
        /// first, while a New scenario keeps the lines it already holds. Auto width is turned off
        /// so that BestFitColumns can size each column to its content.
        /// </summary>
        private void FillControls()
        {
            _binds.FillControls(_accountingScenario);
            if (_accountingScenario.StateRecord != eState.New)
                _accountingScenario.FillLines();

            _gridViewDetails.Lines = _accountingScenario.AccountingScenarioLines;
            _gridViewDetails.FillAll();

            viewDetalhe.OptionsView.ColumnAutoWidth = false;
            viewDetalhe.BestFitColumns();
        }

        /// <summary>
        /// Binds Id, Type and Description to their header controls. Any change in one of them goes
        /// through SetUpdateFormMode.
        /// </summary>
        private void SetBinds()
        {
            _binds.Add(AccountingScenario.FieldsName.Id, idEdit);
            _binds.Add(AccountingScenario.FieldsName.Type, typeCbo);
            _binds.Add(AccountingScenario.FieldsName.Description, descriptionEd);

            _binds.OnChangeValue(SetUpdateFormMode);
        }

        private void SetUpdateFormMode(object sender, EventArgs e)
        {
            try
            {
                UpdateFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A form in Create mode stays in Create, so a new record is still added rather than
        /// updated. In any other mode the form switches to Update and the OK button is relabelled.
        /// </summary>
        private void UpdateFormMode()
        {
            if (FormMode == BoFormMode.Create)
                return;

            UpdateFormMode(cmdOK, BoFormMode.Update);
            cmdOK.Text = @"Atualizar";
        }

        /// <summary>
        /// Builds the grid editor with an empty list (FillControls later replaces it), then shows
        /// and unlocks the same twelve columns and attaches lookups to them.
        /// </summary>
        private void FormataGrids()
        {
            _gridViewDetails = new GridViewEditable<AccountingScenarioLine>(viewDetalhe, new List<AccountingScenarioLine>());
            viewDetalhe.SetVisbleOnly([
                AccountingScenarioLine.FieldsName.ReleaseTypeId,
                AccountingScenarioLine.FieldsName.Nature,
                AccountingScenarioLine.FieldsName.Account,
                AccountingScenarioLine.FieldsName.AccountName,
                AccountingScenarioLine.FieldsName.ValuePercentage,
                AccountingScenarioLine.FieldsName.Project,
                AccountingScenarioLine.FieldsName.OcrCode,
                AccountingScenarioLine.FieldsName.OcrCode2,
                AccountingScenarioLine.FieldsName.OcrCode3,
                AccountingScenarioLine.FieldsName.OcrCode4,
                AccountingScenarioLine.FieldsName.OcrCode5,
                AccountingScenarioLine.FieldsName.LaunchHistory
            ]);
            viewDetalhe.SetEditable([
                AccountingScenarioLine.FieldsName.ReleaseTypeId,
                AccountingScenarioLine.FieldsName.Nature,
                AccountingScenarioLine.FieldsName.Account,
                AccountingScenarioLine.FieldsName.AccountName,
                AccountingScenarioLine.FieldsName.ValuePercentage,
                AccountingScenarioLine.FieldsName.Project,
                AccountingScenarioLine.FieldsName.OcrCode,
                AccountingScenarioLine.FieldsName.OcrCode2,
                AccountingScenarioLine.FieldsName.OcrCode3,
                AccountingScenarioLine.FieldsName.OcrCode4,
                AccountingScenarioLine.FieldsName.OcrCode5,
                AccountingScenarioLine.FieldsName.LaunchHistory
            ], true);
            // Runs after SetVisbleOnly, so the visibility set for each dimension column overrides
            // the list above.
            FormatDimensions(viewDetalhe);

            var projects = DBContractOne.GetAll<ProjectCode>();

            var projectCol = viewDetalhe.Columns[AccountingScenarioLine.FieldsName.Project];
            projectCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            projectCol.ComoCombo(ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName, projects);

            _listDistRealiseTypes = DBContractOne.GetAll<DistributionReleaseType>();
            var releaseTypeIdCol = viewDetalhe.Columns[AccountingScenarioLine.FieldsName.ReleaseTypeId];
            releaseTypeIdCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            releaseTypeIdCol.ComoCombo(DistributionReleaseType.FieldsName.Id, DistributionReleaseType.FieldsName.Name, _listDistRealiseTypes);

            _typeNature = DBContractOne.GetAll<TypeNature>();
            // Turns the natures into int key and description pairs. ToDictionary throws if two
            // natures convert to the same key.
            var natures = _typeNature.ToDictionary(x => x.ID.To<int>(), x => x.Description).ToList();

            var natureCol = viewDetalhe.Columns[AccountingScenarioLine.FieldsName.Nature];
            natureCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            // "Key" and "Value" are the property names of KeyValuePair, used as the value member
            // and the display member of the combo.
            natureCol.ComoCombo("Key", "Value", natures);

            var accountCol = viewDetalhe.Columns[AccountingScenarioLine.FieldsName.Account];
            var accountNameCol = viewDetalhe.Columns[AccountingScenarioLine.FieldsName.AccountName];

            // The account column gets a linked-object button and a choose-from-list search;
            // picking an account fills both the account and account name cells.
            accountCol.SetLinkedButton(BoLinkedObject.GLAccounts);
            FormatChooseAccountBalance(accountCol, accountNameCol);

            var releaseHistory = viewDetalhe.Columns[AccountingScenarioLine.FieldsName.LaunchHistory];
            // The history column gets a button handled by OnClickingInTheHistoricOrangeArrow.
            releaseHistory.ComSetaLaranja(OnClickingInTheHistoricOrangeArrow, false);

            _gridViewDetails.InactiveBestFitColumns = false;
            viewDetalhe.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            viewDetalhe.OptionsView.ColumnAutoWidth = false;

            // Shows percentages with two decimals; for example, 12.5 is displayed as 12.50, using
            // the current culture's separators.
            UI.Helpers.GridViewFormatHelper.FormatNumericColumn(viewDetalhe, "n2",
                AccountingScenarioLine.FieldsName.ValuePercentage);
        }

        /// <summary>
        /// Handles dimensions 1 to 5, which match OcrCode through OcrCode5 in order. An inactive
        /// dimension hides its column. An active one gets a combo filled from GetCenterConst with
        /// the same number and is shown. The caption is taken from DimDesc in both cases.
        /// </summary>
        private static void FormatDimensions(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            DimensionService dimensionService = new();
            Dimension firstDimension = dimensionService.GetByKey(1);
            Dimension secondDimension = dimensionService.GetByKey(2);
            Dimension thirdDimension = dimensionService.GetByKey(3);
            Dimension fourthDimension = dimensionService.GetByKey(4);
            Dimension fifthDimension = dimensionService.GetByKey(5);

            var ocrCodeCol = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode];
            var ocrCode2Col = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode2];
            var ocrCode3Col = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode3];
            var ocrCode4Col = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode4];
            var ocrCode5Col = gridView.Columns[AccountingScenarioLine.FieldsName.OcrCode5];

            if (firstDimension.DimActive == eYesNo.No)
            {
                ocrCodeCol.Caption = firstDimension.DimDesc;
                ocrCodeCol.Visible = false;
            }
            else
            {
                List<KeyValuePair<object, string>> firstDimensionValues = dimensionService.GetCenterConst(1).ToList();

                ocrCodeCol.ComoCombo("Key", "Value", firstDimensionValues);

                ocrCodeCol.Caption = firstDimension.DimDesc;
                ocrCodeCol.Visible = true;
            }

            if (secondDimension.DimActive == eYesNo.No)
            {
                ocrCode2Col.Caption = secondDimension.DimDesc;
                ocrCode2Col.Visible = false;
            }
            else
            {
                List<KeyValuePair<object, string>> secondDimensionValues = dimensionService.GetCenterConst(2).ToList();

                ocrCode2Col.ComoCombo("Key", "Value", secondDimensionValues);

                ocrCode2Col.Caption = secondDimension.DimDesc;
                ocrCode2Col.Visible = true;
            }

            if (thirdDimension.DimActive == eYesNo.No)
            {
                ocrCode3Col.Visible = false;
                ocrCode3Col.Caption = thirdDimension.DimDesc;
            }
            else
            {
                List<KeyValuePair<object, string>> thirdDimensionValues = dimensionService.GetCenterConst(3).ToList();

                ocrCode3Col.ComoCombo("Key", "Value", thirdDimensionValues);

                ocrCode3Col.Caption = thirdDimension.DimDesc;
                ocrCode3Col.Visible = true;
            }

            if (fourthDimension.DimActive == eYesNo.No)
            {
                ocrCode4Col.Caption = fourthDimension.DimDesc;
                ocrCode4Col.Visible = false;
            }
            else
            {
                List<KeyValuePair<object, string>> fourthDimensionValues = dimensionService.GetCenterConst(4).ToList();

                ocrCode4Col.ComoCombo("Key", "Value", fourthDimensionValues);

                ocrCode4Col.Caption = fourthDimension.DimDesc;
                ocrCode4Col.Visible = true;
            }

            if (fifthDimension.DimActive == eYesNo.No)
            {
                ocrCode5Col.Caption = fifthDimension.DimDesc;
                ocrCode5Col.Visible = false;
            }
            else
            {
                List<KeyValuePair<object, string>> fifthDimensionValues = dimensionService.GetCenterConst(5).ToList();

                ocrCode5Col.ComoCombo("Key", "Value", fifthDimensionValues);

                ocrCode5Col.Caption = fifthDimension.DimDesc;
                ocrCode5Col.Visible = true;
            }
        }

        /// <summary>
        /// Opens the template editor on the focused line's history value, passing an empty string
        /// when the value is null. Only when the dialog returns OK is the new template written back
        /// into the cell editor; cancelling leaves the value unchanged.
        /// </summary>
        private void OnClickingInTheHistoricOrangeArrow(object sender, ButtonPressedEventArgs e)
        {
            var line = viewDetalhe.GetRow(viewDetalhe.FocusedRowHandle) as AccountingScenarioLine;
            if (line == null)
                return;

            var buttonEditor = (sender as DevExpress.XtraEditors.ButtonEdit);
            var jsonTemplate = (buttonEditor.EditValue ?? string.Empty).ToString();
            using var templateForm = new DistributionAccountingHistoryForm(jsonTemplate);
            templateForm.ShowDialog(this);

            if (templateForm.DialogResult != System.Windows.Forms.DialogResult.OK)
                return;

            if (buttonEditor != null)
            {
                buttonEditor.EditValue = templateForm.Template;
            }
        }

        /// <summary>
        /// Limits the account search to rows where Postable is "Y" and LocManTran is "N", and lists
        /// only the account code and name.
        /// </summary>
        private void FormatChooseAccountBalance(DevExpress.XtraGrid.Columns.GridColumn accountBalance, DevExpress.XtraGrid.Columns.GridColumn accountBalanceName)
        {
            Obberel.DI.B1.ChartOfAccounts.ChartOfAccount chartOfAccounts = new Obberel.DI.B1.ChartOfAccounts.ChartOfAccount(Program.GetCompanyDb());
            Obberel.DI.TableQuery query = new Obberel.DI.TableQuery(chartOfAccounts, false);
            query.Where.Add(new QueryParam(chartOfAccounts.Collumns[Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.Postable], eCondition.Equals, "Y"));
            query.Where.Add(new QueryParam(chartOfAccounts.Collumns[Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.LocManTran], eCondition.Equals, "N"));
            var chooseAccount = new ChooseFromListHelper(accountBalance, accountBalanceName, query, Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.AcctCode, Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.AcctName, "Procurando Contas".i18n());
            chooseAccount.VisbleColumns.Add(Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.AcctCode);
            chooseAccount.VisbleColumns.Add(Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.AcctName);
            chooseAccount.AfterTryGetRecord += chooseAccount_AfterTryGetRecord;
        }

        /// <summary>
        /// Copies the chosen account's code and name onto the focused line. A line not yet in
        /// Lines, such as one just typed into the new-item row, is added. A NoChange line becomes
        /// Modify, while New lines keep their state. Errors cancel the pick and are shown on the
        /// status bar instead of in a dialog.
        /// </summary>
        private void chooseAccount_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selecione = viewDetalhe.GetRow(viewDetalhe.FocusedRowHandle) as AccountingScenarioLine;
                if (selecione == null) return;
                selecione.Account = e.Record[Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.AcctCode].ToString();
                selecione.AccountName = e.Record[Obberel.DI.B1.ChartOfAccounts.ChartOfAccount.FieldsName.AcctName].ToString();

                if (!_gridViewDetails.Lines.Contains(selecione))
                    _gridViewDetails.Lines.Add(selecione);

                if (selecione.StateRecord == eState.NoChange)
                {
                    selecione.StateRecord = eState.Modify;
                }

                _gridViewDetails.FillAll();
                UpdateFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Copies header values and the grid lines into the scenario. Create calls Add, and Update
        /// first stamps the user and the current time. Both then reload the scenario by Id, so Add
        /// must leave Id set. FillControls loads the lines once more unless the reloaded state is
        /// New. Any other mode only copies values and saves nothing.
        /// </summary>
        private void Save()
        {
            FillClass();
            var lines = _gridViewDetails.Lines.ToList();
            _accountingScenario.AccountingScenarioLines = lines;

            switch (FormMode)
            {
                case BoFormMode.Create:
                    _accountingScenario.Add();
                    _accountingScenario = DBContractOne.GetByKey<AccountingScenario>(_accountingScenario.Id);
                    _accountingScenario.FillLines();
                    FillControls();
                    break;

                case BoFormMode.Update:
                    _accountingScenario.UserChange = Program.GetUserName();
                    _accountingScenario.DateChange = DateTime.Now;
                    _accountingScenario.Update();
                    _accountingScenario = DBContractOne.GetByKey<AccountingScenario>(_accountingScenario.Id);
                    _accountingScenario.FillLines();
                    FillControls();
                    break;
            }
        }

        private void FillClass()
        {
            _binds.FillClass(_accountingScenario);
        }

        /// <summary>
        /// Works in two steps. Outside Find mode, OK asks for confirmation, saves and switches to
        /// Find. In Find mode, OK closes the dialog with OK. Declining the confirmation returns
        /// without saving, and the finally block restores the default cursor on every path.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (FormMode != BoFormMode.Find)
                {
                    if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n())) return;

                    this.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

                    Save();

                    UpdateFormMode(cmdOK, BoFormMode.Find);

                    return;
                }
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                this.SetCursor(System.Windows.Forms.Cursors.Default);
            }

        }

        /// <summary>
        /// Closes the dialog with Cancel and discards any unsaved edits.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Calls SetText on the form and on each captioned control after they are built.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();
            codigoStatic.SetText();
            filialStatic.SetText();
            staticText3.SetText();
            gbContabilizacao.SetText();
            cmdCancel.SetText();
            cmdOK.SetText();
            tabGeral.SetText();
        }

        /// <summary>
        /// Disposes the designer component container, if there is one, before the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the tab page with the read-only Id, the type combo, the description field and a
        /// group box holding the lines grid, with OK and Cancel anchored at the bottom left. The
        /// grid allows a new-item row at the bottom, which is how new lines are entered.
        /// </summary>
        private void InitializeComponent()
        {
            this.codigoStatic = new Obberel.UI.StaticText();
            this.idEdit = new Obberel.UI.EditText();
            this.tblContract = new Obberel.UI.TabControl();
            this.tabGeral = new DevExpress.XtraTab.XtraTabPage();
            this.descriptionEd = new Obberel.UI.EditTextButton();
            this.staticText3 = new Obberel.UI.StaticText();
            this.gbContabilizacao = new Obberel.UI.GroupBox();
            this.grdDetalhe = new Obberel.UI.DataGrid();
            this.viewDetalhe = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.typeCbo = new Obberel.UI.ComboBox();
            this.filialStatic = new Obberel.UI.StaticText();
            this.cmdOK = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.idEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).BeginInit();
            this.tblContract.SuspendLayout();
            this.tabGeral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEd.Properties)).BeginInit();
            this.gbContabilizacao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalhe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDetalhe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeCbo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // codigoStatic
            // 
            this.codigoStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.codigoStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.codigoStatic.LinkedTo = this.idEdit;
            this.codigoStatic.Location = new System.Drawing.Point(10, 6);
            this.codigoStatic.Name = "codigoStatic";
            this.codigoStatic.Size = new System.Drawing.Size(171, 17);
            this.codigoStatic.TabIndex = 0;
            this.codigoStatic.Text = "Código";
            // 
            // idEdit
            // 
            this.idEdit.DataSourceInformation = null;
            this.idEdit.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.idEdit.Enabled = false;
            this.idEdit.Location = new System.Drawing.Point(181, 6);
            this.idEdit.Name = "idEdit";
            this.idEdit.Properties.AllowMouseWheel = false;
            this.idEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.idEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.idEdit.Properties.Appearance.Options.UseBackColor = true;
            this.idEdit.Properties.Appearance.Options.UseFont = true;
            this.idEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.idEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.idEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.idEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.idEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.idEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.idEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.idEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.idEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.idEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.idEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.idEdit.Properties.AutoHeight = false;
            this.idEdit.Properties.DisplayFormat.FormatString = "n0";
            this.idEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.idEdit.Properties.EditFormat.FormatString = "n0";
            this.idEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.idEdit.Properties.Mask.EditMask = "f0";
            this.idEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.idEdit.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.idEdit.Properties.MaskSettings.Set("mask", "f0");
            this.idEdit.Properties.ReadOnly = true;
            this.idEdit.Size = new System.Drawing.Size(108, 17);
            this.idEdit.TabIndex = 1;
            // 
            // tblContract
            // 
            this.tblContract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblContract.AppearancePage.Header.Options.UseTextOptions = true;
            this.tblContract.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tblContract.Location = new System.Drawing.Point(1, 2);
            this.tblContract.Name = "tblContract";
            this.tblContract.SelectedTabPage = this.tabGeral;
            this.tblContract.Size = new System.Drawing.Size(740, 414);
            this.tblContract.TabIndex = 4;
            this.tblContract.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGeral});
            this.tblContract.TabPageWidth = 100;
            // 
            // tabGeral
            // 
            this.tabGeral.Appearance.PageClient.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabGeral.Appearance.PageClient.Options.UseBackColor = true;
            this.tabGeral.Controls.Add(this.descriptionEd);
            this.tabGeral.Controls.Add(this.staticText3);
            this.tabGeral.Controls.Add(this.gbContabilizacao);
            this.tabGeral.Controls.Add(this.typeCbo);
            this.tabGeral.Controls.Add(this.filialStatic);
            this.tabGeral.Controls.Add(this.idEdit);
            this.tabGeral.Controls.Add(this.codigoStatic);
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeral.Size = new System.Drawing.Size(733, 387);
            this.tabGeral.TabPageWidth = 70;
            this.tabGeral.Text = "Geral";
            // 
            // descriptionEd
            // 
            this.descriptionEd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionEd.DataSourceInformation = null;
            this.descriptionEd.EditValue = "";
            this.descriptionEd.Location = new System.Drawing.Point(181, 46);
            this.descriptionEd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.descriptionEd.Name = "descriptionEd";
            this.descriptionEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.descriptionEd.Properties.Appearance.Options.UseFont = true;
            this.descriptionEd.Properties.Appearance.Options.UseTextOptions = true;
            this.descriptionEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.descriptionEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.descriptionEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.descriptionEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.descriptionEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.descriptionEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.descriptionEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.descriptionEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.descriptionEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.descriptionEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.descriptionEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.descriptionEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.descriptionEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.descriptionEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.descriptionEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.descriptionEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.descriptionEd.Properties.AutoHeight = false;
            this.descriptionEd.Properties.DisplayFormat.FormatString = "f0";
            this.descriptionEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.descriptionEd.Properties.EditFormat.FormatString = "f0";
            this.descriptionEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.descriptionEd.Size = new System.Drawing.Size(386, 17);
            this.descriptionEd.TabIndex = 5;
            // 
            // staticText3
            // 
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(10, 46);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(171, 17);
            this.staticText3.TabIndex = 4;
            this.staticText3.Text = "Descrição";
            // 
            // gbContabilizacao
            // 
            this.gbContabilizacao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContabilizacao.Controls.Add(this.grdDetalhe);
            this.gbContabilizacao.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContabilizacao.Location = new System.Drawing.Point(10, 82);
            this.gbContabilizacao.Name = "gbContabilizacao";
            this.gbContabilizacao.Size = new System.Drawing.Size(699, 295);
            this.gbContabilizacao.TabIndex = 6;
            this.gbContabilizacao.TabStop = false;
            this.gbContabilizacao.Text = "Detalhe da Contabilização";
            // 
            // grdDetalhe
            // 
            this.grdDetalhe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetalhe.DontSavePosition = false;
            this.grdDetalhe.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDetalhe.Location = new System.Drawing.Point(3, 16);
            this.grdDetalhe.MainView = this.viewDetalhe;
            this.grdDetalhe.Name = "grdDetalhe";
            this.grdDetalhe.Size = new System.Drawing.Size(690, 261);
            this.grdDetalhe.TabIndex = 0;
            this.grdDetalhe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDetalhe});
            // 
            // viewDetalhe
            // 
            this.viewDetalhe.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDetalhe.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDetalhe.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDetalhe.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDetalhe.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDetalhe.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDetalhe.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewDetalhe.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDetalhe.GridControl = this.grdDetalhe;
            this.viewDetalhe.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDetalhe.Name = "viewDetalhe";
            this.viewDetalhe.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.viewDetalhe.OptionsView.ColumnAutoWidth = false;
            this.viewDetalhe.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.viewDetalhe.OptionsView.ShowGroupPanel = false;
            // 
            // typeCbo
            // 
            this.typeCbo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typeCbo.DataSourceInformation = null;
            this.typeCbo.Location = new System.Drawing.Point(181, 26);
            this.typeCbo.Name = "typeCbo";
            this.typeCbo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.typeCbo.Properties.Appearance.Options.UseFont = true;
            this.typeCbo.Properties.AutoHeight = false;
            this.typeCbo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeCbo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.typeCbo.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.typeCbo.Size = new System.Drawing.Size(386, 17);
            this.typeCbo.TabIndex = 3;
            this.typeCbo.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // filialStatic
            // 
            this.filialStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.filialStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.filialStatic.LinkedTo = this.typeCbo;
            this.filialStatic.Location = new System.Drawing.Point(10, 26);
            this.filialStatic.Name = "filialStatic";
            this.filialStatic.Size = new System.Drawing.Size(171, 17);
            this.filialStatic.TabIndex = 2;
            this.filialStatic.Text = "Tipo";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(10, 422);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(90, 422);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gridView1
            // 
            this.gridView1.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridView1.Name = "gridView1";
            // 
            // AccountingScenarioForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 452);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.tblContract);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "AccountingScenarioForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cenários para Contabilização";
            ((System.ComponentModel.ISupportInitialize)(this.idEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblContract)).EndInit();
            this.tblContract.ResumeLayout(false);
            this.tabGeral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEd.Properties)).EndInit();
            this.gbContabilizacao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalhe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDetalhe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeCbo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
