/*
 * Edits one billing period of a product expense: a from/to date pair plus a grid of lines, each
 * tied to an active contract and a quantity. The constructors either create an empty period for a
 * given expense or reload an existing period and its lines by key, then Initialize sets up the
 * grid, the choosers, the data and the events in a fixed order. Grid and chooser events call the
 * line actions, which check whether the line is provisioned and whether the period is open, then
 * mark the line and the period as modified, or the line as deleted. OK copies the controls back
 * into the period and hands it to the period service as an add or an update, depending on the form
 * mode.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;
using GroupBox = Obberel.UI.GroupBox;

namespace ContractOne.UI.Undertakings.Products.ProductExpenses
{
    /// <summary>
    /// The form holds one ProductExpense and one ProductExpensePeriod for its whole life; every
    /// handler reads and changes these two fields rather than data kept in the controls.
    /// </summary>
    public class ProductExpensePeriodForm : Form
    {
        // Grid Edit Line : Auxilia na edição e exibição das linhas
        private GridViewEditable<ProductExpensePeriodLine> _gridEditLine;
        // Modo em que o formulário foi aberto
        private BoFormMode _formMode;
        // Serviço 
        private IProductExpensePeriodService _periodService;

        // Despesa de Contrato
        private ProductExpense _expense;
        // Período de faturamento
        private ProductExpensePeriod _period;

        // Campos do Formulário
        private readonly Dictionary<string, Control> _binds =
          new Dictionary<string, Control>();

        // InitializeComponet
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private LinkedButton lnkCardCode;
        private EditText txtItemCode;
        private EditTextButton txtBtnItemName;
        private StaticText lblItem;
        private StaticText lblPeriod;
        private EditDateTime txtPeriodInitial;
        private EditDateTime txtPeriodFinal;
        private StaticText lblEndDate;
        private Button cmdCancel;
        private Button cmdOk;
        private DataGrid gridPeriodLine;
        /// <summary>
        /// Main view of gridPeriodLine; every column setting, line event and selected-line lookup
        /// in this form goes through it.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView viewPeriodLine;

        /// <summary>
        /// Add path: the period is a fresh object with no lines, and it is linked to the expense
        /// only in FillClass at save time.
        /// </summary>
        public ProductExpensePeriodForm(ProductExpense expense)
        {
            // Verifica se o usuário possui a permissão
            Permission.HasPermission(Security.ProductExpense);

            // InitializeComponent must run before Initialize, because Initialize binds and formats
            // controls that it creates.
            InitializeComponent();

            // Define o modo do formulário (somente adicionar(3) é permitido)
            _formMode = BoFormMode.fm_ADD_MODE;
            // The expense object is kept as given, and only its item code, name and Id are read
            // later.
            _expense = expense;
            // A new period starts with an empty Lines list, so the grid opens empty.
            _period = DBContractOne.CreateObject<ProductExpensePeriod>();

            Initialize();
        }

        /// <summary>
        /// Edit/view path: both the expense and the period are reloaded by key, so only the Id and
        /// ProductExpenseId of the period that is passed in are used.
        /// </summary>
        public ProductExpensePeriodForm(ProductExpensePeriod period, BoFormMode boFormMode)
        {
            // Verifica se o usuário possui a permissão
            Permission.HasPermission(Security.ProductExpense);

            InitializeComponent();

            // Any BoFormMode is accepted here, while the other constructor always uses add mode.
            _formMode = boFormMode;

            _expense = DBContractOne.GetByKey<ProductExpense>(period.ProductExpenseId, "despesa");
            _period = DBContractOne.GetByKey<ProductExpensePeriod>(period.Id, "período");

            // Lines must be loaded before Initialize, because FillControls puts _period.Lines into
            // the grid.
            _period.FillLines();

            // Initialize is shared by both constructors and relies on _formMode, _expense and
            // _period already being set.
            Initialize();
        }

        /// <summary>
        /// Inicializa o formulário
        /// </summary>
        public void Initialize()
        {
            // Conexão com o db do Contract One
            var db = new DBContractOne();
            // Auxiliar nas configurações do buttonEdit
            var buttonHelper = new LinkedButtonHelper();

            // Serviço de gerenciamento do ProductExpense
            _periodService = new ProductExpensePeriodService();

            // Define o modo do formulário
            UpdateFormMode(cmdOk, _formMode);
            // Define os campos do formulário
            SetBinds();
            // Formata Campos do Formulmário
            FormatGridPeriodLine(db, buttonHelper);
            // Formata ChoosedFromList
            FormatItem();
            // Preenche campos do Formulário
            FillControls(_expense, _period);
            // Establece eventos do formulário
            SetEvents();
            // Adqure o estado necesário do formulário
            SetFormReadOnly();
        }

        /// <summary>
        /// Define os eventos do formulário
        /// </summary>
        private void SetEvents()
        {
            // Marca o flag que o registro foi mudado, e habilita o botão de salvar
            _binds.OnChangeValue((s, e) =>
            {
                // Any change in a bound date control marks the whole period as modified; line
                // edits do the same through the grid actions below.
                _period.SetModifyState();
            });

            // Eventos grid ( Linhas )
            _gridEditLine.OnAddList += _gridEditLine_OnAddList;
            // The add and remove handlers cancel the grid operation when the line action throws,
            // so the grid list and _period.Lines do not drift apart.
            _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;
            viewPeriodLine.CellValueChanged += ViewPeriodLine_CellValueChanged;
            viewPeriodLine.ValidatingEditor += ViewPeriodLine_ValidatingEditor;
            // ShowingEditor stops editing of certain cells on provisioned lines before an editor
            // even opens.
            viewPeriodLine.ShowingEditor += ViewPeriodLine_ShowingEditor;
        }
        /// <summary>
        /// Runs the add rule for the selected row; a thrown rule sets e.Cancel so the grid does not
        /// add the row, and the message goes to the status bar.
        /// </summary>
        private void _gridEditLine_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnAddPeriodLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// Same pattern as the add handler: a failed remove rule cancels the grid removal and
        /// reports the message on the status bar.
        /// </summary>
        private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                OnRemovePeriodLine();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// A changed cell marks the selected line and the period as modified; errors are only
        /// reported, because the value has already been committed.
        /// </summary>
        private void ViewPeriodLine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                OnChangePeriodLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// Turns an exception from ValidIfEditLine into an invalid-editor result whose error text
        /// is the exception message.
        /// </summary>
        private void ViewPeriodLine_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                ValidIfEditLine();
            }
            catch (Exception ex)
            {
                e.Valid = false;
                e.ErrorText = ex.Message;
            }
        }
        private void ViewPeriodLine_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
                if (line == null) return;

                // Only the alternate number and quantity columns are checked here; the contract
                // column is guarded instead by Choose_BeforeTryGetRecord.
                var columnsCancel =
                    ProductExpensePeriodLine.FieldsName.ContractAlternateNumber.Equals(viewPeriodLine.FocusedColumn.FieldName) ||
                    ProductExpensePeriodLine.FieldsName.Quantity.Equals(viewPeriodLine.FocusedColumn.FieldName);
                // For these columns, the editor opens only when the line is not provisioned, e.g.
                // IsProvisioned = true gives e.Cancel = true.
                if (columnsCancel)
                    e.Cancel = line.IsProvisioned;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Define no form o estado de somente leitura.
        /// </summary>
        private void SetFormReadOnly()
        {
            // A read-only form locks everything regardless of the period state.
            if (FormHelper.IsFormReadOnly(this))
            {
                _binds.SetEnabled(false);

                _gridEditLine.ReadOnly = true;
                GridViewFormatHelper.SetReadOnlyColumns(viewPeriodLine, true);
            }
            else
            {
                // Otherwise the period itself decides: one CanEditOrRemove result drives the grid,
                // its columns and the date controls together.
                var canModify = _period.CanEditOrRemove();

                _gridEditLine.ReadOnly = !canModify;
                GridViewFormatHelper.SetReadOnlyColumns(viewPeriodLine, !canModify);

                _binds.SetEnabled(canModify);
            }
        }

        /// <summary>
        /// Define os campos do formulário
        /// </summary>
        private void SetBinds()
        {
            // Keys are period field names; the _binds extension methods use them to copy values
            // between _period and these controls in both directions.
            _binds.Add(ProductExpensePeriod.FieldsName.PeriodInitial, txtPeriodInitial);
            _binds.Add(ProductExpensePeriod.FieldsName.PeriodFinal, txtPeriodFinal);
        }

        #region DADOS COMPARTILHADOS / PREENCHER CONTROLES

        /// <summary>
        /// Preenche os Controles com os dados obtidos.
        /// </summary>
        /// <param name="expense"></param>
        /// <param name="period"></param>
        private void FillControls(ProductExpense expense, ProductExpensePeriod period)
        {
            // Only the two date controls in _binds are filled from the period; the item code and
            // name come from the expense.
            _binds.FillControls(_period);

            txtItemCode.EditValue = expense.ItemCode;
            txtBtnItemName.EditValue = expense.ItemName;

            // The grid fill needs _gridEditLine, which FormatGridPeriodLine creates earlier in
            // Initialize.
            FillGridPeriodLine();
        }
        /// <summary>
        /// Reverse of FillControls, called by Save just before the service call so the period
        /// carries the edited dates and the expense link.
        /// </summary>
        private void FillClass()
        {
            _binds.FillClass(_period);

            // Sets the foreign key on every save, which a period created by the add constructor
            // needs because it starts unlinked.
            _period.ProductExpenseId = _expense.Id;
        }

        /// <summary>
        /// Preenche o Grid das linhas
        /// </summary>
        private void FillGridPeriodLine()
        {
            // Remove linhas apagadas
            _gridEditLine.Lines = _period.Lines.Where(c => !eState.msDeleted.Equals(c.StateRecord)).ToList();

            // The filtered copy is shown, so lines marked msDeleted stay in _period.Lines for the
            // service while they disappear from view.
            _gridEditLine.FillAll();
            viewPeriodLine.BestFitColumns();
        }

        #endregion

        #region FORMATAÇÃO DE COLUNAS
        /// <summary>
        /// Modifica as colunas de "choosefromlist" e "Button" do gridLine, para exibir corretamente
        /// </summary>
        private void FormatGridPeriodLine(DBContractOne db, LinkedButtonHelper buttonHelper)
        {
            // Builds the lookup that lets the Status column show the description of each status ID
            // instead of the raw value.
            var dictionaryValuesStatus = GridViewExtension.CreateFormatGridParam<ProductExpensePeriodStatus>(
              db,
              ProductExpensePeriodLine.FieldsName.Status,
              TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.ID,
              TableAdapterDomain<ProductExpensePeriodStatusEnum>.FieldsName.Description);

            // The editable wrapper starts with an empty list; FillGridPeriodLine replaces it with
            // the period's lines later.
            _gridEditLine = new GridViewEditable<ProductExpensePeriodLine>(viewPeriodLine, new List<ProductExpensePeriodLine>(), dictionaryValuesStatus);

            viewPeriodLine.SetVisbleOnly(GetVisibleColumnsLine());
            // Status and MeasurementId are visible but are not in the editable list, so they are
            // display-only.
            viewPeriodLine.SetEditableOnly(GetEditableColumnsLine());

            buttonHelper.SetContract(viewPeriodLine, ProductExpensePeriodLine.FieldsName.ContractId);
            buttonHelper.SetMeasurement(viewPeriodLine, ProductExpensePeriodLine.FieldsName.MeasurementId);

            // Quantity is shown with two decimals, e.g. 3 is displayed as 3.00.
            GridViewFormatHelper.FormatNumericColumn(viewPeriodLine, "n2", ProductExpensePeriodLine.FieldsName.Quantity);

            // The measurement column is set read-only explicitly, on top of being left out of the
            // editable list.
            GridViewFormatHelper.SetReadOnlyColumns(viewPeriodLine, [ProductExpensePeriodLine.FieldsName.MeasurementId], true);

            // Formata ChoosefromList
            FormatChoosePeriodLineContract();
        }

        private List<string> GetVisibleColumnsLine() =>
          [
            ProductExpensePeriodLine.FieldsName.ContractId,
            ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
            ProductExpensePeriodLine.FieldsName.Quantity,
            ProductExpensePeriodLine.FieldsName.Status,
            ProductExpensePeriodLine.FieldsName.MeasurementId
          ];
        private List<string> GetEditableColumnsLine() =>
          [
            ProductExpensePeriodLine.FieldsName.ContractId,
            ProductExpensePeriodLine.FieldsName.ContractAlternateNumber,
            ProductExpensePeriodLine.FieldsName.Quantity
          ];

        /// <summary>
        /// Formata as colunas de ChoosedFromList do Grid
        /// </summary>
        private void FormatChoosePeriodLineContract()
        {
            // In a read-only form no contract chooser is attached, so the contract cells have no
            // lookup at all.
            if (FormHelper.IsFormReadOnly(this)) return;

            var list = GetContractQuery();

            var columns = viewPeriodLine.Columns;

            // Links the ContractId and ContractAlternateNumber columns to the contract query,
            // matching on contract Id and alternate number.
            var chooseHelper = new ChooseFromListHelper(columns[ProductExpensePeriodLine.FieldsName.ContractId],
                                                        columns[ProductExpensePeriodLine.FieldsName.ContractAlternateNumber],
                                                        list,
                                                        Contract.FieldsName.Id,
                                                        Contract.FieldsName.AlternateNumber,
                                                        "Contratos");

            chooseHelper.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseHelper.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseHelper.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseHelper.VisbleColumns.Add(Contract.FieldsName.CardName);

            // The chooser is guarded on both sides: before the lookup the line is validated, and
            // after it the chosen contract is written into the line.
            chooseHelper.BeforeTryGetRecord += Choose_BeforeTryGetRecord;
            chooseHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }
        private void Choose_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // Verifica se pode editar o registo,
                // Não pode editar caso já tenha sido provisionado, ou caso o perído não esteja ativo
                ValidIfEditLine();
            }
            catch (Exception ex)
            {
                // Cancelling here stops the chooser before it fetches a record, so provisioned
                // lines and lines of a closed period keep their contract.
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
                if (line == null) return;

                // Both the Id and the alternate number are copied from the picked record, so the
                // two columns stay consistent.
                line.ContractId =
                    e.Record[Contract.FieldsName.Id].To<int>();
                line.ContractAlternateNumber =
                    e.Record[Contract.FieldsName.AlternateNumber].To<string>();

                // Only a line in msSuccess state is switched to modified; lines in any other
                // state, such as msAdd, keep their state.
                if (line.StateRecord.Equals(eState.msSuccess))
                    OnChangePeriodLine();

                // A line that _gridEditLine does not track yet is registered both in the period,
                // through OnAddPeriodLine, and in the grid list; if the period is not open,
                // OnAddPeriodLine throws and neither list is changed.
                if (!_gridEditLine.Lines.Contains(line))
                {
                    OnAddPeriodLine();
                    _gridEditLine.Lines.Add(line);
                }
            }
            catch (Exception ex)
            {
                // Failures here open an error dialog rather than only writing to the status bar.
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Query de Obter Contratos
        /// </summary>
        /// <returns></returns>
        private TableQuery GetContractQuery()
        {
            var table = DBContractOne.CreateObject<Contract>();
            var list = new TableQuery(table, false);

            // Only active contracts are offered for a line.
            list.Where.Add(new QueryParam(table.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            return list;
        }

        #endregion

        #region GRID LINE / ACTIONS (PERIOD LINE)
        /// <summary>
        /// Verifica caso a linha selecionada se localize ainda na base de dados,
        /// se estiver validar, e caso esteja provisionada, cancela o processo
        /// </summary>
        private void ValidIfEditLine()
        {
            // With no selected line, the check passes silently.
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (line == null) return;

            // Se o registro já tiver sido provisionado, não permite a edição.
            if (line.IsProvisioned)
                throw new Exception("O registro selecionado já foi utilizado em um faturamento.");

            // Verifica se o Período pode ser modificado.
            if (!_period.IsOpen)
                throw new Exception("Não é possível incluir linhas em períodos que não estejam ativos.");
        }

        /// <summary>
        /// Valida se pode ser adicionada a linha, caso sim,
        /// seta o estado de modificado no "Período".
        /// </summary>
        private void OnAddPeriodLine()
        {
            // Pega linha selecionada
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            // With no selection nothing is added, and no error is raised.
            if (line == null) return;

            // Verifica se o Período pode ser modificado.
            if (!_period.IsOpen)
                throw new Exception("Não é possível incluir linhas em períodos que não estejam ativos.");

            // The line is added without any duplicate check, so callers decide when a line is new.
            _period.Lines.Add(line);
            _period.SetModifyState();
        }

        /// <summary>
        /// Valida se linha pode ser removida, caso se sim,
        /// seta o estado de removido no período.
        /// </summary>
        private void OnRemovePeriodLine()
        {
            // Pega linha selecionada
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            // A missing selection makes the remove a silent no-op, and the grid is not cancelled.
            if (line == null) return;

            // Verifica se o registrou pode ser modificado.
            if (!_period.CanEditOrRemove())
                throw new Exception("Período não está ativo ou possui linha que não esteja ativa");

            // A line still in msAdd state only exists in memory, so it is simply dropped from the
            // period and the service never sees it.
            if (eState.msAdd.Equals(line.StateRecord))
                _period.Lines.Remove(line);
            else
            {
                // Pode deletar
                Permission.HasPermission(Security.ProductExpenseDelete);
                // Se o registro já tiver sido provisionado, não permite a exclusão.
                if (line.IsProvisioned)
                    throw new Exception("O registro selecionado já foi utilizado em um faturamento.");

                // Lines that already exist are kept in the list but flagged msDeleted, so the save
                // can delete them and FillGridPeriodLine hides them.
                line.StateRecord = eState.msDeleted;
                _period.SetModifyState();
            }
        }

        /// <summary>
        /// Método de alteração de uma linha, muda o estado da linha selecionada
        /// para "modificado", além de definir no "Período" que houve uma mudança.
        /// </summary>
        private void OnChangePeriodLine()
        {
            // Pega linha selecionada
            var line = viewPeriodLine.GetSelected<ProductExpensePeriodLine>();
            if (line == null) return;

            // Define o grid como uma mudança
            line.SetModifyState();
            // Both marks are needed: the line flag says which row changed, and the period flag
            // says that the record as a whole has changes.
            _period.SetModifyState();
        }

        #endregion

        #region ITEM / ACTIONS
        /// <summary>
        /// Inicializa a query de itens.
        /// </summary>
        /// <returns></returns>
        private TableQuery GetItemQuery()
        {
            var table = new Item(Program.GetCompanyDb());
            var list = new TableQuery(table, false);

            // Only items whose validFor field holds the yes value are offered.
            list.Where.Add(new QueryParam(table.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.ynYes)));

            return list;
        }
        /// <summary>
        /// Formata os campos de ItemCode, ItemName (Para exibirem os dados corretos).
        /// </summary>
        private void FormatItem()
        {
            var list = GetItemQuery();

            // The code and name controls are created disabled and are not in _binds, so
            // SetFormReadOnly never enables them; they normally just show the expense's item.
            var chooseHelper = new ChooseFromListHelper(txtItemCode, txtBtnItemName, list, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens");

            chooseHelper.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseHelper.VisbleColumns.Add(Item.FieldsName.ItemName);
        }

        #endregion

        #region DADOS COMPARTILHADOS / ACTIONS

        /// <summary>
        /// Valida e salva os dados do formulário
        /// </summary>
        private void Save()
        {
            // A read-only form has nothing to save, so OK simply closes it without a DialogResult.
            if (FormHelper.IsFormReadOnly(this))
            {
                Close();
                return;
            }
            // Declining the prompt returns with the form still open; the wait cursor has not been
            // set yet at that point.
            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?")) return;

            // The cursor is restored by the finally block in cmdOk_Click, including when the save
            // throws.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            FillClass();

            // Add and edit are checked separately; if the form is in neither mode, no service call
            // is made, but the form still reports success and closes.
            if (FormHelper.IsFormAdd(this))
            {
                Permission.HasPermission(Security.ProductExpenseAdd);

                _periodService.Add(_period);
            }
            if (FormHelper.IsFormEdit(this))
            {
                Permission.HasPermission(Security.ProductExpenseEdit);

                _periodService.Update(_period);
            }

            // DialogResult is set only after the service call returns, so a caller sees OK only
            // when no exception was raised.
            DialogResult = DialogResult.OK;

            ShowSucessfullMessage("Operação realizada com sucesso.");
            Close();
        }
        /// <summary>
        /// Evento executado ao clicar no botão "Ok" do formulário
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from Save, whether from validation, permissions or the service, is
                // shown here, and the form stays open with its edits.
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }

        }
        /// <summary>
        /// Evento executado ao clicar no Botão "Cancelar" do formulário
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel discards the edits: the in-memory period and lines are not saved.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion

        #region INICIALIZADOR FORMULÁRIO
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer component container; the controls are disposed by the
            // base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa o form e seus componentes, esse código não pode ser aletardo
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            lblPeriod = new StaticText();
            txtPeriodInitial = new EditDateTime();
            txtPeriodFinal = new EditDateTime();
            lblEndDate = new StaticText();
            lnkCardCode = new LinkedButton();
            txtItemCode = new EditText();
            txtBtnItemName = new EditTextButton();
            lblItem = new StaticText();
            cmdCancel = new Button();
            cmdOk = new Button();
            gridPeriodLine = new DataGrid();
            viewPeriodLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)((txtPeriodInitial.Properties.CalendarTimeProperties))).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)((txtPeriodFinal.Properties.CalendarTimeProperties))).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBtnItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridPeriodLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewPeriodLine)).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(lblPeriod);
            groupBox1.Controls.Add(txtPeriodFinal);
            groupBox1.Controls.Add(lblEndDate);
            groupBox1.Controls.Add(txtPeriodInitial);
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(txtBtnItemName);
            groupBox1.Controls.Add(txtItemCode);
            groupBox1.Controls.Add(lblItem);
            groupBox1.Location = new System.Drawing.Point(5, -3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(737, 70);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            // 
            // lblPeriod
            // 
            lblPeriod.LinkedTo = txtPeriodInitial;
            lblPeriod.Location = new System.Drawing.Point(10, 37);
            lblPeriod.Name = "lblPeriod";
            lblPeriod.Size = new System.Drawing.Size(72, 20);
            lblPeriod.TabIndex = 184;
            lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            txtPeriodInitial.DataSourceInformation = null;
            txtPeriodInitial.EditValue = null;
            txtPeriodInitial.Location = new System.Drawing.Point(82, 37);
            txtPeriodInitial.Name = "txtPeriodInitial";
            txtPeriodInitial.Properties.Appearance.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtPeriodInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodInitial.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtPeriodInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton() });
            txtPeriodInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtPeriodInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtPeriodInitial.Properties.Mask.ShowPlaceHolders = false;
            txtPeriodInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtPeriodInitial.Size = new System.Drawing.Size(105, 20);
            txtPeriodInitial.TabIndex = 181;
            // 
            // txtPeriodFinal
            // 
            txtPeriodFinal.DataSourceInformation = null;
            txtPeriodFinal.EditValue = null;
            txtPeriodFinal.Location = new System.Drawing.Point(220, 37);
            txtPeriodFinal.Name = "txtPeriodFinal";
            txtPeriodFinal.Properties.Appearance.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtPeriodFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtPeriodFinal.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtPeriodFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton() });
            txtPeriodFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtPeriodFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtPeriodFinal.Properties.Mask.ShowPlaceHolders = false;
            txtPeriodFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtPeriodFinal.Size = new System.Drawing.Size(105, 20);
            txtPeriodFinal.TabIndex = 182;
            // 
            // lblEndDate
            // 
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtPeriodFinal;
            lblEndDate.Location = new System.Drawing.Point(193, 37);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(27, 20);
            lblEndDate.TabIndex = 183;
            lblEndDate.Text = "até";
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = BoLinkedObject.lf_Item;
            lnkCardCode.LinkedTo = txtItemCode;
            lnkCardCode.Location = new System.Drawing.Point(60, 18);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 9;
            lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            txtItemCode.DataSourceInformation = null;
            txtItemCode.Enabled = false;
            txtItemCode.Location = new System.Drawing.Point(82, 18);
            txtItemCode.Name = "txtItemCode";
            txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemCode.Properties.Appearance.Options.UseFont = true;
            txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemCode.Properties.AutoHeight = false;
            txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Properties.EditFormat.FormatString = "f0";
            txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Size = new System.Drawing.Size(105, 17);
            txtItemCode.TabIndex = 7;
            // 
            // txtBtnItemName
            // 
            txtBtnItemName.DataSourceInformation = null;
            txtBtnItemName.Enabled = false;
            txtBtnItemName.Location = new System.Drawing.Point(188, 18);
            txtBtnItemName.Name = "txtBtnItemName";
            txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AutoHeight = false;
            txtBtnItemName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnItemName.Size = new System.Drawing.Size(328, 17);
            txtBtnItemName.TabIndex = 8;
            // 
            // lblItem
            // 
            lblItem.LinkedTo = txtItemCode;
            lblItem.Location = new System.Drawing.Point(10, 18);
            lblItem.Name = "lblItem";
            lblItem.Size = new System.Drawing.Size(72, 17);
            lblItem.TabIndex = 6;
            lblItem.Text = "Item";
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(86, 361);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 6;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 361);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 5;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridPeriodLine
            // 
            gridPeriodLine.DontSavePosition = false;
            gridPeriodLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridPeriodLine.Location = new System.Drawing.Point(5, 71);
            gridPeriodLine.MainView = viewPeriodLine;
            gridPeriodLine.Name = "gridPeriodLine";
            gridPeriodLine.Size = new System.Drawing.Size(737, 279);
            gridPeriodLine.TabIndex = 7;
            gridPeriodLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPeriodLine });
            // 
            // viewPeriodLine
            // 
            viewPeriodLine.GridControl = gridPeriodLine;
            viewPeriodLine.Name = "viewPeriodLine";
            viewPeriodLine.OptionsView.ShowDetailButtons = false;
            viewPeriodLine.OptionsView.ShowGroupPanel = false;
            // 
            // ProductExpensePeriodForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(747, 391);
            Controls.Add(gridPeriodLine);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(groupBox1);
            Name = "ProductExpensePeriodForm";
            Text = "Período";
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)((txtPeriodInitial.Properties.CalendarTimeProperties))).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)((txtPeriodFinal.Properties.CalendarTimeProperties))).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBtnItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridPeriodLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewPeriodLine)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
