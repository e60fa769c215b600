/*
 * A Windows Forms dialog for creating, viewing or updating a customer contract disagreement
 * together with its lines, documents and attachments. The constructor resolves services and works
 * out the effective form mode from the contract's status. InitializeForm then formats the grids,
 * binds the header controls through the _bind dictionary, loads lines and documents, and locks
 * controls according to mode and status. Every edit changes the shared _disagraeement object and
 * marks it and the affected child as modified. Saved documents and attachments that the user
 * removes are flagged Removed and hidden by row filters, not taken out of their lists. OK copies
 * the bound values back and saves through the service inside a transaction, choosing add or update
 * from the record state.
 */
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers.Attributes;
using Obberel.DI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using ContractOne.Common.Verifications;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DependencyInjection;
using Localizations = ContractOne.Common.Localizations;

namespace ContractOne.UI.Contracts
{
    /// <summary>
    /// Implements IFormLanguage through SetAllText, which translates every label, button, tab and
    /// menu item and sets the date mask for the current culture.
    /// </summary>
    public class DisagreementContractCustomerForm : Obberel.UI.Form, IFormLanguage
    {
        #region Attributes

        /// <summary>
        /// Used for the classification check on the contract, the two footer totals of selected
        /// lines, and the add and update calls made from the OK button.
        /// </summary>
        private IDisagreementContractService _disagreementContractService = null;
        /// <summary>
        /// Supplies the query behind the default reason chooser, limited to reasons registered for
        /// the DisagreementCreate place.
        /// </summary>
        private IDefaultReasonService _defaultReasonService = null;

        /// <summary>
        /// Used here only to check the size of a file before it becomes an attachment.
        /// </summary>
        private IFileHelper _fileHelper = null;
        /// <summary>
        /// Turns lnkContract and lnkDefaultReasonId into links that read their ids from
        /// txtContractId and txtDefaultReasonId.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper = null;

