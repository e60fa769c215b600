/*
 * Backs the lines grid and the documents and attachments grids of a contract additive form. When a
 * grid cell editor opens, the lookup list for the focused column is rebuilt from units, projects
 * or warehouses fetched at that moment. A context-menu item clones the selected line into
 * _additive.Lines and refills the grid and document total. Documents live in _additive.Docs and
 * attachments in each document's Attachments; new records are removed outright, while stored ones
 * are flagged Deleted, and the attachments grid is rebound to whichever document is focused.
 * Attachments are saved from the stored Archive or from the in-memory stream, and the
 * line-selection helpers at the end act only when SetContractLinesOnServiceAdditives is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Form = Obberel.UI.Form;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using TextBox = System.Windows.Forms.TextBox;
using ContractOne.Common.Extentions;
using DevExpress.XtraEditors.Repository;
using ProgressBar = DevExpress.XtraEditors.ProgressBarControl;
using Task = System.Threading.Tasks.Task;

namespace ContractOne.UI.Contracts;

public partial class ContractAdditiveCustomerForm : Form
{
    /// <summary>
    /// Runs each time a cell editor opens, so each lookup's DataSource is replaced with freshly
    /// fetched values rather than cached ones. A branch fires only when the focused column matches
    /// and the active editor is a LookUpEdit, and any exception is shown via ShowMessageError
    /// instead of reaching the grid.
    /// </summary>
    private void GridViewLines_ShownEditor(object sender, EventArgs e) 
    {
        try
        {
            var gridView = sender as GridView;

            // The unit list depends on the selected line's ItemCode and on whether the additive is
            // a consumer contract; each row's Symbol becomes the stored value and its Name the
            // display text.
            if (IsEdtingMeasurementUnit(gridView) && gridView.ActiveEditor is LookUpEdit le)
            {
                var contractLine = gridViewLines.GetSelected<ContractAdditiveLine>();
                var companyDB = Program.GetCompanyDb();
                var isConsumerContract = _additive.IsConstumerContract();

                DataTable table = _unitService.GetUnitCustomerByGroup(contractLine.ItemCode, companyDB,
                    isConsumerContract);

                var valids = new ValidValuesCollection();
                foreach (DataRow item in table.Rows)
                    valids.Add(new ValidValue(
                        item.Field<string>(UnitMeasure.FieldsName.Symbol),
                        item.Field<string>(UnitMeasure.FieldsName.Name)));

                le.Properties.DataSource = valids;
            }

            // Projects come from ProjectSboService with the eYesNo.Yes and true arguments; PrjCode
            // is the value and PrjName the displayed text.
            if (IsEdtingPrjCode(gridView) && gridView.ActiveEditor is LookUpEdit lePrjCode)
            {
                var valids = new ValidValuesCollection();
                List<ProjectCode> projects = new ProjectSboService().GetProjects(eYesNo.Yes, true);
                foreach (ProjectCode item in projects)
                    valids.Add(new ValidValue(item.PrjCode, item.PrjName));

                lePrjCode.Properties.DataSource = valids;
            }
            
            // Warehouses are limited to the additive's CompanyId within the current company
            // database, with WhsCode stored and WhsName shown.
            if (IsWhsCode(gridView) && gridView.ActiveEditor is LookUpEdit leWhsCode)
            {
                var valids = new ValidValuesCollection();
                string companyDB = Program.GetCompanyDb();
                int companyId = _additive.CompanyId;
                List<Warehouse> warehouses = _warehouseRepository.GetByCompany(companyDB, companyId);
                
                foreach (Warehouse item in warehouses){
                    valids.Add(new ValidValue(item.WhsCode, item.WhsName));
                }
                
                leWhsCode.Properties.DataSource = valids;
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// These column predicates compare the focused column's FieldName with one field constant each;
    /// they decide which editor behaviour or rule applies to the cell being edited.
    /// </summary>
    private bool IsEdtingMeasurementUnit(GridView view)
    {
        return view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.MeasureUnitId;
    }

    private static bool IsEdtingPrjCode(GridView view)
    {
        return view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.PrjCode;
    }
    
    private static bool IsWhsCode(GridView view)
    {
        return view.FocusedColumn.FieldName == ContractLineAbstract.FieldsName.WhsCode;
    }

    /// <summary>
    /// Set to true once the Duplicate Line item is added and never cleared in this file.
    /// </summary>
    private bool _duplicateLineMenuAdded;

    /// <summary>
    /// The linked-object type is set only when the additive has an attached document, while the
    /// button's Enabled state depends only on whether txtDocEntry has text, so the two conditions
    /// are independent.
    /// </summary>
    private void SetLinkedButton()
    {
        if (_additive.HasDocumentAtached())
            lbDocEntry.LinkedObjectType = 
                _linkedButtonHelper.GetBoLinkedObjectToDocMarketing(_additive.ObjTypeSboEnum);

        lbDocEntry.Enabled = !txtDocEntry.Text.IsEmpty();

        // Runs on every DocEntry change, but the Duplicate Line menu item is added only once.
        if (_duplicateLineMenuAdded) return;
        dataGridLines.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Duplicar Linha"), null,
            mnuDuplicateLineContractAdditiveLine_Click);
        _duplicateLineMenuAdded = true;
    }

    /// <summary>
    /// The clone of the selected line is appended to the end of _additive.Lines, then every Sel
    /// flag is cleared so no line, the clone included, stays checked. The helper is pointed at the
    /// list again and refilled so the grid shows the new row, and RefreshDocTotal recomputes totals
    /// with it.
    /// </summary>
    private void mnuDuplicateLineContractAdditiveLine_Click(object sender, System.EventArgs e)
    {
        try
        {
            _additive.Lines.Add(_additiveService.CloneContractAdditiveLine(gridViewLines.GetSelected<ContractAdditiveLine>()));
            
            foreach (var l in _additive.Lines.Where(c => c.Sel))
            l.Sel = false;
            
            _gridViewEditableLines.Lines = _additive.Lines;
            _gridViewEditableLines.FillAll();
            RefreshDocTotal();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Every DocEntry change goes through SetLinkedButton, which is why that method guards the menu
    /// addition with a flag.
    /// </summary>
    private void TxtDocEntry_EditValueChanged(object sender, System.EventArgs e)
    {
        try
        {
            SetLinkedButton();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// The helper is a local bound to gridViewLines and is not stored; it is given the unit,
    /// quantity and unit-price field names of the lines.
    /// </summary>
    private void FormatStringFromQtdAndPrice()
    {
        var formatHelper = new UnitMeasureGridHelper(gridViewLines);
        formatHelper.SetUnitFieldName(ContractAdditiveLine.FieldsName.MeasureUnitId);
        formatHelper.SetQuantityFieldNames(ContractAdditiveLine.FieldsName.Quantity);
        formatHelper.SetValueFieldNames(ContractAdditiveLine.FieldsName.PriceUnit);
    }

    private bool IsEditingReadjustmentValueType(GridView view)
    {
        return view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.ReadjustmentValueType;
    }

    private bool IsEditingRecurrenceType(GridView view)
    {
        // Calling Equals on the constant returns false rather than throwing when FieldName is
        // null, while the == form used elsewhere compares strings by value in the same way.
        return ContractAdditiveLine.FieldsName.RecurrenceType.Equals(view.FocusedColumn.FieldName);
    }

    private bool IsEditingCalculationType(GridView view)
    {
        return ContractAdditiveLine.FieldsName.CalculationTypeId.Equals(view.FocusedColumn.FieldName);
    }

    private bool IsEditingGuaranteedMinimumType(GridView view)
    {
        return ContractLineAbstract.FieldsName.GuaranteedMinimumType.Equals(view.FocusedColumn.FieldName);
    }

    private bool IsEditingGuaranteed(GridView view)
    {
        return ContractLineAbstract.FieldsName.Guaranteed.Equals(view.FocusedColumn.FieldName);
    }
    
    private bool IsEditingDateTerm(GridView view)
    {
        return ContractAdditiveLine.FieldsName.ReferenceDate.Equals(view.FocusedColumn.FieldName);
    }

    private bool IsEditingDueDate(GridView view)
    {
        return ContractAdditiveLine.FieldsName.DueDate.Equals(view.FocusedColumn.FieldName);
    }

    private bool IsEditingGrossUpPercent(GridView view)
    {
        return ContractAdditiveLine.FieldsName.GrossUpPercent.Equals(view.FocusedColumn.FieldName);
    }

    private void SetProjectDesc()
    {
        // Loads project descriptions and applies them to the PrjCode column of the lines grid.
        new ProjectCodeHelper().FillPrjDesc().SetProjectDesc(gridViewLines.Columns[ContractAdditiveLine.FieldsName.PrjCode]);
    }

    /// <summary>
    /// Clears the guaranteed state in both the grid cell and the line object so the two stay in
    /// step; ChargeNegativeBalance is cleared together with Guaranteed. Each write is skipped when
    /// already clear; for example, a line with Guaranteed false and GuaranteedSeq 3 only has its
    /// sequence reset to 0.
    /// </summary>
    private void UncheckedGuaranteed(ContractAdditiveLine additiveLine, GridView view, int rowHandle)
    {
        if (additiveLine.Guaranteed)
        {
            view.SetRowCellValue(rowHandle, view.Columns[ContractAdditiveLine.FieldsName.Guaranteed], false);
            additiveLine.Guaranteed = false;
            additiveLine.ChargeNegativeBalance = false;
        }

        if (additiveLine.GuaranteedSeq != 0.00m)
        {
            view.SetRowCellValue(rowHandle, view.Columns[ContractAdditiveLine.FieldsName.GuaranteedSeq], 0);
            additiveLine.GuaranteedSeq = 0;
        }
    }

    /// <summary>
    /// True only in Edit or Update mode, when the focused column is one of the seven total- or
    /// installment-affecting fields, the line bills by line value or by contract, and the line is
    /// not New. For example, editing Quantity on a stored contract-billed line in Update mode gives
    /// true, and the same edit on a New line gives false.
    /// </summary>
    private bool IsModifyingQuantityOfInstallment(GridView view, ContractAdditiveLine line) =>
        IsEditAdditive() 
        && ModifyQuantityInstallmentsOfContractPending(view, line) 
        && !(line.StateRecord == eState.New);

    private bool IsEditAdditive() => FormMode == BoFormMode.Edit || FormMode == BoFormMode.Update;

    private bool ModifyQuantityInstallmentsOfContractPending(GridView view, ContractAdditiveLine line) =>
        (
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal ||
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.PriceUnit ||
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.Quantity ||
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.BillingType ||
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.RecurrenceType ||
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.DueDate ||
        view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.BirthdayDate
        ) 
        && (line.IsBillingByLineValue() || line.IsBillingByContract());

    /// <summary>
    /// Asks at most once per line: after SetQuantityOfInstallmentsHasChanged sets the flag, later
    /// calls return true without a prompt. Otherwise the result is true only when the user answers
    /// Yes.
    /// </summary>
    private bool UserAccept(ContractAdditiveLine line)
    {
        if (line.QuantityOfInstallmentsHasChanged)
            return true;

        var message = LanguageExtension.i18n("Ao alterar campos que alterem o total, saldo ou o total de parcelas da linha, todas as parcelas da linha serão recalculadas, deseja continuar?");
        return MessageBox(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
    }

    private void SetQuantityOfInstallmentsHasChanged(ContractAdditiveLine line)
    {
        line.QuantityOfInstallmentsHasChanged = true;
    }

    /// <summary>
    /// Errors from these two link buttons go to the status bar, not a message box like the other
    /// handlers here.
    /// </summary>
    private void LnkSaleRepRange_OnClick(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            ShowSaleRepRangeForm();
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
    }

    private void LnkLimitValue_OnClick(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            ShowLimitValueForm();
        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
        }
    }

    /// <summary>
    /// No current line means a silent return; a line that cannot use sale rep ranges raises an
    /// exception, which the click handler shows on the status bar.
    /// </summary>
    private void ShowSaleRepRangeForm()
    {
        var line = GetLine();
        if (line is null) return;

        if (!line.CanUseSaleRepRange())
            throw new Exception(LanguageExtension.i18n("Processo disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\" ou definido pelo usuário."));

        var form = new Additivies.AdditiveLineSaleRepRanges.AdditiveLineSaleRepRangeForm(_additive, line);
            form.Show();

            // Handler is attached after Show; the form is non-modal, so the line's sale report
            // source cell is refreshed only when the dialog closes.
            form.FormClosed += (s, e) =>
            {
                var view = gridViewLines;

                var column = view.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource];
                view.RefreshRowCell(view.FocusedRowHandle, column);
            };
    }

    /// <summary>
    /// Opens the negotiation form non-modally and attaches no close handler, so no grid cell is
    /// refreshed here when it closes.
    /// </summary>
    private void ShowLimitValueForm()
    {
        var line = GetLine();
        if (line is null) return;

        var form = new Additivies.AdditiveLineNegotiationForm(_additive, line);
            form.Show();
    }

    private void buttonNewDoc_Click(object sender, EventArgs e)
    {
        try
        {
            AddDocument();

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }
    
    /// <summary>
    /// The new document is created through DBContractOne and appended to _additive.Docs, and
    /// RefreshData makes the documents grid show it.
    /// </summary>
    private void AddDocument()
    {
        var doc = DBContractOne.CreateObject<ContractAdditiveDocument>();
         _additive.Docs.Add(doc);
         viewDoc.RefreshData();
    }

    /// <summary>
    /// Calls EditDocument, which removes or flags the focused document.
    /// </summary>
    private void buttonRemoveDoc_Click(object sender, EventArgs e)
    {
        try
        {
            EditDocument();

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// A document still New is dropped from Docs; a stored one stays in the list with state
    /// Deleted.
    /// </summary>
    private void EditDocument()
    {
            var doc = viewDoc.GetFocusedRow() as ContractAdditiveDocument;
            
            if(doc is null) 
                throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
            
            if (doc.StateRecord == eState.New)
                _additive.Docs.Remove(doc);
            else
                doc.StateRecord = eState.Deleted;
            
            viewDoc.RefreshData();
    }

    private void buttonNewAttachFile_Click(object sender, EventArgs e)
    {
        try
        {
            AddAttachment();

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }
    
    /// <summary>
    /// The whole file is read into memory and its length is checked by ValidFileLenght with 100
    /// before the attachment is added; if that check throws, nothing is added. Path.GetExtension
    /// keeps the leading dot, such as ".pdf". The attachments and documents grids are refreshed
    /// even when the dialog is cancelled.
    /// </summary>
    private void AddAttachment()
    {
        var doc = viewDoc.GetFocusedRow() as ContractAdditiveDocument;
        if(doc is null) 
            throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
        
        var openFileDialog= new System.Windows.Forms.OpenFileDialog();

        if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
            var atach = DBContractOne.CreateObject<ContractAdditiveDocumentAttach>();
            var buffer = File.ReadAllBytes(openFileDialog.FileName);
            _fileHelper.ValidFileLenght(buffer.Length, 100);
            
            atach.Archive = new MemoryStream(buffer);
            atach.FileName = Path.GetFileName(openFileDialog.FileName);
            atach.ExtensionFile = Path.GetExtension(openFileDialog.FileName);
            doc.Attachments.Add(atach);
            doc.SetModifyState();
        }
        
        FillAttachments();
        viewDoc.RefreshData();
    }
    
    /// <summary>
    /// Binds the attachments grid to the focused document's list; with no focused document the grid
    /// keeps its previous source.
    /// </summary>
    private void FillAttachments()
    {
        var doc = viewDoc.GetFocusedRow() as ContractAdditiveDocument;
        if(doc is null) return;

        grdAtach.DataSource = doc.Attachments;
        viewAtach.RefreshData();
    }

    private void buttonRemoveAttachFile_Click(object sender, EventArgs e)
    {
        try
        {
            RemoveAttachment();

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }
    
    /// <summary>
    /// Both a document and an attachment must be focused, and the New-versus-Deleted rule matches
    /// the one used for documents.
    /// </summary>
    private void RemoveAttachment()
    {
        var doc = viewDoc.GetFocusedRow() as ContractAdditiveDocument;
        var atach = viewAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
        
        if(doc is null) 
            throw new Exception(LanguageExtension.i18n("Selecione um documento"));
            
        if(atach is null)
            throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
            
        if (atach.StateRecord == eState.New)
            doc.Attachments.Remove(atach);
        else
            atach.StateRecord = eState.Deleted;
        
        doc.SetModifyState(); //para atualizar a grid corretamente
        viewDoc.RefreshData();
        FillAttachments();
    }

    private void abrirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            OpenFile();

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// A stored attachment (Normal) is written from the Archive's bytes, any other state from the
    /// in-memory Archive stream. With ExtensionFile ".pdf" the filter is the localized "Anexo|*"
    /// plus ".pdf", giving "Anexo|*.pdf", and DefaultExt takes the same extension.
    /// </summary>
    private void OpenFile()
    {
        var atach = viewAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
        
        if(atach is null)
            throw new Exception(LanguageExtension.i18n("Selecione um anexo"));

        // The stored archive is required only when it is the source written below.
        var file = DBContractOne.GetByKey<Archive>(atach.ArchiveId);
        
        if(file is null && atach.StateRecord == eState.Normal) 
            throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));
        
        var filter = LanguageExtension.i18n("Anexo|*") + atach.ExtensionFile; 

        var saveFileDialog = new System.Windows.Forms.SaveFileDialog
        {
            Filter = filter,
            DefaultExt = atach.ExtensionFile
        };

        if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
            if (atach.StateRecord == eState.Normal)
                File.WriteAllBytes(saveFileDialog.FileName, file.File.ToArray());
            else
                File.WriteAllBytes(saveFileDialog.FileName, atach.Archive.ToArray());

            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }
    }

    private void visualizarArquivoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            ViewFile();

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Unlike OpenFile, this needs a stored Archive for any state and has no fallback to the
    /// in-memory stream.
    /// </summary>
    private void ViewFile()
    {
        var atach = viewAtach.GetFocusedRow() as ContractAdditiveDocumentAttach;
        
        if(atach is null)
            throw new Exception(LanguageExtension.i18n("Selecione um anexo"));

        var file = DBContractOne.GetByKey<Archive>(atach.ArchiveId);
        
        if(file is null) 
            throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));

        // GetTempFileName creates an empty .tmp file; ChangeExtension turns a name like
        // tmpAB12.tmp into tmpAB12.pdf, the empty .tmp is deleted, and the bytes go to the renamed
        // path, which is not removed here after launching.
        var tempFile = Path.GetTempFileName();
        
        var renamedFile  = Path.ChangeExtension(tempFile, atach.ExtensionFile);
        File.Delete(tempFile);

        File.WriteAllBytes(renamedFile, file.File.ToArray());
        
        DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(renamedFile);
    }

    /// <summary>
    /// Acts only when SetContractLinesOnServiceAdditives is true. The emptiness test uses the
    /// grid's selection helper, but the lines copied come from _gridViewEditableLines.Lines
    /// filtered by Sel, and _additive.Lines is replaced by a new list holding them.
    /// </summary>
    private void SetOnlySelectedLinesOnAdditive(){
        if (!SetContractLinesOnServiceAdditives) return;
    
        List<ContractAdditiveLine> additiveLines = GetSelectedsHelper.GetSelectedList<ContractAdditiveLine>(gridViewLines);
    
        if (additiveLines is null || additiveLines.Any() == false)
            throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));

        _additive.Lines = new List<ContractAdditiveLine>();
        _additive.Lines.AddRange(_gridViewEditableLines.Lines.Where(c => c.Sel));
    }

    /// <summary>
    /// Also gated by SetContractLinesOnServiceAdditives. The service fills the additive's lines
    /// from the contract's lines, then the grid helper is pointed at that list and refilled,
    /// checkbox row selection is turned on, and the contract id and alternate number boxes are
    /// disabled.
    /// </summary>
    private void SetAdditiveLinesByContractLines(ContractAdditive additive){
        if (!SetContractLinesOnServiceAdditives) return;

        _contractAdditiveLineService.AddAdditiveLinesByContractLines(additive);
        
        _gridViewEditableLines.Lines = additive.Lines;
        _gridViewEditableLines.FillAll();
                
        GridViewFormatHelper.SetViewCheckBoxRowSelect(gridViewLines);
        txtContractId.Enabled = txtAlternateNumber.Enabled = false;
    }
}
