/*
 * Runs the disagreement tab of a contract modification form: it binds one DisagreementContract's
 * lines, documents and attachments to three grid views owned by that form and edits that object in
 * place. The constructor resolves services, formats the grids, fills them and sets button states.
 * The document and attachment grid handlers are attached during formatting, before filling, while
 * SetEvents adds the line and button handlers last. Removal follows one rule throughout: records
 * still in the Add state are dropped from their collection, and others are flagged Delete and
 * hidden. The attachment grid follows the focused document, and GetDisagreementToSave returns the
 * same edited object.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.Factories;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Contracts.ContractModifications
{
    internal class ContractModificationDisagreementPage
    {
        private readonly IContractLineService _contractLineService;
        private readonly IContractModificationService _contractModificationService;
        private readonly IContractModificationDisagreementService _contractModificationDisagreementService;
        private readonly IDisagreementContractService _disagreementContractService;
        private readonly IFileHelper _fileHelper;
        private readonly GridViewExtensionsHelper _extensionsHelper;
        /// <summary>
        /// Contract whose lines are offered for selection; it is also passed to the service that
        /// builds disagreement lines from them.
        /// </summary>
        private readonly Contract _contract;
        /// <summary>
        /// The single object every handler mutates; lines, documents and attachments carry
        /// StateRecord flags rather than being saved here.
        /// </summary>
        private DisagreementContract _disagreement;
        private ContractModificationForm _mainForm;
        /// <summary>
        /// These are the form's own GridView instances, so every format or binding change made here
        /// alters the form's grids directly.
        /// </summary>
        private GridView viewDisagreementLine;
        private GridView viewDisagreementDoc;
        private GridView viewDisagreementAtach;

        public ContractModificationDisagreementPage(ContractModificationForm mainForm, Contract contract, DisagreementContract disagreementContract)
        {
            // companyDb only feeds the grid extension helper, while db is used only by the
            // formatting calls below.
            var companyDb = Program.GetCompanyDb();
            var db = new DBContractOne();
            _contractModificationService = AppContractOneKernel.Resolve<IContractModificationService>(this);
            _contractModificationDisagreementService = AppContractOneKernel.Resolve<IContractModificationDisagreementService>(this);
            _contractLineService = AppContractOneKernel.Resolve<IContractLineService>(this);
            _disagreementContractService = AppContractOneKernel.Resolve<IDisagreementContractService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _extensionsHelper = new GridViewExtensionsHelper(companyDb);
            _mainForm = mainForm;
            viewDisagreementLine = mainForm.viewDisagreementLine;
            viewDisagreementDoc = mainForm.viewDisagreementDoc;
            viewDisagreementAtach = mainForm.viewDisagreementAtach;
            _contract = contract;
            _disagreement = disagreementContract;

            // The service's user check for this contract runs before any grid is formatted or
            // filled.
            _disagreementContractService.ValidClassificationUser(_contract.Id);

            SetAllText();
            // Columns must exist before FillControls binds data, and SetReadOnlyColumns inside
            // this call looks columns up by field name.
            FormatGridLines(db, _extensionsHelper);
            // FormatDocs subscribes DataSourceChanged, so binding the documents in FillControls
            // already fills the attachment grid for the focused document.
            FormatDocs(db);
            FormatAttach(db);
            CreateContextMenuOnDisagreementLineView();
            FillControls(_disagreement);
            // The total is computed only after the lines are loaded by FillControls.
            RefreshDocTotal(_disagreement);
            SetEnable();
            // Line and button handlers are attached last, so the initial fill does not trigger
            // them.
            SetEvents();
        }

        private void SetEvents()
        {
            _mainForm.btnLineSelectionDisagreement.Click += BtnLineSelectionDisagreement_Click;

            // Linhas
            viewDisagreementLine.CellValueChanged += ViewDisagreementLine_CellValueChanged;
            viewDisagreementLine.ShowingEditor += ViewDisagreementLine_ShowingEditor;
            // Documentos
            _mainForm.btnDisagreementNewDoc.Click += btnAdditiveServiceNewDoc_Click;
            _mainForm.btnDisagreementRemoveDoc.Click += btnAdditiveServiceRemoveDoc_Click;
            _mainForm.btnDisagreementNewAttachFile.Click += BtnDisagreementNewAttachFile_Click;
            _mainForm.btnDisagreementRemoveAttachFile.Click += BtnAdditiveServiceRemoveAttachFile_Click;
            _mainForm.menuItemDisagreementAttachOpenFile.Click += menuItemDisagreementAttachOpenFile_Click;
            _mainForm.menuItemDisagreementAttachViewFile.Click += menuItemDisagreementAttachViewFile_Click;
        }

        private void BtnLineSelectionDisagreement_Click(object sender, EventArgs e)
        {
            // Offers only contract lines that are not disagreement total or conclusion lines and
            // that either have balance or are billed by calculation. It then drops any line that
            // already has a non-deleted readjustment line in the readjust grid. Example: for lines
            // A, B and C, where B has an active readjust line and C's readjust line is flagged
            // Delete, the dialog shows A and C.
            try
            {
                // Obtenção das linhas correntes do contrato de medição
                var lines = _contractLineService.GetByContractId(_disagreement.ContractId)
                    .Where(line => !line.IsDisagreementTotalOrConclusion()
                                   && (line.HasBalance()
                                       || (!line.HasBalance() && line.IsBillingByCalculation())))
                    .ToList();

                // Obtenção das linhas de reajuste das linhas correntes de medição
                if (!(_mainForm.viewAdditiveReadjustLine.DataSource is List<ContractAdditiveLine> allReadjustLines))
                    throw new Exception("Não foi possível obter as linhas da grid de reajuste.");

                // Linhas de reajuste aptas (não podem estar deletadas)
                var validReadjustLines = allReadjustLines.Where(c => c.StateRecord != Obberel.DI.eState.Delete);

                // Filtrar os itens para exibição, excluindo aqueles que estão em um subconjunto válido
                var filteredLines = lines.Where(c => !validReadjustLines.Any(x => x.ContractLineId == c.Id)).ToList();

                // The using declaration disposes the selection form when the handler exits, after
                // SelectedLines has been read.
                using var selectForm = new ContractLinesSelectionForm(filteredLines);
                selectForm.ShowDialog(_mainForm);
                var isValidSelection = selectForm.DialogResult == DialogResult.OK;

                // Lines are only created when the user confirmed and the main form was not
                // disposed while the modal dialog was open.
                if (isValidSelection && !_mainForm.IsDisposed)
                {
                    // Validar as linhas de itens selecionados
                    _contractModificationService.ValidateLines(selectForm.SelectedLines);

                    // If ValidateLines throws, creation is skipped and the catch block shows the
                    // error, so no partial lines are added.
                    _contractModificationDisagreementService.CreateDisagreementLinesByContractLines(_disagreement, selectForm.SelectedLines, _contract);

                    // Rebinding is needed because the grid holds a filtered copy of Lines, not the
                    // collection the service just added to.
                    FillLines(_disagreement);
                    RefreshDocTotal(_disagreement);
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void ViewDisagreementLine_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // The column test uses the view's focused column, not e.Column, so it relies on
                // the edited cell being the focused one.
                var view = sender as GridView;
                // Edits to the disputed value, disputed quantity or notes mark the line modified
                // and refresh the total.
                if (IsEditingBalanceDisCont(view) || IsEditingBalanceDisContQuantity(view) || view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.Notes)
                {
                    var disagreementLine = view.GetSelected<DisagreementContractLine>();
                    disagreementLine.SetModifyState();
                    // RefreshRow redraws the row so dependent values such as the disputed total
                    // are displayed after the edit.
                    view.RefreshRow(e.RowHandle);
                    RefreshDocTotal(_disagreement);
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Blocks editors by billing type. Disputed value and quantity cannot be edited for lines
        /// billed by line value or by contract, and the installment count cannot be edited for
        /// lines billed by measurement. If no line is selected, the dereference throws and the
        /// error is shown.
        /// </summary>
        private void ViewDisagreementLine_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                var disagreementLine = view.GetSelected<DisagreementContractLine>();

                if (IsEditingBalanceDisContQuantity(view) || IsEditingBalanceDisCont(view))
                {
                    e.Cancel = disagreementLine.IsBillingByLineValue() || disagreementLine.IsBillingByContract();
                }

                // The two checks target different columns, so this assignment never overwrites the
                // result of the first check.
                if (view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.NInstallments)
                {
                    e.Cancel = disagreementLine.IsBillingByMeasurement();
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void FormatGridLines(DBContractOne db, GridViewExtensionsHelper ext)
        {
            // The grid shows only the columns listed in GetVisibleColumns, and the billing type
            // column gets the helper's extension.
            viewDisagreementLine.FormatGrid(GetVisibleColumns()
                , ext.BillingTypeExtension());
            // Disputed value, quantity and notes are editable only while the form is in add or
            // update mode.
            SetEditableColumns(_mainForm.IsFormAddOrUpdate());
            SetReadOnlyColumns();
            viewDisagreementLine.BestFitColumns();
        }

        private Obberel.DI.TableAdapterFieldCollection GetVisibleColumns()
        {
            // A blank line instance is created only to read the column metadata from its Collumns
            // collection.
            var line = new DisagreementContractLine();
            var fieldsToAdd = new Obberel.DI.TableAdapterFieldCollection() {
                line.Collumns[DisagreementContractLine.FieldsName.Id],
                line.Collumns[DisagreementContractLine.FieldsName.ItemCode],
                line.Collumns[DisagreementContractLine.FieldsName.ItemName],
                line.Collumns[DisagreementContractLine.FieldsName.BillingType],
                line.Collumns[DisagreementContractLine.FieldsName.PriceUnit],
                line.Collumns[DisagreementContractLine.FieldsName.QuantityBalance],
                line.Collumns[DisagreementContractLine.FieldsName.LineTotalBalance],
                line.Collumns[DisagreementContractLine.FieldsName.NInstallments],
                line.Collumns[DisagreementContractLine.FieldsName.BalanceDisContQuantity],
                line.Collumns[DisagreementContractLine.FieldsName.BalanceDisCont],
                line.Collumns[DisagreementContractLine.FieldsName.BalanceDisContTotal],
                line.Collumns[DisagreementContractLine.FieldsName.Notes],
            };

            return fieldsToAdd;
        }

        private void SetEditableColumns(bool edit)
        {
            viewDisagreementLine.Columns[DisagreementContractLine.FieldsName.BalanceDisCont].OptionsColumn.AllowEdit = edit;
            viewDisagreementLine.Columns[DisagreementContractLine.FieldsName.BalanceDisContQuantity].OptionsColumn.AllowEdit = edit;
            viewDisagreementLine.Columns[DisagreementContractLine.FieldsName.Notes].OptionsColumn.AllowEdit = edit;
        }

        private void SetReadOnlyColumns()
        {
            var columns = new List<string>() {
                DisagreementContractLine.FieldsName.ItemCode, DisagreementContractLine.FieldsName.NInstallments
            };

            // ItemCode and NInstallments become read-only link columns. ItemCode links to the item
            // record, and NInstallments opens the installment form for the selected line.
            GridViewFormatHelper.SetReadOnlyColumns(viewDisagreementLine, columns);
            viewDisagreementLine.Columns[DisagreementContractLine.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);
            viewDisagreementLine.Columns[DisagreementContractLine.FieldsName.NInstallments].SetLinkedButton(lnkNInstallments_OnClick, false);
        }

        private void lnkNInstallments_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ShowInstallmentsForm();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void ShowInstallmentsForm()
        {
            var line = viewDisagreementLine.GetSelected<DisagreementContractLine>();
            // The installment form opens for the Approved type in view mode and is shown modeless,
            // so the main form stays usable while it is open.
            var disagreementForm = new DisagreementContractInstallmentForm(_disagreement, line, DisagreementContractTypeEnum.Approved, Obberel.UI.BoFormMode.fm_VIEW_MODE);
            disagreementForm.Show();
            // On close, the row focused at that moment is refreshed and the total recomputed,
            // unless the main form is already gone.
            disagreementForm.FormClosed += (object s, FormClosedEventArgs args) =>
            {
                if (!_mainForm.IsDisposed)
                {
                    viewDisagreementLine.RefreshRow(viewDisagreementLine.FocusedRowHandle);
                    RefreshDocTotal(_disagreement);
                }
            };
        }

        private void FormatDocs(DBContractOne db)
        {
            // Id, contract, archive and date columns are hidden, and only Description and Comments
            // are editable.
            viewDisagreementDoc.FormatGrid<DisagreementContractDocument>(db);
            viewDisagreementDoc.SetVisible(new List<string>() {
                DisagreementContractDocument.FieldsName.Id, DisagreementContractDocument.FieldsName.DisagreementContractId, DisagreementContractDocument.FieldsName.ArchiveId, DisagreementContractDocument.FieldsName.DateAdd
            }, false);
            viewDisagreementDoc.SetEditable(new List<string>() {
                DisagreementContractDocument.FieldsName.Description, DisagreementContractDocument.FieldsName.Comments
            }, true);
            viewDisagreementDoc.CustomRowFilter += ViewDisagreementDoc_CustomRowFilter;
            viewDisagreementDoc.CellValueChanged += ViewDisagreementDoc_CellValueChanged;
            viewDisagreementDoc.FocusedRowChanged += ViewDisagreementDoc_FocusedRowChanged;
            viewDisagreementDoc.DataSourceChanged += ViewDisagreementDoc_DataSourceChanged;
        }

        private void ViewDisagreementDoc_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            // Indexes the bound list by ListSourceRow; FillGridDocuments binds
            // _disagreement.Documents itself, so the indexes match that collection.
            var currs = _mainForm.gridDisagreementDoc.DataSource as List<DisagreementContractDocument>;
            if (currs[e.ListSourceRow].StateRecord == Obberel.DI.eState.Delete)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        private void ViewDisagreementDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                // Errors from these grid events go to the status bar rather than a message box,
                // because they fire during editing and focus changes.
                if (view.GetFocusedRow() is not DisagreementContractDocument disagreementDocument || disagreementDocument == null)
                    return;
                // Both the document and its parent disagreement are marked modified so the change
                // is seen when the disagreement is saved.
                disagreementDocument.SetModifyState();
                _disagreement.SetModifyState();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Infinite, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        private void ViewDisagreementDoc_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Keeps the attachment grid in step with the focused document.
                FillAttachments();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Infinite, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        private void ViewDisagreementDoc_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                // Covers rebinds of the document grid, where the focused row can change without a
                // focus event being handled first.
                FillAttachments();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Infinite, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        private void btnAdditiveServiceNewDoc_Click(object sender, EventArgs e)
        {
            try
            {
                AddDocument();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void AddDocument()
        {
            // The new document is appended to the model and the grid is rebound, so it appears as
            // a blank editable row.
            var disagreementDoc = DBContractOne.CreateObject<DisagreementContractDocument>();
            _disagreement.Documents.Add(disagreementDoc);
            FillGridDocuments(_disagreement);
            _disagreement.SetModifyState();
        }

        private void btnAdditiveServiceRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveDocument();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Documents that were never saved (Add state) are removed from the list outright, while
        /// saved ones stay flagged Delete for the save step and are hidden by the row filter.
        /// RefreshData reapplies that filter.
        /// </summary>
        private void RemoveDocument()
        {
            // Obtenção do documento selecionado na grid
            var disagreementDoc = viewDisagreementDoc.GetFocusedRow() as DisagreementContractDocument;

            // Validações
            if (disagreementDoc == null)
                throw new Exception(i18n("Selecione uma linha"));

            // Confirmação
            string message = i18n("Deseja realmente remover o documento?");
            // Declining the confirmation leaves the model unchanged.
            if (!_mainForm.UserConfirm(message))
                return;

            // Deleção
            if (disagreementDoc.StateRecord == Obberel.DI.eState.Add)
                _disagreement.Documents.Remove(disagreementDoc);
            else
                disagreementDoc.StateRecord = Obberel.DI.eState.Delete;

            _disagreement.SetModifyState();
            viewDisagreementDoc.RefreshData();
        }

        private void FormatAttach(DBContractOne db)
        {
            // Only file name and extension are shown, and both are read-only.
            viewDisagreementAtach.Columns.AddVisible(DisagreementContractDocumentAttach.FieldsName.FileName, DisagreementContractDocumentAttach.FieldsDescription.FileName);
            viewDisagreementAtach.Columns.AddVisible(DisagreementContractDocumentAttach.FieldsName.ExtensionFile, DisagreementContractDocumentAttach.FieldsDescription.ExtensionFile);
            viewDisagreementAtach.SetEditable(new List<string>() {
                DisagreementContractDocumentAttach.FieldsName.FileName, DisagreementContractDocumentAttach.FieldsName.ExtensionFile
            }, false);
            viewDisagreementAtach.CellValueChanged += ViewDisagreementAtach_CellValueChanged;
            viewDisagreementAtach.CustomRowFilter += ViewDisagreementAtach_CustomRowFilter;
        }

        private void ViewDisagreementAtach_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // A change marks the attachment, its focused document and the disagreement
                // modified, so the change propagates up to the saved object.
                if (viewDisagreementAtach.GetFocusedRow() is not DisagreementContractDocumentAttach disagreementDocumentAttach || disagreementDocumentAttach == null)
                    return;
                if (viewDisagreementDoc.GetFocusedRow() is not DisagreementContractDocument disagreementDocument || disagreementDocument == null)
                    return;
                disagreementDocumentAttach.SetModifyState();
                disagreementDocument.SetModifyState();
                _disagreement.SetModifyState();
            }
            catch (Exception ex)
            {
                _mainForm.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Infinite, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        private void ViewDisagreementAtach_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            try
            {
                // Same hiding rule as the document grid, but errors here are shown in a message
                // box.
                var currs = viewDisagreementAtach.DataSource as List<DisagreementContractDocumentAttach>;
                if (currs[e.ListSourceRow].StateRecord == Obberel.DI.eState.Delete)
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void BtnDisagreementNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                CreateAttachFile();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Needs a focused document. The whole file is read into memory and the helper validates
        /// its size against 100 before the attachment is built. Example: picking C:\docs\report.pdf
        /// stores FileName "report.pdf" and ExtensionFile ".pdf", with the bytes held in a
        /// MemoryStream.
        /// </summary>
        private void CreateAttachFile()
        {         
            // Obtenção do documento selecionado na grid
            var disagreementDoc = viewDisagreementDoc.GetFocusedRow() as DisagreementContractDocument;

            // Validações
            if (disagreementDoc == null)
                throw new Exception(i18n("Selecione um documento"));

            // Inserção e obtenção do documento de validação selecionado
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog(_mainForm) == DialogResult.OK)
            {       
                // The new attachment is created before the size check; if the check throws, it is
                // never added to the document.
                var newValidationDoc = DBContractOne.CreateObject<DisagreementContractDocumentAttach>();

                var bytes = File.ReadAllBytes(dialog.FileName);

                // Válida se o tamanho do arquivo é aceitável
                _fileHelper.ValidFileLenght(bytes.Length, 100);

                newValidationDoc.Archive = new MemoryStream(bytes);
                newValidationDoc.FileName = Path.GetFileName(dialog.FileName);
                newValidationDoc.ExtensionFile = Path.GetExtension(dialog.FileName);
                disagreementDoc.Attachments.Add(newValidationDoc);
                disagreementDoc.SetModifyState();
                _disagreement.SetModifyState();
            }

            // The refresh runs even when the dialog was cancelled.
            viewDisagreementDoc.RefreshData();
            FillAttachments();
        }

        private void BtnAdditiveServiceRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveAttachFile();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void RemoveAttachFile()
        {
            // Obtenção do documento selecionado na grid e do respectivo anexo
            var disagreementDoc = viewDisagreementDoc.GetFocusedRow() as DisagreementContractDocument;
            // Both a focused document and a focused attachment are required, because the
            // attachment is removed from, or flagged within, that document's collection.
            var attachFile = viewDisagreementAtach.GetFocusedRow() as DisagreementContractDocumentAttach;

            // Validações
            if (disagreementDoc == null)
                throw new Exception(i18n("Selecione um documento"));

            if (attachFile == null)
                throw new Exception(i18n("Selecione um anexo"));

            string message = i18n("Deseja realmente remover o documento?");
            if (!_mainForm.UserConfirm(message)) 
                return;

            // Deleção
            if (attachFile.StateRecord == Obberel.DI.eState.Add)
                disagreementDoc.Attachments.Remove(attachFile);
            else
                attachFile.StateRecord = Obberel.DI.eState.Delete;

            disagreementDoc.SetModifyState();
            _disagreement.SetModifyState();
            viewDisagreementDoc.RefreshData();
            FillAttachments();
        }

        private void menuItemDisagreementAttachOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFile();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void OpenFile()
        {
            // Obtenção da linha da grid de anexos
            var disagreementDocAttach = viewDisagreementAtach.GetFocusedRow() as DisagreementContractDocumentAttach;

            // Validação
            if (disagreementDocAttach == null) 
                throw new Exception(i18n("Selecione um anexo"));

            // Obtenção do arquivo
            var archive = DBContractOne.GetByKey<Archive>(disagreementDocAttach.ArchiveId);
            // A missing archive is only an error for attachments in the None state. Added or
            // modified attachments are written from their in-memory Archive stream instead.
            if (archive == null && disagreementDocAttach.StateRecord == Obberel.DI.eState.None)
                throw new Exception(i18n("Arquivo não encontrado"));

            // Configuração da janela para escolher o local de salvamento do arquivo
            string extensionFilter = "Anexo|*" + disagreementDocAttach.ExtensionFile;
            var dialog = new SaveFileDialog()
            {
                Filter = extensionFilter,
                DefaultExt = disagreementDocAttach.ExtensionFile
            };

            if (dialog.ShowDialog(_mainForm) == DialogResult.OK)
            {
                // Saved, unchanged attachments are written from the stored Archive record, and all
                // others from the attachment's own stream.
                if (disagreementDocAttach.StateRecord == Obberel.DI.eState.None)
                    File.WriteAllBytes(dialog.FileName, archive.File.ToArray());
                else
                    File.WriteAllBytes(dialog.FileName, disagreementDocAttach.Archive.ToArray());
                
                _mainForm.ShowSucessfullMessage(i18n("Operação realizada com sucesso"));
            }
        }

        private void menuItemDisagreementAttachViewFile_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFile();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void ViewFile()
        {
            var disagreementDocAttach = viewDisagreementAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
            if (disagreementDocAttach == null) 
                throw new Exception(i18n("Selecione um anexo"));

            // Unlike OpenFile, this always reads the stored Archive record looked up by ArchiveId.
            var archive = DBContractOne.GetByKey<Archive>(disagreementDocAttach.ArchiveId);
            if (archive == null)
                throw new Exception(i18n("Arquivo não encontrado"));

            // GetTempFileName creates an empty .tmp file. ChangeExtension derives a sibling path,
            // for example tmpAB12.tmp becomes tmpAB12.pdf. The .tmp file is then deleted and the
            // bytes are written to the renamed path so the default application can pick the file
            // by its extension.
            var tempPath = Path.GetTempFileName();
            var file = Path.ChangeExtension(tempPath, disagreementDocAttach.ExtensionFile);
            File.Delete(tempPath);
            File.WriteAllBytes(file, archive.File.ToArray());
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(file);                       
        }

        private void CreateContextMenuOnDisagreementLineView()
        {
            // The remove menu is attached only in add mode, so lines can be removed only while the
            // disagreement is being created.
            if (!_mainForm.IsFormAdd())
                return;

            var menu = new ContextMenuStrip();
            menu.Items.Add(new ToolStripMenuItem(i18n("Remover"), Resources._1405640401_document_delete1, ContextMenuItemRemoveClick));
            _mainForm.gridDisagreementLine.ContextMenuStrip = menu;
        }

        private void ContextMenuItemRemoveClick(object sender, EventArgs e)
        {
            try
            {
                RemoveDisagreementLine();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex);
            }
        }

        private void SetEnable()
        {
            // Line selection is both shown and enabled only in add mode. Document and attachment
            // buttons are enabled in add or update mode.
            _mainForm.btnLineSelectionDisagreement.Visible = _mainForm.btnLineSelectionDisagreement.Enabled = _mainForm.IsFormAdd();

            //Documento
            _mainForm.btnDisagreementRemoveDoc.Enabled = _mainForm.btnDisagreementNewDoc.Enabled =
                _mainForm.btnDisagreementNewAttachFile.Enabled = _mainForm.btnDisagreementRemoveAttachFile.Enabled = _mainForm.IsFormAddOrUpdate();
        }

        private void FillLines(DisagreementContract disagreement)
        {
            // Each call binds a new list without Delete-flagged lines, so the grid never holds the
            // model's own Lines collection.
            viewDisagreementLine.GridControl.DataSource = disagreement.Lines
                .Where(c => c.StateRecord != Obberel.DI.eState.Delete).ToList();
            viewDisagreementLine.BestFitColumns();
        }

        private void RefreshDocTotal(DisagreementContract disagreement)
        {
            // Sums BalanceDisCont over disagreement.Lines, the model collection rather than the
            // grid's list. Example: lines of 100 and 250.5 give 350.5.
            var total = disagreement.Lines.Sum(line => line.BalanceDisCont);
            _mainForm.txtDisagreementTotal.EditValue = total;
        }

        private void FillControls(DisagreementContract disagreement)
        {
            FillLines(disagreement);
            FillDocuments(disagreement);
        }

        private void FillDocuments(DisagreementContract disagreement)
        {
            // Documents are loaded into the model before binding, so the grid shows the loaded
            // collection.
            disagreement.FillDocuments();
            FillGridDocuments(disagreement);
        }

        private void FillGridDocuments(DisagreementContract disagreement)
        {
            // Setting null first forces the grid to treat a rebind of the same Documents reference
            // as a real change, which also fires DataSourceChanged and refreshes the attachments.
            viewDisagreementDoc.GridControl.DataSource = null;
            viewDisagreementDoc.GridControl.DataSource = disagreement.Documents;
            viewDisagreementDoc.GridControl.RefreshDataSource();
            viewDisagreementDoc.BestFitColumns();
        }

        private void FillAttachments()
        {
            // With no focused document, the attachment grid is cleared instead of keeping the
            // previous document's files.
            var disagreementDoc = viewDisagreementDoc.GetFocusedRow() as DisagreementContractDocument;
            if (disagreementDoc == null)
            {
                viewDisagreementAtach.GridControl.DataSource = null;
                return;
            }
            // The grid is bound to the document's own Attachments collection, so the attachment
            // row filter indexes that list directly.
            viewDisagreementAtach.GridControl.DataSource = disagreementDoc.Attachments;
            viewDisagreementAtach.RefreshData();
        }

        /// <summary>
        /// These checks read the view's focused column, so they describe the cell that has focus
        /// rather than the column an event reports.
        /// </summary>
        private bool IsEditingBalanceDisContQuantity(GridView view)
        {
            return view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.BalanceDisContQuantity;
        }
        private bool IsEditingBalanceDisCont(GridView view)
        {
            return (view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.BalanceDisCont);
        }

        private bool IsEditingNInstallments(GridView view)
        {
            return view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.NInstallments;
        }

        // Metodos
        private void RemoveDisagreementLine()
        {
            // Nothing happens when no line is selected.
            var line = viewDisagreementLine.GetSelected<DisagreementContractLine>();

            if (line == null)
                return;

            // Unsaved lines leave the collection, while saved ones are flagged Delete so the save
            // can remove them. FillLines then hides them from the grid.
            if (line.StateRecord == Obberel.DI.eState.Add)
                _disagreement.Lines.Remove(line);
            else
                line.StateRecord = Obberel.DI.eState.Delete;

            FillLines(_disagreement);
            RefreshDocTotal(_disagreement);
        }

        // MÉTODOS PÚBLICOS
        public DisagreementContract GetDisagreementToSave()
        {
            // Returns the same instance this page edited; the StateRecord flags on it and its
            // children show what to add, modify or delete.
            return _disagreement;
        }

        // Others
        private void SetAllText()
        {
            _mainForm.tabPageDisagreementLine.SetText();
            _mainForm.tabPageDisagreementDocument.SetText();
            _mainForm.btnLineSelectionDisagreement.SetText();
            _mainForm.btnDisagreementNewDoc.SetText();
            _mainForm.btnDisagreementRemoveDoc.SetText();
            _mainForm.btnDisagreementNewAttachFile.SetText();
            _mainForm.btnDisagreementRemoveAttachFile.SetText();
            _mainForm.lblDisagreementDocs.SetText();
            _mainForm.lblDisagreementAttach.SetText();
        }
    }
}