        /// <summary>
        /// Read-only footer box holding the service's total of the selected lines;
        /// FormatGridNewItemDissCont refreshes it.
        /// </summary>
        public EditText editTxtPrcUnitario;
        /// <summary>
        /// Read-only footer box holding the service's line total of the selected lines; it is
        /// refreshed together with editTxtPrcUnitario.
        /// </summary>
        public EditText txtTotalLine;
        private StaticText txtTotalPrcU;
        /// <summary>
        /// The disagreement being edited, shared by every handler in the form; comdOk_Click saves
        /// it as it stands when the button is pressed.
        /// </summary>
        private DisagreementContract _disagraeement;
        /// <summary>
        /// Currency shown in the line balance caption; an empty or null value falls back to "R$".
        /// </summary>
        private string _currency;
        /// <summary>
        /// Effective mode after SetFormMode; it can be View even when the caller asked for Update.
        /// </summary>
        private BoFormMode _formMode;
        /// <summary>
        /// Maps DisagreementContract field names to header controls, filled in SetBinds and used to
        /// copy values to the controls at load and back to the model before saving. Dictionary.Add
        /// throws on a repeated key, so each field may be bound only once.
        /// </summary>
        private readonly Dictionary<string, Control> _bind = new Dictionary<string, Control>();
        /// <summary>
        /// Set by SetFormViewMode when the form cannot be edited, so the installments form opens in
        /// Ok mode instead of Update.
        /// </summary>
        private bool IsInstallmentsFormReadOnly = false;

        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtAlternateNumber;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContractId;
        private Obberel.UI.StaticText lblAlternateNumber;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.StaticText lblCardCode;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditDateTime cboDateDisagreement;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.ComboBox cboType;
        private Obberel.UI.StaticText typeStatic;
        private Obberel.UI.EditMemo txtComments;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button comdOk;
        private Obberel.UI.StaticText commentStatic;
        private Obberel.UI.CheckBox chkAllItens;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pagContent;
        private Obberel.UI.DataGrid grdNewItemDissCont;
        private DevExpress.XtraGrid.Views.Grid.GridView viewNewItemDissCont;
        private DevExpress.XtraTab.XtraTabPage pageDocument;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDoc;
        private Obberel.UI.Button buttonRemoveDoc;
        private Obberel.UI.Button buttonNewDoc;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.Button buttonRemoveAttachFile;
        private Obberel.UI.Button buttonNewAttachFile;
        private Obberel.UI.DataGrid gridAttach;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAtach;
        private Obberel.UI.StaticText lblAttach;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
        private System.Windows.Forms.ToolStripMenuItem abrirArquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizarArquivoToolStripMenuItem;
        private Obberel.UI.EditText txtDefaultReasonId;
        private Obberel.UI.EditTextButton txtDefaultReasonDesc;
        private Obberel.UI.StaticText lbDefaultReasonId;
        private Obberel.UI.LinkedButton lnkDefaultReasonId;
        private Obberel.UI.StaticText staticText5;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Carrega os campos definidos na tela (txtXXX) que gerencia o disargeement.
        /// </summary>
        /// <param name="disagreement">Se null cria um Novo objeto, caso diferente, carrega o objeto informado na tela.</param>
        /// <param name="pMode"> Seta modo de criação da tela Add; Update; Ok.</param>
        /// <param name="currency">Moeda principal da empresa.</param>
        public DisagreementContractCustomerForm(DisagreementContract disagreement, BoFormMode pMode, string currency)
        {
            // Must run before anything else, since every later step reads or changes
            // designer-created controls.
            InitializeComponent();

            var _db = new DBContractOne();

            // A disagreement created by a contract modification is forced to View whatever mode
            // the caller passed; SetFormMode can still lower other modes further.
            if (disagreement != null && disagreement.CreatedByContractModification)
                pMode = BoFormMode.View;

            // Each service is resolved through the kernel with the form passed in.
            _disagreementContractService = AppContractOneKernel.Resolve<IDisagreementContractService>(this);
            _defaultReasonService = AppContractOneKernel.Resolve<IDefaultReasonService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _lnkButtonHelper = new LinkedButtonHelper();

            _currency = currency;
            _disagraeement = disagreement;
            // Runs before any control is filled, so an exception from this check leaves the
            // constructor and no form is built.
            _disagreementContractService.ValidClassificationUser(_disagraeement.ContractId);
            // SetFormMode writes _formMode, which InitializeForm receives next; swapping these two
            // calls would hand InitializeForm the default mode.
            SetFormMode(pMode);
            InitializeForm(_formMode, _db);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Order matters here: columns and handlers are created before binding and loading, the
        /// read-only rules run after loading so they override the grid's editability, and totals
        /// come last.
        /// </summary>
        private void InitializeForm(BoFormMode pMode, DBContractOne _db)
        {
            // Grid columns must exist before SetBinds and FillLines, because later steps index
            // columns by field name.
            InitilizeControls();
            SetBinds();
            FillLines();
            // Binding the documents raises DataSourceChanged on the document view, which fills the
            // attachment grid for the focused document.
            FillDocuments();
            FillControls();
            // Runs after FormatGridLine so its lock-down of the lines grid is the last word when
            // the form cannot be edited.
            SetFormViewMode();
            FormatCurrencyLabels();
            FormatDecimalPlaces();
            // Receives the local mode argument, so document and attachment buttons follow the mode
            // worked out in SetFormMode.
            SetEditControles(pMode);
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            _lnkButtonHelper.SetDefaultReason(lnkDefaultReasonId, txtDefaultReasonId);
            // Subscribed only after FillControls has put the stored type into cboType, so loading
            // an existing disagreement does not reset its balances and installments through
            // Setstatuscombo.
            cboType.SelectedValueChanged += CboType_SelectedValueChanged;
            viewNewItemDissCont.BestFitColumns();
            SetAllText();
            // The OK button starts in Ok mode; it moves to Update after select-all or after an
            // installments form closes.
            UpdateFormMode(comdOk, BoFormMode.Ok);
            SetTextButtonTranslation(comdOk, BoFormMode.Ok);
            FormatGridNewItemDissCont();
        }

        /// <summary>
        /// Recomputes both footer totals from the lines whose Sel flag is true; runs at load, after
        /// select-all and after every committed cell change in the lines grid.
        /// </summary>
        private void FormatGridNewItemDissCont()
        {
            editTxtPrcUnitario.EditValue = GetSelectedTotal();
            txtTotalLine.EditValue = GetSelectedTotalLine();
        }

        /// <summary>
        /// Service total over the ticked lines; with no line ticked the list passed is empty.
        /// </summary>
        private decimal GetSelectedTotal()
        {
            var selectedList = GetSelectedListDocumentToCalcTotal();
            return _disagreementContractService.GetSelectRowsTotal(selectedList);
        }
        /// <summary>
        /// Same filtered list as GetSelectedTotal, but sent to the service's line-total
        /// calculation.
        /// </summary>
        private decimal GetSelectedTotalLine()
        {
            var selectedList = GetSelectedListDocumentToCalcTotal();
            return _disagreementContractService.GetSelctRowsTotalLine(selectedList);
        }

        /// <summary>
        /// Filters on the model's Sel flag, not on grid row selection, so ticks must reach the line
        /// objects before totals are computed.
        /// </summary>
        private List<DisagreementContractLine> GetSelectedListDocumentToCalcTotal()
        {
            return _disagraeement.Lines.Where(c => c.Sel).ToList();
        }

        /// <summary>
        /// Delegates to the shared helper, which reads the view's selected rows and returns them as
        /// DisagreementContractLine.
        /// </summary>
        public List<DisagreementContractLine> GetSelectedList<T>(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            return GetSelectedsHelper.GetSelectedList<DisagreementContractLine>(view);
        }

        /// <summary>
        /// Loads the contract by id to decide the mode. In Add mode ValidContractStatus is run
        /// against it and any exception stops construction. In other modes a contract that is not
        /// approved or active forces View: a caller asking for Update on such a contract gets a
        /// read-only form.
        /// </summary>
        private void SetFormMode(BoFormMode pMode)
        {
            var contract = new ContractQuery().GetContractById(_disagraeement.ContractId);

            if (pMode == BoFormMode.Add)
            {
                _disagraeement.ValidContractStatus(contract);
                _formMode = pMode;
            }
            else
            {
                if (!_disagraeement.IsContractApprovedOrActived(contract))
                    _formMode = BoFormMode.View;
                else
                    _formMode = pMode;
            }
        }

        /// <summary>
        /// In View mode the new and remove buttons for documents and attachments are disabled and
        /// the document Description and Comments columns lose the editability FormatDocs gave them;
        /// in other modes they are enabled.
        /// </summary>
        private void SetEditControles(BoFormMode pMode)
        {
            var enable = !(pMode == BoFormMode.View);
            buttonNewAttachFile.Enabled = buttonRemoveAttachFile.Enabled = buttonRemoveDoc.Enabled = buttonNewDoc.Enabled = enable;
            var columnsToEdit = new List<string> { DisagreementContractDocument.FieldsName.Description, DisagreementContractDocument.FieldsName.Comments };
            gridViewDoc.SetEditable(columnsToEdit, enable);
        }

        /// <summary>
        /// Preenche a grid com informações da query
        /// </summary>
        private void FillDocuments()
        {
            // The model loads its documents first so the grid binds to a filled list.
            _disagraeement.FillDocuments();
            FillGridDocuments();
        }

        private void FillGridDocuments()
        {
            // Clearing the source first makes the grid rebind even when the same list instance is
            // assigned again, as after AddDocument appends to it.
            gridDoc.DataSource = null;
            gridDoc.DataSource = _disagraeement.Documents;
            gridDoc.RefreshDataSource();
            gridViewDoc.RefreshData();
            gridViewDoc.BestFitColumns();
        }

        /// <summary>
        /// Only file name and extension are shown, and both are read-only because CreateAttachFile
        /// sets them from the chosen file.
        /// </summary>
        private void FormatAttach(DBContractOne db)
        {
            gridViewAtach.Columns.AddVisible(DisagreementContractDocumentAttach.FieldsName.FileName, DisagreementContractDocumentAttach.FieldsDescription.FileName);
            gridViewAtach.Columns.AddVisible(DisagreementContractDocumentAttach.FieldsName.ExtensionFile, DisagreementContractDocumentAttach.FieldsDescription.ExtensionFile);

            var columnsToEdit = new List<string> { DisagreementContractDocumentAttach.FieldsName.FileName, DisagreementContractDocumentAttach.FieldsName.ExtensionFile };
            gridViewAtach.SetEditable(columnsToEdit, false);

            // Any committed edit in the attachment grid marks the focused attachment modified.
            gridViewAtach.CellValueChanged += GridViewAtach_CellValueChanged;

            // Hides attachments flagged Removed while they stay in the list for the save.
            gridViewAtach.CustomRowFilter += GridViewAtach_CustomRowFilter;
        }

        /// <summary>
        /// Maps the list row index into the list bound to gridAttach. A Removed row is hidden and
        /// Handled set so the grid takes this decision; other rows are left to the grid's normal
        /// filtering.
        /// </summary>
        private void GridViewAtach_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            var rows = gridAttach.DataSource as List<DisagreementContractDocumentAttach>;
            if (rows[e.ListSourceRow].StateRecord == eState.Removed)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Marks the focused attachment modified, on the basis that the row being edited is the
        /// focused one; errors go to the status bar, not to a dialog.
        /// </summary>
        private void GridViewAtach_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var focusedAttachmentFile = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
                if (focusedAttachmentFile == null)
                    return;
                focusedAttachmentFile.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Builds columns from the DisagreementContractDocument entity, hides the key and date
        /// columns, opens Description and Comments for editing and wires the document handlers.
        /// </summary>
        private void FormatDocs(DBContractOne db)
        {
            gridViewDoc.FormatGrid<DisagreementContractDocument>(db);
            gridViewDoc.SetVisible(new List<string>
            {
                DisagreementContractDocument.FieldsName.Id, DisagreementContractDocument.FieldsName.DisagreementContractId,
                DisagreementContractDocument.FieldsName.ArchiveId, DisagreementContractDocument.FieldsName.DateAdd,
            }, false);

            //Coloca na tela o atributo editable no qual o usuário pode ou não editar o campo.
            gridViewDoc.SetEditable(new List<string>
            {
                DisagreementContractDocument.FieldsName.Description, DisagreementContractDocument.FieldsName.Comments,
            }, true);
            gridViewDoc.CustomRowFilter += GridViewDoc_CustomRowFilter;
            gridViewDoc.CellValueChanged += GridViewDoc_CellValueChanged;
            gridViewDoc.FocusedRowChanged += GridViewDoc_FocusedRowChanged;
            // DataSourceChanged and FocusedRowChanged both refill attachments, so the attachment
            // grid follows whichever document is focused.
            gridViewDoc.DataSourceChanged += GridViewDoc_DataSourceChanged;
        }

        /// <summary>
        /// Runs when the document list is rebound, for example after FillGridDocuments.
        /// </summary>
        private void GridViewDoc_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Shows the attachments of the newly focused document.
        /// </summary>
        private void GridViewDoc_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Binds the attachment grid straight to the focused document's own Attachments list, so
        /// anything added to that list appears after a refresh. With no focused document, as with
        /// an empty list, the grid is cleared.
        /// </summary>
        private void FillAttachments()
        {
            var docFocused = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (docFocused == null)
            {
                gridAttach.DataSource = null;
                return;
            }
            gridAttach.DataSource = docFocused.Attachments;
            gridViewAtach.RefreshData();
        }

        /// <summary>
        /// Marks the focused document modified after an edit to Description or Comments; errors go
        /// to the status bar.
        /// </summary>
        private void GridViewDoc_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var focusedDoc = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
                if (focusedDoc == null)
                    return;
                focusedDoc.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Same filter rule as the attachment grid: documents flagged Removed stay in the list for
        /// the save but are hidden.
        /// </summary>
        private void GridViewDoc_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            var rows = gridDoc.DataSource as List<DisagreementContractDocument>;
            if (rows[e.ListSourceRow].StateRecord == eState.Removed)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the model's values into every bound header control, then shows attachments for
        /// the document in focus.
        /// </summary>
        private void FillControls()
        {
            _bind.FillControls(_disagraeement);
            FillAttachments();
        }

        /// <summary>
        /// Binds the model's Lines list directly, so ticks and balance edits in the grid write into
        /// the line objects that are saved later.
        /// </summary>
        private void FillLines()
        {
            grdNewItemDissCont.DataSource = null;
            grdNewItemDissCont.DataSource = _disagraeement.Lines;
            viewNewItemDissCont.BestFitColumns();
        }

        /// <summary>
        /// Each key names a DisagreementContract field and each value the control that shows it.
        /// </summary>
        private void SetBinds()
        {
            _bind.Add(DisagreementContract.FieldsName.ContractId, txtContractId);

            //Partner
            _bind.Add(DisagreementContract.FieldsName.CardCode, txtCardCode);
            _bind.Add(DisagreementContract.FieldsName.CardName, txtCardName);
            _bind.Add(DisagreementContract.FieldsName.AlternateNumber, txtAlternateNumber);
            _bind.Add(DisagreementContract.FieldsName.CompanyId, txtCompanyId);
            _bind.Add(DisagreementContract.FieldsName.Comments, txtComments);
            _bind.Add(DisagreementContract.FieldsName.DateAdd, cboDateDisagreement);
            _bind.Add(DisagreementContract.FieldsName.TypeId, cboType);
            _bind.Add(DisagreementContract.FieldsName.StatusId, cboStatus);
            _bind.Add(DisagreementContract.FieldsName.DefaultReasonToCreate, txtDefaultReasonId);
            // Any change in a bound control is routed to UpdateState.
            _bind.OnChangeValue(this.UpdateState);
            _bind.SetDataSourceInformation(_disagraeement);
        }

        /// <summary>
        /// Marks the disagreement modified only while AllowUpdate holds, so changes to bound
        /// controls in other statuses do not by themselves switch it to Modified.
        /// </summary>
        private void UpdateState(object sender, BindChangedValueEventArgs e)
        {
            if (AllowUpdate())
                _disagraeement.SetModifyState();
        }

        /// <summary>
        /// Chooser lists are created first; the combos and the three grids then share one
        /// DBContractOne instance for their lookups.
        /// </summary>
        private void InitilizeControls()
        {
            CreateChooseFromLists();
            FormatDefaultReason();

            var dbContractOne = new DBContractOne();

            FillComboControls(dbContractOne);
            FormatGridLine(dbContractOne);
            FormatDocs(dbContractOne);
            FormatAttach(dbContractOne);
        }

        /// <summary>
        /// Formatar a grid, oculatndo colunas que o usuário não poderá acessar como Valor antes 
        /// de inserir um método de correção, formatando o tipo da coluna principal como Money
        /// e Decimal e com os valores respectivamente referente a cada coluna.
        /// </summary>
        /// <param name="dbContractOne"> Banco usado para formatar a grid.</param>
        private void FormatGridLine(DBContractOne dbContractOne)
        {
            // The company database feeds the sales person, status and process type lookups, while
            // dbContractOne feeds the billing type lookup.
            var db = Program.GetCompanyDb();
            var gridHelper = new GridViewExtensionsHelper(db);

            var billingTypeExtension = Extensions.GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(dbContractOne,
                                                                                    ContractLineAbstract.FieldsName.BillingType,
                                                                                    TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
                                                                                    TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
            var salesPerson = gridHelper.SalesPersonExtension();
            var statusId = gridHelper.DisagreedStatusIdExtension();
            var processType = gridHelper.ProcessTypeExtension();
            // Adds the Sel checkbox column that drives both the totals and which lines a new
            // disagreement keeps.
            viewNewItemDissCont.SetSelectColumn("Sel", "Sel");

            viewNewItemDissCont.FormatGrid<DisagreementContractLine>(dbContractOne,
                billingTypeExtension,
                salesPerson,
                statusId,
                processType);

            // Sets ReadOnly on every column first, then reopens only the two balance columns when
            // AllowUpdate holds.
            SetEditableColumnsFromView();

            // The installments cell becomes a button that opens the installments form; the item
            // code links to the item record.
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].SetLinkedButton(ShowInstallmentsForm);
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            // Balance columns show six decimals; FormatDecimalPlaces applies the same format again
            // later in InitializeForm.
            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisContQuantity);
            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisCont);
            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisContTotal);
            // Every name in SetInvisibleColumns must exist as a column after FormatGrid, since
            // each lookup is dereferenced directly.
            SetInvisibleColumns();
            // ShowingEditor blocks balance and installment edits according to each line's billing
            // type.
            viewNewItemDissCont.ShowingEditor += viewNewItemDissCont_ShowingEditor;
            // CellValueChanging fires on every change before it is posted, marking the
            // disagreement and its line modified.
            viewNewItemDissCont.CellValueChanging += ViewNewItemDissCont_CellValueChanging;
            SetCellColor();
            // Applies the stored type's rule to the Sel column, chkAllItens and the AllowEdit of
            // the balance columns, overriding what SetEditableColumnsFromView set for them.
            SetEditableCollumns(_disagraeement.IsPartial());
        }

        /// <summary>
        /// Runs before the edited value is posted. For the Sel checkbox the value is written into
        /// the focused row at once and the row redrawn, so the model's Sel flag changes immediately
        /// instead of when the cell is left.
        /// </summary>
        private void ViewNewItemDissCont_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                ChangeState();
                if (e.Column.FieldName == "Sel")
                {
                    viewNewItemDissCont.SetFocusedRowCellValue(e.Column, e.Value);
                    viewNewItemDissCont.RefreshRow(e.RowHandle);
                }

            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Colour rules are applied per cell each time the grid paints.
        /// </summary>
        private void SetCellColor()
        {
            viewNewItemDissCont.RowCellStyle += viewNewItemDissCont_RowCellStyle;
        }

        /// <summary>
        /// Per-document lines get sky blue balance quantity and balance total cells; installment
        /// lines get a sky blue installments cell; other billing types keep the default colour.
        /// </summary>
        private void viewNewItemDissCont_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var disagreement = viewNewItemDissCont.GetRow(e.RowHandle) as DisagreementContractLine;
            if (disagreement == null) return;
            if (IsValuesColumns(e))
            {
                if (disagreement.BillingTypeEnum == BillingTypeEnum.PerDocument)
                    e.Appearance.BackColor = System.Drawing.Color.SkyBlue;
            }
            else if (IsInstallmentColumn(e))
            {
                if (disagreement.BillingTypeEnum == BillingTypeEnum.Installment)
                    e.Appearance.BackColor = System.Drawing.Color.SkyBlue;
            }
        }

        /// <summary>
        /// True only for the NInstallments column.
        /// </summary>
        private bool IsInstallmentColumn(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            return e.Column.FieldName == DisagreementContractLine.FieldsName.NInstallments;
        }

        /// <summary>
        /// True for the balance quantity and balance total columns; BalanceDisCont itself is not in
        /// this set.
        /// </summary>
        private bool IsValuesColumns(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            return e.Column.FieldName == DisagreementContractLine.FieldsName.BalanceDisContQuantity ||
                   e.Column.FieldName == DisagreementContractLine.FieldsName.BalanceDisContTotal;
        }

        /// <summary>
        /// Hides key, tax, accounting and other internal columns from the lines grid.
        /// </summary>
        private void SetInvisibleColumns()
        {
            //Para oculatar mais colunas, adicionar o nome das colunas na lista
            var invisibleColumns = new List<string>
            {
                ContractLineAbstract.FieldsName.Id,
                ContractLineAbstract.FieldsName.ContractAdditiveId,
                ContractLineAbstract.FieldsName.ContractId,
                ContractLineAbstract.FieldsName.Quantity,
                ContractLineAbstract.FieldsName.GroupNum,
                ContractLineAbstract.FieldsName.Guarantee,
                ContractLineAbstract.FieldsName.InicialBalance,
                ContractLineAbstract.FieldsName.InicialBalanceQuantity,
                ContractLineAbstract.FieldsName.InstallmentsTotal,
                ContractLineAbstract.FieldsName.Liberated,
                ContractLineAbstract.FieldsName.MeasurementById,
                ContractLineAbstract.FieldsName.MeasureUnitId,
                ContractLineAbstract.FieldsName.Notes,
                ContractLineAbstract.FieldsName.OcrCode,
                ContractLineAbstract.FieldsName.OcrCode2,
                ContractLineAbstract.FieldsName.OcrCode3,
                ContractLineAbstract.FieldsName.OcrCode4,
                ContractLineAbstract.FieldsName.OcrCode5,
                ContractLineAbstract.FieldsName.QuotationLineNum,
                ContractLineAbstract.FieldsName.RecurrenceType,
                ContractLineAbstract.FieldsName.SourceId,
                ContractLineAbstract.FieldsName.TaxBase,
                ContractLineAbstract.FieldsName.TaxCalcBase,
                ContractLineAbstract.FieldsName.TaxRate,
                ContractLineAbstract.FieldsName.TreeType,
                ContractLineAbstract.FieldsName.LineTotal,
                ContractLineAbstract.FieldsName.UsageId,
                ContractLineAbstract.FieldsName.BirthdayDate,
                ContractLineAbstract.FieldsName.QuantityHired,
                ContractLineAbstract.FieldsName.ApportionmentEffectiveId,
                ContractLineAbstract.FieldsName.WhsCode,
                ContractLineAbstract.FieldsName.PrjCode,
                ContractLineAbstract.FieldsName.FinancialIndexId,
                ContractLineAbstract.FieldsName.Readjusted,
                ContractLineAbstract.FieldsName.Segment,
                ContractLineAbstract.FieldsName.ParticipationPercent,
                ContractLineAbstract.FieldsName.ByParticipation,
                DisagreementContractLine.FieldsName.StatusId,
                DisagreementContractLine.FieldsName.ContractLineId,
                DisagreementContractLine.FieldsName.DisagreementContractId,
                DisagreementContractLine.FieldsName.DisagreementById,
                DisagreementContractLine.FieldsName.ValueBeforeCorrection,
                DisagreementContractLine.FieldsName.QtdBeforeCorrection,
                DisagreementContractLine.FieldsName.Corrected,
            };

            invisibleColumns.ForEach(c => viewNewItemDissCont.Columns[c].Visible = false);
        }

        /// <summary>
        /// Every column goes read-only first, then the two balance columns follow AllowUpdate.
        /// FormatGridLine calls SetEditableCollumns right after, which resets chkAllItens, the Sel
        /// column and the balance columns' AllowEdit from the type, so from here only the ReadOnly
        /// flags of the balance columns and NInstallments last.
        /// </summary>
        private void SetEditableColumnsFromView()
        {
            var allowEdit = AllowUpdate();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in viewNewItemDissCont.Columns)
                column.OptionsColumn.ReadOnly = true;

            var editableColumns = new List<string>
            {
                DisagreementContractLine.FieldsName.BalanceDisCont, DisagreementContractLine.FieldsName.BalanceDisContQuantity,
            };

            editableColumns.ForEach(c =>
            {
                viewNewItemDissCont.Columns[c].OptionsColumn.ReadOnly = !allowEdit;
                viewNewItemDissCont.Columns[c].OptionsColumn.AllowEdit = allowEdit;
            });

            chkAllItens.Enabled = allowEdit; //Só Habilita o checkBox se o usuario puder editar
            FormatColumnSel(allowEdit);

            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].OptionsColumn.ReadOnly = true;
        }

        //Permite edição quando o status do distrato for 1-Pendente ou 9-Pendente Correções
        private bool AllowUpdate()
        {
            // Shared by UpdateState and SetEditableColumnsFromView, so grid editability and change
            // tracking follow the same status rule.
            return _disagraeement.StatusEnum == ContractStatusEnum.PendingApproval ||
                   _disagraeement.StatusEnum == ContractStatusEnum.PendingCorrection;
        }

        /// <summary>
        /// Impede a edição das colunas de saldo e de parcelas conforme o tipo de faturamento da linha.
        /// </summary>
        private void viewNewItemDissCont_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The line is taken from the view's selection helper, not from the cell event
                // arguments.
                var focusedRow = viewNewItemDissCont.GetSelected<DisagreementContractLine>();
                if (viewNewItemDissCont.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.BalanceDisContQuantity ||
                   viewNewItemDissCont.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.BalanceDisCont)
                {
                    // Balances cannot be typed for lines billed by line value or by contract.
                    e.Cancel = focusedRow.IsBillingByLineValue() || focusedRow.IsBillingByContract();
                }
                if (viewNewItemDissCont.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.NInstallments)
                {
                    // The installments editor cannot be opened for lines billed by measurement;
                    // since these two checks test different columns, at most one applies.
                    e.Cancel = focusedRow.IsBillingByMeasurement();
                }
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Opens the installments form for the selected line, without blocking, using the type now
        /// chosen in cboType rather than the saved one.
        /// </summary>
        private void ShowInstallmentsForm(object sender, ButtonPressedEventArgs e)
        {
            var typeID = (DisagreementContractTypeEnum)cboType.Selected.Value.To<int>();
            var disagreementLine = viewNewItemDissCont.GetSelected<DisagreementContractLine>();

            // Read-only forms open the installments form in Ok mode; otherwise it opens in Update
            // mode.
            var persistStatus = IsInstallmentsFormReadOnly ? BoFormMode.Ok : BoFormMode.Update;
            var disagreementContractInstallmentForm = new DisagreementContractInstallmentForm(_disagraeement, disagreementLine, typeID, persistStatus);
            disagreementContractInstallmentForm.Show();
            // Because Show does not block, this handler runs later, whenever the user closes the
            // installments form.
            disagreementContractInstallmentForm.FormClosed += (s, args) =>
            {
                // The disagreement form may have been closed while the installments form was open;
                // its controls must not be touched then.
                if (IsDisposed)
                    return;

                viewNewItemDissCont.RefreshRow(viewNewItemDissCont.FocusedRowHandle);
                // The OK button moves to update mode only when the line has a record state other
                // than NoRecord, while the caption below is set to the update text in every case.
                if (disagreementLine.StateRecord != eState.NoRecord)
                    UpdateFormMode(comdOk, BoFormMode.Update);
                SetTextButtonTranslation(comdOk, BoFormMode.Update);
            };
        }
        #endregion

        #region Events

        /// <summary>
        /// Preenche os itens dos comboBox de Tipo e de Status
        /// </summary>
        /// <param name="dbContractOne">Banco usado para buscar os status.</param>
        private void FillComboControls(DBContractOne dbContractOne)
        {
            // A partial disagreement returned for correction is offered only the Partial type, so
            // it cannot become total; otherwise every type except None is offered.
            var cboTypeCollection = _disagraeement.IsPendingCorrection() && _disagraeement.IsPartial() ? DBContractOne.GetAll<DisagreementContractType>()
                                                 .Where(c => c.ID == DisagreementContractTypeEnum.Partial)
                                                 .ToDictionary(d => (object)d.ID.To<int>(), c => c.Description)
                                                 : DBContractOne.GetAll<DisagreementContractType>()
                                                 .Where(c => c.ID != DisagreementContractTypeEnum.None)
                                                 .ToDictionary(d => (object)d.ID.To<int>(), c => c.Description);

            // Partial's id is passed to the fill call as the combo's default value.
            cboType.FillValuesBy(cboTypeCollection, DisagreementContractTypeEnum.Partial.To<int>());

            // Status comes from the ContractStatus table; the combo is disabled in the designer
            // and only shows the bound value.
            cboStatus.FillValuesBy<ContractStatus>(dbContractOne,
                TableAdapterDomain<ContractStatusEnum>.FieldsName.ID,
                TableAdapterDomain<ContractStatusEnum>.FieldsName.Description, null);
        }

        /// <summary>
        /// Muda o estado do cboType, sempre que muda a opção do CboType
        /// </summary>
        private void CboType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Marks the disagreement and the selected line modified before the balances are reset.
            try
            {
                ChangeState();
                Setstatuscombo();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Seta se o combo de status do distrato será editado ou não conforme o tipo de distrato escolhido
        /// limpa todas as linhas para não gerar erro no processo de correção.
        /// </summary>
        private void Setstatuscombo()
        {
            // Switching to Total shows the warning, sets every line's balance to the full value,
            // marks all installments, locks the balance and Sel columns and ticks every line.
            // Switching to Partial zeroes the balances, clears the installments, unlocks the
            // columns and unticks every line.
            var isPartial = IsPartial();
            var distractType = (DisagreementContractTypeEnum)cboType.Selected.Value.To<int>();

            //Será Utilizado o serviço de parcela, mesmo que o modo de faturamento é ITM
            //Porque caso o usuario selecione Plano -> Item -> Parcial, será necessário
            //Desmarcar as parcelas que estão desiativas
            var serviceInstallment = new DisagreementContractLineInstallmentService();
            serviceInstallment.DisagreementContractType = distractType;
            if (!isPartial)
            {
                // The warning appears only when the chosen type is Total. The
                // balances are set to the full value in either case.
                if (distractType == DisagreementContractTypeEnum.Total)
                    MessageBox(Localizations.LanguageExtension.i18n("Ao selecionar a opção de distrato total você " +
                    "irá automaticamente optar por distratar todo o saldo do contrato incluindo parcelas que " +
                    "eventualmente estejam em aberto"), icon: MessageBoxIcon.Information);
                _disagraeement.SetTotalValueForBalanceDisCont();
                serviceInstallment.DistractAllInstallments(_disagraeement);
            }
            else
            {
                _disagraeement.SetValueZeroForBalanceDisCont();
                serviceInstallment.ClearDistractInstallments(_disagraeement);
            }

            // Unlike SetEditableColumnsFromView, only AllowEdit is changed here, so the balance
            // columns' ReadOnly flags set by status still apply.
            SetEditableCollumns(isPartial);
            SetSelectAll(!isPartial);

            viewNewItemDissCont.RefreshData();
        }

        /// <summary>
        /// Adiciona ou remove todos os itens
        /// </summary>
        /// <param name="select">Se true adiciona todos os itens</param>
        private void SetSelectAll(bool select)
        {
            // Setting Checked raises chkAllItens_CheckedChanged when the value actually changes,
            // which runs SetSelectAll once more with the same value; that second pass sets Checked
            // to an unchanged value, so no further event fires.
            chkAllItens.Checked = select;
            // Writes Sel on the model lines directly; the refresh that follows makes the grid show
            // the new ticks.
            _disagraeement.Lines.ForEach(c => c.Sel = select);
            viewNewItemDissCont.RefreshData();
            // Totals are recomputed from the new Sel flags, for example zero lines after Partial
            // unticks them all.
            FormatGridNewItemDissCont();
            //Modifica o estado para atualizar a tela
            UpdateFormMode(comdOk, BoFormMode.Update);
            SetTextButtonTranslation(comdOk, BoFormMode.Update);
        }

        /// <summary>
        /// Seta se a grid é editável
        /// </summary>
        /// <param name="isPartial"></param>
        private void SetEditableCollumns(bool isPartial = true)
        {
            // Partial opens chkAllItens, the Sel column and both balance columns; any other type
            // closes them. The default is true.
            chkAllItens.Enabled = isPartial;
            FormatColumnSel(isPartial);
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.BalanceDisCont].OptionsColumn.AllowEdit = isPartial;
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.BalanceDisContQuantity].OptionsColumn.AllowEdit = isPartial;
        }

        private void CreateChooseFromLists()
        {
            // Each helper pairs a code box with its description box and a lookup query under a
            // translated title: contracts by id and alternate number, then companies, then
            // business partners from the company database.
            var queryContract = new TableQuery(DBContractOne.CreateObject<Contract>());
            ChooseFromListHelper clf = new ChooseFromListHelper(
                txtContractId,
                txtAlternateNumber,
                queryContract,
                DI.Contracts.Contract.FieldsName.Id,
                DI.Contracts.Contract.FieldsName.AlternateNumber,
                Localizations.LanguageExtension.i18n("Contratos"));

            var querycompany = new TableQuery(DBContractOne.CreateObject<CompanySource>());
            clf = new ChooseFromListHelper(
                txtCompanyId,
                txtCompanyName,
                querycompany,
                DI.Settings.CompanySource.FieldsName.Id,
                DI.Settings.CompanySource.FieldsName.CompanyName,
                Localizations.LanguageExtension.i18n("Empresas"));

            var queryClient = new TableQuery(new BusinessPartner(Program.GetCompanyDb()));
            ChooseFromListHelper clfBpCode = new ChooseFromListHelper(
                txtCardCode,
                txtCardName,
                queryClient,
                BusinessPartner.FieldsName.CardCode,
                BusinessPartner.FieldsName.CardName,
                Localizations.LanguageExtension.i18n("Clientes"));
        }

        private void FormatDefaultReason()
        {
            // Only reasons registered for the DisagreementCreate place are offered.
            var query = _defaultReasonService.GetDefaultReasonsQuery(new List<DefaultReasonPlaceEnum> { DefaultReasonPlaceEnum.DisagreementCreate });
            var choose = new ChooseFromListHelper(txtDefaultReasonId,
                                                  txtDefaultReasonDesc,
                                                  query,
                                                  DI.Settings.DefaultReasons.DefaultReason.FieldsName.Id,
                                                  DI.Settings.DefaultReasons.DefaultReason.FieldsName.Reason,
                                                  "Motivos Padrões");
            // The chooser shows the Id and Reason columns.
            choose.VisbleColumns.Add(DI.Settings.DefaultReasons.DefaultReason.FieldsName.Id);
            choose.VisbleColumns.Add(DI.Settings.DefaultReasons.DefaultReason.FieldsName.Reason);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes with Cancel and no save; in-memory changes to _disagraeement are not undone
            // here.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Realiza a operação de salvar no banco de dados, conforme o estado do método de correção.
        /// </summary>
        private void comdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The record state picks the path: Created adds, Modified updates, NoRecord closes
                // without saving, and any other state leaves the form open and does nothing.
                switch (_disagraeement.StateRecord)
                {
                case eState.Created:
                    // Header control values are copied into the model before validation and
                    // saving.
                    _bind.FillClass(_disagraeement);
                    var addMessage = Localizations.LanguageExtension.i18n("Deseja salvar o distrato da(s) linha(s) do contrato?{0}" +
                                                                         "Serão salvas apenas as linhas selecionadas!", Environment.NewLine);
                    // Declining returns before the cursor changes; the finally block still
                    // restores the default cursor.
                    if (!ConfirmProcess(addMessage)) return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    // Can throw when no line is ticked, and otherwise keeps only the ticked lines
                    // on a new disagreement.
                    ValidateSelectedRows();
                    // Complete is reached only when the service call returns; if it throws, the
                    // using block disposes the transaction without it.
                    using (TransManager tran = TransManager.GetTrans("default"))
                    {
                        _disagreementContractService.AddDisagreementContract(_disagraeement);
                        tran.Complete();
                    }
                    // Marks the model as a stored record once the transaction has been completed.
                    _disagraeement.SetToDatabaseRecord();
                    Close();
                    break;

                case eState.Modified:
                    // No line filter runs on this path, so the update receives the full Lines
                    // list, ticked or not.
                    _bind.FillClass(_disagraeement);
                    var updateMessage = Localizations.LanguageExtension.i18n("Deseja salvar o distrato da(s) linha(s) do contrato?{0}" +
                                                                            "Todas as linhas modificadas serão atualizadas!", Environment.NewLine);
                    if (!ConfirmProcess(updateMessage)) return;
                    CursorHelper.SetCursor(this, Cursors.WaitCursor);
                    using (TransManager tran = TransManager.GetTrans("default"))
                    {
                        _disagreementContractService.UpdateDisagreementContract(_disagraeement);
                        tran.Complete();
                    }
                    _disagraeement.SetToDatabaseRecord();
                    Close();
                    break;

                // Nothing was changed, so the form closes without asking.
                case eState.NoRecord:
                    Close();
                    break;
                }
            }
            catch (Exception exception)
            {
                // Any failure shows the error and keeps the form open so the user can correct and
                // retry.
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(exception);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Formata as labels de currency
        /// </summary>
        private void FormatCurrencyLabels()
        {
            // Replaces the last word of the line balance caption with the currency in brackets;
            // for a caption "Line Balance (BRL)" and currency "USD" the split gives three words,
            // the last is dropped and the result is "Line Balance (USD)". The last word is
            // replaced whatever it holds.
            var currencyLabel = string.IsNullOrEmpty(_currency) ? "R$" : _currency;

            // The caption is changed only when FormatGrid created the LineTotalBalance column.
            if (viewNewItemDissCont.Columns[ContractLineAbstract.FieldsName.LineTotalBalance] != null)
            {
                var lineTotalBalanceList = ContractLineAbstract.FieldsDescription.LineTotalBalance.Split(' ').ToList();
                var removerMoeda = lineTotalBalanceList.LastOrDefault();
                lineTotalBalanceList.Remove(removerMoeda);
                lineTotalBalanceList.Add($"({currencyLabel})");
                viewNewItemDissCont.Columns[ContractLineAbstract.FieldsName.LineTotalBalance].Caption = string.Join(" ", lineTotalBalanceList.ToArray());
            }
        }

        /// <summary>
        /// Formata os decimal places das colunas e da interface
        /// </summary>
        private void FormatDecimalPlaces()
        {
            // Formatação de decimal places para n6, pois no caso das colunas não é um padrão estabelcido pelo manager
            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisCont,
                                                         DisagreementContractLine.FieldsName.BalanceDisContQuantity,
                                                         DisagreementContractLine.FieldsName.BalanceDisContTotal);
        }

        /// <summary>
        /// Muda a situação da tela sempre que o usuário modifica algum campo.
        /// </summary>
        private void ChangeState()
        {
            // The disagreement is always marked modified, and the line only when the selection
            // helper returns one; unlike UpdateState this does not check AllowUpdate.
            _disagraeement.SetModifyState();
            var selectedRow = viewNewItemDissCont.GetSelected<DisagreementContractLine>();
            if (selectedRow == null) return;
            selectedRow.SetModifyState();
        }

        /// <summary>
        /// Informa se o tipo do distrato selecionado é parcial.
        /// </summary>
        /// <returns><see cref="bool"/></returns>
        private bool IsPartial()
        {
            // Reads the type now chosen in the combo, not the one stored on the disagreement.
            var selectedDistratType = (DisagreementContractTypeEnum)cboType.Selected.Value.To<int>();
            return selectedDistratType == DisagreementContractTypeEnum.Partial;
        }

        /// <summary>
        /// Faz a marcação de todos os itens da visão do distrato.
        /// </summary>
        private void chkAllItens_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Errors here are shown in a dialog, not on the status bar.
                SetSelectAll(chkAllItens.Checked);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Formata a coluna Sel para que o usuário possar fazer a seleção e/ou seleção parcial.
        /// </summary>
        /// <param name="edit">Se true, habilitar a coluna de selecionar tudo</param>
        private void FormatColumnSel(bool edit)
        {
            // AllowEdit and ReadOnly move together, so the Sel column is either fully editable or
            // fully locked.
            viewNewItemDissCont.Columns["Sel"].OptionsColumn.AllowEdit = edit;
            viewNewItemDissCont.Columns["Sel"].OptionsColumn.ReadOnly = !edit;
        }

        /// <summary>
        /// Verifica se o método de correção tem pelo menos uma linha selecionada.
        /// </summary>
        private void ValidateSelectedRows()
        {
            // The setting is read on every save.
            DI.Settings.Setting ParamConfig = DI.Settings.Setting.GetSetting();
            var  lines = _disagraeement.Lines.Where(c => c.Sel);

            // No ticked line is accepted only when the CloseCntWhenAddConclusionDisag setting is
            // on.
            if (lines.IsEmpty() && !ParamConfig.CloseCntWhenAddConclusionDisag)
                throw new Exception(Localizations.LanguageExtension.i18n("Não há nenhuma linha selecionada"));
            // For a new disagreement the unticked lines are dropped before saving: five lines with
            // two ticked leave two in Lines. The deferred query is evaluated here by ToList.
            if (Verify.IsEqualStateRecord(_disagraeement, eState.Created))
                _disagraeement.Lines = lines.ToList();
        }

        private bool ConfirmProcess(string message)
        {
            // True only when the user answers Yes.
            return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void SetFormViewMode()
        {
            // When the form cannot be edited, header inputs are disabled and every grid column is
            // locked, then NInstallments and ItemCode get AllowEdit with ReadOnly so their buttons
            // can still be clicked while their values cannot change.
            if (NotEditForm())
            {
                // Makes ShowInstallmentsForm open the installments form in Ok mode.
                IsInstallmentsFormReadOnly = true;

                cboType.Enabled = false;
                cboDateDisagreement.Enabled = false;
                txtComments.Enabled = false;
                txtDefaultReasonId.Enabled = txtDefaultReasonDesc.Enabled = false;

                SetEditableCollumns(false);
                viewNewItemDissCont.SetAllEditable(false);
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].OptionsColumn.AllowEdit = true;
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].OptionsColumn.ReadOnly = true;
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            }
        }

        /// <summary>
        /// Verifica se o usuario pode editar o formulario
        /// </summary>
        /// <returns></returns>
        private bool NotEditForm()
        {
            // Read-only when pending approval and already stored (not Created), or when approved,
            // disapproved or canceled. A new disagreement pending approval and one pending
            // correction stay editable.
            return (_disagraeement.IsPendingApproval() && !Verify.IsEqualStateRecord(_disagraeement, eState.Created)) ||
                 _disagraeement.IsApproved() || _disagraeement.IsDisaproved() || _disagraeement.IsCanceled();
        }

        #endregion

        private void buttonNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                CreateAttachFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                // The wait cursor is reset whether the attachment was added, cancelled or failed.
                Cursor.Current = Cursors.Default;
            }
        }

        private void CreateAttachFile()
        {
            // An attachment can only be added to a focused document.
            var docFocused = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (docFocused == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Selecione um documento"));
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                var filewdocumentAttachment = DBContractOne.CreateObject<DisagreementContractDocumentAttach>();
                // The whole file is read into memory before its size is checked.
                var fileAttach = File.ReadAllBytes(dialog.FileName);
                _fileHelper.ValidFileLenght(fileAttach.Length, 100); //Limite de 100 Mb
                // Bytes are kept as an in-memory stream; the name and extension come from the
                // path, so a chosen file named termo.pdf gives "termo.pdf" and ".pdf".
                filewdocumentAttachment.Archive = new MemoryStream(fileAttach);
                filewdocumentAttachment.FileName = Path.GetFileName(dialog.FileName);
                filewdocumentAttachment.ExtensionFile = Path.GetExtension(dialog.FileName);
                // Adding to the focused document's list and marking both document and disagreement
                // modified lets the save pick up the new attachment.
                docFocused.Attachments.Add(filewdocumentAttachment);
                docFocused.SetModifyState();
                _disagraeement.SetModifyState();
            }
            // The grids are refreshed even when the file dialog was cancelled.
            gridViewDoc.RefreshData();
            FillAttachments();
        }

        private void buttonRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveAttachFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void RemoveAttachFile()
        {
            // Both a document and one of its attachments must be focused before anything is
            // removed.
            var docFocused = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (docFocused == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Selecione um documento"));

            var fileFocused = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
            if (fileFocused == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Selecione um anexo"));

            var message = Localizations.LanguageExtension.i18n("Deseja realmente remover o documento?");
            if (!FormHelper.UserConfirm(this, message))
                return;

            // An attachment never saved is taken out of the list; a stored one is flagged Removed
            // so the save can delete it, and the row filter hides it meanwhile.
            if (fileFocused.StateRecord == eState.Created)
                docFocused.Attachments.Remove(fileFocused);
            else
                fileFocused.StateRecord = eState.Removed;

            // The parent document and the disagreement are marked modified in both cases.
            docFocused.SetModifyState();
            _disagraeement.SetModifyState();
            gridViewDoc.RefreshData();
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
        /// Saves the focused attachment to a path the user picks.
        /// </summary>
        private void OpenFile()
        {
            var fileFocused = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
            if (fileFocused == null)
            {
                throw new Exception(Localizations.LanguageExtension.i18n("Selecione um anexo"));
            }

            Archive archive = null;
            // Every path looks up the Archive by ArchiveId first. For an attachment with no stored
            // archive the lookup gives an empty Archive, not null, so its in-memory bytes are used.
            archive = DBContractOne.GetByKey<Archive>(fileFocused.ArchiveId);

            if (archive == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Arquivo não encontrado"));

            // The save dialog filter allows only the attachment's own extension; ".pdf" gives
            // "Anexo|*.pdf".
            var fileExtensions = $"Anexo|*{fileFocused.ExtensionFile}";
            SaveFileDialog saveFileDialog = new SaveFileDialog() { Filter = fileExtensions, DefaultExt = fileFocused.ExtensionFile };

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // An unchanged stored attachment is written from the archive read above; any other
                // state is written from the attachment's own in-memory stream.
                if (fileFocused.StateRecord == eState.NoRecord)
                {
                    File.WriteAllBytes(saveFileDialog.FileName, archive.File.ToArray());
                }
                else
                {
                    File.WriteAllBytes(saveFileDialog.FileName, fileFocused.Archive.ToArray());
                }
                ShowSucessfullMessage(Localizations.LanguageExtension.i18n("Operação realizada com sucesso."));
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
        /// Writes the archive bytes to a temporary file and opens it with the program the system
        /// associates with that extension.
        /// </summary>
        private void ViewFile()
        {
            var fileFocused = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
            if (fileFocused == null)
            {
                throw new Exception(Localizations.LanguageExtension.i18n("Selecione um anexo"));
            }

            Archive archive = null;
            archive = DBContractOne.GetByKey<Archive>(fileFocused.ArchiveId);

            if (archive == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Arquivo não encontrado"));

            // GetTempFileName creates an empty .tmp file; the name is then given the attachment's
            // extension, so tmpAB12.tmp becomes tmpAB12.pdf, and the empty .tmp file is deleted
            // before the bytes are written under the new name.
            var fileName = Path.GetTempFileName();
            var newFileName = Path.ChangeExtension(fileName, fileFocused.ExtensionFile);
            File.Delete(fileName);
            File.WriteAllBytes(newFileName, archive.File.ToArray());
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(newFileName);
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
        /// Appends a new document row and rebinds the grid so the row shows at once.
        /// </summary>
        private void AddDocument()
        {
            var doc = DBContractOne.CreateObject<DisagreementContractDocument>();
            _disagraeement.Documents.Add(doc);
            FillGridDocuments();
            // Marks the disagreement modified so OK takes the path that saves documents.
            _disagraeement.SetModifyState();
        }

        private void buttonRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveDocument();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void RemoveDocument()
        {
            // A document must be focused, and the user must confirm, before it is removed.
            var docFocused = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (docFocused == null)
                throw new Exception(Localizations.LanguageExtension.i18n("Selecione uma linha"));

            var message = Localizations.LanguageExtension.i18n("Deseja realmente remover o documento?");
            if (!FormHelper.UserConfirm(this, message))
                return;

            // A document never saved is dropped from the list; a stored one is flagged Removed so
            // the save can delete it, and the row filter hides it meanwhile.
            if (docFocused.StateRecord == eState.Created)
                _disagraeement.Documents.Remove(docFocused);
            else
                docFocused.StateRecord = eState.Removed;

            _disagraeement.SetModifyState();
            // Refreshing reapplies the row filter, which hides a document just flagged Removed.
            gridViewDoc.RefreshData();
        }

        #region Translations
        public void SetAllText()
        {
            // Each call translates the text of one control, starting with the form's own caption.
            this.SetText();
            lblAttach.SetText();
            gridViewAtach.SetGroupPanelText();
            visualizarArquivoToolStripMenuItem.SetText();
            abrirArquivoToolStripMenuItem.SetText();
            buttonNewAttachFile.SetText();
            buttonRemoveAttachFile.SetText();
            staticText11.SetText();
            buttonNewDoc.SetText();
            buttonRemoveDoc.SetText();
            gridViewDoc.SetGroupPanelText();
            pageDocument.SetText();
            pagContent.SetText();
            chkAllItens.SetText();
            commentStatic.SetText();
            comdOk.SetText();
            cmdCancel.SetText();
            typeStatic.SetText();
            staticText3.SetText();
            staticText4.SetText();
            lblCardCode.SetText();
            lblCompany.SetText();
            lblAlternateNumber.SetText();
            lblContractId.SetText();
            lbDefaultReasonId.SetText();

            // The designer's day/month/year pattern is replaced by the date format for the current
            // culture's name.
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            cboDateDisagreement.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(culture);
        }

        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            // Find shares the Update caption, and View uses "&Ok" where Ok uses "&OK".
            switch (pBoFormMode)
            {
            case BoFormMode.Ok:
                pButton.Text = Localizations.LanguageExtension.i18n("&OK");
                break;

            case BoFormMode.Add:
                pButton.Text = Localizations.LanguageExtension.i18n("&Inserir");
                break;

            case BoFormMode.Update:
                pButton.Text = Localizations.LanguageExtension.i18n("&Atualizar");
                break;

            case BoFormMode.Find:
                pButton.Text = Localizations.LanguageExtension.i18n("&Atualizar");
                break;

            case BoFormMode.View:
                pButton.Text = Localizations.LanguageExtension.i18n("&Ok");
                break;
            }
        }
        #endregion

        /// <summary>
        /// Fires after a value is posted, so the footer totals reflect a new tick or balance
        /// straight away.
        /// </summary>
        private void viewNewItemDissCont_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            FormatGridNewItemDissCont();
        }

        #region Designer

        /// <summary>
        /// Releases the components container, which owns the attachment context menu, before the
        /// base form is disposed.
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
        /// Creates and lays out every control; the button, checkbox, context menu and lines grid
        /// handlers are wired here, while the document and attachment grid handlers are wired in
        /// FormatDocs and FormatAttach.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtCardName = new Obberel.UI.EditTextButton();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.txtAlternateNumber = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContractId = new Obberel.UI.StaticText();
            this.lblAlternateNumber = new Obberel.UI.StaticText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.staticText4 = new Obberel.UI.StaticText();
            this.cboDateDisagreement = new Obberel.UI.EditDateTime();
            this.staticText3 = new Obberel.UI.StaticText();
            this.cboType = new Obberel.UI.ComboBox();
            this.typeStatic = new Obberel.UI.StaticText();
            this.txtComments = new Obberel.UI.EditMemo();
            this.cmdCancel = new Obberel.UI.Button();
            this.comdOk = new Obberel.UI.Button();
            this.commentStatic = new Obberel.UI.StaticText();
            this.chkAllItens = new Obberel.UI.CheckBox();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.pagContent = new DevExpress.XtraTab.XtraTabPage();
            this.grdNewItemDissCont = new Obberel.UI.DataGrid();
            this.viewNewItemDissCont = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pageDocument = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridDoc = new Obberel.UI.DataGrid();
            this.gridViewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonRemoveDoc = new Obberel.UI.Button();
            this.buttonNewDoc = new Obberel.UI.Button();
            this.staticText11 = new Obberel.UI.StaticText();
            this.buttonRemoveAttachFile = new Obberel.UI.Button();
            this.buttonNewAttachFile = new Obberel.UI.Button();
            this.gridAttach = new Obberel.UI.DataGrid();
            this.contextMenuStripAttach = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.abrirArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualizarArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblAttach = new Obberel.UI.StaticText();
            this.txtDefaultReasonId = new Obberel.UI.EditText();
            this.txtDefaultReasonDesc = new Obberel.UI.EditTextButton();
            this.lbDefaultReasonId = new Obberel.UI.StaticText();
            this.lnkDefaultReasonId = new Obberel.UI.LinkedButton();
            this.editTxtPrcUnitario = new Obberel.UI.EditText();
            this.txtTotalPrcU = new Obberel.UI.StaticText();
            this.txtTotalLine = new Obberel.UI.EditText();
            this.staticText5 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pagContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNewItemDissCont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewNewItemDissCont)).BeginInit();
            this.pageDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).BeginInit();
            this.contextMenuStripAttach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTxtPrcUnitario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalLine.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Enabled = false;
            this.txtCardCode.Location = new System.Drawing.Point(125, 41);
            this.txtCardCode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(97, 17);
            this.txtCardCode.TabIndex = 47;
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Enabled = false;
            this.txtCardName.Location = new System.Drawing.Point(225, 41);
            this.txtCardName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(250, 17);
            this.txtCardName.TabIndex = 48;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(225, 23);
            this.txtCompanyName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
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
            this.txtCompanyName.Size = new System.Drawing.Size(250, 17);
            this.txtCompanyName.TabIndex = 46;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(125, 23);
            this.txtCompanyId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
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
            this.txtCompanyId.Size = new System.Drawing.Size(97, 17);
            this.txtCompanyId.TabIndex = 45;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            this.txtAlternateNumber.Enabled = false;
            this.txtAlternateNumber.Location = new System.Drawing.Point(313, 5);
            this.txtAlternateNumber.Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AutoHeight = false;
            this.txtAlternateNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Size = new System.Drawing.Size(162, 17);
            this.txtAlternateNumber.TabIndex = 44;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(102, 6);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(16, 14);
            this.lnkContract.TabIndex = 53;
            this.lnkContract.Text = "lnkContract";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtContractId.Enabled = false;
            this.txtContractId.Location = new System.Drawing.Point(125, 5);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(97, 17);
            this.txtContractId.TabIndex = 43;
            // 
            // lblContractId
            // 
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblContractId.LinkedTo = this.txtContractId;
            this.lblContractId.Location = new System.Drawing.Point(9, 5);
            this.lblContractId.Name = "lblContractId";
            this.lblContractId.Size = new System.Drawing.Size(116, 17);
            this.lblContractId.TabIndex = 52;
            this.lblContractId.Text = "Nº do Contrato";
            // 
            // lblAlternateNumber
            // 
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            this.lblAlternateNumber.Location = new System.Drawing.Point(225, 5);
            this.lblAlternateNumber.Name = "lblAlternateNumber";
            this.lblAlternateNumber.Size = new System.Drawing.Size(88, 17);
            this.lblAlternateNumber.TabIndex = 51;
            this.lblAlternateNumber.Text = "Nº Alternativo";
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(8, 23);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(117, 17);
            this.lblCompany.TabIndex = 49;
            this.lblCompany.Text = "Empresa";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(8, 41);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(117, 17);
            this.lblCardCode.TabIndex = 50;
            this.lblCardCode.Text = "Cliente";
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(663, 3);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboStatus.Size = new System.Drawing.Size(97, 17);
            this.cboStatus.TabIndex = 67;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText4.LinkedTo = this.cboStatus;
            this.staticText4.Location = new System.Drawing.Point(574, 3);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(89, 17);
            this.staticText4.TabIndex = 66;
            this.staticText4.Text = "Status";
            // 
            // cboDateDisagreement
            // 
            this.cboDateDisagreement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDateDisagreement.DataSourceInformation = null;
            this.cboDateDisagreement.EditValue = null;
            this.cboDateDisagreement.Location = new System.Drawing.Point(663, 21);
            this.cboDateDisagreement.Name = "cboDateDisagreement";
            this.cboDateDisagreement.Properties.Appearance.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cboDateDisagreement.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboDateDisagreement.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.cboDateDisagreement.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.cboDateDisagreement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDateDisagreement.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cboDateDisagreement.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.cboDateDisagreement.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.cboDateDisagreement.Properties.Mask.ShowPlaceHolders = false;
            this.cboDateDisagreement.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.cboDateDisagreement.Size = new System.Drawing.Size(97, 20);
            this.cboDateDisagreement.TabIndex = 65;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText3.LinkedTo = this.cboDateDisagreement;
            this.staticText3.Location = new System.Drawing.Point(574, 21);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(89, 20);
            this.staticText3.TabIndex = 64;
            this.staticText3.Text = "Data do Distrato";
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboType.DataSourceInformation = null;
            this.cboType.Location = new System.Drawing.Point(663, 42);
            this.cboType.Name = "cboType";
            this.cboType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboType.Properties.Appearance.Options.UseFont = true;
            this.cboType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboType.Properties.AutoHeight = false;
            this.cboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboType.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboType.Size = new System.Drawing.Size(97, 17);
            this.cboType.TabIndex = 62;
            this.cboType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // typeStatic
            // 
            this.typeStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.typeStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.typeStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.typeStatic.LinkedTo = this.cboType;
            this.typeStatic.Location = new System.Drawing.Point(574, 42);
            this.typeStatic.Name = "typeStatic";
            this.typeStatic.Size = new System.Drawing.Size(89, 17);
            this.typeStatic.TabIndex = 63;
            this.typeStatic.Text = "Tipo do distrato";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(101, 379);
            this.txtComments.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(338, 54);
            this.txtComments.TabIndex = 70;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(91, 455);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 69;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // comdOk
            // 
            this.comdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comdOk.Location = new System.Drawing.Point(10, 455);
            this.comdOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comdOk.Name = "comdOk";
            this.comdOk.Size = new System.Drawing.Size(75, 23);
            this.comdOk.TabIndex = 68;
            this.comdOk.Text = "Ok";
            this.comdOk.Click += new System.EventHandler(this.comdOk_Click);
            // 
            // commentStatic
            // 
            this.commentStatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commentStatic.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commentStatic.LinkedTo = this.txtComments;
            this.commentStatic.Location = new System.Drawing.Point(10, 379);
            this.commentStatic.Name = "commentStatic";
            this.commentStatic.Size = new System.Drawing.Size(91, 54);
            this.commentStatic.TabIndex = 72;
            this.commentStatic.Text = "Observações";
            // 
            // chkAllItens
            // 
            this.chkAllItens.AutoSize = true;
            this.chkAllItens.DataSourceInformation = null;
            this.chkAllItens.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllItens.Location = new System.Drawing.Point(13, 81);
            this.chkAllItens.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkAllItens.Name = "chkAllItens";
            this.chkAllItens.Size = new System.Drawing.Size(145, 17);
            this.chkAllItens.TabIndex = 73;
            this.chkAllItens.Text = "Selecionar todos os itens";
            this.chkAllItens.UseVisualStyleBackColor = true;
            this.chkAllItens.CheckedChanged += new System.EventHandler(this.chkAllItens_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(13, 102);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pagContent;
            this.tabControl1.Size = new System.Drawing.Size(749, 267);
            this.tabControl1.TabIndex = 74;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pagContent,
            this.pageDocument});
            // 
            // pagContent
            // 
            this.pagContent.Controls.Add(this.grdNewItemDissCont);
            this.pagContent.Name = "pagContent";
            this.pagContent.Size = new System.Drawing.Size(742, 240);
            this.pagContent.Text = "Conteúdo";
            // 
            // grdNewItemDissCont
            // 
            this.grdNewItemDissCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNewItemDissCont.DontSavePosition = false;
            this.grdNewItemDissCont.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdNewItemDissCont.Location = new System.Drawing.Point(0, 0);
            this.grdNewItemDissCont.MainView = this.viewNewItemDissCont;
            this.grdNewItemDissCont.Name = "grdNewItemDissCont";
            this.grdNewItemDissCont.Size = new System.Drawing.Size(742, 240);
            this.grdNewItemDissCont.TabIndex = 72;
            this.grdNewItemDissCont.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewNewItemDissCont});
            // 
            // viewNewItemDissCont
            // 
            this.viewNewItemDissCont.GridControl = this.grdNewItemDissCont;
            this.viewNewItemDissCont.Name = "viewNewItemDissCont";
            this.viewNewItemDissCont.OptionsDetail.EnableMasterViewMode = false;
            this.viewNewItemDissCont.OptionsHint.ShowFooterHints = false;
            this.viewNewItemDissCont.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.viewNewItemDissCont.OptionsSelection.MultiSelect = true;
            this.viewNewItemDissCont.OptionsView.ColumnAutoWidth = false;
            this.viewNewItemDissCont.OptionsView.ShowFooter = true;
            this.viewNewItemDissCont.OptionsView.ShowGroupPanel = false;
            this.viewNewItemDissCont.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewNewItemDissCont_CellValueChanged);
            // 
            // pageDocument
            // 
            this.pageDocument.Controls.Add(this.spliContainer1);
            this.pageDocument.Name = "pageDocument";
            this.pageDocument.Size = new System.Drawing.Size(742, 240);
            this.pageDocument.Text = "Documentos";
            // 
            // spliContainer1
            // 
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridDoc);
            this.spliContainer1.Panel1.Controls.Add(this.buttonRemoveDoc);
            this.spliContainer1.Panel1.Controls.Add(this.buttonNewDoc);
            this.spliContainer1.Panel1.Controls.Add(this.staticText11);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.buttonRemoveAttachFile);
            this.spliContainer1.Panel2.Controls.Add(this.buttonNewAttachFile);
            this.spliContainer1.Panel2.Controls.Add(this.gridAttach);
            this.spliContainer1.Panel2.Controls.Add(this.lblAttach);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(742, 240);
            this.spliContainer1.SplitterPosition = 375;
            this.spliContainer1.TabIndex = 6;
            this.spliContainer1.Text = "spliContainer4";
            // 
            // gridDoc
            // 
            this.gridDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDoc.DontSavePosition = false;
            this.gridDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDoc.Location = new System.Drawing.Point(3, 20);
            this.gridDoc.MainView = this.gridViewDoc;
            this.gridDoc.Name = "gridDoc";
            this.gridDoc.Size = new System.Drawing.Size(352, 188);
            this.gridDoc.TabIndex = 7;
            this.gridDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDoc});
            // 
            // gridViewDoc
            // 
            this.gridViewDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.GridControl = this.gridDoc;
            this.gridViewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewDoc.Name = "gridViewDoc";
            this.gridViewDoc.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewDoc.OptionsCustomization.AllowFilter = false;
            this.gridViewDoc.OptionsCustomization.AllowGroup = false;
            this.gridViewDoc.OptionsCustomization.AllowSort = false;
            this.gridViewDoc.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDoc.OptionsView.ColumnAutoWidth = false;
            this.gridViewDoc.OptionsView.ShowGroupPanel = false;
            // 
            // buttonRemoveDoc
            // 
            this.buttonRemoveDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveDoc.Location = new System.Drawing.Point(280, 214);
            this.buttonRemoveDoc.Name = "buttonRemoveDoc";
            this.buttonRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveDoc.TabIndex = 6;
            this.buttonRemoveDoc.Text = "Remover";
            this.buttonRemoveDoc.Click += new System.EventHandler(this.buttonRemoveDoc_Click);
            // 
            // buttonNewDoc
            // 
            this.buttonNewDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewDoc.Location = new System.Drawing.Point(199, 214);
            this.buttonNewDoc.Name = "buttonNewDoc";
            this.buttonNewDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonNewDoc.TabIndex = 5;
            this.buttonNewDoc.Text = "Novo";
            this.buttonNewDoc.Click += new System.EventHandler(this.buttonNewDoc_Click);
            // 
            // staticText11
            // 
            this.staticText11.Dock = System.Windows.Forms.DockStyle.Top;
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText11.LinkedTo = null;
            this.staticText11.Location = new System.Drawing.Point(0, 0);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(375, 17);
            this.staticText11.TabIndex = 4;
            this.staticText11.Text = "Documentos do Distrato";
            // 
            // buttonRemoveAttachFile
            // 
            this.buttonRemoveAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveAttachFile.Location = new System.Drawing.Point(271, 214);
            this.buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            this.buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveAttachFile.TabIndex = 9;
            this.buttonRemoveAttachFile.Text = "Remover";
            this.buttonRemoveAttachFile.Click += new System.EventHandler(this.buttonRemoveAttachFile_Click);
            // 
            // buttonNewAttachFile
            // 
            this.buttonNewAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewAttachFile.Location = new System.Drawing.Point(190, 214);
            this.buttonNewAttachFile.Name = "buttonNewAttachFile";
            this.buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonNewAttachFile.TabIndex = 8;
            this.buttonNewAttachFile.Text = "Novo";
            this.buttonNewAttachFile.Click += new System.EventHandler(this.buttonNewAttachFile_Click);
            // 
            // gridAttach
            // 
            this.gridAttach.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAttach.ContextMenuStrip = this.contextMenuStripAttach;
            this.gridAttach.DontSavePosition = false;
            this.gridAttach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAttach.Location = new System.Drawing.Point(0, 20);
            this.gridAttach.MainView = this.gridViewAtach;
            this.gridAttach.Name = "gridAttach";
            this.gridAttach.Size = new System.Drawing.Size(346, 188);
            this.gridAttach.TabIndex = 7;
            this.gridAttach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAtach});
            // 
            // contextMenuStripAttach
            // 
            this.contextMenuStripAttach.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirArquivoToolStripMenuItem,
            this.visualizarArquivoToolStripMenuItem});
            this.contextMenuStripAttach.Name = "contextMenuStrip1";
            this.contextMenuStripAttach.Size = new System.Drawing.Size(167, 48);
            // 
            // abrirArquivoToolStripMenuItem
            // 
            this.abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            this.abrirArquivoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.abrirArquivoToolStripMenuItem.Text = "Salvar arquivo";
            this.abrirArquivoToolStripMenuItem.Click += new System.EventHandler(this.abrirArquivoToolStripMenuItem_Click);
            // 
            // visualizarArquivoToolStripMenuItem
            // 
            this.visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
            this.visualizarArquivoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
            this.visualizarArquivoToolStripMenuItem.Click += new System.EventHandler(this.visualizarArquivoToolStripMenuItem_Click);
            // 
            // gridViewAtach
            // 
            this.gridViewAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.gridViewAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewAtach.GridControl = this.gridAttach;
            this.gridViewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewAtach.Name = "gridViewAtach";
            this.gridViewAtach.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAtach.OptionsCustomization.AllowFilter = false;
            this.gridViewAtach.OptionsCustomization.AllowGroup = false;
            this.gridViewAtach.OptionsCustomization.AllowSort = false;
            this.gridViewAtach.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewAtach.OptionsView.ColumnAutoWidth = false;
            this.gridViewAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAttach
            // 
            this.lblAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAttach.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblAttach.LinkedTo = null;
            this.lblAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(361, 17);
            this.lblAttach.TabIndex = 6;
            this.lblAttach.Text = "Anexos do Distrato";
            // 
            // txtDefaultReasonId
            // 
            this.txtDefaultReasonId.DataSourceInformation = null;
            this.txtDefaultReasonId.Location = new System.Drawing.Point(125, 59);
            this.txtDefaultReasonId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDefaultReasonId.Name = "txtDefaultReasonId";
            this.txtDefaultReasonId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDefaultReasonId.Properties.Appearance.Options.UseFont = true;
            this.txtDefaultReasonId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDefaultReasonId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AutoHeight = false;
            this.txtDefaultReasonId.Properties.DisplayFormat.FormatString = "f0";
            this.txtDefaultReasonId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonId.Properties.EditFormat.FormatString = "f0";
            this.txtDefaultReasonId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonId.Size = new System.Drawing.Size(97, 17);
            this.txtDefaultReasonId.TabIndex = 75;
            // 
            // txtDefaultReasonDesc
            // 
            this.txtDefaultReasonDesc.DataSourceInformation = null;
            this.txtDefaultReasonDesc.Location = new System.Drawing.Point(225, 59);
            this.txtDefaultReasonDesc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDefaultReasonDesc.Name = "txtDefaultReasonDesc";
            this.txtDefaultReasonDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDefaultReasonDesc.Properties.Appearance.Options.UseFont = true;
            this.txtDefaultReasonDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AutoHeight = false;
            this.txtDefaultReasonDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDefaultReasonDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtDefaultReasonDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonDesc.Properties.EditFormat.FormatString = "f0";
            this.txtDefaultReasonDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonDesc.Size = new System.Drawing.Size(250, 17);
            this.txtDefaultReasonDesc.TabIndex = 76;
            // 
            // lbDefaultReasonId
            // 
            this.lbDefaultReasonId.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDefaultReasonId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lbDefaultReasonId.LinkedTo = this.txtDefaultReasonId;
            this.lbDefaultReasonId.Location = new System.Drawing.Point(8, 59);
            this.lbDefaultReasonId.Name = "lbDefaultReasonId";
            this.lbDefaultReasonId.Size = new System.Drawing.Size(117, 17);
            this.lbDefaultReasonId.TabIndex = 77;
            this.lbDefaultReasonId.Text = "Motivo Padrão";
            // 
            // lnkDefaultReasonId
            // 
            this.lnkDefaultReasonId.LinkedTo = this.txtContractId;
            this.lnkDefaultReasonId.Location = new System.Drawing.Point(103, 62);
            this.lnkDefaultReasonId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lnkDefaultReasonId.Name = "lnkDefaultReasonId";
            this.lnkDefaultReasonId.Size = new System.Drawing.Size(14, 10);
            this.lnkDefaultReasonId.TabIndex = 78;
            this.lnkDefaultReasonId.Text = "linkedButton1";
            // 
            // editTxtPrcUnitario
            // 
            this.editTxtPrcUnitario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editTxtPrcUnitario.DataSourceInformation = null;
            this.editTxtPrcUnitario.DataType = Obberel.UI.BoDataType.dt_PRICE;
            this.editTxtPrcUnitario.Enabled = false;
            this.editTxtPrcUnitario.Location = new System.Drawing.Point(678, 381);
            this.editTxtPrcUnitario.Name = "editTxtPrcUnitario";
            this.editTxtPrcUnitario.Properties.AllowMouseWheel = false;
            this.editTxtPrcUnitario.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTxtPrcUnitario.Properties.Appearance.Options.UseFont = true;
            this.editTxtPrcUnitario.Properties.Appearance.Options.UseTextOptions = true;
            this.editTxtPrcUnitario.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTxtPrcUnitario.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTxtPrcUnitario.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTxtPrcUnitario.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTxtPrcUnitario.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTxtPrcUnitario.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTxtPrcUnitario.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTxtPrcUnitario.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTxtPrcUnitario.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTxtPrcUnitario.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTxtPrcUnitario.Properties.AutoHeight = false;
            this.editTxtPrcUnitario.Properties.DisplayFormat.FormatString = "n2";
            this.editTxtPrcUnitario.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTxtPrcUnitario.Properties.EditFormat.FormatString = "n2";
            this.editTxtPrcUnitario.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTxtPrcUnitario.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTxtPrcUnitario.Properties.MaskSettings.Set("mask", "n2");
            this.editTxtPrcUnitario.Size = new System.Drawing.Size(78, 17);
            this.editTxtPrcUnitario.TabIndex = 140;
            // 
            // txtTotalPrcU
            // 
            this.txtTotalPrcU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalPrcU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPrcU.LinkedTo = this.editTxtPrcUnitario;
            this.txtTotalPrcU.Location = new System.Drawing.Point(552, 381);
            this.txtTotalPrcU.Name = "txtTotalPrcU";
            this.txtTotalPrcU.Size = new System.Drawing.Size(126, 17);
            this.txtTotalPrcU.TabIndex = 142;
            this.txtTotalPrcU.Text = "Preço Unitario";
            // 
            // txtTotalLine
            // 
            this.txtTotalLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalLine.DataSourceInformation = null;
            this.txtTotalLine.DataType = Obberel.UI.BoDataType.dt_PRICE;
            this.txtTotalLine.Enabled = false;
            this.txtTotalLine.Location = new System.Drawing.Point(678, 404);
            this.txtTotalLine.Name = "txtTotalLine";
            this.txtTotalLine.Properties.AllowMouseWheel = false;
            this.txtTotalLine.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotalLine.Properties.Appearance.Options.UseFont = true;
            this.txtTotalLine.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalLine.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalLine.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtTotalLine.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotalLine.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotalLine.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtTotalLine.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotalLine.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotalLine.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtTotalLine.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotalLine.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotalLine.Properties.AutoHeight = false;
            this.txtTotalLine.Properties.DisplayFormat.FormatString = "n2";
            this.txtTotalLine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalLine.Properties.EditFormat.FormatString = "n2";
            this.txtTotalLine.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalLine.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtTotalLine.Properties.MaskSettings.Set("mask", "n2");
            this.txtTotalLine.Size = new System.Drawing.Size(78, 17);
            this.txtTotalLine.TabIndex = 145;
            // 
            // staticText5
            // 
            this.staticText5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText5.LinkedTo = this.txtTotalLine;
            this.staticText5.Location = new System.Drawing.Point(552, 404);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(126, 17);
            this.staticText5.TabIndex = 147;
            this.staticText5.Text = "Total da Linha";
            // 
            // DisagreementContractCustomerForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 488);
            this.Controls.Add(this.editTxtPrcUnitario);
            this.Controls.Add(this.txtTotalLine);
            this.Controls.Add(this.txtTotalPrcU);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.lnkDefaultReasonId);
            this.Controls.Add(this.txtDefaultReasonId);
            this.Controls.Add(this.txtDefaultReasonDesc);
            this.Controls.Add(this.lbDefaultReasonId);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.chkAllItens);
            this.Controls.Add(this.commentStatic);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.comdOk);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.cboDateDisagreement);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.typeStatic);
            this.Controls.Add(this.txtCardCode);
            this.Controls.Add(this.txtCardName);
            this.Controls.Add(this.txtCompanyName);
            this.Controls.Add(this.txtCompanyId);
            this.Controls.Add(this.txtAlternateNumber);
            this.Controls.Add(this.lnkContract);
            this.Controls.Add(this.txtContractId);
            this.Controls.Add(this.lblContractId);
            this.Controls.Add(this.lblAlternateNumber);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblCardCode);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "DisagreementContractCustomerForm";
            this.Text = "Distrato de cliente";
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDateDisagreement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pagContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNewItemDissCont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewNewItemDissCont)).EndInit();
            this.pageDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).EndInit();
            this.contextMenuStripAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTxtPrcUnitario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalLine.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
