/*
 * Modal editor in which the user builds an expression by picking items from two grids and
 * inserting them into a rich edit control, then gets back the converted text through Expression.
 * The constructor builds the option list: a column option filled from the lines passed in, and an
 * operator option. Focusing an option fills the line grid. Clicking a line shows its description,
 * and double-clicking inserts its FieldDescription at the caret. Every text change is cleaned, and
 * modifying the document switches the form to ADD mode, so OK then saves instead of cancelling.
 * Saving asks for confirmation, converts through ExpressionHelper.GetExpression and closes with
 * DialogResult.OK.
 */
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using ContractOne.UI.Helpers;
using ContractOne.UI.Helpers.ExpressionHelpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraRichEdit.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ContractOne.UI.FormHelpers
{
    public partial class ExpressionEditorForm : Obberel.UI.Form
    {
        /// <summary>
        /// Options shown in gridOption; this same list instance is bound as the grid's DataSource
        /// and is cleared and refilled rather than replaced.
        /// </summary>
        private List<ExpressionOption> _expressionOptions;
        /// <summary>
        /// Lines passed by the caller; they fill the column option, supply the highlight search
        /// strings and drive the conversion in GetExpression.
        /// </summary>
        private List<ExpressionLine> _expressionLines;
        private ExpressionHelper _expHelper;
        private ISyntaxHighlightService _syntaxHighlightService;
        /// <summary>
        /// When true, EditMemoDescription_EditValueChanging cancels memo edits; SetMemoDescription
        /// lowers it only while writing the memo itself.
        /// </summary>
        private bool NotEditMemoDescription = false;
        /// <summary>
        /// Holds the caller's initial text and is replaced by the converted text only on a
        /// confirmed save, so callers should read it after DialogResult.OK.
        /// </summary>
        public string Expression { get; private set; }

        public ExpressionEditorForm(List<ExpressionLine> expressionLines, string expression)
        {
            InitializeComponent();

            // Inicialização 
            _expressionOptions = [];
            _expHelper = new ExpressionHelper();
            _expressionLines = expressionLines;
            Expression = expression;

            // Ações 
            FormatGridOption();
            FormatGridLine();
            // FormatRicheEdit reads _expressionLines, so the field assignments above must come
            // first, and FillGridExpOption relies on the columns created by the two grid format
            // calls.
            FormatRicheEdit();
            FillGridExpOption();
            // The text is loaded before SetEvents attaches the handlers, so the initial load
            // neither runs the cleanup nor switches the form to ADD.
            FillRichEdit();
            SetEvents();

            // In VIEW mode OK acts as Cancel until the document is modified or a line is inserted.
            UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.VIEW);
        }
        private void SetEvents()
        {
            // Enventos do ViewOption
            viewOption.FocusedRowChanged += ViewOption_FocusedRowChanged;

            // Eventos do ViewLine
            viewLine.DoubleClick += ViewLine_DoubleClick;
            viewLine.Click += ViewLine_Click;

            // Eventos do Rich Edit
            richEditExpresion.Document.ModifiedChanged += Document_ModifiedChanged;
            richEditExpresion.TextChanged += RichEditExpresion_TextChanged;

            // Eventos do Memo de descrição da linha
            editMemoDescription.EditValueChanging += EditMemoDescription_EditValueChanging;
        }
        /// <summary>
        /// Assigning Document.Text inside this handler raises TextChanged again; the ordinal
        /// comparison skips the assignment once the cleaned text equals the document text, which
        /// ends the repetition.
        /// </summary>
        private void RichEditExpresion_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string strMaiscula = _expHelper.RemoveSpecialCaracteres(richEditExpresion.Document.Text);

                // Replaces the whole document text with the cleaned version of itself when cleaning
                // changes it, so every edit passes through RemoveSpecialCaracteres.
                if (!string.Equals(strMaiscula, richEditExpresion.Document.Text, StringComparison.Ordinal))
                    richEditExpresion.Document.Text = strMaiscula;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Reloads the line grid for the newly focused option; if FillGridExpLine throws because no
        /// option is focused, the message goes to the status bar.
        /// </summary>
        private void ViewOption_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridExpLine();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Double-clicking a line inserts its field description into the expression at the caret.
        /// </summary>
        private void ViewLine_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                SetRichEditText();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// A single click only shows the clicked line's description in the memo.
        /// </summary>
        private void ViewLine_Click(object sender, EventArgs e)
        {
            try
            {
                SetMemoDescription();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Any change to the document's modified state sets ADD mode, so OK then saves instead of
        /// cancelling.
        /// </summary>
        private void Document_ModifiedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.ADD);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// The memo is read-only to the user only through this cancellation, which depends on the
        /// flag's current value.
        /// </summary>
        private void EditMemoDescription_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                e.Cancel = NotEditMemoDescription; //Usuário não pode digitar neste editMemo
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        /// <summary>
        /// Formats both grids in the same order the constructor uses.
        /// </summary>
        private void FormatGrids()
        {
            FormatGridOption();
            FormatGridLine();
        }
        /// <summary>
        /// Columns are matched to ExpressionOption members by FieldName when the list is bound, and
        /// AllowEdit false makes every cell read-only.
        /// </summary>
        private void FormatGridOption()
        {
            // Ids
            viewOption.Columns.AddVisible(ExpressionOption.FieldsName.Id).OptionsColumn.AllowEdit = false;

            // Descrição
            viewOption.Columns.AddVisible(ExpressionOption.FieldsName.Description).OptionsColumn.AllowEdit = false;

            // Tipo da expressão
            viewOption.Columns.AddVisible(ExpressionOption.FieldsName.ExpressionOptionType).OptionsColumn.AllowEdit = false;

            // Exibindo apenas a coluna de descrição
            foreach (GridColumn column in viewOption.Columns) column.Visible = column.FieldName.Equals(ExpressionOption.FieldsName.Description);

            GridViewFormatHelper.SetSelectedViewColor(viewOption, SystemColors.GradientInactiveCaption);
        }
        /// <summary>
        /// Several line fields are kept as hidden columns while only the field description is
        /// displayed.
        /// </summary>
        private void FormatGridLine()
        {
            // Colunas das linhas
            viewLine.Columns.AddVisible(ExpressionLine.FieldsName.ExpressionOptionId).OptionsColumn.AllowEdit = false;
            viewLine.Columns.AddVisible(ExpressionLine.FieldsName.SourceId).OptionsColumn.AllowEdit = false;
            viewLine.Columns.AddVisible(ExpressionLine.FieldsName.DocTableName).OptionsColumn.AllowEdit = false;
            viewLine.Columns.AddVisible(ExpressionLine.FieldsName.DocId).OptionsColumn.AllowEdit = false;
            viewLine.Columns.AddVisible(ExpressionLine.FieldsName.FieldName).OptionsColumn.AllowEdit = false;
            viewLine.Columns.AddVisible(ExpressionLine.FieldsName.FieldDescription).OptionsColumn.AllowEdit = false;

            // Exibindo apenas a coluna de descrição do campo
            foreach (GridColumn column in viewLine.Columns) column.Visible = column.FieldName.Equals(ExpressionLine.FieldsName.FieldDescription);

            // Realçando a linha selecionada 
            GridViewFormatHelper.SetSelectedViewColor(viewLine, SystemColors.GradientActiveCaption);
        }
        /// <summary>
        /// Rebuilds the two options from scratch, so calling it again does not duplicate rows.
        /// </summary>
        private void FillGridExpOption()
        {
            _expressionOptions.Clear();

            // Opção para colunas
            ExpressionOptionColumn expOptColumn = new();
            expOptColumn.FillLines(_expressionLines);

            // Opção para operadores
            ExpressionOptionOperator expOptOperator = new();
            expOptOperator.FillLines(expOptOperator.Lines);

            // Adicionando as opções na lista
            _expressionOptions.Add(expOptColumn);
            // The column option is added first, so it is the first row of gridOption and the
            // operator option is the second.
            _expressionOptions.Add(expOptOperator);

            // Exibindo os grids
            gridOption.DataSource = _expressionOptions;

            // Dados das opções
            viewOption.BestFitColumns();

            // Carregando o grid das linhas
            FillGridExpLine();
        }
        private void FillRichEdit()
        {
            richEditExpresion.Text = Expression;
        }
        /// <summary>
        /// Binds the focused option's own Lines list to gridLine and then refreshes the memo for
        /// the focused line.
        /// </summary>
        private void FillGridExpLine()
        {
            // Throws when the focused row is not an ExpressionOption, for example when the grid
            // has no rows.
            ExpressionOption? expLineOption = viewOption.GetFocusedRow() as ExpressionOption ?? throw new Exception("Nenhuma opção selecionada");
            gridLine.DataSource = expLineOption.Lines;

            // Dados das linhas
            viewLine.BestFitColumns();
            SetMemoDescription();
        }
        private void FormatRicheEdit()
        {
            // Each line's FieldDescription becomes a search string for highlighting, and
            // duplicates are kept as they are.
            string[] searchStrings = _expressionLines.Select(c => c.FieldDescription).ToArray();

            // The highlighter is tied to this control's Document and is installed as the control's
            // ISyntaxHighlightService below.
            _syntaxHighlightService = new SyntaxHighlightService(richEditExpresion.Document, searchStrings);

            richEditExpresion.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;

            // Note that the ReplaceService method must be called after the document is loaded.
            richEditExpresion.ReplaceService<ISyntaxHighlightService>(_syntaxHighlightService);
        }
        /// <summary>
        /// Inserts a space plus the focused line's FieldDescription at the caret inside a
        /// Begin/EndUpdateDocument pair; for example, with "A" in the editor and the caret at its
        /// end, inserting "Total" gives "A Total".
        /// </summary>
        private void SetRichEditText()
        {
            // Pegando a linha selecionada
            ExpressionLine? expressionLine = viewLine.GetFocusedRow() as ExpressionLine;
            // With no line focused nothing is inserted and the form mode is left unchanged.
            if (expressionLine is not null)
            {
                // Este obtem o objeto que juncionária como CarertPosition
                DevExpress.XtraRichEdit.API.Native.DocumentPosition insertPositioni = richEditExpresion.Document.CaretPosition;

                // Obtém um subdocumento do "Document" usando o método "BeginUpdateDocument".
                // O subdocumento permite realizar operações no documento sem afetar a visualização do usuário.
                DevExpress.XtraRichEdit.API.Native.SubDocument subDocument = insertPositioni.BeginUpdateDocument();

                // Insere o texto "expressionLine.FieldDescription" na posição "insertPositioni" no subdocumento.
                subDocument.InsertText(insertPositioni, " " + expressionLine.FieldDescription);

                // Cierra o subdocumente e mistura ele no documento principal do DevExpress.XtraRichEditor.RichEditControl.
                insertPositioni.EndUpdateDocument(subDocument);

                // Atualizar o modo do formulário
                UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.ADD);
            }
        }
        private void SetMemoDescription()
        {
            // Pegando a linha selecionada
            ExpressionLine? expressionLine = viewLine.GetFocusedRow() as ExpressionLine;
            // With no focused line, the memo keeps whatever text it showed before.
            if (expressionLine is not null)
            {
                // Exibindo a descrição da linha
                NotEditMemoDescription = false;
                // The flag was lowered just above so that EditValueChanging does not cancel this
                // programmatic write; it is raised again right after to block user typing.
                editMemoDescription.Text = expressionLine.Description;
                NotEditMemoDescription = true;
            }
        }
        /// <summary>
        /// If GetExpression throws, Expression and DialogResult stay unchanged, the form stays open
        /// and the exception reaches cmdOk_Click, which shows it on the status bar.
        /// </summary>
        private void Save()
        {
            // Se o usuário desistiu de salvar, então saímos do método
            if (!FormHelper.UserConfirm(this, "Deseja salvar expressão?")) return;

            // Atualiza a expressão.
            Expression = GetExpression();

            // Faz a alteração no parâmetro de retorno e fecha a tela.
            DialogResult = DialogResult.OK;

            // Mensagem de retorno
            ShowSucessfullMessage("Operação realizada com sucesso.");

            // Fechando o formulário
            Close();
        }
        private string GetExpression()
        {
            try
            {
                // Null or empty text is returned as it is without calling the helper; otherwise
                // the text is converted using the field lines.
                return string.IsNullOrEmpty(richEditExpresion.Text) ?
                         richEditExpresion.Text :
                         _expHelper.GetExpression(richEditExpresion.Text, _expressionLines);
            }
            catch (Exception)
            {
                // Any conversion failure is replaced with this single generic message, and the
                // original exception's details are not passed on.
                throw new Exception("A expressão não é válida!");
            }

        }

        #region Eventos de controles        
        private void btnValidate_Click(object? sender, EventArgs e)
        {
            try
            {
                // Validation only runs the conversion and discards the result; the success message
                // appears only when no exception was thrown.
                GetExpression();

                ShowSucessfullMessage("Operação realizada com sucesso.");
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // In VIEW mode nothing was edited, so OK closes like Cancel; in any other mode it
                // runs the confirmed save.
                if (FormMode == Obberel.UI.BoFormMode.VIEW) cmdCancel_Click(sender, e);
                else Save();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.WAIT_SHOW, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
            finally
            {
                // The cursor is reset whether the save succeeded, failed or was declined.
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing with Cancel leaves Expression holding the text the caller passed in.
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        #endregion
    }
}
